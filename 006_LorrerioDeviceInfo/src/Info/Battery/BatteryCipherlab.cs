/*
 * Reads the Cipherlab backlight control settings and returns their usebattery field as the battery
 * value.
 */
namespace Lorrerio.DeviceInfo.Info.Battery
{
    public class BatteryCipherlab : IBattery
    {
        public int Value()
        {
            Cipherlab.SystemAPI.Member.BklCtl stc = new Cipherlab.SystemAPI.Member.BklCtl();

            Cipherlab.SystemAPI.Member.GetBacklightCTL(ref stc);

            return (int)stc.usebattery;
        }
    }
}
