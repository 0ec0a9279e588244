/*
 * Connects to the HSM decoder as soon as it is created, sets a group of EAN and UPC properties,
 * and listens for its decode events. While IsEnabled is true, each successful decode is cleaned of
 * line breaks and raised as GoodReadEvent. Enable and Disable change only the flag; the decoder
 * stays connected until Dispose.
 */
using System;
using Device;

namespace Device.Scanner
{
    public class Honeywell60SDevice : IScanner
    {
        private HSM.Embedded.Decoding.DecodeAssembly _hsmDecodeAssembly;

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


        public Honeywell60SDevice()
        {
            IsEnabled = false;

            _hsmDecodeAssembly = new HSM.Embedded.Decoding.DecodeAssembly();
            _hsmDecodeAssembly.Connect();

            // Each listed linear and retail EAN/UPC property is given the value 1 before the event
            // handler is attached.
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.LinearCodes.EAN_8, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.LinearCodes.EAN_13, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.LinearCodes.UPC_E0, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.EAN_8, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.EAN_13, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.UPC_A, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.UPC_E0, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.UPC_E1, 1);
            _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.UPC_E, 1);
            _hsmDecodeAssembly.DecodeEvent += HsmDecodeAssembly_DecodeEvent;
        }


        private void HsmDecodeAssembly_DecodeEvent(object sender, HSM.Embedded.Decoding.DecodeAssembly.DecodeEventArgs e)
        {
            // Both conditions must hold, so failed decodes and any decode that arrives while
            // disabled are dropped.
            if (e.ResultCode == HSM.Embedded.Decoding.DecodeAssembly.ResultCodes.DCD_RESULT_SUCCESS &&
                IsEnabled)
            {
                // Carriage returns and line feeds are removed anywhere in the message, so a
                // message ending in CR LF loses both characters.
                string barcode = e.Message.Replace("\r", "").Replace("\n", "");
                string barcodeType = e.CodeId;

                GoodReadEvent(barcode, barcodeType);
            }
        }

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
            if (_hsmDecodeAssembly != null)
            {
                // The handler is removed before the decoder is disposed, so the decoder's event no
                // longer calls into this object.
                _hsmDecodeAssembly.DecodeEvent -= HsmDecodeAssembly_DecodeEvent;
                _hsmDecodeAssembly.Dispose();
            }

            // Clearing the event drops every subscriber.
            GoodReadEvent = null;
        }
    }
}
