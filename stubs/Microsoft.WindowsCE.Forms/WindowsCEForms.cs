// Stand-in for Microsoft.WindowsCE.Forms of the .NET Compact Framework (not available on the
// desktop): only the members the project calls, plain.
using System;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// The terminal's soft input panel. The desktop has none: Enabled is only kept.
    /// </summary>
    public class InputPanel : System.ComponentModel.Component
    {
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// A window that only receives messages. Hwnd is a handle of its own, unique per window.
    /// </summary>
    public class MessageWindow
    {
        private static int ostatni;

        public MessageWindow()
        {
            Hwnd = new IntPtr(Interlocked.Increment(ref ostatni));
        }

        public IntPtr Hwnd { get; private set; }
    }
}
