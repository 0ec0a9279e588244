/*
 * Battery source whose Value always returns 0, whatever the hardware state.
 */
namespace Lorrerio.DeviceInfo.Info.Battery
{
    class BatteryWM: IBattery
    {
        public int Value()
        {
            return 0;
        }
    }
}
