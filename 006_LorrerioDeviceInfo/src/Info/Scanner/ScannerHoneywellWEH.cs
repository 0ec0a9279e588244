/*
 * Adapts the HandHeldProducts decoder to IScanner. Unlike the 60S wrapper, it sets no symbology
 * flags and never connects. Instead, Enable and Disable switch the entire symbology set on or off.
 * IsEnabled also decides which decodes reach GoodReadEvent.
 */
using System;
using HandHeldProducts.Embedded.Decoding;

namespace Lorrerio.DeviceInfo.Info.Scanner
{
    class ScannerHoneywellWEH : IScanner
    {
        DecodeAssembly _honeywellDecodeAssembly = null;

        public bool IsEnabled { get; private set; }

        public event ReadScannerDelegate GoodReadEvent;

        public ScannerHoneywellWEH()
        {
            IsEnabled = false;
        }

        public void Initialize()
        {
            _honeywellDecodeAssembly = new DecodeAssembly();
            _honeywellDecodeAssembly.DecodeEvent += new HandHeldProducts.Embedded.Decoding.DecodeAssembly.DecodeEventHandler(HoneywellDecodeAssembly_DecodeEvent);
        }

        private void HoneywellDecodeAssembly_DecodeEvent(object sender, DecodeAssembly.DecodeEventArgs e)
        {
            // Only successful decodes that arrive while the scanner is enabled are passed on, with
            // CR and LF stripped from the message.
            if (e.ResultCode == DecodeAssembly.ResultCodes.SUCCESS && IsEnabled)
            {
                string barcode = e.Message.Replace("\r", "").Replace("\n", "");
                string barcodeType = e.CodeId;

                GoodReadEvent(barcode, barcodeType);
            }
        }

        public void Enable()
        {
            if (!IsEnabled)
            {
                IsEnabled = true;
                _honeywellDecodeAssembly.EnableSymbology(HandHeldProducts.Embedded.Decoding.SymbologyConfigurator.Symbologies.ENTIRESET, true);
            }
        }

        public void Disable()
        {
            if (IsEnabled)
            {
                // IsEnabled turns false before the symbologies are switched off, so a decode that
                // arrives in between is already dropped by the handler.
                IsEnabled = false;
                _honeywellDecodeAssembly.EnableSymbology(HandHeldProducts.Embedded.Decoding.SymbologyConfigurator.Symbologies.ENTIRESET, false);
            }
        }

        public void Dispose()
        {
            Disable();
            if (_honeywellDecodeAssembly != null)
            {
                // Removes the handler added in Initialize, because delegates for the same method
                // and instance compare equal; Disable has already switched the symbologies off.
                _honeywellDecodeAssembly.DecodeEvent -= new HandHeldProducts.Embedded.Decoding.DecodeAssembly.DecodeEventHandler(HoneywellDecodeAssembly_DecodeEvent);
                _honeywellDecodeAssembly.Dispose();
            } 

            if (GoodReadEvent != null)
            {
                GoodReadEvent = null;
            }
        }
    }
}
