/*
 * Keeps a few installer settings in public static fields and stores them as Name=Value lines in a
 * .cfg file named after the executing assembly. LoadParameters and SaveParameters find those
 * fields by reflection, so a new public field is saved, and read back if its type is bool, int,
 * ulong, string, decimal or DateTime, with no further code. Both methods put the file in roaming
 * AppData when IsOSx64 reports a 64-bit OS and beside the executable otherwise. Encrypt and
 * Decrypt convert a string to Base64 TripleDES text and back.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Instalator
{
    internal static class Parametry
    {
        /// <summary>
        /// Returns false when the file does not exist; otherwise applies the file line by line and
        /// returns the result flag at the end.
        /// </summary>
        public static bool LoadParameters()
        {
            // Plik konfiguracyjny musi być w AppData. W przeciwnym razie użytkownik nie ma uprawnień wytłworzyć tam podfolderu,
            // gdzie StartupPath jest c:\program files
            string appPath = Application.StartupPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";

            // SaveParameters makes the same choice, and the two must agree or saved values are not
            // found on load: for an assembly named Instalator this gives %APPDATA%\Instalator.cfg
            // on 64-bit Windows and StartupPath\Instalator.cfg otherwise.
            if (IsOSx64() == true)
                appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";
            
            bool isSuccess = true;

            if (!File.Exists(appPath))
                return false;

            StreamReader srdr = new StreamReader(appPath);

            if (srdr == null)
                return isSuccess;

            string RecsInFile = "";
            while ((RecsInFile = srdr.ReadLine()) != null)
            {
                string[] strings = RecsInFile.Split('=');

                foreach (FieldInfo info in typeof(Parametry).GetFields())
                {
                    if (info.Name == strings[0])
                    {
                        // The value is cut from the whole line after the name and one '=', not
                        // taken from strings[1], so a value containing '=' stays whole:
                        // SelectedPath=c:\a=b gives c:\a=b.
                        string strRecord = RecsInFile.Substring(info.Name.Length + 1);
                        try
                        {
                            // The type is recognised by name: an int field has Type.Name "Int32",
                            // which equals TypeCode.Int32.ToString(). Parsing uses the current
                            // culture, as does ToString in SaveParameters.
                            if (info.FieldType.Name == TypeCode.Boolean.ToString())
                            {
                                // For a static field SetValue ignores its target object, so
                                // passing info still sets the class field.
                                info.SetValue(info, bool.Parse(strRecord));
                            }
                            else if (info.FieldType.Name == TypeCode.Int32.ToString())
                            {
                                info.SetValue(info, int.Parse(strRecord));
                            }
                            else if (info.FieldType.Name == TypeCode.UInt64.ToString())
                            {
                                info.SetValue(info, UInt64.Parse(strRecord));
                            }
                            else if (info.FieldType.Name == TypeCode.String.ToString())
                            {
                                info.SetValue(info, strRecord);
                            }
                            else if (info.FieldType.Name == TypeCode.Decimal.ToString())
                            {
                                info.SetValue(info, decimal.Parse(strRecord));
                            }
                            else if (info.FieldType.Name == TypeCode.DateTime.ToString())
                            {
                                info.SetValue(info, DateTime.Parse(strRecord));
                            }
                            else
                            {
                                isSuccess = true;
                            }
                        }
                        catch
                        {
                            // A value that fails to parse leaves the field unchanged and sets the
                            // flag to false; the remaining lines are still read.
                            isSuccess = false;
                        }
                    }
                }
            }

            srdr.Close();

            return isSuccess;
        }

        /// <summary>
        /// Overwrites the file with one Name=Value line per public field, the form LoadParameters
        /// reads, and returns false when opening or closing the file throws.
        /// </summary>
        public static bool SaveParameters()
        {            
            bool success = true;
            try
            {
                string appPath = Application.StartupPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";

                if (IsOSx64() == true)
                    appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";

                StreamWriter swtr = new StreamWriter(appPath, false);

                foreach (FieldInfo info in typeof(Parametry).GetFields())
                {
                    // Each field has its own try, so a null value, whose ToString throws, is left
                    // out while the other fields are still written.
                    try
                    {
                        // hasło szyfruję dla potencjalnego konkurenta
                        if (info.Name == "SQL_Password")
                            swtr.WriteLine(info.Name + "=" + Parametry.Encrypt(info.GetValue(info).ToString(), Assembly.GetExecutingAssembly().GetName().Name));
                        else if (info.Name == "SbPassword")
                            swtr.WriteLine(info.Name + "=" + Parametry.Encrypt(info.GetValue(info).ToString(), Assembly.GetExecutingAssembly().GetName().Name));
                        else
                            swtr.WriteLine(info.Name + "=" + info.GetValue(info).ToString());
                    }
                    catch
                    {
                    }
                }
                swtr.Close();
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Hashes the ASCII bytes of strKey with MD5 into a 16-byte TripleDES key, encrypts in ECB
        /// mode with the default PKCS7 padding and returns Base64. A 5-character input pads to one
        /// 8-byte block and yields 12 Base64 characters; an 8-character one gets a full padding
        /// block, 16 bytes, 24 characters. Errors return "Wrong Input. " plus the message instead
        /// of throwing.
        /// </summary>
        public static string Encrypt(string strToEncrypt, string strKey)
        {
            try
            {
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
                byte[] byteHash, byteBuff;

                byteHash = hashMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strKey));
                hashMD5 = null;
                des.Key = byteHash;
                des.Mode = CipherMode.ECB;

                // Non-ASCII characters become '?' here, so they do not come back from Decrypt.
                byteBuff = System.Text.Encoding.ASCII.GetBytes(strToEncrypt);

                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
            }
            catch (Exception ex)
            {
                return "Wrong Input. " + ex.Message;
            }
        }

        /// <summary>
        /// Decrypt a crypted string
        /// </summary>
        /// <param name="strEncrypted">String to be Decrypted</param>
        /// <param name="strKey">Decryption key</param>
        /// <returns>The string decrypted</returns>
        public static string Decrypt(string strEncrypted, string strKey)
        {
            try
            {
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();
                byte[] byteHash, byteBuff;

                // The key is derived exactly as in Encrypt, so only the same strKey restores the
                // text; a wrong key usually fails the padding check and ends in the catch.
                byteHash = hashMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strKey));
                hashMD5 = null;
                des.Key = byteHash;
                des.Mode = CipherMode.ECB;
                byteBuff = Convert.FromBase64String(strEncrypted);

                string strDecrypted = System.Text.Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length), 0, des.CreateDecryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length).Length);

                des = null;
                return strDecrypted;
            }
            catch (Exception ex)
            {
                return "Wrong Input. " + ex.Message;
            }
        }

        public static String SelectedPath = "c:\\";
        public static int SelectedType = 2; //albo komputer albo pamięć USB	
        public static int DeviceType = 0; // 0=Desktop, 1=Win32 CE

        //
        // Retrieves information about the current system. To retrieve accurate information would to call
        // GetNativeSystemInfo or IsWow64Process.
        // See http://msdn.microsoft.com/en-us/library/ms724381(VS.85).aspx
        //
        [DllImport("kernel32.dll")]
        internal static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// Sequential layout mirrors the native structure field for field; IntPtr and UIntPtr take
        /// the process pointer size, so it marshals in 32- and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct SYSTEM_INFO
        {
            public ushort wProcessorArchitecture;
            public ushort wReserved;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort wProcessorLevel;
            public ushort wProcessorRevision;
        }

        enum Platform
        {
            X86,
            X64,
            Unknown
        }

        internal const ushort PROCESSOR_ARCHITECTURE_INTEL = 0;
        internal const ushort PROCESSOR_ARCHITECTURE_IA64 = 6;
        internal const ushort PROCESSOR_ARCHITECTURE_AMD64 = 9;
        internal const ushort PROCESSOR_ARCHITECTURE_UNKNOWN = 0xFFFF;

        /// <summary>
        /// GetNativeSystemInfo reports the real architecture even to a 32-bit process on 64-bit
        /// Windows: 9 or 6 gives true, while 0, 0xFFFF or any other code leaves false.
        /// </summary>
        public static bool IsOSx64()
        {
            bool retVal = false;
            SYSTEM_INFO si = new SYSTEM_INFO();

            try
            {
                GetNativeSystemInfo(ref si);
                // i386

                if (si.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_INTEL || si.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_UNKNOWN)
                {
                    retVal = false;
                }

                // amd64

                if (si.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_IA64 || si.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_AMD64)
                {
                    retVal = true;
                }
            }
            catch
            {

                // If the native call throws, Is64bitOS decides; an exception there too leaves
                // false.
                try
                {
                    if (Parametry.Is64bitOS)
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }

                }
                catch { }
            }

            return retVal;
        }


        private static bool Is64bitOS
        {
            get
            {
                // Windows defines ProgramFiles(x86) only on 64-bit systems, so its presence is
                // taken as a 64-bit OS.
                if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") == null)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Returns ProgramFiles(x86) when set, otherwise ProgramFiles.
        /// </summary>
        private static string ProgramFilesX86
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("ProgramFiles(x86)");

                if (path == null)
                    path = Environment.GetEnvironmentVariable("ProgramFiles");

                return path;
            }
        }
    }
}
