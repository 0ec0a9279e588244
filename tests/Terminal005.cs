/*
 * Gives each test a fresh application database and lets tests reach and drive the windows' private
 * parts. NowaBaza points Program at a new temporary folder and opens a new database there; Wykonaj
 * and Wartosc then run SQL on that connection. Pole and Wywolaj reach fields and event handlers
 * through reflection, and Dialogi answers the modal windows a handler opens while it runs.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zalvolia;

namespace Tests
{
    /// <summary>
    /// 005 as its start joins it: a fresh database in a folder of the test's own; plus the
    /// windows' private parts and their dialogs.
    /// </summary>
    static class Terminal005
    {
        public static string NowaBaza()
        {
            // The previous test's connection is closed before ApplicationPath changes, so its file
            // is not left open.
            if (Program.ConnectionCE != null)
                Program.ConnectionCE.Close();
            // The "N" format gives 32 hex digits with no dashes, so each test gets its own folder
            // name.
            string katalog = Path.Combine(Path.GetTempPath(), "zalvolia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            Program.ApplicationPath = katalog;
            Program.Demo = true;
            // Opens the database in the folder just set; Demo is set before it.
            Program.OtworzBaze();
            return katalog;
        }

        public static int Wykonaj(string sql, params object[] wartosci)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, Program.ConnectionCE);
            for (int i = 0; i < wartosci.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
            using (cmd)
                return cmd.ExecuteNonQuery();
        }

        public static object Wartosc(string sql)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(sql, Program.ConnectionCE))
                return cmd.ExecuteScalar();
        }

        public static object Pole(object o, string nazwa)
        {
            // Public and non-public instance fields are both searched; a missing name makes
            // GetField return null, and the GetValue call then throws.
            return o.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Wywolaj(object o, string metoda)
        {
            // Handlers take a sender and EventArgs, so each one is called with a null sender and
            // EventArgs.Empty.
            o.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs akcja; each modal window it opens (a message box too) is answered by odpowiedz;
        /// the windows' types seen are returned.
        /// </summary>
        public static string[] Dialogi(Action akcja, Action<Form> odpowiedz)
        {
            System.Collections.Generic.List<string> widziane = new System.Collections.Generic.List<string>();
            // The Windows Forms timer ticks on the UI thread; while akcja waits in a modal loop,
            // that loop keeps handling the ticks.
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                // The forms are copied into an array because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && f.Visible && !f.Disposing)
                    {
                        widziane.Add(f.GetType().Name);
                        odpowiedz(f);
                    }
            };
            t.Start();
            try
            {
                akcja();
            }
            finally
            {
                // The timer is stopped even when akcja throws, so it cannot answer the windows of
                // a later test.
                t.Stop();
                t.Dispose();
            }
            return widziane.ToArray();
        }
    }
}
