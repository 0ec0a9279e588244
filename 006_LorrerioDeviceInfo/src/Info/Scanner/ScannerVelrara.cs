/*
 * Adapts the Velrara Laser engine to IScanner. Initialize creates the engine and attaches its
 * good-read handler, then writes two scanner setup parameters as 0 and saves them. Enable and
 * Disable both go through Activate, which changes the engine and IsEnabled together, and only when
 * the state differs. Reads are passed on with line breaks removed, and only while IsEnabled is
 * true.
 */
using System;
using velrara.datacapture;
using velrara.pdc;

namespace Lorrerio.DeviceInfo.Info.Scanner
{
    /// <summary>
    /// Scanner for Velrara terminals that use the Laser data capture engine.
    /// </summary>
    class ScannerVelrara : IScanner
    {
        const int SCAN_PARAM_KEYBOARD_EMULATION = 0x04000007;  //Velrara scanner configuration parameters                                      
        const int SCAN_PARAM_SCAN_ALWAYS_ENABLED = 0x04000009;
        const int SCAN_PARAM_DISABLE = 0;
        Laser _velraraDataCapture = null;

        public bool IsEnabled { get; private set; }

        public event ReadScannerDelegate GoodReadEvent;

        public ScannerVelrara()
        {
            IsEnabled = false;
        }

        public void Initialize()
        {
            _velraraDataCapture = new Laser();
            // The engine starts enabled while IsEnabled is still false. Until Enable, the handler
            // drops every read, and a Disable call does nothing, because Activate sees no change.
            _velraraDataCapture.ScannerEnabled = true;

            _velraraDataCapture.ScanTimeout = 2500;

            _velraraDataCapture.GoodReadEvent += new ScannerEngine.LaserEventHandler(VelraraDataCapture_GoodReadEvent);

            DLScannerSetup scs = new DLScannerSetup();
            scs.setParameter(SCAN_PARAM_KEYBOARD_EMULATION, SCAN_PARAM_DISABLE);
            scs.setParameter(SCAN_PARAM_SCAN_ALWAYS_ENABLED, SCAN_PARAM_DISABLE);
            scs.save();
        }

        private void Activate(bool isActive)
        {
            // Skips the engine call when the requested state already matches; for example, calling
            // Enable twice sets ScannerEnabled only once.
            if (IsEnabled != isActive)
            {
                _velraraDataCapture.ScannerEnabled = isActive;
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

        private void VelraraDataCapture_GoodReadEvent(ScannerEngine sender)
        {
            if (!IsEnabled)
            {
                return;
            }

            // For example, "4006381333931\r" is raised as "4006381333931", together with the
            // engine's barcode type text.
            string barcode = sender.BarcodeDataAsText.Replace("\r", "").Replace("\n", "");
            string barcodeType = sender.BarcodeTypeAsText;

            GoodReadEvent(barcode, barcodeType);
        }

        public void Dispose()
        {
            Disable();
            if (_velraraDataCapture != null)
            {
                // Set directly because Disable skips the engine when IsEnabled is already false,
                // as it is right after Initialize.
                _velraraDataCapture.ScannerEnabled = false;
                _velraraDataCapture.GoodReadEvent -= new ScannerEngine.LaserEventHandler(VelraraDataCapture_GoodReadEvent);

                _velraraDataCapture.Dispose();
            }

            if (GoodReadEvent != null)
            {
                GoodReadEvent = null;
            }

            GC.SuppressFinalize(this);
        }
    }
}
