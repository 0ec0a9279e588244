// Stand-in for the Velrara terminal SDK (velrara.datacapture, velrara.pdc, velrara.device; a
// device SDK, not available on the desktop): only the members 003 and 006 call.
// A run plays the terminal: Laser.Deliver(text, type) is one scan, raised by every laser whose
// ScannerEnabled is on; Device.SerialNumber is the serial the terminal reports (null: no such
// terminal) and Battery.Level its battery level.
using System;
using System.Collections.Generic;

namespace velrara.datacapture
{
    public class ScannerEngine : IDisposable
    {
        public delegate void LaserEventHandler(ScannerEngine sender);

        public event LaserEventHandler GoodReadEvent;

        public string BarcodeDataAsText { get; private set; }
        public string BarcodeTypeAsText { get; private set; }

        internal void Odczyt(string text, string type)
        {
            BarcodeDataAsText = text;
            BarcodeTypeAsText = type;
            LaserEventHandler h = GoodReadEvent;
            if (h != null)
                h(this);
        }

        public virtual void Dispose()
        {
        }
    }

    public class DLScanner : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class Laser : ScannerEngine
    {
        private static readonly List<Laser> otwarte = new List<Laser>();

        public Laser()
        {
            DLScanner = new DLScanner();
            lock (otwarte) otwarte.Add(this);
        }

        public bool ScannerEnabled { get; set; }
        public int ScanTimeout { get; set; }
        public DLScanner DLScanner { get; private set; }

        /// <summary>
        /// The scan of one barcode.
        /// </summary>
        public static void Deliver(string text, string type)
        {
            Laser[] lasery;
            lock (otwarte) lasery = otwarte.ToArray();
            foreach (Laser l in lasery)
                if (l.ScannerEnabled)
                    l.Odczyt(text, type);
        }

        public override void Dispose()
        {
            lock (otwarte) otwarte.Remove(this);
        }
    }
}

namespace velrara.pdc
{
    /// <summary>
    /// Scanner settings: values set are kept, save stores them for the terminal.
    /// </summary>
    public class DLScannerSetup
    {
        private static readonly Dictionary<int, object> zapisane = new Dictionary<int, object>();
        private readonly Dictionary<int, object> ustawione = new Dictionary<int, object>();

        public void setParameter(int parameter, int value)
        {
            ustawione[parameter] = value;
        }

        public void setParameterString(int parameter, string value)
        {
            ustawione[parameter] = value;
        }

        public void save()
        {
            lock (zapisane)
                foreach (KeyValuePair<int, object> p in ustawione)
                    zapisane[p.Key] = p.Value;
        }
    }

    /// <summary>
    /// The scanner engine switch.
    /// </summary>
    public class DLScanner : IDisposable
    {
        public bool Enabled { get; private set; }

        public void scanEnable()
        {
            Enabled = true;
        }

        public void Dispose()
        {
            Enabled = false;
        }
    }
}

namespace velrara.device
{
    public class Device
    {
        public static string SerialNumber;

        public bool GetSerialNumber(out string serialNumber)
        {
            if (SerialNumber == null)
                throw new InvalidOperationException("No Velrara terminal.");
            serialNumber = SerialNumber;
            return true;
        }
    }

    public class Battery
    {
        public static int Level = 100;
        public static bool Charging;

        public bool GetBatteryLevel(ref int level, ref bool charging)
        {
            level = Level;
            charging = Charging;
            return true;
        }
    }
}
