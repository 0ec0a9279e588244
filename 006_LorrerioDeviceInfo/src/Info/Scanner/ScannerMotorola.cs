/*
 * Wraps the Symbol barcode reader as an IScanner, using a chain of asynchronous reads. Initialize
 * creates the reader, a text data buffer and one stored event handler, and then enables the
 * reader. Enable attaches the handler and queues a read; each successful completion raises
 * GoodReadEvent and queues the next read. Disable detaches the handler and flushes the reader.
 * Dispose also disables the reader and releases it along with the buffer.
 */
using System;
using Symbol.Barcode;

namespace Lorrerio.DeviceInfo.Info.Scanner
{
    class ScannerMotorola : IScanner
    {
        Reader _symbolBarcodeReader = null;
        ReaderData _symbolBarcodeReaderData = null;
        /// <summary>
        /// Stored in a field so that the same delegate instance is always added to and removed from
        /// ReadNotify.
        /// </summary>
        EventHandler _systemEventHandler;

        public bool IsEnabled { get; private set; }

        public event ReadScannerDelegate GoodReadEvent;

        public ScannerMotorola()
        {
            IsEnabled = false;
        }

        public void Initialize()
        {
            if (_symbolBarcodeReader == null)
            {
                InitializeSymbolReader();
            }
        }

        /// <summary>
        /// Returns false without changing anything when a reader already exists; Initialize ignores
        /// the result. If enabling the reader or setting the beep time throws, StopAndDisableReader
        /// releases the reader and clears both fields.
        /// </summary>
        private bool InitializeSymbolReader()
        {
            if (_symbolBarcodeReader != null)
            {
                return false;
            }

            _symbolBarcodeReader = new Reader();
            // One text buffer, sized for the maximum label length, is reused for every read.
            _symbolBarcodeReaderData = new ReaderData(ReaderDataTypes.Text, ReaderDataLengths.MaximumLabel);
            _systemEventHandler = new EventHandler(SymbolReader_ReadComplete);

            try
            {
                _symbolBarcodeReader.Actions.Enable();
                _symbolBarcodeReader.Parameters.Feedback.Success.BeepTime = 1;
            }
            catch
            {
                StopAndDisableReader();
            }

            return true;
        }

        /// <summary>
        /// Each step checks for null, so it can run again after an earlier teardown or a partial
        /// setup.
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
                _symbolBarcodeReaderData = null;
            }
        }

        private void StopSymbolReader()
        {
            if (_symbolBarcodeReader != null)
            {
                _symbolBarcodeReader.ReadNotify -= _systemEventHandler;
                _symbolBarcodeReader.Actions.Flush();
            }
        }

        public void Enable()
        {
            if (!IsEnabled)
            {
                // StartSymbolReader queues a read only when both the reader and the buffer exist;
                // IsEnabled turns true in either case.
                StartSymbolReader();

                IsEnabled = true;
            }
        }

        public void Disable()
        {
            if (IsEnabled)
            {
                // The handler is detached and the reader flushed, so a read that completes after
                // this raises nothing.
                StopSymbolReader();

                IsEnabled = false;
            }
        }

        private void StartSymbolReader()
        {
            if (_symbolBarcodeReader != null && _symbolBarcodeReaderData != null)
            {
                // Removed first, so the handler stays attached once however often this runs.
                _symbolBarcodeReader.ReadNotify -= _systemEventHandler;
                _symbolBarcodeReader.ReadNotify += _systemEventHandler;
                _symbolBarcodeReader.Actions.Read(_symbolBarcodeReaderData);
            }
        }

        /// <summary>
        /// Each completed read starts the next read, so scanning continues until Disable.
        /// </summary>
        private void SymbolReader_ReadComplete(object sender, EventArgs e)
        {
            ReaderData readerData = _symbolBarcodeReader.GetNextReaderData();
            // When a read does not succeed, no new read is queued and the scanner counts as
            // disabled, so Enable starts it again.
            if (readerData.Result == Symbol.Results.SUCCESS)
            {
                SymbolHandleData(readerData);
                StartSymbolReader();
            }
            else
                IsEnabled = false;
        }

        private void SymbolHandleData(ReaderData readerData)
        {
            // Line breaks are removed, so "ABC\r\n" becomes "ABC"; the barcode type is the
            // reader's type value converted to text.
            string barcode = readerData.Text.Replace("\r", "").Replace("\n", "");
            string barcodeType = readerData.Type.ToString();

            GoodReadEvent(barcode, barcodeType);
        }

        private void SymbolReaderForm_Activated(object sender, EventArgs e)
        {
            if (_symbolBarcodeReaderData.IsPending == false)
            {
                StartSymbolReader();
            }
        }

        private void SymbolReaderForm_Deactivate(object sender, EventArgs e)
        {
            StopSymbolReader();
        }

        /// <summary>
        /// Disable runs first so the pending read is cancelled before StopAndDisableReader
        /// disables and releases the reader.
        /// </summary>
        public void Dispose()
        {
            Disable();
            if (_symbolBarcodeReader != null)
            {
                // The buffer is disposed here because StopAndDisableReader only drops its
                // reference.
                _symbolBarcodeReaderData.Dispose();
                StopAndDisableReader();
            }

            if (GoodReadEvent != null)
            {
                // Clearing the event drops every subscriber, so the scanner no longer holds
                // references to them.
                GoodReadEvent = null;
            }
        }
    }
}
