/*
 * Starts a program with the given arguments under the "runas" verb, which asks Windows for
 * elevation, and blocks the constructing caller until it exits.
 */
using System.Windows.Forms;
using System.Diagnostics;

namespace Instalator
{
    public class Runner
    {
        public Runner(string fileName, string arguments)
        {
            Process process = new Process();
            process.StartInfo.FileName = fileName;
            process.StartInfo.Arguments = arguments;
            process.StartInfo.Verb = "runas";

            process.Start();
            process.WaitForExit();
            process.Dispose();
        }
    }
  
}
