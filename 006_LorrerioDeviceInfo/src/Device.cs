/*
 * Abstract base for a handheld terminal model. The constructor sets defaults (Unknown type, an
 * empty scanner, a BatteryWCE battery) that subclass constructors overwrite. ShouldUse probes the
 * subclass's SerialNumber to decide whether this model matches the running hardware.
 */
using System;

using Lorrerio.DeviceInfo.Info;
using Lorrerio.DeviceInfo.Info.Scanner;
using Lorrerio.DeviceInfo.Info.System;
using Lorrerio.DeviceInfo.Info.Battery;


namespace Lorrerio.DeviceInfo
{

	public abstract class Device
	{
		private DeviceType _type;
		private IScanner _scanner;
		private IBattery _battery;

		public DeviceType Type
		{
			get => _type;
			protected set => _type = value;
		}

		public IScanner Scanner
		{
			get => _scanner;
			protected set => _scanner = value;
		}

		public IScanner DisabledScanner => new ScannerEmpty();

		public IBattery Battery
		{
			get => _battery;
			protected set => _battery = value;
		}

		public Device()
        {
            Type = DeviceType.Unknown;
            Scanner = new ScannerEmpty();
			Battery = new BatteryWCE();
        }

        /// <summary>
        /// Any exception from SerialNumber, including a null result failing at Equals, makes the
        /// device report false instead of throwing.
        /// </summary>
        public bool ShouldUse()
		{
            try
            {
                var  serialNumber = SerialNumber();
                return !serialNumber.Equals(String.Empty);
            }
            catch (Exception)
            {
                return false;
            }
		}

		public OperationSystem OperationSystem()
		{
			return OperationSystemFactory.GetTypeOS();
		}

		public abstract string SerialNumber();
	}
}
