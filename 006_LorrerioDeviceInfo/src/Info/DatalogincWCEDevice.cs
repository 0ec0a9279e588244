using System;
using Lorrerio.DeviceInfo.Info.Scanner;
using velrara.device;
using Lorrerio.DeviceInfo.Info.Battery;

namespace Lorrerio.DeviceInfo.Info
{
	class DatalogincWCEDevice : Device
	{
		public DatalogincWCEDevice()
		{
			Type = DeviceType.Velrara;
			Scanner = new ScannerVelrara();
			Battery = new BatteryVelrara();
		}


		/// <summary>
		/// The out parameter is filled by the Velrara call; the initial empty string covers
		/// nothing extra.
		/// </summary>
		public override string SerialNumber()
		{
			string serialNumber = String.Empty;
			velrara.device.Device device = new velrara.device.Device();
			device.GetSerialNumber(out serialNumber);
			return serialNumber;
		}
	}
}
