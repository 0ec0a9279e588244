using System;
using Device;

namespace Device.Scanner
{
    /// <summary>
    /// Wraps the Symbol reader; each Read call arms a single pending read, and the completion
    /// handler re-arms it after every successful read.
    /// </summary>
    public class MotorolaDevice : IScanner
    {
        private Symbol.Barcode.Reader _symbolBarcodeReader;
        private Symbol.Barcode.ReaderData _symbolBarcodeReaderData;
        private EventHandler _systemEventHandler;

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

        public MotorolaDevice()
        {
            // The field is always null in a new instance, so InitializeSymbolReader always runs
            // here.
            if (_symbolBarcodeReader == null)
                InitializeSymbolReader();
        }

        #region Symbol SE 7500 REAL WORLD

        /// <summary>
        /// Returns false without doing anything if a reader already exists, or when enabling the
        /// new one fails; true after creating one.
        /// </summary>
        private bool InitializeSymbolReader()
        {
            if (_symbolBarcodeReader != null)
                return false;

            _symbolBarcodeReader = new Symbol.Barcode.Reader();

            // Create reader data
            _symbolBarcodeReaderData = new Symbol.Barcode.ReaderData(Symbol.Barcode.ReaderDataTypes.Text,
                Symbol.Barcode.ReaderDataLengths.UnsolicitedMaximum);

            // The handler is stored in a field so the same delegate instance can be removed from
            // ReadNotify later.
            _systemEventHandler = SymbolReader_ReadComplete;

            try
            {
                _symbolBarcodeReader.Actions.Enable();
            }
            catch
            {
                // If enabling fails, the reader is torn down and set to null, and no reader is
                // left to start.
                StopAndDisableReader();
                return false;
            }

            // Set beep on good scan
            _symbolBarcodeReader.Parameters.Feedback.Success.BeepTime = 1;

            return true;
        }

        /// <summary>
        /// Unhooks and flushes the pending read, then disables and disposes the reader; both fields
        /// end up null.
        /// </summary>
        private void StopAndDisableReader()
        {
            StopSymbolReader();

            if (_symbolBarcodeReader != null)
            {
                _symbolBarcodeReader.Actions.Flush();
                _symbolBarcodeReader.Actions.Disable();
                _symbolBarcodeReader.Dispose();
                _symbolBarcodeReader = null;
            }

            if (_symbolBarcodeReaderData != null)
            {
                _symbolBarcodeReaderData.Dispose();
                _symbolBarcodeReaderData = null;
            }
        }

        private void StopSymbolReader()
        {
            if (_symbolBarcodeReader != null)
            {
                // Unhook before Flush so the flushed pending read does not reach
                // SymbolReader_ReadComplete.
                _symbolBarcodeReader.ReadNotify -= _systemEventHandler;
                _symbolBarcodeReader.Actions.Flush();
            }
        }

        public void Enable()
        {
            StartSymbolReader();

            IsEnabled = true;
        }

        public void Disable()
        {
            StopSymbolReader();

            IsEnabled = false;
        }

        private void StartSymbolReader()
        {
            // Does nothing if initialization failed and the reader was torn down.
            if (_symbolBarcodeReader != null && _symbolBarcodeReaderData != null)
            {
                // The handler is removed first, so it stays attached once however often the
                // reader is re-armed or enabled.
                _symbolBarcodeReader.ReadNotify -= _systemEventHandler;
                _symbolBarcodeReader.ReadNotify += _systemEventHandler;
                _symbolBarcodeReader.Actions.Read(_symbolBarcodeReaderData);
            }
        }

        private void SymbolReader_ReadComplete(Object sender, EventArgs e)
        {
            Symbol.Barcode.ReaderData readerData = _symbolBarcodeReader.GetNextReaderData();
            // Only a successful read re-arms the reader; a failed or cancelled read leaves
            // scanning stopped until Enable is called again.
            if (readerData.Result == Symbol.Results.SUCCESS)
            {
                SymbolHandleData(readerData);
                StartSymbolReader();
            }
        }

        private void SymbolHandleData(Symbol.Barcode.ReaderData readerData)
        {
            string barcode = readerData.Text.Replace("\r", "").Replace("\n", "");
            string barcodeType = readerData.Type.ToString();

            GoodReadEvent(barcode, barcodeType);
        }

        #region Window Events

        /// <summary>
        /// Restarts reading when the form regains focus, unless a read is already pending.
        /// </summary>
        private void SymbolReaderForm_Activated(object sender, EventArgs e)
        {
            if (_symbolBarcodeReaderData.IsPending == false)
                StartSymbolReader();
        }

        private void SymbolReaderForm_Deactivate(object sender, EventArgs e)
        {
            StopSymbolReader();
        }

        #endregion

        #endregion

        /// <summary>
        /// StopAndDisableReader disposes the reader and its data and sets them to null, so the
        /// block below is skipped after it runs.
        /// </summary>
        public void Dispose()
        {
            StopAndDisableReader();

            if (_symbolBarcodeReader != null)
            {
                _symbolBarcodeReaderData.Dispose();

                _symbolBarcodeReader = null;
            }

            GoodReadEvent = null;
        }
    }
}
