// Stand-in for the Honeywell data collection SDK and PDTDevice utilities (a device SDK, not
// available on the desktop): only the members 003 and 006 call.
// A run plays the terminal: DecodeControl.Deliver(message, codeId) is one scan, raised by every
// connected and enabled control; UtilMethods.SerialNumber is the serial the terminal reports
// (null: no such terminal).
using System;
using System.Collections.Generic;

namespace Honeywell.DataCollection.Decoding
{
    public class DecodeBase
    {
        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public class DecodeResults
        {
            public string pchMessage;
            public string chCodeID;
        }

        public class DecodeEventArgs : EventArgs
        {
            public DecodeEventArgs(DecodeResults results)
            {
                DecodeResults = results;
            }

            public DecodeResults DecodeResults { get; private set; }
        }
    }
}

namespace Honeywell.DataCollection.WinCE.Decoding
{
    using Honeywell.DataCollection.Decoding;

    public class DecodeControl : DecodeBase, IDisposable
    {
        private static readonly List<DecodeControl> polaczone = new List<DecodeControl>();

        public event DecodeEventHandler DecodeEvent;

        public bool AutoScan { get; set; }
        public bool Enabled { get; set; }

        public void Connect()
        {
            lock (polaczone) polaczone.Add(this);
        }

        public void Disconnect()
        {
            lock (polaczone) polaczone.Remove(this);
        }

        /// <summary>
        /// The scan of one barcode.
        /// </summary>
        public static void Deliver(string message, string codeId)
        {
            DecodeControl[] kontrolki;
            lock (polaczone) kontrolki = polaczone.ToArray();
            foreach (DecodeControl k in kontrolki)
            {
                DecodeEventHandler h = k.DecodeEvent;
                if (k.Enabled && h != null)
                    h(k, new DecodeEventArgs(new DecodeResults { pchMessage = message, chCodeID = codeId }));
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}

namespace Honeywell.PDTDevice
{
    public static class UtilMethods
    {
        public static string SerialNumber;

        public static string GetSerialNumber()
        {
            if (SerialNumber == null)
                throw new InvalidOperationException("No Honeywell terminal.");
            return SerialNumber;
        }
    }
}
