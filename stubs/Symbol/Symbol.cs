// Stand-in for the Symbol (Motorola) EMDK barcode reader and terminal information (a device SDK,
// not available on the desktop): only the members 003 and 006 call.
// A run plays the terminal: Reader.Deliver(text, type) completes every pending read with that
// barcode and raises ReadNotify; TerminalInfo.SerialNumber is the serial the terminal reports
// (null: no such terminal, and enabling a reader fails).
using System;
using System.Collections.Generic;

namespace Symbol
{
    public enum Results
    {
        SUCCESS,
        FAILURE
    }
}

namespace Symbol.ResourceCoordination
{
    public class TerminalInfo
    {
        public static string SerialNumber;

        public string ESN
        {
            get { return SerialNumber; }
        }
    }
}

namespace Symbol.Barcode
{
    public enum ReaderDataTypes
    {
        Text
    }

    public enum ReaderDataLengths
    {
        MaximumLabel = 2710,
        UnsolicitedMaximum = 7905
    }

    public class ReaderData : IDisposable
    {
        public ReaderData(ReaderDataTypes type, ReaderDataLengths length)
        {
            Result = Results.FAILURE;
        }

        public Results Result { get; internal set; }
        public string Text { get; internal set; }
        public string Type { get; internal set; }
        public bool IsPending { get; internal set; }

        public void Dispose()
        {
        }
    }

    public class Reader : IDisposable
    {
        private static readonly List<Reader> otwarte = new List<Reader>();
        private readonly Queue<ReaderData> gotowe = new Queue<ReaderData>();
        internal bool wlaczony;
        internal ReaderData oczekujacy;

        public event EventHandler ReadNotify;

        public Reader()
        {
            Actions = new ReaderActions(this);
            Parameters = new ReaderParameters();
            lock (otwarte) otwarte.Add(this);
        }

        public ReaderActions Actions { get; private set; }
        public ReaderParameters Parameters { get; private set; }

        /// <summary>
        /// The next completed read; with none waiting, a read that did not succeed.
        /// </summary>
        public ReaderData GetNextReaderData()
        {
            lock (gotowe)
                return gotowe.Count > 0 ? gotowe.Dequeue() : new ReaderData(ReaderDataTypes.Text, ReaderDataLengths.MaximumLabel);
        }

        /// <summary>
        /// The scan of one barcode: each enabled reader with a pending read completes it.
        /// </summary>
        public static void Deliver(string text, string type)
        {
            Reader[] czytniki;
            lock (otwarte) czytniki = otwarte.ToArray();
            foreach (Reader r in czytniki)
            {
                ReaderData dane = r.oczekujacy;
                if (!r.wlaczony || dane == null)
                    continue;
                r.oczekujacy = null;
                dane.Text = text;
                dane.Type = type;
                dane.Result = Results.SUCCESS;
                dane.IsPending = false;
                lock (r.gotowe) r.gotowe.Enqueue(dane);
                EventHandler h = r.ReadNotify;
                if (h != null)
                    h(r, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            wlaczony = false;
            oczekujacy = null;
            lock (otwarte) otwarte.Remove(this);
        }
    }

    public class ReaderActions
    {
        private readonly Reader reader;

        internal ReaderActions(Reader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Fails on a machine without a Symbol terminal.
        /// </summary>
        public void Enable()
        {
            if (Symbol.ResourceCoordination.TerminalInfo.SerialNumber == null)
                throw new InvalidOperationException("No scanner.");
            reader.wlaczony = true;
        }

        public void Disable()
        {
            reader.wlaczony = false;
        }

        /// <summary>
        /// Cancels the pending read.
        /// </summary>
        public void Flush()
        {
            if (reader.oczekujacy != null)
                reader.oczekujacy.IsPending = false;
            reader.oczekujacy = null;
        }

        public void Read(ReaderData data)
        {
            if (!reader.wlaczony)
                throw new InvalidOperationException("Reader is not enabled.");
            data.Result = Results.FAILURE;
            data.IsPending = true;
            reader.oczekujacy = data;
        }
    }

    public class ReaderParameters
    {
        public ReaderParameters()
        {
            Feedback = new FeedbackParameters();
        }

        public FeedbackParameters Feedback { get; private set; }
    }

    public class FeedbackParameters
    {
        public FeedbackParameters()
        {
            Success = new FeedbackSuccess();
        }

        public FeedbackSuccess Success { get; private set; }
    }

    public class FeedbackSuccess
    {
        public int BeepTime { get; set; }
    }
}
