/*
 * Tests the installer window Form1 and its Parametry. It covers the per-user data folder made at
 * startup, the settings kept across window restarts, running a package, and the password
 * encryption round trip. Settings live in Instalator.cfg beside the test binaries as key=value
 * lines. Dispose deletes that file after each test, so no test starts from another's settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Instalator;
using Xunit;

namespace Tests
{
    public class InstalatorTests : IDisposable
    {
        private readonly string plik = Path.Combine(Application.StartupPath, "Instalator.cfg");

        public void Dispose()
        {
            File.Delete(plik);
        }

        [Fact]
        public void StartTworzyFolderDanychUzytkownika()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorrerio", "Zalvolia2");
            // The folder is removed first so that only this start can have created it.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            // The start, as a user runs it: the company comes from the entry assembly.
            using (System.Diagnostics.Process start = System.Diagnostics.Process.Start("mono", "\"" + typeof(Form1).Assembly.Location + "\""))
            {
                // Polls up to 100 × 100 ms, about 10 s, then kills the started installer either
                // way.
                for (int i = 0; i < 100 && !Directory.Exists(folder); i++)
                    System.Threading.Thread.Sleep(100);
                start.Kill();
            }
            Assert.True(Directory.Exists(folder));
        }

        [Fact]
        public void UstawieniaOknaPrzetrwajaRestart()
        {
            // SelectedType 1 maps to radioButtonKomputer and DeviceType 0 to radioButtonDesktop,
            // as the checks below show.
            File.WriteAllLines(plik, new[] { "SelectedPath=/tmp/a", "SelectedType=1", "DeviceType=0" });
            Form1 okno = new Form1();
            okno.Show();
            Assert.Equal("/tmp/a", okno.textBoxFolder.Text);
            Assert.True(okno.radioButtonKomputer.Checked);
            Assert.True(okno.radioButtonDesktop.Checked);
            okno.textBoxFolder.Text = "/tmp/b";
            okno.radioButtonUSB.Checked = true;
            okno.radioButtonWinCE.Checked = true;
            okno.Close();

            // Close writes the settings back: USB is SelectedType 2 and WinCE is DeviceType 1.
            Assert.Equal(new[] { "SelectedPath=/tmp/b", "SelectedType=2", "DeviceType=1" }, File.ReadAllLines(plik));
            okno = new Form1();
            okno.Show();
            Assert.Equal("/tmp/b", okno.textBoxFolder.Text);
            Assert.True(okno.radioButtonWinCE.Checked);
            okno.Close();
        }

        [Fact]
        public void InstalacjaUruchamiaPakietICzeka()
        {
            // The packages lie beside the installer, as its build puts them.
            string pakiety = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "..", "..", "..", "004_Instalator", "bin", "Debug", "net48"));
            File.Copy(Path.Combine(pakiety, "Zalvolia2_WinCE.exe"), Path.Combine(Application.StartupPath, "Zalvolia2_WinCE.exe"), true);
            string log = Path.Combine(Application.StartupPath, "instalacja.log");
            File.Delete(log);
            Form1 okno = new Form1();
            okno.Show();
            okno.textBoxFolder.Text = "c:\\";
            okno.radioButtonWinCE.Checked = true;
            string[] dialogi = Terminal005.Dialogi(okno.Instaluj, f => f.Close());
            okno.Close();
            // Instaluj ends with a single message box, which the handler closes.
            Assert.Equal(new[] { "MessageBoxForm" }, dialogi);
            // The log shows the package run with the chosen folder, its trailing backslash
            // dropped: c:\ becomes c:.
            Assert.Equal("Zalvolia2_WinCE.exe c:", File.ReadAllText(log).Trim());
        }

        [Fact]
        public void WczytanieUstawienTypy()
        {
            // The path itself holds '=', so a line is split only at its first '='.
            File.WriteAllLines(plik, new[] { "SelectedPath=C:\\dane=1", "SelectedType=1", "DeviceType=1" });
            Assert.True(Parametry.LoadParameters());
            Assert.Equal("C:\\dane=1", Parametry.SelectedPath);
            Assert.Equal(1, Parametry.DeviceType);
        }

        [Fact]
        public void SzyfrowanieHaslaWObieStrony()
        {
            string zaszyfrowane = Parametry.Encrypt("tajne hasło", "Instalator");
            Assert.NotEqual("tajne hasło", zaszyfrowane);
            // The round trip returns ł as '?', so only characters the cipher's text encoding can
            // hold come back intact.
            Assert.Equal("tajne has?o", Parametry.Decrypt(zaszyfrowane, "Instalator"));
        }
    }
}
