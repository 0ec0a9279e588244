/*
 * Serves device types that have no wrapper: it raises no reads, Enable and Disable do nothing, and
 * IsEnabled stays false.
 */
using Device;

namespace Device.Scanner
{
    internal class EmptyDevice : IScanner
    {
        #region Events

        public event ReadScannerDelegate GoodReadEvent;

        #endregion

        #region Properties

        public bool IsEnabled
        {
            get;
            private set;
        }
        #endregion


        public EmptyDevice()
        {
            IsEnabled = false;
        }

        public void Enable()
        {
            
        }

        public void Disable()
        {

        }

        public void Dispose()
        {
            
        }
    }
}
