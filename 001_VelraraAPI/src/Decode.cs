using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;


namespace Velrara.API
{
    /// <summary>
    /// Custom exception to use for handled decoder exceptions.
    /// </summary>
    public sealed class DecodeException : System.ApplicationException
    {
        /// <summary>
        /// Default construbtor.
        /// </summary>
        public DecodeException()
            : base("A decoder exception has occured.")
        {
        }

        /// <summary>
        /// Constructor with user-defined message.
        /// </summary>
        /// <param name="message">The user-specified error message.</param>
        public DecodeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor with user-defined message that specifies the inner exception
        /// that is thrown, if any, may have thrown this current exception.
        /// </summary>
        /// <param name="message">The user-specified error message.</param>
        /// <param name="innerException">The original exception (if any) that caused this exception to be thrown.</param>
        public DecodeException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    } // End of class DecodeException


    /// <summary>
    /// Contains arguments for the <see cref="DecodeScanned"/> event.
    /// </summary>
    public sealed class DecodeEventArgs : EventArgs
    {
        /// <summary>
        /// Set once from the listener's posted request, so it is the same for every event raised by
        /// one DecodeEvent.
        /// </summary>
        private int requestID;

        /// <summary>
        /// Constructor for DecodeEventArgs.
        /// </summary>
        public DecodeEventArgs(int reqID)
        {
            this.requestID = reqID;
        }

        /// <summary>
        /// The request ID of the scan event.
        /// </summary>
        public int RequestID
        {
            get
            {
                return this.requestID;
            }
        }
    } // End of class DecodeEventArgs


    /// <summary>
    /// Represents the method that will handle the <see cref="DecodeEvent.Scanned"/>
    /// and <see cref="DecodeEvent.TimeOut"/> events of a <see cref="DecodeEvent"/>.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="DecodeEventArgs"/> that contains the event data.</param>
    public delegate void DecodeScanned(
        object sender,
        DecodeEventArgs e
        );

    /// <summary>
    /// Represents the method that will handle the <see cref="DecodeEvent.TimeOut"/> event of a <see cref="DecodeEvent"/>.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="DecodeEventArgs"/> that contains the event data.</param>
    public delegate void DecodeTimeOut(
        object sender,
        DecodeEventArgs e
        );


    /// <summary>
    /// Provides an interface to Asynchronously wait for scan or timeout events on a decoding device.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Upon receiving a scan an invokeable event is raised with the DecodeEventArgs containing
    /// the request ID associated with the scan.
    ///
    /// For continuous scans (a Recurring Scan with an infinite timeout) post a recurring request
    /// and create this class with that request type. StopScanListener() should then only be
    /// called upon closure of the application or when other decode events no longer need to
    /// be handled. Note that the application will not close until StopScanListener() is called.
    ///
    /// For non-continuous scans (any other request type) the request must be re-posted for
    /// each scan event. StopScanListener() should be called upon receipt of a scan event, and
    /// StartScanListener() upon reposting the decode event.
    /// </para>
    /// </remarks>
    public class DecodeEvent : IDisposable
    {
        private DecodeHandle hFile = null;
        private DecodeRequest requestType;
        private int requestID;
        private IntPtr hScannedEvent = IntPtr.Zero;
        private IntPtr hTimeOutEvent = IntPtr.Zero;
        /// <summary>
        /// Written by callers and by the listener thread. The wait loop rereads it after every
        /// wake-up to decide whether to raise an event or exit.
        /// </summary>
        private bool bWait = false;
        private Thread dcdThread;
        private ThreadStart dcdThreadStart;
        private Control ctlInvoker = null;
        /// <summary>
        /// Filled on the listener thread and read by InvokeScan or InvokeTimeOut on the control's
        /// thread. Control.Invoke blocks until the handler returns, so the value is not replaced
        /// mid-call.
        /// </summary>
        private DecodeEventArgs dcdEventArgs;
        private DecodeScanned ScannedStorage;
        private DecodeTimeOut TimeOutStorage;

