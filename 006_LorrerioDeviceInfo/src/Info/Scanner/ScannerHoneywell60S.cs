/*
 * Connects a Honeywell decoder to the IScanner contract. Initialize creates the decoder, sets its
 * symbology flags and subscribes to its decode event. Enable and Disable connect and disconnect
 * the decoder and record the state in IsEnabled. Successful decodes are passed on as
 * GoodReadEvent, with line breaks removed, only while the scanner is enabled. Initialize must run
 * before Enable, because Enable uses the decoder that Initialize creates.
 */
using System;
using HSM.Embedded.Decoding;

namespace Lorrerio.DeviceInfo.Info.Scanner
{
    class ScannerHoneywell60S : IScanner
    {
        DecodeAssembly _hsmDecodeAssembly = null;

        public bool IsEnabled { get; private set; }

        public event ReadScannerDelegate GoodReadEvent;

        public ScannerHoneywell60S()
        {
            IsEnabled = false;
        }

        public void Initialize()
        {
            _hsmDecodeAssembly = new DecodeAssembly();

            // The strip-end flags for EAN-8, EAN-13 and UPC-A/E, and the direction and format
            // flags for GS1-128 and DataBar Expanded and Limited, are each set to 1 before the
            // handler is attached.
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.LinearCodes.EAN8__FLAG_STRIP_END, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.LinearCodes.EAN13__FLAG_STRIP_END, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.LinearCodes.UPCAE__FLAG_STRIP_END, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.RetailCodes.GS1_128__LINEAR_CENTER_CODE_DIRECTION, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.RetailCodes.GS1_128__LINEAR_ORIGINAL_CODE_FORMAT, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.RetailCodes.GS1_DataBarExpanded__LINEAR_CENTER_CODE_DIRECTION, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.RetailCodes.GS1_DataBarExpanded__LINEAR_ORIGINAL_CODE_FORMAT, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.RetailCodes.GS1_DataBarLimited__LINEAR_CENTER_CODE_DIRECTION, 1);
            _hsmDecodeAssembly.SetDecoderProperty(DecodeAssembly.RetailCodes.GS1_DataBarLimited__LINEAR_ORIGINAL_CODE_FORMAT, 1);

            _hsmDecodeAssembly.DecodeEvent += new HSM.Embedded.Decoding.DecodeAssembly.DecodeEventHandler(HsmDecodeAssembly_DecodeEvent);
        }

        #region Events

        private void HsmDecodeAssembly_DecodeEvent(object sender, DecodeAssembly.DecodeEventArgs e)
        {
            // Failed decodes and decodes that arrive while disabled are dropped. For example, a
            // message "5901234123457\r\n" is raised as "5901234123457".
            if (e.ResultCode == DecodeAssembly.ResultCodes.SUCCESS && IsEnabled)
            {
                string barcode = e.Message.Replace("\r", "").Replace("\n", "");
                string barcodeType = e.CodeId;

                GoodReadEvent(barcode, barcodeType);
            }
        }

        #endregion

        public void Enable()
        {
            // The IsEnabled check stops Connect from running twice in a row; the matching check in
            // Disable does the same for Disconnect.
            if (!IsEnabled)
            {
                _hsmDecodeAssembly.Connect();

                IsEnabled = true;
            }
        }

        public void Disable()
        {
            if (IsEnabled)
            {
                _hsmDecodeAssembly.Disconnect();

                IsEnabled = false;
            }
        }

        public void Dispose()
        {
            Disable();
            if (_hsmDecodeAssembly != null)
            {
                // A new delegate for the same method and instance compares equal, so this removes
                // the handler added in Initialize. The null check covers Dispose being called
                // without Initialize.
                _hsmDecodeAssembly.DecodeEvent -= new HSM.Embedded.Decoding.DecodeAssembly.DecodeEventHandler(HsmDecodeAssembly_DecodeEvent);
                _hsmDecodeAssembly.Dispose();
            }

            if (GoodReadEvent != null)
            {
                GoodReadEvent = null;
            }
        }
    }
}
