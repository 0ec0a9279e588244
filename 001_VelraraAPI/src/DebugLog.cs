/*
 * Holds an optional stream writer that Dispose flushes and closes, and derives the running
 * assembly's directory from its file location.
 */
using System;
using System.IO;
using System.Reflection;

namespace Velrara.API
{
    sealed class DebugLog : IDisposable
    {
        StreamWriter sw;

        public DebugLog()
        {
        }

        public void OpenLog(string sModuleName)
        {
        }

        public void Log(string sMsg)
        {
        }

        /// <summary>
        /// Directory of the executing assembly, including its trailing path separator.
        /// </summary>
        static public string GetAppPath()
        {
            string s = Assembly.GetExecutingAssembly().Location;
            // Cuts after the last backslash or slash, so "\App\x.dll" gives "\App\"; with no
            // separator, -1 + 1 gives an empty string.
            s = s.Substring(0, s.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            return s;
        }

        public void Dispose()
        {
            if (sw != null)
            {
                sw.Flush();
                sw.Close();
            }
        }
    }
}