        /// <summary>
        /// Initializes a new instance of the <see cref="DecodeEvent"/> class for
        /// the associated decoding device and request type.
        /// </summary>
        /// <param name="hDcd">The handle to the designated decoding device.</param>
        /// <param name="reqType">The type of request to be associated with the pending scan events.</param>
        public DecodeEvent(DecodeHandle hDcd, DecodeRequest reqType)
        {
            this.hFile = hDcd;
            this.requestType = reqType;
            this.dcdThreadStart = new ThreadStart(this.WaitForScan);
            // A new Thread is foreground by default. While it blocks in an infinite wait the
            // process cannot exit, which is why StopScanListener or Dispose must wake it.
            this.dcdThread = new Thread(this.dcdThreadStart);
            // Listening begins at construction. The request itself is posted later, on the
            // listener thread.
            this.StartScanListener();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecodeEvent"/> class for
        /// the associated decoding device and request type on the specified
        /// control using an EventHandler delegate.
        /// </summary>
        /// <param name="hDcd">The handle to the designated decoding device.</param>
        /// <param name="reqType">The type of request to be associated with the pending scan events.</param>
        /// <param name="ctlInvoker">The <see cref="Control"/> that will perform an invoke action on the event, if any.</param>
        public DecodeEvent(DecodeHandle hDcd, DecodeRequest reqType, Control ctlInvoker)
        {
            this.hFile = hDcd;
            this.requestType = reqType;
            this.dcdThreadStart = new ThreadStart(this.WaitForScan);
            this.dcdThread = new Thread(this.dcdThreadStart);
            this.ctlInvoker = ctlInvoker;
            this.StartScanListener();
        }


        /// <summary>
        /// Specifies if the class is waiting for a decode event.
        /// </summary>
        public bool IsListening
        {
            get
            {
                return this.bWait;
            }
            }

        /// <summary>
        /// Occurs when the decoding device receives a scan that
        /// succeeds in decoding.
        /// </summary>
        public event DecodeScanned Scanned
        {
            add
            {
                if (ScannedStorage == null)
                {
                    ScannedStorage = value;
                }
                else
                {
                    ScannedStorage += value;
                }
            }
            remove
            {
                ScannedStorage -= value;
            }
        }

        /// <summary>
        /// Occurs when the decoding device receives a scan that
        /// fails to decode.
        /// </summary>
        public event DecodeTimeOut TimeOut
        {
            add
            {
                if (TimeOutStorage == null)
                {
                    TimeOutStorage = value;
                }
                else
                {
                    TimeOutStorage += value;
                }
            }
            remove
            {
                TimeOutStorage -= value;
            }
        }

        /// <summary>
        /// Raises the <see cref="DecodeEvent.Scanned"/> event.
        /// </summary>
        /// <param name="e">The <see cref="DecodeEventArgs"/> containing the event data</param>
        protected virtual void OnScanned(DecodeEventArgs e)
        {
            // Raise the event - must always check to make sure that a registered
            // delegate exists prior to invoking the delegate.
            if (ScannedStorage != null)
            {
                ScannedStorage(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="DecodeEvent.TimeOut"/> event.
        /// </summary>
        /// <param name="e">The <see cref="DecodeEventArgs"/> containing the event data</param>
        protected virtual void OnTimeOut(DecodeEventArgs e)
        {
            // Raise the event - must always check to make sure that a registered
            // delegate exists prior to invoking the delegate.
            if (TimeOutStorage != null)
            {
                TimeOutStorage(this, e);
            }
        }

        /// <summary>
        /// Allows the class to wait for decode events.
        /// </summary>
        /// <returns>true if the class is or was waiting for a decode event; false otherwise.</returns>
        public bool StartScanListener()
        {
            // In case you hit the Stop button before the listening thrad has started
            if (!this.bWait)
            {
                // A thread runs once, so each start after a stop gets a new one, after the previous
                // listener has finished its clean-up of the shared event and request fields.
                if (this.dcdThread.ThreadState != ThreadState.Unstarted)
                {
                    if (this.dcdThread != Thread.CurrentThread)
                        this.dcdThread.Join();
                    this.dcdThread = new Thread(this.dcdThreadStart);
                }
                // Set before Start so the listener loop sees true on its first check.
                this.bWait = true;
                this.dcdThread.Start();
            }
            return this.bWait;
        }

        /// <summary>
        /// Stops the class from listening for decode events.
        /// </summary>
        /// <returns>true if the class if listeing for a decode event; false otherwise.</returns>
        public bool StopScanListener()
        {
            // The flag is cleared before signaling so the woken loop exits without raising Scanned
            // or TimeOut. If the events do not exist yet, the listener still creates them and
            // posts the request, then finds the flag clear, flushes and cancels.
            if (this.bWait)
            {
                this.bWait = false;
                if (this.hScannedEvent != IntPtr.Zero)
                {
                    WinCEApi.SetEvent(this.hScannedEvent);
                }
                if (this.hTimeOutEvent != IntPtr.Zero)
                {
                    WinCEApi.SetEvent(this.hTimeOutEvent);
                }
            }
            return this.bWait;
        }

        /// <summary>
        /// Listens for pending decode events.
        /// </summary>
        private void WaitForScan()
        {
            // Auto-reset and initially unsignaled, so each signal releases one wait and clears
            // itself.
            this.hScannedEvent = WinCEApi.Win32_CreateEvent(IntPtr.Zero, false, false, null);
            this.hTimeOutEvent = WinCEApi.Win32_CreateEvent(IntPtr.Zero, false, false, null);
            // The driver signals the first event on a good read and the second on a timeout. A
            // result of -1 means the post failed.
            this.requestID = DecodeWrapApi.Unmanaged_DecodePostRequestEventEx(this.hFile.Handle, (int)this.requestType, this.hScannedEvent, this.hTimeOutEvent);
            uint ret;

            // If either event or the post failed, nothing is waited on and no event is raised;
            // only the event handles are closed.
            if (this.hScannedEvent != IntPtr.Zero && this.hTimeOutEvent != IntPtr.Zero && this.requestID != -1)
            {
                // Two handles laid out back to back for WaitForMultipleObjects. Order decides the
                // result: the scanned event at offset 0 yields WAIT_OBJECT_0, the timeout event at
                // offset 4 yields WAIT_OBJECT_0 + 1.
                IntPtr hTemp = WinCEApi.AllocHLocal(sizeof(int) + sizeof(int));

                // ToInt32 relies on handles being 32 bits wide.
                Marshal.WriteInt32(hTemp, 0, this.hScannedEvent.ToInt32());
                Marshal.WriteInt32(hTemp, 4, this.hTimeOutEvent.ToInt32());

                while (this.bWait)
                {
                    // Waits for either event with no timeout, so only a driver signal or
                    // StopScanListener or Dispose ends the wait.
                    ret = WinCEApi.Win32_WaitForMultipleObjects(2, hTemp, 0, WinCEApi.INFINITE);
                    if (ret == WinCEApi.WAIT_OBJECT_0)
                    {
                        // Rechecked because a stop also signals this event. Without the check a
                        // stop would be reported as a scan.
                        if (this.bWait)
                        {
                            // Raise scan event
                            dcdEventArgs = new DecodeEventArgs(this.requestID);
                            // With an invoker the handler runs on the control's thread.
                            // Control.Invoke is synchronous, so this thread waits until the
                            // handler is done.
                            if (this.ctlInvoker == null)
                            {
                                // Not using an invoker
                                this.OnScanned(dcdEventArgs);
                            }
                            else
                            {
                                // Perform external invocation
                                this.ctlInvoker.Invoke(new EventHandler(this.InvokeScan));
                            }
                            // Without the recurring bit the request answers once, so the loop ends
                            // after this event. Both events are reset in case the other one was
                            // signaled too.
                            if ((this.requestType & DecodeRequest.PostRecurring) != DecodeRequest.PostRecurring)
                            {
                                // If pending request is a one-shot, reset the scan events
                                if (this.hScannedEvent != IntPtr.Zero)
                                {
                                    WinCEApi.ResetEvent(this.hScannedEvent);
                                }
                                if (this.hTimeOutEvent != IntPtr.Zero)
                                {
                                    WinCEApi.ResetEvent(this.hTimeOutEvent);
                                }
                                this.bWait = false;
                            }
                        }
                    }
                    else if (ret == (WinCEApi.WAIT_OBJECT_0 + 1))
                    {
                        // Same stop check as in the scanned branch, so a stop is not reported as a
                        // timeout.
                        if (this.bWait)
                        {
                            // Raise timeout event
                            dcdEventArgs = new DecodeEventArgs(this.requestID);
                            if (this.ctlInvoker == null)
                            {
                                // Not using an invoker
                                this.OnTimeOut(dcdEventArgs);
                            }
                            else
                            {
                                // Perform external invocation
                                this.ctlInvoker.Invoke(new EventHandler(this.InvokeTimeOut));
                            }
                            if ((this.requestType & DecodeRequest.PostRecurring) != DecodeRequest.PostRecurring)
                            {
                                // If pending request is a one-shot, reset the scan events
                                if (this.hScannedEvent != IntPtr.Zero)
                                {
                                    WinCEApi.ResetEvent(this.hScannedEvent);
                                }
                                if (this.hTimeOutEvent != IntPtr.Zero)
                                {
                                    WinCEApi.ResetEvent(this.hTimeOutEvent);
                                }
                                this.bWait = false;
                            }
                        }
                    }
                    else
                    {
                        // WAIT_FAILED or any other result ends the loop instead of retrying the
                        // wait.
                        this.bWait = false;
                    }
                } // while (this.bWait)
                // This runs only after the last handler has returned, so a handler must read the
                // decoded data before returning. The buffers are then cleared and the request
                // released.
                WinCEApi.FreeHLocal(hTemp);
                DecodeWrapApi.Unmanaged_DecodeFlushData(this.hFile.Handle);
                DecodeWrapApi.Unmanaged_DecodeCancelRequest(this.hFile.Handle, this.requestID);
            }
            // Free the unmanaged decode events before exiting the scan listener thread
            if (this.hScannedEvent != IntPtr.Zero)
            {
                WinCEApi.Win32_CloseHandle(hScannedEvent);
                this.hScannedEvent = IntPtr.Zero;
            }
            if (this.hTimeOutEvent != IntPtr.Zero)
            {
                WinCEApi.Win32_CloseHandle(hTimeOutEvent);
                this.hTimeOutEvent = IntPtr.Zero;
            }
        } // private void WaitForScan()

        /// <summary>
        /// Raise the ScanEvent on the caller's thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvokeScan(
            object sender,
            EventArgs e
            )
        {
            // Runs on the control's thread through Control.Invoke and reads the arguments stored
            // by the listener.
            this.OnScanned(dcdEventArgs);
        }

        /// <summary>
        /// Raise the TimeOutEvent on the caller's thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvokeTimeOut(
            object sender,
            EventArgs e
            )
        {
            this.OnTimeOut(dcdEventArgs);
        }

        /// <summary>
        /// Maintain the lifecycle of the class.
        /// </summary>
        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles the actual handle clean-up.
        /// </summary>
        /// <param name="disposing">Specifies if we are clearing the managed resources as well.</param>
        protected virtual void Dispose(
            bool disposing
            )
        {
            // The flag is cleared and the listener woken, as StopScanListener does, even before it
            // has created its events; it then cancels the request and closes both handles itself,
            // and is waited for. Events still open after that are closed here.
            this.StopScanListener();
            if (this.dcdThread.IsAlive && this.dcdThread != Thread.CurrentThread)
                this.dcdThread.Join();
            if (this.hScannedEvent != IntPtr.Zero)
            {
                this.bWait = false;
                WinCEApi.SetEvent(this.hScannedEvent);
                DecodeWrapApi.Unmanaged_DecodeFlushData(this.hFile.Handle);
                DecodeWrapApi.Unmanaged_DecodeCancelRequest(this.hFile.Handle, this.requestID);
                WinCEApi.Win32_CloseHandle(this.hScannedEvent);
                this.hScannedEvent = IntPtr.Zero;
            }
            if (this.hTimeOutEvent != IntPtr.Zero)
            {
                WinCEApi.Win32_CloseHandle(this.hTimeOutEvent);
                this.hTimeOutEvent = IntPtr.Zero;
            }
        }

        /// <summary>
        /// A finalizer, just in case the caller neglects to dispose of the class.
        /// </summary>
        ~DecodeEvent()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readability and maintainability.
            Dispose(false);
        }
    } // End of class DecodeEvent
} // End of namespace Velrara.API
