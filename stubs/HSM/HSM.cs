// Stand-in for the HSM embedded decoding SDK and its utilities (a device SDK, not available on
// the desktop): only the members 003 and 006 call.
// A run plays the terminal: DecodeAssembly.Deliver(message, codeId) is one scan, raised by every
// connected assembly; UtilMethods.ModelNumber and SerialNumber are what the terminal reports
// (null: no such terminal).
using System;
using System.Collections.Generic;

namespace HSM.Embedded.Decoding
{
    public class DecodeAssembly : IDisposable
    {
        private static readonly List<DecodeAssembly> polaczone = new List<DecodeAssembly>();
        private readonly Dictionary<Enum, int> wlasciwosci = new Dictionary<Enum, int>();

        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public event DecodeEventHandler DecodeEvent;

        public enum ResultCodes
        {
            SUCCESS = 0,
            DCD_RESULT_SUCCESS = 0,
            FAILURE = 1
        }

        public enum LinearCodes
        {
            EAN_8,
            EAN_13,
            UPC_E0,
            EAN8__FLAG_STRIP_END,
            EAN13__FLAG_STRIP_END,
            UPCAE__FLAG_STRIP_END
        }

        public enum RetailCodes
        {
            EAN_8,
            EAN_13,
            UPC_A,
            UPC_E,
            UPC_E0,
            UPC_E1,
            GS1_128__LINEAR_CENTER_CODE_DIRECTION,
            GS1_128__LINEAR_ORIGINAL_CODE_FORMAT,
            GS1_DataBarExpanded__LINEAR_CENTER_CODE_DIRECTION,
            GS1_DataBarExpanded__LINEAR_ORIGINAL_CODE_FORMAT,
            GS1_DataBarLimited__LINEAR_CENTER_CODE_DIRECTION,
            GS1_DataBarLimited__LINEAR_ORIGINAL_CODE_FORMAT
        }

        public class DecodeEventArgs : EventArgs
        {
            public ResultCodes ResultCode { get; internal set; }
            public string Message { get; internal set; }
            public string CodeId { get; internal set; }
        }

        public void Connect()
        {
            lock (polaczone)
                if (!polaczone.Contains(this))
                    polaczone.Add(this);
        }

        public void Disconnect()
        {
            lock (polaczone) polaczone.Remove(this);
        }

        /// <summary>
        /// This stub only keeps the value in a dictionary that nothing reads, so it never changes
        /// what Deliver raises. The SDK applies the property to the decoder.
        /// </summary>
        public void SetDecoderProperty(Enum property, int value)
        {
            wlasciwosci[property] = value;
        }

        /// <summary>
        /// The scan of one barcode.
        /// </summary>
        public static void Deliver(string message, string codeId)
        {
            DecodeAssembly[] dekodery;
            lock (polaczone) dekodery = polaczone.ToArray();
            foreach (DecodeAssembly d in dekodery)
            {
                DecodeEventHandler h = d.DecodeEvent;
                if (h != null)
                    h(d, new DecodeEventArgs { ResultCode = ResultCodes.SUCCESS, Message = message, CodeId = codeId });
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}

namespace HSM.Embedded.Utility
{
    public static class UtilMethods
    {
        public static string ModelNumber;
        public static string SerialNumber;

        public static string GetModelNumber()
        {
            if (ModelNumber == null)
                throw new InvalidOperationException("No HSM terminal.");
            return ModelNumber;
        }

        public static string GetSerialNumber()
        {
            if (SerialNumber == null)
                throw new InvalidOperationException("No HSM terminal.");
            return SerialNumber;
        }
    }
}
