/*
 * Creates the Velrara laser engine on construction and forwards its good reads as GoodReadEvent
 * with CR and LF stripped. Enable and Disable set both the engine's ScannerEnabled and the local
 * flag. Dispose switches the engine off, unhooks the handler and disposes the engine.
 */
using System;
using Device;

namespace Device.Scanner
{
    /// <summary>
    /// Wraps the Velrara laser engine; reads are reported only while IsEnabled is true, so the
    /// engine may fire events that this class drops.
    /// </summary>
    internal class VelraraDevice : IScanner
    {
        private velrara.datacapture.Laser _velraraDataCapture;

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

        public VelraraDevice()
        {
            IsEnabled = false;
            InitializeScanner();
        }

        private void InitializeScanner()
        {
            // The engine starts with ScannerEnabled true and a ScanTimeout of 2500 while IsEnabled
            // is still false, so the handler drops any read that comes before Enable.
            _velraraDataCapture = new velrara.datacapture.Laser { ScannerEnabled = true, ScanTimeout = 2500 };

            _velraraDataCapture.GoodReadEvent += VelraraDataCapture_GoodReadEvent;
        }

        public void Enable()
        {
            _velraraDataCapture.ScannerEnabled = true;
            IsEnabled = true;
        }

        public void Disable()
        {
            _velraraDataCapture.ScannerEnabled = false;
            IsEnabled = false;
        }

        private void VelraraDataCapture_GoodReadEvent(velrara.datacapture.ScannerEngine sender)
        {
            if (IsEnabled == false)
                return;

            string barcode = sender.BarcodeDataAsText.Replace("\r", "").Replace("\n", "");
            string barcodeType = sender.BarcodeTypeAsText;

            GoodReadEvent(barcode, barcodeType);
        }


        public void Dispose()
        {
            _velraraDataCapture.ScannerEnabled = false;
            _velraraDataCapture.GoodReadEvent -= VelraraDataCapture_GoodReadEvent;

            // The engine's DLScanner object is released separately, before the engine itself, once
            // the handler is detached.
            _velraraDataCapture.DLScanner.Dispose();
            _velraraDataCapture.Dispose();

            GoodReadEvent = null;
            GC.SuppressFinalize(this);
        }
    }
}
