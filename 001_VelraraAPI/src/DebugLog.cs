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
        /// Directory of the executing assembly, including its trailing backslash. If CodeBase
        /// contains no backslash the result is empty.
        /// </summary>
        static public string GetAppPath()
        {
            string s = Assembly.GetExecutingAssembly().GetName().CodeBase;
            s = s.Substring(0, s.LastIndexOf(@"\") + 1);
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
