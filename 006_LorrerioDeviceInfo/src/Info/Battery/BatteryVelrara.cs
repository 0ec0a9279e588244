using velrara.device;

namespace Lorrerio.DeviceInfo.Info.Battery
{
	public class BatteryVelrara : IBattery
	{
		public int Value()
		{
			// The level starts at 100, which is returned if the Velrara call leaves it
			// unchanged.
			int batteryLevel = 100;
			bool charging = false;
			velrara.device.Battery device = new velrara.device.Battery();
			device.GetBatteryLevel(ref batteryLevel, ref charging);
			return batteryLevel;
		}
	}
}
