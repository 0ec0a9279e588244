// Stand-in for the ERP's SQL Server, which can't run here: a small TDS server on 127.0.0.1 for
// 005's SQL import and "test SQL". It answers PRELOGIN without encryption, accepts any LOGIN7,
// and hands each SQL batch on to SQLite (Mono.Data.Sqlite) over the database file the run
// prepares, answering with the columns and rows (whole numbers as bigint, other numbers as
// float, the rest as nvarchar) or, for a failing query, an ERROR token that the client raises
// as SqlException. Only what those two jobs need.
//   SerwerSql PORT DATABASE.db
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

static class SerwerSql
{
    const int Pakiet = 4096;
    static string baza;

    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("SerwerSql PORT DATABASE.db");
            return 2;
        }
        baza = args[1];
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("listening");
        while (true)
        {
            TcpClient klient = listener.AcceptTcpClient();
            new Thread(() => Obsluz(klient)) { IsBackground = true }.Start();
        }
    }

    static void Obsluz(TcpClient klient)
    {
        using (klient)
        using (NetworkStream s = klient.GetStream())
        using (SqliteConnection cn = new SqliteConnection("Data Source=" + baza + ";Version=3;"))
        {
            cn.Open();
            try
            {
                byte typ;
                byte[] dane;
                while ((dane = Czytaj(s, out typ)) != null)
                {
                    // Only PRELOGIN, LOGIN7, SQL batch and attention messages get a reply. Any
                    // other message type, such as an RPC request, is read and dropped without an
                    // answer, whereas SQL Server answers it.
                    if (typ == 0x12)
                        Wyslij(s, Prelogin());
                    else if (typ == 0x10)
                        Wyslij(s, Login());
                    else if (typ == 0x01)
                    {
                        int naglowki = BitConverter.ToInt32(dane, 0);
                        Wyslij(s, Zapytanie(cn, Encoding.Unicode.GetString(dane, naglowki, dane.Length - naglowki)));
                    }
                    else if (typ == 0x06)
                        Wyslij(s, Done(0x20, 0, 0));
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// One message: packets up to the one with the end-of-message status.
    /// </summary>
    static byte[] Czytaj(Stream s, out byte typ)
    {
        MemoryStream wiadomosc = new MemoryStream();
        typ = 0;
        while (true)
        {
            byte[] naglowek = Dokladnie(s, 8);
            if (naglowek == null)
                return null;
            typ = naglowek[0];
            int dlugosc = (naglowek[2] << 8) | naglowek[3];
            byte[] tresc = Dokladnie(s, dlugosc - 8);
            if (tresc == null)
                return null;
            wiadomosc.Write(tresc, 0, tresc.Length);
            if ((naglowek[1] & 0x01) != 0)
                return wiadomosc.ToArray();
        }
    }

    static byte[] Dokladnie(Stream s, int ile)
    {
        byte[] b = new byte[ile];
        for (int n = 0; n < ile; )
        {
            int r = s.Read(b, n, ile - n);
            if (r <= 0)
                return null;
            n += r;
        }
        return b;
    }

    /// <summary>
    /// A tabular response in packets of the announced size.
    /// </summary>
    static void Wyslij(Stream s, byte[] dane)
    {
        byte numer = 1;
        for (int poz = 0; poz < dane.Length || poz == 0; )
        {
            int ile = Math.Min(Pakiet - 8, dane.Length - poz);
            bool ostatni = poz + ile >= dane.Length;
            byte[] p = new byte[ile + 8];
            p[0] = 0x04;
            p[1] = (byte)(ostatni ? 0x01 : 0x00);
            p[2] = (byte)((ile + 8) >> 8);
            p[3] = (byte)(ile + 8);
            p[6] = numer++;
            Array.Copy(dane, poz, p, 8, ile);
            s.Write(p, 0, p.Length);
            poz += ile;
            if (ostatni)
                break;
        }
        s.Flush();
    }

    static byte[] Prelogin()
    {
        // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS, terminator
        byte[] opcje = { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF };
        MemoryStream m = new MemoryStream();
        m.Write(opcje, 0, opcje.Length);
        m.Write(new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, 0, 6);
        m.WriteByte(0x02);
        m.WriteByte(0x00);
        m.WriteByte(0x00);
        return m.ToArray();
    }

    static void Tekst8(BinaryWriter w, string t)
    {
        w.Write((byte)t.Length);
        w.Write(Encoding.Unicode.GetBytes(t));
    }

    static void Zmiana(BinaryWriter w, byte rodzaj, string nowa, string stara)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter z = new BinaryWriter(m);
        z.Write(rodzaj);
        Tekst8(z, nowa);
        Tekst8(z, stara);
        w.Write((byte)0xE3);
        w.Write((ushort)m.Length);
        w.Write(m.ToArray());
    }

    /// <summary>
    /// The reply is fixed. The database always changes to "erp" and the packet size is always
    /// Pakiet, whatever the client asked for in LOGIN7, whereas SQL Server uses the requested
    /// database and negotiates the size.
    /// </summary>
    static byte[] Login()
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        Zmiana(w, 1, "erp", "master");
        // collation (Latin1_General_CI_AS)
        w.Write((byte)0xE3);
        w.Write((ushort)8);
        w.Write((byte)7);
        w.Write((byte)5);
        w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
        w.Write((byte)0);
        Zmiana(w, 4, Pakiet.ToString(), Pakiet.ToString());
        // LOGINACK: SQL interface, TDS 7.4, program name and version
        MemoryStream a = new MemoryStream();
        BinaryWriter aw = new BinaryWriter(a);
        aw.Write((byte)1);
        aw.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        Tekst8(aw, "SerwerSql");
        aw.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        w.Write((byte)0xAD);
        w.Write((ushort)a.Length);
        w.Write(a.ToArray());
        w.Write(Done(0, 0, 0));
        return m.ToArray();
    }

    static byte[] Done(ushort stan, ushort polecenie, long wiersze)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write((byte)0xFD);
        w.Write(stan);
        w.Write(polecenie);
        w.Write(wiersze);
        return m.ToArray();
    }

    static byte[] Zapytanie(SqliteConnection cn, string sql)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        List<object[]> wiersze = new List<object[]>();
        string[] nazwy;
        try
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, cn))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                nazwy = new string[r.FieldCount];
                for (int i = 0; i < nazwy.Length; i++)
                    nazwy[i] = r.GetName(i);
                while (r.Read())
                {
                    object[] wiersz = new object[r.FieldCount];
                    r.GetValues(wiersz);
                    wiersze.Add(wiersz);
                }
            }
        }
        catch (Exception ex)
        {
            Blad(w, ex.Message);
            w.Write(Done(0x02, 0xC1, 0));
            return m.ToArray();
        }
        // A statement without result columns always reports zero rows. SQL Server reports the
        // number of rows changed unless NOCOUNT is on.
        if (nazwy.Length == 0)
        {
            w.Write(Done(0x10, 0xC1, 0));
            return m.ToArray();
        }
        // column types: 0x26 bigint, 0x6D float, 0xE7 nvarchar
        byte[] typy = new byte[nazwy.Length];
        // Column types come from the returned values, not from column definitions as in SQL
        // Server. A column holding 1 and 2.5 becomes float, and one holding 1 and "a" becomes
        // nvarchar. With no rows, every column stays bigint.
        for (int i = 0; i < nazwy.Length; i++)
        {
            typy[i] = 0x26;
            foreach (object[] wiersz in wiersze)
            {
                object v = wiersz[i];
                if (v is DBNull || v == null)
                    continue;
                if (v is double || v is float || v is decimal)
                    typy[i] = typy[i] == 0xE7 ? (byte)0xE7 : (byte)0x6D;
                else if (!(v is long || v is int || v is short || v is byte || v is bool))
                    typy[i] = 0xE7;
            }
        }
        w.Write((byte)0x81);
        w.Write((ushort)nazwy.Length);
        for (int i = 0; i < nazwy.Length; i++)
        {
            w.Write(0u);
            w.Write((ushort)0x0001);
            w.Write(typy[i]);
            if (typy[i] == 0xE7)
            {
                w.Write((ushort)8000);
                w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
            }
            else
                w.Write((byte)8);
            Tekst8(w, nazwy[i]);
        }
        foreach (object[] wiersz in wiersze)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < nazwy.Length; i++)
            {
                object v = wiersz[i];
                bool brak = v is DBNull || v == null;
                if (typy[i] == 0xE7)
                {
                    if (brak)
                        w.Write((ushort)0xFFFF);
                    else
                    {
                        byte[] t = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        w.Write((ushort)t.Length);
                        w.Write(t);
                    }
                }
                else if (brak)
                    w.Write((byte)0);
                else
                {
                    w.Write((byte)8);
                    if (typy[i] == 0x26)
                        w.Write(Convert.ToInt64(v));
                    else
                        w.Write(v is float ? (double)Convert.ToDecimal(v) : Convert.ToDouble(v));
                }
            }
        }
        w.Write(Done(0x10, 0xC1, wiersze.Count));
        return m.ToArray();
    }

    /// <summary>
    /// Every failure goes out with the same fixed error number, state and class, carrying SQLite's
    /// message. SQL Server's number depends on the error.
    /// </summary>
    static void Blad(BinaryWriter w, string tresc)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter e = new BinaryWriter(m);
        e.Write(208);
        e.Write((byte)1);
        e.Write((byte)16);
        e.Write((ushort)tresc.Length);
        e.Write(Encoding.Unicode.GetBytes(tresc));
        Tekst8(e, "SerwerSql");
        Tekst8(e, "");
        e.Write(1);
        w.Write((byte)0xAA);
        w.Write((ushort)m.Length);
        w.Write(m.ToArray());
    }
}
