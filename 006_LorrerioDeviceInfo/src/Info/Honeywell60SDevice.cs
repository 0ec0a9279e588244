/*
 * Describes the Honeywell 60S device: it sets the device type, a 60S scanner and an empty battery.
 * SerialNumber returns the device serial only when the model number, compared in upper case, is
 * 60S, and an empty string otherwise.
 */
using Lorrerio.DeviceInfo.Info.Battery;
using Lorrerio.DeviceInfo.Info.Scanner;

namespace Lorrerio.DeviceInfo.Info
{
    class Honeywell60SDevice : Device
    {
        public Honeywell60SDevice()
        {
            Type = DeviceType.Honeywell60S;

            Scanner = new ScannerHoneywell60S();
            Battery = new BatteryEmpty();
        }

        public override string SerialNumber()
        {
            string sn = string.Empty;

            // The comparison ignores case, so a model reported as "60s" also matches.
            if (HSM.Embedded.Utility.UtilMethods.GetModelNumber().ToUpper() == "60S")
            {
                sn = HSM.Embedded.Utility.UtilMethods.GetSerialNumber();
            }

            return sn;
        }
    }
}
