/*
 * CipherLab variant that calls the SystemAPI library directly: GetSysInfo fills the SysInfo passed
 * by ref, and its SerialNum becomes the serial number.
 */
using System;
using Lorrerio.DeviceInfo.Info.Scanner;
using Lorrerio.DeviceInfo.Info.Battery;

namespace Lorrerio.DeviceInfo.Info
{
	class CipherlabWMDevice : Device
	{
		public CipherlabWMDevice()
		{
			Type = DeviceType.Cipherlab;
			Scanner = new ScannerEmpty();
			Battery = new BatteryCipherlab();
			Battery = new BatteryWCE();
		}

		public override string SerialNumber()
		{
			Cipherlab.SystemAPI.Member.SysInfo  sysInfo = new Cipherlab.SystemAPI.Member.SysInfo();
			Cipherlab.SystemAPI.Member.GetSysInfo(ref sysInfo);
			return sysInfo.SerialNum;
		}
	}
}
