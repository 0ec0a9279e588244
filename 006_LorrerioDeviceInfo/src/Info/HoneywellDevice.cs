/*
 * Honeywell model that identifies the terminal through the Honeywell PDTDevice serial number and
 * supplies a ScannerHoneywell as its scanner.
 */
using System;
using Lorrerio.DeviceInfo.Info.Scanner;
using Honeywell.PDTDevice;


namespace Lorrerio.DeviceInfo.Info
{
    class HoneywellDevice : Device
    {
        public HoneywellDevice()
        {
            Type = DeviceType.Honeywell;
            Scanner = new ScannerHoneywell();
        }
		
        public override string SerialNumber()
        {
            return UtilMethods.GetSerialNumber();
        }

    }
}
