// Stand-in for the HandHeldProducts embedded decoding SDK and its utilities (a device SDK, not
// available on the desktop): only the members 003 and 006 call.
// A run plays the terminal: DecodeAssembly.Deliver(message, codeId) is one scan, raised by every
// open assembly whose symbologies are not switched off; UtilMethods.SerialNumber is the serial the
// terminal reports (null: no such terminal).
using System;
using System.Collections.Generic;

namespace HandHeldProducts.Embedded.Decoding
{
    public class SymbologyConfigurator
    {
        public enum Symbologies
        {
            ENTIRESET,
            KeyboardWedgeOutput
        }
    }

    public class DecodeAssembly : IDisposable
    {
        private static readonly List<DecodeAssembly> otwarte = new List<DecodeAssembly>();
        private bool dekoduje = true;

        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public event DecodeEventHandler DecodeEvent;

        public enum ResultCodes
        {
            SUCCESS = 0,
            DCD_RESULT_SUCCESS = 0,
            FAILURE = 1
        }

        public class DecodeEventArgs : EventArgs
        {
            public ResultCodes ResultCode { get; internal set; }
            public string Message { get; internal set; }
            public string CodeId { get; internal set; }
        }

        public DecodeAssembly()
        {
            lock (otwarte) otwarte.Add(this);
        }

        /// <summary>
        /// The entire set switched off means no barcode decodes.
        /// </summary>
        public void EnableSymbology(SymbologyConfigurator.Symbologies symbology, bool enable)
        {
            if (symbology == SymbologyConfigurator.Symbologies.ENTIRESET)
                dekoduje = enable;
        }

        /// <summary>
        /// The scan of one barcode.
        /// </summary>
        public static void Deliver(string message, string codeId)
        {
            DecodeAssembly[] dekodery;
            lock (otwarte) dekodery = otwarte.ToArray();
            foreach (DecodeAssembly d in dekodery)
            {
                DecodeEventHandler h = d.DecodeEvent;
                if (d.dekoduje && h != null)
                    h(d, new DecodeEventArgs { ResultCode = ResultCodes.SUCCESS, Message = message, CodeId = codeId });
            }
        }

        public void Dispose()
        {
            lock (otwarte) otwarte.Remove(this);
        }
    }
}

namespace HandHeldProducts.Embedded.Utility
{
    public static class UtilMethods
    {
        public static string SerialNumber;

        public static string GetSerialNumber()
        {
            if (SerialNumber == null)
                throw new InvalidOperationException("No HandHeldProducts terminal.");
            return SerialNumber;
        }
    }
}
