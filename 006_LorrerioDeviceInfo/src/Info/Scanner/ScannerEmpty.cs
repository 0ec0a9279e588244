/*
 * Satisfies IScanner without scanning: every method does nothing, IsEnabled stays false and
 * GoodReadEvent is never raised.
 */
namespace Lorrerio.DeviceInfo.Info.Scanner
{
    class ScannerEmpty : IScanner
    {
        public bool IsEnabled { get; private set; }

        public event ReadScannerDelegate GoodReadEvent;

        public ScannerEmpty()
        {
            IsEnabled = false;
        }

        public void Initialize() { }
        public void Enable() { }
        public void Disable() { }
        public void Dispose() { }
    }
}
