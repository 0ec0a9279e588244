/*
 * Builds a path of two fixed folder names under the roaming ApplicationData folder and creates it
 * when absent; any exception is swallowed, so startup continues without the folder.
 */
namespace Instalator
{
    internal class UserAppDataPath
    {
        public void Create()
        {
            string companyName = string.Empty;
            string path = string.Empty;

            try
            {
                var assemblyCompany = System
                        .Reflection.Assembly.GetEntryAssembly()
                        .GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);

                // An entry assembly without AssemblyCompanyAttribute makes index 0 throw, so the
                // folder is then not created.
                companyName = ((System.Reflection.AssemblyCompanyAttribute)assemblyCompany[0]).Company;
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                path += @"\" + "Lorrerio";
                path += @"\" + "Zalvolia2";

                CreatePath(path);
            }
            catch { }
        }

        private void CreatePath(string path)
        {
            // CreateDirectory also creates missing parent folders, so both levels appear in one
            // call.
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
        }
    }
}
