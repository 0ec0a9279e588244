/*
 * Gives a form one scanner object whatever the hardware. The constructor asks GetScanner for the
 * IScanner that matches the DeviceType, subscribes to its GoodReadEvent and, if asked, enables it
 * at once. Each read the device reports is passed unchanged to ReadScannerEvent. EnableSkaner and
 * DisableSkaner switch the device on and off, and Dispose releases it. Failures in these steps are
 * shown to the user in a message box instead of being thrown to the caller.
 */
using System;
using System.Windows.Forms;
using Device.Scanner;

namespace Device
{
    /// <summary>
    /// Instrukcja:
    /// scanner.DeviceType	 = DeviceType.Velrara;
    /// scanner.ReadScannerEvent += new ReadScannerDelegate(this.Scanner_ReadScannerEvent);
    /// 
    /// private void Scanner_ReadScannerEvent(string barcode, string barcodeType)
    ///	{
    /// }
    ///
    /// private void scanner_Activated	(object sender, System.EventArgs e) {	scanner.EnableSkaner(); }
    /// private void scanner_Deactivate (object sender, System.EventArgs e) {	scanner.DisableSkaner(); }
    /// </summary>
    public class DeviceScanner : IDisposable
    {
        /// <summary>
        /// Set once in the constructor; it stays null if creating the device throws.
        /// </summary>
        private IScanner _scanner;
        
        #region Events

        public event ReadScannerDelegate ReadScannerEvent;

        #endregion
        

        #region Properties

        public DeviceType DeviceType
        {
            get;
            set;
        }

        public bool IsEnabled
        {
            get;
            set;
        }

        public string Error
        {
            get;
            private set;
        }

        public string BarcodeType
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// With isInitialize true, EnableSkaner runs at the end, so reads are reported as soon as
        /// the object exists. With false, the caller must call EnableSkaner itself.
        /// </summary>
        public DeviceScanner(DeviceType deviceType, bool isInitialize)
        {
            DeviceType = deviceType;
            IsEnabled = false;

            Error = string.Empty;
            BarcodeType = string.Empty;

            try
            {                
                _scanner = new GetScanner().Get(deviceType);
                // Subscribing right after creation means every read the device raises reaches
                // Scanner_GoodReadEvent.
                _scanner.GoodReadEvent += Scanner_GoodReadEvent;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd podczas uruchamiania skanera.\n" + ex.Message, "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
                        
            if (isInitialize)            
                EnableSkaner();
        }

        private void Scanner_GoodReadEvent(string barcode, string barcodeType)
        {
            // With no subscriber attached the read is dropped.
            if (ReadScannerEvent != null)
                ReadScannerEvent(barcode, barcodeType);
        }

        #region Methods

        public void EnableSkaner()
        {
            try
            {
                _scanner.Enable();
                // IsEnabled changes only when Enable returns without throwing, so a failed call
                // leaves the previous value.
                IsEnabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd inicjacji skanera. Zamknij okno i spróbuj otworzyć je ponownie.\n" + ex.Message, "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        public void DisableSkaner()
        {
            try
            {
                _scanner.Disable();
                IsEnabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd podczas wyłączania skanera.\n" + ex.Message, "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        public void Dispose()
        {
            try
            {
                _scanner.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd podczas dezaktywacji skanera." + ex.Message, "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // Runs after the device is released whether or not its Dispose threw, because that
            // exception is caught above.
            GC.SuppressFinalize(this);
        }
    }
}
