/*
 * Returns the first device from the Devices list whose serial-number probe succeeds, and falls
 * back to an EmptyDevice when none does.
 */
using Lorrerio.DeviceInfo.Info;

namespace Lorrerio.DeviceInfo
{
	public static class DeviceFactory
	{
		public static Device Create()
		{	
			Devices devices = new Devices();
			var list = devices.GetList();
			foreach (Device device in list)
			{
				if (device.ShouldUse())
					return device;
			}

			return new EmptyDevice();

		}

	}
}
