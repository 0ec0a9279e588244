/*
 * Describes an Opticon device with a no-op scanner; SerialNumber reads a new system info object on
 * every call.
 */
using Lorrerio.DeviceInfo.Info.Scanner;

namespace Lorrerio.DeviceInfo.Info
{
    class OpticonDevice : Device
    {
        public OpticonDevice()
        {
            Type = DeviceType.Opticon;
            Scanner = new ScannerEmpty();
        }

        public override string SerialNumber()
        {
            return new Opticon.Sysctl.SystemInfo().SerialNumber;
        }
    }
}
