/*
 * Turns the terminal's scanner off when turnOff is true and on otherwise, as a side effect of
 * construction.
 */
namespace Zalvolia.Device
{
    public class ScannerSetup
    {
        public ScannerSetup(bool turnOff)
        {
            if (turnOff)
                Lorrerio.DeviceInfo.Terminal.Instance.ScannerOff();
            else
                Lorrerio.DeviceInfo.Terminal.Instance.ScannerOn();
        }
    }
}
