/*
 * Wraps the HandHeldProducts DecodeAssembly. The constructor creates it, enables the
 * KeyboardWedgeOutput symbology and subscribes to decode events, without any Connect call.
 * Successful decodes are raised as GoodReadEvent with CR and LF removed, but only while IsEnabled
 * is true.
 */
using System;
using Device;

namespace Device.Scanner
{
    public class HoneywellWEHDevice : IScanner
    {
        private HandHeldProducts.Embedded.Decoding.DecodeAssembly _honeywellDecodeAssembly;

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

        public HoneywellWEHDevice()
        {
            IsEnabled = false;

            _honeywellDecodeAssembly = new HandHeldProducts.Embedded.Decoding.DecodeAssembly();

            _honeywellDecodeAssembly.EnableSymbology(HandHeldProducts.Embedded.Decoding.SymbologyConfigurator.Symbologies.KeyboardWedgeOutput, true);
            _honeywellDecodeAssembly.DecodeEvent += HoneywellDecodeAssembly_DecodeEvent;
        }


        private void HoneywellDecodeAssembly_DecodeEvent(object sender, HandHeldProducts.Embedded.Decoding.DecodeAssembly.DecodeEventArgs e)
        {
            if (e.ResultCode == HandHeldProducts.Embedded.Decoding.DecodeAssembly.ResultCodes.DCD_RESULT_SUCCESS &&
                IsEnabled)
            {
                string barcode = e.Message.Replace("\r", "").Replace("\n", "");
                string barcodeType = e.CodeId;

                GoodReadEvent(barcode, barcodeType);
            }
        }

        /// <summary>
        /// Only the flag changes; the assembly keeps decoding, and Disable just makes the handler
        /// drop the results.
        /// </summary>
        public void Enable()
        {
            IsEnabled = true;
        }

        public void Disable()
        {
            IsEnabled = false;
        }

        public void Dispose()
        {
            // The handler is removed before the assembly is disposed, so its event no longer calls
            // into this object. GoodReadEvent is cleared even when the field is null.
            if (_honeywellDecodeAssembly != null)
            {
                _honeywellDecodeAssembly.DecodeEvent -= HoneywellDecodeAssembly_DecodeEvent;
                _honeywellDecodeAssembly.Dispose();
            }

            GoodReadEvent = null;
        }
    }
}
