using System;
using Lorrerio.DeviceInfo.Info.Scanner;
using Velrara.API;


namespace Lorrerio.DeviceInfo.Info
{
	class DatalogincWMDevice : Device
	{
		public DatalogincWMDevice()
		{
			Type = DeviceType.Velrara;
			Scanner = new ScannerVelrara();
		}


		/// <summary>
		/// Uses the Velrara.API library, as opposed to the velrara.device library used by the
		/// WCE variant.
		/// </summary>
		public override string SerialNumber()
		{
			return Velrara.API.Device.GetSerialNumber();
		}
	}
}
