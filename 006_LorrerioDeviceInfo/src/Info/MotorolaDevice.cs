/*
 * Motorola model that uses the Symbol TerminalInfo ESN as its serial number.
 */
using System;
using Lorrerio.DeviceInfo.Info.Scanner;


namespace Lorrerio.DeviceInfo.Info
{
	class MotorolaDevice : Device
	{
		public MotorolaDevice()
		{
			Type = DeviceType.Motorola;
			Scanner = new ScannerMotorola();
		}
	
        public override string SerialNumber()
        {
            var serialNumber = String.Empty;
            Symbol.ResourceCoordination.TerminalInfo terminalInfo = new Symbol.ResourceCoordination.TerminalInfo();
            // A null ESN becomes an empty string, so ShouldUse rejects the device instead of
            // failing at Equals.
            if (terminalInfo.ESN != null)
                serialNumber = terminalInfo.ESN;
            return serialNumber;
        }

	}
}
