/*
 * Adapts the Honeywell DecodeControl to the IScanner interface. Initialize must run first: it
 * creates and connects the control and subscribes to its decode events, and Enable or Disable use
 * that control once the state changes. Each decode result has its line breaks stripped and is
 * passed with its code ID to the GoodReadEvent handlers, but only while IsEnabled is true. Dispose
 * disables the scanner, then unsubscribes, disconnects and disposes the control.
 */
using System;
using Honeywell.DataCollection.WinCE.Decoding;


namespace Lorrerio.DeviceInfo.Info.Scanner
{
    class ScannerHoneywell : IScanner, IDisposable
    {
        private DecodeControl _honeywellDecodeControl;
        private ReadScannerDelegate _readScannerDelegate;
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            private set => _isEnabled = value;
        }

        public event ReadScannerDelegate GoodReadEvent
        {
            add { _readScannerDelegate += value; }
            remove { _readScannerDelegate -= value; }
        }

        public ScannerHoneywell()
        {
            IsEnabled = false;
        }

        public void Initialize()
        {
            _honeywellDecodeControl = new DecodeControl();
            _honeywellDecodeControl.Connect();
            _honeywellDecodeControl.AutoScan = true;
            _honeywellDecodeControl.DecodeEvent +=
                new Honeywell.DataCollection.Decoding.DecodeBase.DecodeEventHandler(HoneywellDecodeControl_DecodeEvent);
        }

        void HoneywellDecodeControl_DecodeEvent(object sender, Honeywell.DataCollection.Decoding.DecodeBase.DecodeEventArgs e)
        {
            if (IsEnabled == false)
            {
                return;
            }
            // Example: "AB12\r\n" becomes "AB12".
            string text = e.DecodeResults.pchMessage.Replace("\r", "").Replace("\n", "");
            string symbologyId = e.DecodeResults.chCodeID;
            // At least one GoodReadEvent handler must be attached while enabled, because the
            // delegate field is called without a null check.
            _readScannerDelegate(text, symbologyId);
        }

        private void Activate(bool isActive)
        {
            // Repeating the current state does nothing, so calling Dispose before Initialize
            // passes through Disable without touching the null control.
            if (IsEnabled != isActive)
            {
                _honeywellDecodeControl.Enabled = true;
                IsEnabled = isActive;
            }
        }

        public void Enable()
        {
            Activate(true);
        }

        public void Disable()
        {
            Activate(false);
        }

        public void Dispose()
        {
            Disable();
            if (_honeywellDecodeControl != null)
            {
                _honeywellDecodeControl.AutoScan = false;
                // A new delegate for the same instance and method compares equal, so this removes
                // the handler added in Initialize.
                _honeywellDecodeControl.DecodeEvent -=
                   new Honeywell.DataCollection.Decoding.DecodeBase.DecodeEventHandler(HoneywellDecodeControl_DecodeEvent);
                _honeywellDecodeControl.Disconnect();
                _honeywellDecodeControl.Dispose();
            }
            if (_readScannerDelegate != null)
            {
                _readScannerDelegate -= new ReadScannerDelegate(_readScannerDelegate);
            }
        }
    }
}
