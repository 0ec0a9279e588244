/*
 * Describes the Honeywell WEH device with its WEH scanner and an empty battery; SerialNumber
 * returns the utility serial without any model check.
 */
using Lorrerio.DeviceInfo.Info.Battery;
using Lorrerio.DeviceInfo.Info.Scanner;

namespace Lorrerio.DeviceInfo.Info
{
    class HoneywellWEHDevice : Device
    {
        public HoneywellWEHDevice()
        {
            Type = DeviceType.HoneywellWEH;

            Scanner = new ScannerHoneywellWEH();
            Battery = new BatteryEmpty();
        }

        public override string SerialNumber()
        {
            return HandHeldProducts.Embedded.Utility.UtilMethods.GetSerialNumber();
        }
    }
}
