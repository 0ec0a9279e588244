/*
 * Holds one document header, mirrored from a row of the dokumenty table, and manages that
 * document's line items in the pozycje table through the connection Program.ConnectionCE. A header
 * is filled in one of two ways: WczytajZBazy loads it, or the caller sets its properties and calls
 * DodajNowy. DodajNowy only returns the new id, and the caller must put it into IdDokumentu,
 * because every item query filters on that value. Adding or removing items can also change the
 * stan column of towary by barcode. Whether it does depends on Parametry.AktualizujStanMagazynu,
 * the Kompletacja flag and the document type. Items can be read back as PozycjaClass objects or as
 * a DataTable, and can be written to text files in a fixed tagged layout or in a layout driven by
 * Parametry.FormatDokumenty.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Text.RegularExpressions;

namespace Zalvolia
{
    public class DokumentClass
    {
        /// <summary>
        /// Stays -1 until a row is loaded or the caller assigns an id. IlePozycji and Wartosc
        /// return 0 for -1 without querying.
        /// </summary>
        int _IdDokumentu;
        string _NrDokumentu, _TypDokumentu, _NazwaKontrahenta;  
        DateTime _DataUtworzenia;
        int _NrAuto;
        /// <summary>
        /// When true, DodajPozycje and DodajPozycjeSumowanie keep the caller's Lp. In that case
        /// they and every UsunPozycje overload also leave the stan column of towary untouched.
        /// </summary>
        bool _Kompletacja;      
        string _IdKontrahenta;
        int _IlePozycji;
        string _NipKontrahenta, _AdresKontrahenta;

        public DokumentClass()
        {
            // Strings start empty rather than null, so checks such as NipKontrahenta != "" in
            // ZapiszDokEDI and the string building in both exports never meet null.
            _IdDokumentu = _NrAuto = -1;
            _NrDokumentu = _TypDokumentu = _IdKontrahenta = _NazwaKontrahenta = _NipKontrahenta = _AdresKontrahenta = "";
            _Kompletacja = false;
            // WczytajZBazy overwrites this with the stored data column. DodajNowy does not write
            // this value and stores the server's GETDATE() instead.
            _DataUtworzenia = DateTime.Now;
        }

        public int IdDokumentu
        {
            get { return _IdDokumentu; }
            set { _IdDokumentu = value; }
        }

        public string NrDokumentu
        {
            get { return _NrDokumentu; }
            set { _NrDokumentu = value; }
        }

        public string TypDokumentu
        {
            get { return _TypDokumentu; }
            set { _TypDokumentu = value; }
        }

        public string NazwaKontrahenta
        {
            get { return _NazwaKontrahenta; }
            set { _NazwaKontrahenta = value; }
        }

        public string NipKontrahenta
        {
            get { return _NipKontrahenta; }
            set { _NipKontrahenta = value; }
        }

        public string AdresKontrahenta
        {
            get { return _AdresKontrahenta; }
            set { _AdresKontrahenta = value; }
        }

        public DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }    
        }

        public int NrAuto
        {
            get { return _NrAuto; }
            set { _NrAuto = value; }
        }

        public bool Kompletacja
        {
            get { return _Kompletacja; }
            set { _Kompletacja = value; }
        }
        
        public string IdKontrahenta
        {
            get { return _IdKontrahenta; }
            set { _IdKontrahenta = value; }
        }

        #region "Tablice"
        /// <summary>
        /// Builds one PozycjaClass per item id, in the LP-then-Nazwa order of IdPozycjeArray, and
        /// each object loads its own row through Pobierz. Before those per-item loads it runs
        /// IlePozycji twice (here and inside IdPozycjeArray) and the id query once.
        /// </summary>
        public PozycjaClass[] PozycjeKompletacji
        {
            get {
                PozycjaClass[] ret = new PozycjaClass[IlePozycji];
                int n = 0;
                foreach (long id in IdPozycjeArray)
                { 
                    ret[n] = new PozycjaClass();
                    ret[n].Pobierz(id);
                    n++;
                }
                return ret;
            }
        }
        #endregion

        #region "Tablice"
        /// <summary>
        /// The array is sized from IlePozycji and then filled by a separate query sorted by LP,
        /// then Nazwa. For an unsaved document (id -1) the array has length 0. Ids are read as
        /// 64-bit values, matching the long casts used for id_pozycje elsewhere.
        /// </summary>
        public long[] IdPozycjeArray
        {
            get
            {
                long[] ret = new long[IlePozycji];
                SqlCeCommand commandCE = new SqlCeCommand("", Program.ConnectionCE);
                commandCE.CommandText = "Select id_pozycje FROM pozycje WHERE id_dokumentu=@id_dokumentu ORDER BY LP ASC,Nazwa";
                commandCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
                SqlCeDataReader rd = commandCE.ExecuteReader();
                int n = 0;
                while (rd.Read())
                { 
                    ret[n] = rd.GetInt64(0);
                    n++;
                }
                rd.Close();
                commandCE.Dispose();
                return ret;
            }
        }

        /// <summary>
        /// Counted fresh from the database on every read, not cached. Returns 0 for an unsaved
        /// document (id -1) or when the count cannot be read as an Int32.
        /// </summary>
        public int IlePozycji
        {
            get 
            {
                if(IdDokumentu == -1) return 0;
                SqlCeCommand commandCE = new SqlCeCommand("SELECT COUNT (*) FROM pozycje WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE);                
                commandCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
                SqlCeDataReader rd = commandCE.ExecuteReader();
                int intRet = 0;
                // COUNT(*) always yields exactly one row, so the result of Read is not checked.
                rd.Read();
                try
                {
                    intRet = rd.GetInt32(0);
                }
                catch { }
                rd.Close();
                commandCE.Dispose();
                return intRet;
            }
        }

        /// <summary>
        /// The sum of cena*ilosc over the items; for example, items 2 x 3.50 and 1 x 4.00 give
        /// 11.00. With no items, SUM yields NULL, ExecuteScalar returns DBNull, the decimal cast
        /// throws and 0 is returned. Any other failure also gives 0.
        /// </summary>
        public decimal Wartosc
        {
            get
            {
                if (IdDokumentu == -1) return 0;
                SqlCeCommand commandCE = new SqlCeCommand("SELECT SUM(cena*ilosc) from pozycje WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE);
                commandCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
                decimal intRet = 0;
                try
                {
                    intRet = (decimal)commandCE.ExecuteScalar();
                }
                catch { }
                commandCE.Dispose();
                return intRet;
            }
        }

        #endregion


        /// <summary>
        /// Closes the gap in numbering after item lp was removed: every item of this document with
        /// a higher lp moves down by one. For example, 1,2,4,5 becomes 1,2,3,4 after PrzeliczLp(3).
        /// It deletes nothing itself and returns false only if the update throws.
        /// </summary>
        public bool PrzeliczLp(int lp)
        {
            bool ret = false;
           
            SqlCeCommand commandCE = new SqlCeCommand("UPDATE pozycje SET lp=lp-1 WHERE lp>@lp AND id_dokumentu=@id_dokumentu", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@lp", lp);
            commandCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
            try
            {
                commandCE.ExecuteNonQuery();
                ret = true;
            }
            catch
            {
            }
            commandCE.Dispose();
            return ret;
        }

        public bool WyznaczLp()
        {
            bool ret = false;

            SqlCeCommand commandCE = new SqlCeCommand("UPDATE pozycje SET lp=lp-1 WHERE lp>@lp", Program.ConnectionCE);
            try
            {
                commandCE.ExecuteNonQuery();
                ret = true;
            }
            catch
            {
            }
            commandCE.Dispose();
            return ret;
        }

        /// <summary>
        /// Fills every header field from one dokumenty row and returns true. When no row matches,
        /// the fields keep their old values and false is returned. Numer, typ and data use typed
        /// getters, so NULL there throws. The text columns read through ToString turn NULL into an
        /// empty string.
        /// </summary>
        public bool WczytajZBazy(int id_dokumentu)
        {
            bool ret = false;

            SqlCeCommand commandCE = new SqlCeCommand("SELECT numer,typ,nazwa_kontrahenta,id_kontrahenta,data,nr_auto,kompletacja,nip_kontrahenta,adres_kontrahenta FROM dokumenty WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@id_dokumentu", id_dokumentu);
            SqlCeDataReader rd = commandCE.ExecuteReader();
            if (rd.Read())
            {
                _NrDokumentu = rd.GetString(0);
                _TypDokumentu = rd.GetString(1);
                _NazwaKontrahenta = rd[2].ToString();
                _IdKontrahenta = rd[3].ToString();
                _DataUtworzenia = rd.GetDateTime(4);
                _NrAuto = rd.GetInt32(5);
                _Kompletacja = rd.GetBoolean(6);
                // The id is set only once a row was found, so a failed load leaves the object
                // pointing at its previous document.
                _IdDokumentu = id_dokumentu;
                _NipKontrahenta = rd[7].ToString();
                _AdresKontrahenta = rd[8].ToString();
                ret = true;
            }
            rd.Close();
            rd.Dispose();
            commandCE.Dispose();
            return ret;
        }


        /// <summary>
        /// Works like the id overload but looks the row up by numer and takes id_dokumentu from the
        /// tenth column. If several documents share the number, the first row returned is used.
        /// </summary>
        public bool WczytajZBazy(string nr_dokumentu)
        {
            bool ret = false;

            SqlCeCommand commandCE = new SqlCeCommand("SELECT numer,typ,nazwa_kontrahenta,id_kontrahenta,data,nr_auto,kompletacja,nip_kontrahenta,adres_kontrahenta,id_dokumentu FROM dokumenty WHERE numer=@nr_dokumentu", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@nr_dokumentu", nr_dokumentu);
            SqlCeDataReader rd = commandCE.ExecuteReader();
            if (rd.Read())
            {
                _NrDokumentu = rd.GetString(0);
                _TypDokumentu = rd.GetString(1);
                _NazwaKontrahenta = rd[2].ToString();
                _IdKontrahenta = rd[3].ToString();
                _DataUtworzenia = rd.GetDateTime(4);
                _NrAuto = rd.GetInt32(5);
                _Kompletacja = rd.GetBoolean(6);
                _IdDokumentu = rd.GetInt32(9);
                _NipKontrahenta = rd[7].ToString();
                _AdresKontrahenta = rd[8].ToString();                
                ret = true;
            }
            rd.Close();
            rd.Dispose();
            commandCE.Dispose();
            return ret;
        }

        /// <summary>
        /// Inserts the item under this document's IdDokumentu, writes the new id back into
        /// pozycja.IDPozycje and, when enabled, moves stock. Returns false if the insert or the id
        /// read throws. A failing stock update is swallowed and does not change the result.
        /// </summary>
        public bool DodajPozycje(PozycjaClass pozycja)
        {
            bool ret = true;

            SqlCeCommand commandCE = new SqlCeCommand("INSERT pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,ilosckompletacja,pole01,pole02,symbol,opis,data,lp,lokalizacja) VALUES (@id_dokumentu,@barcode,@nazwa,@cena,@ilosc,@ilosckompletacja,@pole01,@pole02,@symbol,@opis,GETDATE(),@lp,@lokalizacja)", Program.ConnectionCE);
            // With auto numbering the item goes to the end of the list, and the count is taken
            // before the insert, so the new row is not included. For example, 4 existing items
            // give Lp 5.
            if (!Kompletacja && Parametry.DocAutoCounter) pozycja.Lp = IlePozycji + 1;
            commandCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
            commandCE.Parameters.AddWithValue("@barcode", pozycja.Barcode);
            commandCE.Parameters.AddWithValue("@nazwa", pozycja.Nazwa);
            commandCE.Parameters.AddWithValue("@cena", pozycja.Cena);
            commandCE.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
            commandCE.Parameters.AddWithValue("@ilosckompletacja", pozycja.IloscKompletacja);
            commandCE.Parameters.AddWithValue("@pole01", pozycja.Pole01);
            commandCE.Parameters.AddWithValue("@pole02", pozycja.Pole02);
            commandCE.Parameters.AddWithValue("@symbol", pozycja.Symbol);
            commandCE.Parameters.AddWithValue("@opis", pozycja.Opis);
            commandCE.Parameters.AddWithValue("@lp", pozycja.Lp);
            commandCE.Parameters.AddWithValue("@lokalizacja", pozycja.Lokalizacja);
            try
            {
                commandCE.ExecuteNonQuery();
                // @@IDENTITY is read on the same command and connection right after the insert.
                // The value is cast through decimal to int, so an id beyond the int range throws
                // here and the method returns false.
                commandCE.CommandText = "SELECT @@IDENTITY";
                decimal value = (decimal)commandCE.ExecuteScalar();
                pozycja.IDPozycje = (int)value;
                // INW and --- documents never touch stock. PZ and FZ add the quantity to stan, and
                // every other type, not only WZ and FS, subtracts it.
                if (Parametry.AktualizujStanMagazynu && !Kompletacja && TypDokumentu != "INW" && TypDokumentu != "---")
                {
                    SqlCeCommand commandStan = new SqlCeCommand("", Program.ConnectionCE);
                    if(TypDokumentu == "PZ" || TypDokumentu == "FZ")
                    { 
                        commandStan.CommandText = "UPDATE towary set stan=stan+@ilosc WHERE barcode=@barcode";
                    }else{
                        commandStan.CommandText = "UPDATE towary set stan=stan-@ilosc WHERE barcode=@barcode";
                    }
                    commandStan.Parameters.AddWithValue("@barcode", pozycja.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch {}
                    commandStan.Dispose();
                }
            }
            catch
            {
                ret = false;
            }
            commandCE.Dispose();
            return ret;
        }

        /// <summary>
        /// Inserts with the caller's Lp as given and never changes stock, whatever Kompletacja or
        /// Parametry say. Unlike DodajPozycje it rethrows a failure instead of returning false, so
        /// it returns true or throws.
        /// </summary>
        public bool DodajPozycjeKompletacja(PozycjaClass pozycja)
        {
            bool ret = true;

            SqlCeCommand commandCE = new SqlCeCommand("INSERT pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,ilosckompletacja,pole01,pole02,symbol,opis,data,lp,lokalizacja) VALUES (@id_dokumentu,@barcode,@nazwa,@cena,@ilosc,@ilosckompletacja,@pole01,@pole02,@symbol,@opis,GETDATE(),@lp,@lokalizacja)", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
            commandCE.Parameters.AddWithValue("@barcode", pozycja.Barcode);
            commandCE.Parameters.AddWithValue("@nazwa", pozycja.Nazwa);
            commandCE.Parameters.AddWithValue("@cena", pozycja.Cena);
            commandCE.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
            commandCE.Parameters.AddWithValue("@ilosckompletacja", pozycja.IloscKompletacja);
            commandCE.Parameters.AddWithValue("@pole01", pozycja.Pole01);
            commandCE.Parameters.AddWithValue("@pole02", pozycja.Pole02);
            commandCE.Parameters.AddWithValue("@symbol", pozycja.Symbol);
            commandCE.Parameters.AddWithValue("@opis", pozycja.Opis);
            commandCE.Parameters.AddWithValue("@lp", pozycja.Lp);
            commandCE.Parameters.AddWithValue("@lokalizacja", pozycja.Lokalizacja);
            try
            {
                commandCE.ExecuteNonQuery();
                commandCE.CommandText = "SELECT @@IDENTITY";
                decimal value = (decimal)commandCE.ExecuteScalar();
                pozycja.IDPozycje = (int)value;                
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }            
            commandCE.Dispose();
            return ret;
        }


        /// <summary>
        /// Replaces every item of this document that has the same barcode with one new row, so
        /// pozycja.Ilosc must already hold the whole quantity wanted for that barcode. The delete,
        /// the insert and the identity read share one transaction. If any of them throws,
        /// everything is rolled back and false is returned.
        /// </summary>
        public bool DodajPozycjeSumowanie(PozycjaClass pozycja)
        {
            bool ret = true;

            SqlCeCommand commandDeleteCE = new SqlCeCommand("DELETE FROM pozycje WHERE id_dokumentu=@id_dokumentu AND barcode=@barcode", Program.ConnectionCE);
            SqlCeCommand commandInsertCE = new SqlCeCommand("INSERT pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,ilosckompletacja,pole01,pole02,symbol,opis,data,lp,lokalizacja) VALUES (@id_dokumentu,@barcode,@nazwa,@cena,@ilosc,@ilosckompletacja,@pole01,@pole02,@symbol,@opis,GETDATE(),@lp,@lokalizacja)", Program.ConnectionCE);
            SqlCeTransaction transaction = Program.ConnectionCE.BeginTransaction();
            commandDeleteCE.Transaction = commandInsertCE.Transaction = transaction;
            try
            {
                commandDeleteCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
                commandDeleteCE.Parameters.AddWithValue("@barcode", pozycja.Barcode);
                commandDeleteCE.ExecuteNonQuery();
                
                commandInsertCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
                commandInsertCE.Parameters.AddWithValue("@barcode", pozycja.Barcode);
                commandInsertCE.Parameters.AddWithValue("@nazwa", pozycja.Nazwa);
                commandInsertCE.Parameters.AddWithValue("@cena", pozycja.Cena);
                commandInsertCE.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
                commandInsertCE.Parameters.AddWithValue("@ilosckompletacja", pozycja.IloscKompletacja);
                commandInsertCE.Parameters.AddWithValue("@pole01", pozycja.Pole01);
                commandInsertCE.Parameters.AddWithValue("@pole02", pozycja.Pole02);
                commandInsertCE.Parameters.AddWithValue("@symbol", pozycja.Symbol);
                commandInsertCE.Parameters.AddWithValue("@opis", pozycja.Opis);
                if (!Kompletacja && Parametry.DocAutoCounter) pozycja.Lp = IlePozycji + 1;
                commandInsertCE.Parameters.AddWithValue("@lp", pozycja.Lp);
                commandInsertCE.Parameters.AddWithValue("@lokalizacja", pozycja.Lokalizacja);
                commandInsertCE.ExecuteNonQuery();                
                commandInsertCE.CommandText = "SELECT @@IDENTITY";
                decimal value = (decimal)commandInsertCE.ExecuteScalar();
                pozycja.IDPozycje = (int)value;
                // The commit comes only after the new id is read, so a failed identity read also
                // undoes the delete and the insert.
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                ret = false;
            }
            // This runs only when the transaction was committed. Only WZ and FS subtract here; types
            // other than PZ, FZ, WZ and FS leave stock unchanged. The quantity of the removed rows
            // is not reversed, only the new quantity is applied.
            if (ret && Parametry.AktualizujStanMagazynu && !Kompletacja && TypDokumentu != "INW" && TypDokumentu != "---")
            {       
                SqlCeCommand commandStan = new SqlCeCommand("", Program.ConnectionCE);
                if (TypDokumentu == "PZ" || TypDokumentu == "FZ")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan+@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", pozycja.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                if (TypDokumentu == "WZ" || TypDokumentu == "FS")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan-@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", pozycja.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                commandStan.Dispose();
            }


            commandDeleteCE.Dispose();
            commandInsertCE.Dispose();
            return ret;
        }

        /// <summary>
        /// Inserts into the document named by pozycja.IdDokumentu, not this object's IdDokumentu.
        /// It leaves lp and ilosckompletacja to whatever the table supplies. No new id is read back
        /// and stock is not changed.
        /// </summary>
        public bool DodajPozycjeShort(PozycjaClass pozycja )
        {
            bool ret = true;

            SqlCeCommand commandCE = new SqlCeCommand("INSERT pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,pole01,pole02,symbol,opis,data,lokalizacja) VALUES (@id_dokumentu,@barcode,@nazwa,@cena,@ilosc,@pole01,@pole02,@symbol,@opis,GETDATE(),@lokalizacja)", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@id_dokumentu", pozycja.IdDokumentu);
            commandCE.Parameters.AddWithValue("@barcode", pozycja.Barcode);
            commandCE.Parameters.AddWithValue("@nazwa", pozycja.Nazwa);
            commandCE.Parameters.AddWithValue("@cena", pozycja.Cena);
            commandCE.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
            commandCE.Parameters.AddWithValue("@pole01", pozycja.Pole01);
            commandCE.Parameters.AddWithValue("@pole02", pozycja.Pole02);
            commandCE.Parameters.AddWithValue("@symbol", pozycja.Symbol);
            commandCE.Parameters.AddWithValue("@opis", pozycja.Opis);
            commandCE.Parameters.AddWithValue("@lokalizacja", pozycja.Lokalizacja);
            try
            {
                commandCE.ExecuteNonQuery();
                _IlePozycji++;
            }
            catch
            {
                ret = false;
            }

            commandCE.Dispose();
            return ret;
        }

        /// <summary>
        /// Deletes by pozycja.IDPozycje and reverses the stock effect using the barcode and
        /// quantity held in the passed object, not in the stored row. PZ and FZ subtract, WZ and FS
        /// add back, and other types leave stock as it is. Returns false only when the delete
        /// throws.
        /// </summary>
        public bool UsunPozycje(PozycjaClass pozycja)
        {
            bool ret = true;

            SqlCeCommand commandCE = new SqlCeCommand("DELETE FROM pozycje WHERE id_pozycje=@id_pozycje", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@id_pozycje", pozycja.IDPozycje);
            try
            {
                commandCE.ExecuteNonQuery();
            }
            catch
            {
                ret = false;
            }

            commandCE.Dispose();

            if (!Kompletacja && Parametry.AktualizujStanMagazynu && TypDokumentu != "INW" && TypDokumentu != "---")
            {
                SqlCeCommand commandStan = new SqlCeCommand("", Program.ConnectionCE);
                if (TypDokumentu == "PZ" || TypDokumentu == "FZ")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan-@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", pozycja.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                if (TypDokumentu == "WZ" || TypDokumentu == "FS")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan+@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", pozycja.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", pozycja.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                commandStan.Dispose();
            }

            return ret;
        }
        
        /// <summary>
        /// Loads the stored item before deleting it, because its barcode and quantity are needed
        /// for the stock reversal and cannot be read once the row is gone. The load is skipped when
        /// stock updates are off or Kompletacja is set, and in those cases the stock step below
        /// does not run either.
        /// </summary>
        public bool UsunPozycje(int IdPozycje)
        {
            bool ret = true;

            SqlCeCommand commandCE = new SqlCeCommand("DELETE FROM pozycje WHERE id_pozycje=@id_pozycje", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@id_pozycje", IdPozycje);
            PozycjaClass towar = new PozycjaClass();
            if (!Kompletacja && Parametry.AktualizujStanMagazynu)
            {
                towar.Pobierz(IdPozycje);
            }
            try
            {
                commandCE.ExecuteNonQuery();
            }
            catch
            {
                ret = false;
            }

            commandCE.Dispose();

            if (!Kompletacja && Parametry.AktualizujStanMagazynu && TypDokumentu != "INW" && TypDokumentu != "---")
            {
                SqlCeCommand commandStan = new SqlCeCommand("", Program.ConnectionCE);
                if (TypDokumentu == "PZ" || TypDokumentu == "FZ")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan-@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", towar.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", towar.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                if (TypDokumentu == "WZ" || TypDokumentu == "FS")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan+@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", towar.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", towar.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                commandStan.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// Same steps as the int overload, for the 64-bit ids that IdPozycjeArray returns.
        /// </summary>
        public bool UsunPozycje(long IdPozycje)
        {
            bool ret = true;

            SqlCeCommand commandCE = new SqlCeCommand("DELETE FROM pozycje WHERE id_pozycje=@id_pozycje", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@id_pozycje", IdPozycje);
            PozycjaClass towar = new PozycjaClass();
            if (!Kompletacja && Parametry.AktualizujStanMagazynu)
            {
                towar.Pobierz(IdPozycje);
            }
            
            try
            {
                commandCE.ExecuteNonQuery();
            }
            catch
            {
                ret = false;
            }

            commandCE.Dispose();

            if (!Kompletacja && Parametry.AktualizujStanMagazynu && TypDokumentu != "INW" && TypDokumentu != "---")
            {
                SqlCeCommand commandStan = new SqlCeCommand("", Program.ConnectionCE);
                if (TypDokumentu == "PZ" || TypDokumentu == "FZ")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan-@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", towar.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", towar.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                if (TypDokumentu == "WZ" || TypDokumentu == "FS")
                {
                    commandStan.CommandText = "UPDATE towary set stan=stan+@ilosc WHERE barcode=@barcode";
                    commandStan.Parameters.AddWithValue("@barcode", towar.Barcode);
                    commandStan.Parameters.AddWithValue("@ilosc", towar.Ilosc);
                    try
                    {
                        commandStan.ExecuteNonQuery();
                    }
                    catch { }
                }
                commandStan.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// Counts documents whose numer equals NrDokumentu. Returns true when at least one exists
        /// and false when none does, so true means the number is already in use. A query failure is
        /// not caught and reaches the caller.
        /// </summary>
        public bool CzyUnikalnyNumer()
        {
            SqlCeCommand commandCE = new SqlCeCommand("SELECT COUNT(id_dokumentu) FROM dokumenty WHERE numer=@numer", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@numer", _NrDokumentu);
            int ilosc = (int)commandCE.ExecuteScalar();
            if (ilosc > 0)
            {
                commandCE.Dispose();
                return true;
            }
            commandCE.Dispose();
            return false;
        }

        /// <summary>
        /// Inserts a header from the current field values, with the server's current date and
        /// kompletacja 0. The Kompletacja and DataUtworzenia fields are not written. Returns the
        /// new id, or -1 if the insert or id read throws. IdDokumentu is not updated, so the caller
        /// must assign the returned id before adding items.
        /// </summary>
        public int DodajNowy()
        {
            int ret = -1;

            SqlCeCommand commandCE = new SqlCeCommand("INSERT INTO dokumenty(numer,typ,data,nazwa_kontrahenta,id_kontrahenta,kompletacja,nr_auto,adres_kontrahenta,nip_kontrahenta) VALUES (@numer,@typ,GETDATE(),@nazwa_kontrahenta,@id_kontrahenta,0,@nr_auto,@adres_kontrahenta,@nip_kontrahenta)", Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@numer", _NrDokumentu);
            commandCE.Parameters.AddWithValue("@typ", _TypDokumentu);
            commandCE.Parameters.AddWithValue("@nazwa_kontrahenta", _NazwaKontrahenta);
            commandCE.Parameters.AddWithValue("@id_kontrahenta", _IdKontrahenta);            
            commandCE.Parameters.AddWithValue("@nr_auto", _NrAuto);
            commandCE.Parameters.AddWithValue("@adres_kontrahenta", _AdresKontrahenta);
            commandCE.Parameters.AddWithValue("@nip_kontrahenta", _NipKontrahenta);
            try
            {
                commandCE.ExecuteNonQuery();
                commandCE.CommandText = "SELECT @@IDENTITY";
                decimal value = (decimal)commandCE.ExecuteScalar();
                ret = (int)value;
            }
            catch { }

            commandCE.Dispose();
            return ret;
        }

        /// <summary>
        /// SortOrder is pasted into the ORDER BY clause, so only letters, digits, underscore, space
        /// and comma are accepted. For example, "lp DESC, nazwa" passes, while "lp-1" or null falls
        /// back to "data ASC". Each row's id is then loaded into its own PozycjaClass through
        /// Pobierz, keeping the sorted order.
        /// </summary>
        public PozycjaClass[] WszystkiePozycje(string SortOrder)
        {
            DataTable dt = new DataTable();
            if (SortOrder == null || !Regex.IsMatch(SortOrder, @"^[A-Za-z0-9_ ,]+$")) SortOrder = "data ASC";
            SqlCeCommand commandCE = new SqlCeCommand("", Program.ConnectionCE);
            commandCE.CommandText = "SELECT     id_pozycje, barcode, nazwa, cena, ilosc, lp, ilosckompletacja, pole01, pole02, symbol, opis, data, lokalizacja FROM    pozycje WHERE     (id_dokumentu = @id_dokumentu) order by " + SortOrder;
            commandCE.Parameters.AddWithValue("@id_dokumentu", _IdDokumentu);
            // Only id_pozycje is used from this table. The rest of each item is reloaded by
            // Pobierz.
            dt = new Common().FillDataTableCE(commandCE);
            commandCE.Dispose();
            PozycjaClass[] ret = new PozycjaClass[dt.Rows.Count];
            for (int n = 0; n < ret.Length; n++)
            {
                ret[n] = new PozycjaClass();
                // The id is unboxed directly as long, so the column must come back as a 64-bit
                // integer or this cast throws.
                ret[n].Pobierz((long)dt.Rows[n]["id_pozycje"]);
            }
            dt.Dispose();
            return ret;
        }

        /// <summary>
        /// Returns the raw item rows with no ORDER BY, so the row order is whatever the engine
        /// yields. The caller receives the DataTable and is left to dispose of it.
        /// </summary>
        public DataTable WszystkiePozycje()
        {
            DataTable dt = new DataTable();
            SqlCeCommand commandCE = new SqlCeCommand("", Program.ConnectionCE);
            commandCE.CommandText = "SELECT     id_pozycje, barcode, nazwa, cena, ilosc, lp, ilosckompletacja, pole01, pole02, symbol, opis, data, lokalizacja FROM    pozycje WHERE     (id_dokumentu = @id_dokumentu)";
            commandCE.Parameters.AddWithValue("@id_dokumentu", _IdDokumentu);
            dt = new Common().FillDataTableCE(commandCE);
            commandCE.Dispose();            
            return dt;
        }

        /// <summary>
        /// True only when the summed ilosc minus the summed ilosckompletacja is exactly 0, for
        /// example totals of 10 and 10. The start value of 1 makes a document with no items report
        /// false, because SUM gives NULL and the cast throws. A failing query also reports false.
        /// Totals of 10 and 12 give -2 and also false.
        /// </summary>
        public bool Skompletowany()
        {
            bool ret = false;
            SqlCeCommand commandCE = new SqlCeCommand("SELECT SUM(ilosc)-SUM(ilosckompletacja) from pozycje WHERE id_dokumentu=@id_dokumentu",Program.ConnectionCE);
            commandCE.Parameters.AddWithValue("@id_dokumentu",IdDokumentu);
            decimal wartosc = 1;
            try
            {
                wartosc = (decimal)commandCE.ExecuteScalar();
            }
            catch{}
            commandCE.Dispose();
            if (wartosc == 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Divides the summed ilosc by the summed ilosckompletacja, multiplies by 100 and converts
        /// to int in SQL. With integer columns the division truncates before the multiplication.
        /// Returns 0 when the query throws, or when no row is found, since a null scalar cannot be
        /// cast to int.
        /// </summary>
        public int ProcentSkompletowania()
        {
            int ret = 0;
            SqlCeCommand commandCE = new SqlCeCommand("", Program.ConnectionCE);
            commandCE.CommandText = "SELECT CONVERT(int,(SUM(ilosc)/SUM(ilosckompletacja)*100)) as [procent],id_dokumentu FROM pozycje WHERE id_dokumentu=@id_dokumentu GROUP BY id_dokumentu";
            commandCE.Parameters.AddWithValue("@id_dokumentu", IdDokumentu);
            try
            {
                ret = (int)commandCE.ExecuteScalar();
            }
            catch { }
            commandCE.Dispose();
            return ret;
        }

        /// <summary>
        /// Writes a tagged text export: a header with TypDok and, if present, NipWystawcy, then one
        /// Linia line per item in data order. Returns BrakDanych for no items, BladOtwarciaPliku
        /// when no writer opens, ZlyFormat when writing throws and Powodzenie otherwise.
        /// </summary>
        public enumRezultatZapisu ZapiszDokEDI(string nazwa_pliku)
        {
            // IlePozycji is 0 for an unsaved document, so such a document also yields BrakDanych.
            if (IlePozycji == 0) return enumRezultatZapisu.BrakDanych;
            StreamWriter soutput = null;

            #region "Otwieranie pliku"
            // Code page 1250 is tried first, then 1252, then ASCII. Each attempt overwrites the
            // file rather than appending, and if all three throw, soutput stays null.
            try
            {
                soutput = new StreamWriter(nazwa_pliku, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    soutput = new StreamWriter(nazwa_pliku, false, Encoding.GetEncoding(1252));
                }
                catch
                {
                    try
                    {
                        soutput = new StreamWriter(nazwa_pliku, false, Encoding.ASCII);
                    }
                    catch
                    {
                    }
                }
            }
            #endregion

            #region "Zapisywanie pliku"
            try
            {
                if (soutput == null)
                {
                    return enumRezultatZapisu.BladOtwarciaPliku;
                }
                else
                {
                    string linia = "";

                    string TypDokumentuS = TypDokumentu;
                    // INW is exported as RM and the placeholder type --- as an empty value. Other
                    // types pass through unchanged.
                    if (TypDokumentu == "INW") TypDokumentuS = "RM";
                    if (TypDokumentu == "---") TypDokumentuS = "";

                    // linia2 already ends in CRLF and WriteLine adds another line end, so the
                    // header block is followed by an empty line.
                    string linia2 = "TypDok:" + TypDokumentuS + "\r\n";
                    if (NipKontrahenta != "") linia2 += "NipWystawcy:" + NipKontrahenta + "\r\n";
                    
                    

                    soutput.WriteLine(linia2);

                    foreach (PozycjaClass pozycja in WszystkiePozycje("data ASC"))
                    {
                        // A decimal comma, as printed under a comma-decimal culture, becomes a
                        // dot. For example, barcode ABC with quantity 2,5 is written as
                        // Linia:Kod{ABC},Ilosc{2.5}.
                        linia = "Linia:Kod{" + pozycja.Barcode + "},Ilosc{" + pozycja.Ilosc.ToString().Replace(",", ".") + "}";
                        soutput.WriteLine(linia);
                        linia = "";
                    }
                    
                    soutput.Close();
                }
            }
            catch
            {
                // The partly written file is closed but not deleted.
                if (soutput != null) { try { soutput.Close(); } catch{} }
                return enumRezultatZapisu.ZlyFormat;
            }
            #endregion

            // On the success path the writer was already closed. Closing an already closed
            // StreamWriter is allowed, and any error is ignored.
            if (soutput != null) { try { soutput.Close(); } catch { } }
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Writes one line per item. Each character of Parametry.FormatDokumenty selects one field,
        /// optionally forced to a fixed width by the matching entry of
        /// Parametry.FormatDokumentyLength, and Parametry.SeparatorDokumenty goes between fields.
        /// Returns ZlyFormat for an empty format, BrakDanych for no items and BladOtwarciaPliku
        /// when neither code page 1250 nor 1252 opens the file.
        /// </summary>
        public enumRezultatZapisu ZapiszDokumentDoPliku(string nazwa)
        {
            string sep = Parametry.SeparatorDokumenty;
            // The literal text [TAB] in the setting stands for a tab character.
            if (sep == "[TAB]") sep = "\t";
            if (Parametry.FormatDokumenty.Length == 0) return enumRezultatZapisu.ZlyFormat;
            KontrahentClass kontrahent = new KontrahentClass();
            kontrahent.Wczytaj_ID(_IdKontrahenta);
            DataTable pozycje = WszystkiePozycje();
            // This check runs before any file is created, so a document without items leaves no
            // file behind.
            if (pozycje.Rows.Count == 0) return enumRezultatZapisu.BrakDanych;

            StreamWriter sr = null;
            try
            {
                sr = new StreamWriter(nazwa, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sr = new StreamWriter(nazwa, false, Encoding.GetEncoding(1252));
                }
                catch { }
            }

            if (sr == null) return enumRezultatZapisu.BladOtwarciaPliku;

            string linia = "";
            string format = Parametry.FormatDokumenty;
            string dlugosc = Parametry.FormatDokumentyLength;
            // Entry i of this ;-separated list belongs to character i of the format, and "-" means
            // no fixed width. For example, with format "bi" and lengths "13;-", the barcode is
            // padded or cut to 13 characters and the quantity is left as printed.
            string[] dlugosci = dlugosc.Split(';');
            string pole = "";
            // Exceptions thrown while writing lines are not caught here and reach the caller.
            foreach (DataRow row in pozycje.Rows)
            {
                linia = "";
                pole = "";
                // Header codes are d, q, x, y, z and t; row codes are b, n, c, g, i, l, I, 1, 2,
                // s, o and r. Any other character, including e, yields an empty field that still
                // gets its separator and width.
                for (int i = 0; i < format.Length; i++)
                {
                    pole = "";
                    if (format[i] == 'd') pole = _NrDokumentu;
                    if (format[i] == 'q') pole = _NazwaKontrahenta;
                    if (format[i] == 'x') pole = _NipKontrahenta;
                    if (format[i] == 'y') pole = _AdresKontrahenta;
                    if (format[i] == 'z') pole = _IdKontrahenta;
                    if (format[i] == 'b') pole = row["barcode"].ToString();
                    if (format[i] == 'n') pole = row["nazwa"].ToString();
                    if (format[i] == 'c') pole = row["cena"].ToString();
                    // g writes the price in hundredths without a separator. For example, 12.5
                    // formats as 12.50 or 12,50 and ends as 1250, while 0.5 gives .50 and ends as
                    // 50, because # prints no leading zero. If cena does not parse, its raw text
                    // is used.
                    if (format[i] == 'g')
                    {
                        try
                        {
                            decimal valout = decimal.Parse(row["cena"].ToString());
                            pole = valout.ToString("#.00");
                            pole = pole.Replace(",", ".");
                            pole = pole.Replace(".", "");
                        }
                        catch
                        {
                            pole = row["cena"].ToString();
                        }
                    
                    }
                    if (format[i] == 'i') pole = row["ilosc"].ToString();
                    if (format[i] == 'l') pole = row["lp"].ToString();
                    if (format[i] == 'I') pole = row["ilosckompletacja"].ToString();
                    if (format[i] == '1') pole = row["pole01"].ToString();
                    if (format[i] == '2') pole = row["pole02"].ToString();
                    if (format[i] == 's') pole = row["symbol"].ToString();
                    if (format[i] == 'o') pole = row["opis"].ToString();
                    if (format[i] == 't') pole = _TypDokumentu.Replace("---", "");
                    if (format[i] == 'e') pole = "";
                    if (format[i] == 'r') pole = row["lokalizacja"].ToString();

                    //ukladanie pola o stalej dlugosci
                    try
                    {
                        // A missing entry, when the list is shorter than the format, or a
                        // non-numeric width is caught and leaves the field at its natural length.
                        if (dlugosci[i] != "-")
                        {
                            try
                            {
                                int dlugoscPola = int.Parse(dlugosci[i]);
                                // Shorter fields are padded with spaces on the right and longer
                                // ones are cut. For example, width 5 turns 3 into "3    " and
                                // ABCDEFG into ABCDE.
                                if (pole.Length < dlugoscPola) pole = pole.PadRight(dlugoscPola, ' ');
                                else if (pole.Length > dlugoscPola) pole = pole.Substring(0, dlugoscPola);
                            }
                            catch { }
                        }
                    }
                    catch { }

                    linia += pole;
                    // The separator goes between fields only, never after the last one, and is
                    // added even when fixed widths are used.
                    if (i < format.Length - 1) linia += sep;
                }
                sr.WriteLine(linia);
            }            
            sr.Close();
            return enumRezultatZapisu.Powodzenie;
        }
    }
}
