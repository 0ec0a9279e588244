/*
 * Always returns -1, the battery value used where no reading exists.
 */
namespace Lorrerio.DeviceInfo.Info.Battery
{
    public class BatteryEmpty : IBattery
    {
        public int Value()
        {
            return -1;
        }
    }
}
