// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which does not exist outside Windows:
// the members 005 and 002 call, handing on to SQLite (Mono.Data.Sqlite). A database is one SQLite
// file. It keeps the SQL CE behaviour the callers rely on: IDENTITY(1,1) columns (numbers never
// reused), money as decimal, GETDATE(), SELECT @@IDENTITY (decimal), CONVERT(type, x), INSERT
// without INTO, COUNT as int, SUM as decimal, a unique violation as SqlCeException 25016, and TableDirect
// result sets that insert records by column ordinal.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Hands SQL Compact calls on to a SQLite file. A command's text passes through Sql.Tlumacz and
    /// its parameters through Przygotuj before SQLite runs it, and a CREATE TABLE with an
    /// IDENTITY(1,1) column is followed by the counter and trigger from Sql.Identity.
    /// SqlCeDataReader turns stored values back into SQL CE's types, using the declared column type
    /// or the column name.
    /// </summary>
    public class SqlCeException : Exception
    {
        public SqlCeException(string message, int nativeError, Exception inner)
            : base(message, inner)
        {
            NativeError = nativeError;
        }

        public int NativeError { get; private set; }

        internal static Exception Z(SqliteException ex)
        {
            // Every SQLite constraint failure, including NOT NULL and foreign keys, gives
            // NativeError 25016 here, and any other SQLite error gives 0, whereas SQL CE reports
            // each error under its own number.
            return new SqlCeException(ex.Message, ex.ErrorCode == SQLiteErrorCode.Constraint ? 25016 : 0, ex);
        }
    }

    public class SqlCeEngine
    {
        public SqlCeEngine()
        {
        }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        /// <summary>
        /// Creates the empty database file; an existing one is an error, as in SQL CE.
        /// </summary>
        public void CreateDatabase()
        {
            string plik = SqlCeConnection.Plik(LocalConnectionString);
            if (File.Exists(plik))
                throw new SqlCeException("The database file already exists: " + plik, 25114, null);
            SqliteConnection.CreateFile(plik);
        }
    }

    public sealed class SqlCeConnection : IDisposable
    {
        internal SqliteConnection polaczenie;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return polaczenie == null ? ConnectionState.Closed : polaczenie.State; }
        }

        /// <summary>
        /// The file of "Data Source=..." with the path's backslashes as this system's separators.
        /// </summary>
        internal static string Plik(string connectionString)
        {
            Match m = Regex.Match(connectionString ?? "", @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            return m.Groups[1].Value.Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open()
        {
            string plik = Plik(ConnectionString);
            if (!File.Exists(plik))
                throw new SqlCeException("The database file cannot be found: " + plik, 25046, null);
            polaczenie = new SqliteConnection("Data Source=" + plik + ";Version=3;");
            polaczenie.Open();
        }

        public void Close()
        {
            if (polaczenie != null)
                polaczenie.Dispose();
            polaczenie = null;
        }

        public void Dispose()
        {
            Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand("", this);
        }

        public SqlCeTransaction BeginTransaction()
        {
            // On a closed connection polaczenie is null, so this throws NullReferenceException,
            // where SQL CE throws InvalidOperationException.
            return new SqlCeTransaction(polaczenie.BeginTransaction());
        }
    }

    public sealed class SqlCeTransaction : IDisposable
    {
        private readonly SqliteTransaction transakcja;

        internal SqlCeTransaction(SqliteTransaction transakcja)
        {
            this.transakcja = transakcja;
        }

        public void Commit()
        {
            transakcja.Commit();
        }

        public void Rollback()
        {
            transakcja.Rollback();
        }

        public void Dispose()
        {
            transakcja.Dispose();
        }
    }

    public sealed class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter p = new SqlCeParameter { ParameterName = parameterName, Value = value };
            Add(p);
            return p;
        }
    }

    [Flags]
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 1,
        Scrollable = 2
    }

    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand polecenie = new SqliteCommand();

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeTransaction Transaction { get; set; }

        private readonly SqlCeParameterCollection parametry = new SqlCeParameterCollection();

        public SqlCeParameterCollection Parameters
        {
            get { return parametry; }
        }

        /// <summary>
        /// The SQLite command for this text, with SQL CE's forms translated and the values in
        /// forms SQLite compares as SQL CE does.
        /// </summary>
        private SqliteCommand Przygotuj(string sql)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            polecenie.Connection = Connection.polaczenie;
            polecenie.CommandText = Sql.Tlumacz(sql);
            polecenie.Parameters.Clear();
            foreach (SqlCeParameter p in parametry)
            {
                object v = p.Value;
                // Decimals go to SQLite as double, so an amount with more significant digits than
                // a double holds comes back rounded, unlike SQL CE's money and numeric columns,
                // which keep it exactly.
                if (v is decimal)
                    v = (double)(decimal)v;
                else if (v is DateTime)
                    v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                else if (v is bool)
                    v = (bool)v ? 1 : 0;
                else if (v == null)
                    v = DBNull.Value;
                polecenie.Parameters.AddWithValue(p.ParameterName, v);
            }
            return polecenie;
        }

        public int ExecuteNonQuery()
        {
            try
            {
                int wynik = Przygotuj(CommandText).ExecuteNonQuery();
                string wyzwalacz = Sql.Identity(CommandText);
                if (wyzwalacz != null)
                    Przygotuj(wyzwalacz).ExecuteNonQuery();
                return wynik;
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.Z(ex);
            }
        }

        public object ExecuteScalar()
        {
            using (SqlCeDataReader czytnik = ExecuteReader())
                return czytnik.Read() ? czytnik.GetValue(0) : null;
        }

        public SqlCeDataReader ExecuteReader()
        {
            string sql = CommandType == CommandType.TableDirect ? "SELECT * FROM [" + CommandText + "]" : CommandText;
            try
            {
                return new SqlCeDataReader(Przygotuj(sql).ExecuteReader());
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.Z(ex);
            }
        }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // The options are ignored. The result set returned here can only create and insert
            // records, while SQL CE's result set also reads, scrolls and updates.
            using (SqlCeDataReader czytnik = ExecuteReader())
            {
                string[] kolumny = new string[czytnik.FieldCount];
                for (int i = 0; i < kolumny.Length; i++)
                    kolumny[i] = czytnik.GetName(i);
                return new SqlCeResultSet(Connection, CommandText, kolumny);
            }
        }

        public void Dispose()
        {
            polecenie.Dispose();
        }
    }

    /// <summary>
    /// A table opened directly: records are inserted by column ordinal in the table's order.
    /// </summary>
    public sealed class SqlCeResultSet
    {
        private readonly SqlCeConnection polaczenie;
        private readonly string tabela;
        private readonly string[] kolumny;

        internal SqlCeResultSet(SqlCeConnection polaczenie, string tabela, string[] kolumny)
        {
            this.polaczenie = polaczenie;
            this.tabela = tabela;
            this.kolumny = kolumny;
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(kolumny.Length);
        }

        public void Insert(SqlCeUpdatableRecord record)
        {
            List<string> nazwy = new List<string>();
            SqlCeCommand cmd = new SqlCeCommand("", polaczenie);
            for (int i = 0; i < kolumny.Length; i++)
            {
                if (record.wartosci[i] == null)
                    continue;
                nazwy.Add(kolumny[i]);
                cmd.Parameters.AddWithValue("@p" + i, record.wartosci[i]);
            }
            cmd.CommandText = "INSERT INTO [" + tabela + "] ([" + string.Join("],[", nazwy.ToArray()) + "]) VALUES (" +
                string.Join(",", nazwy.ConvertAll(n => "@p" + Array.IndexOf(kolumny, n)).ToArray()) + ")";
            using (cmd)
                cmd.ExecuteNonQuery();
        }
    }

    public sealed class SqlCeUpdatableRecord
    {
        internal readonly object[] wartosci;

        internal SqlCeUpdatableRecord(int ile)
        {
            wartosci = new object[ile];
        }

        public void SetValue(int ordinal, object value)
        {
            wartosci[ordinal] = value;
        }

        public void SetString(int ordinal, string value)
        {
            SetValue(ordinal, value);
        }

        public void SetDecimal(int ordinal, decimal value)
        {
            SetValue(ordinal, value);
        }

        public void SetBoolean(int ordinal, bool value)
        {
            SetValue(ordinal, value);
        }
    }

    /// <summary>
    /// Values in SQL CE's types: by the column's declared type, and for an expression COUNT and
    /// other whole numbers as int, SUM and @@IDENTITY as decimal.
    /// </summary>
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader czytnik;

        internal SqlCeDataReader(SqliteDataReader czytnik)
        {
            this.czytnik = czytnik;
        }

        public int FieldCount
        {
            get { return czytnik.FieldCount; }
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get { return GetValue(czytnik.GetOrdinal(name)); }
        }

        public bool Read()
        {
            return czytnik.Read();
        }

        public string GetName(int i)
        {
            return czytnik.GetName(i);
        }

        private Type Typ(int i, object surowa)
        {
            string deklarowany = (czytnik.GetDataTypeName(i) ?? "").ToUpperInvariant();
            string nazwa = czytnik.GetName(i).TrimStart().ToUpperInvariant();
            if (nazwa == "@@IDENTITY")
                return typeof(decimal);
            if (deklarowany.Contains("MONEY") || deklarowany.Contains("DECIMAL") || deklarowany.Contains("NUMERIC"))
                return typeof(decimal);
            if (deklarowany.StartsWith("BIT"))
                return typeof(bool);
            if (deklarowany.StartsWith("BIGINT"))
                return typeof(long);
            if (deklarowany.StartsWith("INT"))
                return typeof(int);
            if (deklarowany.StartsWith("DATETIME"))
                return typeof(DateTime);
            if (deklarowany.Contains("CHAR") || deklarowany.Contains("TEXT"))
                return typeof(string);
            if (nazwa.StartsWith("SUM"))
                return typeof(decimal);
            if (surowa is long)
                return typeof(int);
            if (surowa is double)
                return typeof(decimal);
            return surowa == null || surowa is DBNull ? typeof(string) : surowa.GetType();
        }

        public Type GetFieldType(int i)
        {
            return Typ(i, null);
        }

        public object GetValue(int i)
        {
            object surowa = czytnik.GetValue(i);
            if (surowa is DBNull)
                return surowa;
            Type typ = Typ(i, surowa);
            if (typ == typeof(DateTime) && surowa is string)
                return DateTime.Parse((string)surowa, CultureInfo.InvariantCulture);
            if (typ == typeof(bool) && surowa is string)
                return (string)surowa != "0" && ((string)surowa).ToLowerInvariant() != "false";
            return Convert.ChangeType(surowa, typ, CultureInfo.InvariantCulture);
        }

        public bool IsDBNull(int i)
        {
            return czytnik.IsDBNull(i);
        }

        public string GetString(int i)
        {
            return (string)GetValue(i);
        }

        public decimal GetDecimal(int i)
        {
            return (decimal)GetValue(i);
        }

        public int GetInt32(int i)
        {
            return (int)GetValue(i);
        }

        public long GetInt64(int i)
        {
            return (long)GetValue(i);
        }

        public bool GetBoolean(int i)
        {
            return (bool)GetValue(i);
        }

        public DateTime GetDateTime(int i)
        {
            return (DateTime)GetValue(i);
        }

        public void Close()
        {
            czytnik.Close();
        }

        public void Dispose()
        {
            czytnik.Dispose();
        }
    }

    public sealed class SqlCeDataAdapter
    {
        private readonly SqlCeCommand polecenie;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            polecenie = selectCommand;
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            polecenie = new SqlCeCommand(selectCommandText, connection);
        }

        public int Fill(DataTable table)
        {
            int ile = 0;
            using (SqlCeDataReader czytnik = polecenie.ExecuteReader())
            {
                while (czytnik.Read())
                {
                    // Columns are added only from the first row, so an empty result leaves the
                    // table with no columns, unlike the library's Fill, which adds them from the
                    // result's schema even when no rows come back.
                    if (ile++ == 0)
                        for (int i = 0; i < czytnik.FieldCount; i++)
                            if (!table.Columns.Contains(czytnik.GetName(i)))
                                table.Columns.Add(czytnik.GetName(i), czytnik.IsDBNull(i) ? czytnik.GetFieldType(i) : czytnik.GetValue(i).GetType());
                    DataRow wiersz = table.NewRow();
                    for (int i = 0; i < czytnik.FieldCount; i++)
                        wiersz[czytnik.GetName(i)] = czytnik.GetValue(i);
                    table.Rows.Add(wiersz);
                }
            }
            return ile;
        }
    }

    /// <summary>
    /// SQL CE's statements in SQLite's forms.
    /// </summary>
    internal static class Sql
    {
        private static readonly Regex identity = new Regex(@"\b(\w+)\s+(int|bigint)\s+(not\s+null\s+)?IDENTITY\s*\(\s*1\s*,\s*1\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex tworzTabele = new Regex(@"^\s*create\s+table\s+(\w+)", RegexOptions.IgnoreCase);

        public static string Tlumacz(string sql)
        {
            // @@IDENTITY is a single row of __identity in the file, so it gives the last number
            // assigned by any connection to that file, where SQL CE keeps @@IDENTITY per
            // connection.
            if (Regex.IsMatch(sql, @"^\s*SELECT\s+@@IDENTITY\s*$", RegexOptions.IgnoreCase))
                return "SELECT wartosc AS [@@IDENTITY] FROM __identity WHERE tabela = '@@IDENTITY'";
            if (tworzTabele.IsMatch(sql))
                sql = Regex.Replace(identity.Replace(sql, "$1 $2"), @"\bmoney\b", "money real", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^\s*INSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
            return Konwersje(sql);
        }

        /// <summary>
        /// CONVERT(type, expression) as CAST(expression AS type).
        /// </summary>
        private static string Konwersje(string sql)
        {
            Match m;
            while ((m = Regex.Match(sql, @"\bCONVERT\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase)).Success)
            {
                int glebokosc = 1, i = m.Index + m.Length;
                for (; i < sql.Length && glebokosc > 0; i++)
                    glebokosc += sql[i] == '(' ? 1 : sql[i] == ')' ? -1 : 0;
                string wyrazenie = sql.Substring(m.Index + m.Length, i - 1 - m.Index - m.Length);
                sql = sql.Substring(0, m.Index) + "CAST(" + wyrazenie + " AS " + m.Groups[1].Value + ")" + sql.Substring(i);
            }
            return sql;
        }

        /// <summary>
        /// For CREATE TABLE with an IDENTITY(1,1) column: its counter in __identity and the trigger
        /// that numbers new rows from it, never reusing a number. The row '@@IDENTITY' holds the
        /// last number given.
        /// </summary>
        public static string Identity(string sql)
        {
            Match tabela = tworzTabele.Match(sql);
            Match kolumna = identity.Match(sql);
            if (!tabela.Success || !kolumna.Success)
                return null;
            string t = tabela.Groups[1].Value, k = kolumna.Groups[1].Value;
            return "CREATE TABLE IF NOT EXISTS __identity (tabela nvarchar PRIMARY KEY, wartosc bigint NOT NULL); " +
                "INSERT OR IGNORE INTO __identity VALUES ('@@IDENTITY', 0); " +
                "INSERT OR REPLACE INTO __identity VALUES ('" + t + "', 0); " +
                "CREATE TRIGGER [" + t + "_" + k + "_identity] AFTER INSERT ON [" + t + "] WHEN NEW.[" + k + "] IS NULL BEGIN " +
                "UPDATE __identity SET wartosc = wartosc + 1 WHERE tabela = '" + t + "'; " +
                "UPDATE __identity SET wartosc = (SELECT wartosc FROM __identity WHERE tabela = '" + t + "') WHERE tabela = '@@IDENTITY'; " +
                "UPDATE [" + t + "] SET [" + k + "] = (SELECT wartosc FROM __identity WHERE tabela = '@@IDENTITY') WHERE rowid = NEW.rowid; END";
        }
    }
}
