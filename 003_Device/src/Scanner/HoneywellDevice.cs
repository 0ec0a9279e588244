/*
 * Wraps the Honeywell DecodeControl. The constructor connects it, turns on AutoScan and subscribes
 * to its decode events. Enable and Disable switch both the control's Enabled property and the
 * local IsEnabled flag. Each decode seen while the flag is true is raised as GoodReadEvent with
 * line breaks removed.
 */
using System;
using Device;

namespace Device.Scanner
{
    public class HoneywellDevice : IScanner
    {
        private Honeywell.DataCollection.WinCE.Decoding.DecodeControl _honeywellDecodeControl;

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

        public HoneywellDevice()
        {
            IsEnabled = false;

            _honeywellDecodeControl = new Honeywell.DataCollection.WinCE.Decoding.DecodeControl();
            _honeywellDecodeControl.Connect();
            _honeywellDecodeControl.AutoScan = true;

            _honeywellDecodeControl.DecodeEvent += HoneywellDecodeControl_DecodeEvent;
        }

        private void HoneywellDecodeControl_DecodeEvent(object sender, Honeywell.DataCollection.Decoding.DecodeBase.DecodeEventArgs e)
        {
            // No result code is checked here, so every decode event received while enabled is
            // reported.
            if (IsEnabled == false) return;

            string barcode = e.DecodeResults.pchMessage.Replace("\r", "").Replace("\n", "");
            string barcodeType = e.DecodeResults.chCodeID;
            GoodReadEvent(barcode, barcodeType);
        }

        public void Enable()
        {
            _honeywellDecodeControl.Enabled = true;
            IsEnabled = true;
        }

        public void Disable()
        {
            _honeywellDecodeControl.Enabled = false;
            IsEnabled = false;
        }

        public void Dispose()
        {
            // Teardown reverses setup: subscribers are cleared, AutoScan is turned off and the
            // handler removed, then the control is disconnected and disposed.
            GoodReadEvent = null;
            _honeywellDecodeControl.AutoScan = false;
            _honeywellDecodeControl.DecodeEvent -= HoneywellDecodeControl_DecodeEvent;
            _honeywellDecodeControl.Disconnect();
            _honeywellDecodeControl.Dispose();

            IsEnabled = false;
        }
    }
}
