/*
 * Maps rows of three SQL Server Compact tables, kontrahenci, towary and pozycje, onto mutable
 * objects that load, insert, update and delete them through the shared Program.ConnectionCE
 * connection, which none of these methods open or close. Loaders run a parameterized query, copy
 * columns by ordinal into private fields and report a match as a bool. Many methods catch database
 * errors and return false or a default instead of throwing. TowarClass turns a loaded item into a
 * new PozycjaClass through InicjujPozycje, and PozycjaClass.Update with a document type also
 * shifts the stock column of the matching towary rows.
 */
using System;
using System.Data.SqlServerCe;

namespace Zalvolia
{
    /// <summary>
    /// Holds one kontrahenci row in four string fields; the load methods overwrite all four only
    /// when a row is found.
    /// </summary>
    public class KontrahentClass
    {
        private string _id_kontrahenta;
        private string _nazwa;
        private string _nip;
        private string _adres;

        public KontrahentClass() {
            _id_kontrahenta = _adres = _nazwa = _nip = "";
        }

        public string Nip {
            get { return _nip; }
            set { _nip = value; }
        }

        public string Adres {
            get { return _adres; }
            set { _adres = value; }
        }

        public string Nazwa {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public string Id_Kontrahenta {
            get { return _id_kontrahenta;}
            set { _id_kontrahenta = value; }
        }

        /// <summary>
        /// Looks up the row whose id equals the current _id_kontrahenta, so that id must be set
        /// first. On a hit all four fields are replaced; on a miss they keep their values and false
        /// is returned. A NULL in any selected column makes GetString throw, and nothing here
        /// catches it.
        /// </summary>
        public bool Wczytaj_ID() {
            bool zwrot = false;
            SqlCeCommand wczytaj = new SqlCeCommand("SELECT id_kontrahenta,nazwa,adres,nip FROM kontrahenci WHERE id_kontrahenta=@id_kontrahenta", Program.ConnectionCE);
            wczytaj.Parameters.AddWithValue("@id_kontrahenta", _id_kontrahenta);
            SqlCeDataReader czyt = wczytaj.ExecuteReader();
            if(czyt.Read()){
              _id_kontrahenta = czyt.GetString(0);
              _nazwa = czyt.GetString(1);
              _adres = czyt.GetString(2);
              _nip = czyt.GetString(3);
              zwrot = true;
            }
            czyt.Close();
            czyt.Dispose();
            wczytaj.Dispose();
            return zwrot;
        }

        /// <summary>
        /// Same lookup as the parameterless overload but keyed by the argument; _id_kontrahenta
        /// changes only when a row is found, so after a miss the object still describes whatever it
        /// held before.
        /// </summary>
        public bool Wczytaj_ID(string id) {
            bool zwrot = false;
            SqlCeCommand wczytaj = new SqlCeCommand("SELECT id_kontrahenta,nazwa,adres,nip FROM kontrahenci WHERE id_kontrahenta=@id_kontrahenta", Program.ConnectionCE);
            wczytaj.Parameters.AddWithValue("@id_kontrahenta", id);
            SqlCeDataReader czyt = wczytaj.ExecuteReader();
            if (czyt.Read())
            {
                _id_kontrahenta = czyt.GetString(0);
                _nazwa = czyt.GetString(1);
                _adres = czyt.GetString(2);
                _nip = czyt.GetString(3);
                zwrot = true;
            }
            czyt.Close();
            czyt.Dispose();
            wczytaj.Dispose();
            return zwrot;
        }

        /// <summary>
        /// Inserts the four current field values as a new kontrahenci row and returns true when
        /// ExecuteNonQuery completes; any exception is swallowed and becomes false, so the caller
        /// sees only false, not the cause.
        /// </summary>
        public bool Dodaj(){
            bool zwrot = false;
            SqlCeCommand dodaj = new SqlCeCommand("", Program.ConnectionCE);
            dodaj.CommandText="INSERT INTO kontrahenci (id_kontrahenta,nazwa,adres,nip) VALUES (@id_kontrahenta,@nazwa,@adres,@nip)";
            dodaj.Parameters.AddWithValue("@id_kontrahenta", _id_kontrahenta);
            dodaj.Parameters.AddWithValue("@nazwa", _nazwa);
            dodaj.Parameters.AddWithValue("@adres", _adres);
            dodaj.Parameters.AddWithValue("@nip", _nip);
            try{
              dodaj.ExecuteNonQuery();
              zwrot = true;
            }
            catch{

            }
            dodaj.Dispose();

            return zwrot;
        }

        /// <summary>
        /// Reports whether no kontrahenci row uses the current _id_kontrahenta yet. The COUNT query
        /// is first opened as a reader and then run again through ExecuteScalar, and true is
        /// returned only when that scalar is exactly 0. Example: an id already stored once gives
        /// count 1 and false.
        /// </summary>
        public bool Unikalny() {
            bool zwrot = false;
            // -1 is the no-answer value: if ExecuteScalar throws, the catch leaves it unchanged
            // and the count==0 test yields false.
            int count = -1;
            SqlCeCommand dodaj = new SqlCeCommand("SELECT COUNT(*) FROM kontrahenci WHERE id_kontrahenta=@id_kontrahenta", Program.ConnectionCE);
            dodaj.Parameters.AddWithValue("@id_kontrahenta", _id_kontrahenta);
            SqlCeDataReader czyt = dodaj.ExecuteReader();
            if (czyt.Read())
            {
                try
                {
                    count = (int)dodaj.ExecuteScalar();
                }
                catch
                {
                }
                if(count==0){
                  zwrot = true;
                }
            }
            czyt.Close();
            czyt.Dispose();
            dodaj.Dispose();
            return zwrot;
        }
    }

    /// <summary>
    /// Holds one towary row plus two values not stored in that table: _iloscnadokumencie, filled by
    /// OdczytajIloscNaDokumencie, and _jestwbazie, which records whether the last load or insert
    /// succeeded.
    /// </summary>
    public class TowarClass
    {
        string _Barcode;
        string _Nazwa;
        string _Symbol;
        string _Opis;
        decimal _Cena1;
        decimal _Cena2;
        decimal _Stan;
        bool _nowy;
        decimal _iloscnadokumencie;
        bool _jestwbazie;
        /// <summary>
        /// -1 means no row has been loaded; DodajDoBazy does not set it, so it stays -1 after an
        /// insert until a WczytajzBazy* call reads the row back.
        /// </summary>
        long _id_towar;
        string _Lokalizacja;

        /// <summary>
        /// Produces the same state that Clear restores: zero prices and stock, _jestwbazie false
        /// and _id_towar -1.
        /// </summary>
        public TowarClass() {
            _Barcode = _Nazwa = _Symbol = _Opis = _Lokalizacja =  "";
            _Cena1 = _Cena2 = _Stan = 0;
            _nowy = false;
            _iloscnadokumencie = 0;
            _jestwbazie = false;
            _id_towar = -1;
        }

        /// <summary>
        /// Tries to load the item by barcode at once. On a miss the passed barcode is kept while
        /// the other text, prices, stock and the new flag are reset. The name becomes
        /// Parametry.AutoNazwa, so a later DodajDoBazy would insert that barcode under that name.
        /// </summary>
        public TowarClass(string barcode) {
            _Barcode = barcode;            
            Nazwa = _Symbol = _Opis = _Lokalizacja = "";
            _Cena1 = _Cena2 = _Stan = 0;
            _nowy = false;
            _iloscnadokumencie = 0;
            _id_towar = -1;
            // Swallows every exception, so a failed load leaves a half-set object with _jestwbazie
            // false and _id_towar -1.
            try
            {
                // WczytajzBazy may overwrite some fields before failing partway and returning
                // false, so the reset below clears whatever a partial read left behind.
                if(!WczytajzBazy(barcode)){
                  Nazwa = _Symbol = _Opis = _Lokalizacja = "";
                  _Cena1 = _Cena2 = _Stan = 0;   
                  _nowy = false;
                  _Nazwa = Parametry.AutoNazwa;
                }
            }
            catch { }
           
        }

        public string Barcode
        {
            get { return _Barcode;}
            set { _Barcode=value; }
        }

        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol=value; }
        }
        public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa=value; }
        }
        public string Opis
        {
            get { return _Opis; }
            set { _Opis=value; }
        }

        public decimal Cena2
        {
            get { return _Cena2; }
            set { _Cena2=value; }
        }

        public decimal Cena1
        {
            get {return _Cena1;}
            set { _Cena1=value; }
        }

        public decimal Stan
        {
            get { return _Stan; }
            set { _Stan = value; }
        }

        public bool Nowy {
            get { return _nowy; }
            set {_nowy = value; }
        }

        public decimal IloscNaDokumencie {
            get { return _iloscnadokumencie; }
            set { _iloscnadokumencie = value; }
        }

        /// <summary>
        /// True only after the most recent WczytajzBazy* call found a row or DodajDoBazy inserted
        /// one. A load that throws returns false without changing this flag, so it can still show
        /// an earlier success.
        /// </summary>
        public bool CzyJestWBazie{
          get { return _jestwbazie;}
        }
        #region Inicjuj Towar

        public long IdTowar {
            get { return _id_towar;}
        }

        public string Lokalizacja {
            get { return _Lokalizacja; }
            set { _Lokalizacja = value; }
        }

        /// <summary>
        /// Reads the first towary row with this barcode. The select list orders columns as nazwa,
        /// symbol, cena1, cena2, opis, stan, nowy, id_towar, lokalizacja, so the ordinals below do
        /// not follow field order: cena1 is ordinal 2 and nazwa ordinal 0. A NULL or a type
        /// mismatch throws inside the try and returns false, possibly after some fields were
        /// already overwritten.
        /// </summary>
        public bool WczytajzBazy(string barcode){
            try
            {
                bool zwrot = false;
                SqlCeCommand tow = new SqlCeCommand("SELECT nazwa,symbol,cena1,cena2,opis,stan,nowy,id_towar,lokalizacja FROM towary WHERE barcode=@barcode", Program.ConnectionCE);
                tow.Parameters.AddWithValue("@barcode", barcode);
                SqlCeDataReader czytnik = tow.ExecuteReader();
                if (czytnik.Read()){
                    _Barcode = barcode;
                    _Cena1 = czytnik.GetDecimal(2);
                    _Cena2 = czytnik.GetDecimal(3);
                    _Nazwa = czytnik.GetString(0);
                    _Symbol = czytnik.GetString(1);
                    _Opis = czytnik.GetString(4);
                    _Stan = czytnik.GetDecimal(5);                    
                    _nowy = czytnik.GetBoolean(6);
                    _id_towar = czytnik.GetInt64(7);
                    _Lokalizacja = czytnik.GetString(8);
                    zwrot = true;
                }
                czytnik.Close();
                czytnik.Dispose();
                tow.Dispose();
                // Reached only on the path without an exception; the catch below leaves the
                // previous value.
                _jestwbazie = zwrot;
                return zwrot;

            }
            catch{
                return false;
            }            
        }

        /// <summary>
        /// Same as WczytajzBazy but matched on symbol, with the barcode taken from ordinal 1; if
        /// several items share a symbol, only the first row the reader returns is used.
        /// </summary>
        public bool WczytajzBazySymbol(string symbol){
            try
            {
                bool zwrot = false;
                SqlCeCommand tow = new SqlCeCommand("SELECT nazwa,barcode,cena1,cena2,opis,stan,nowy,id_towar,lokalizacja FROM towary WHERE symbol=@symbol", Program.ConnectionCE);
                tow.Parameters.AddWithValue("@symbol", symbol);
                SqlCeDataReader czytnik = tow.ExecuteReader();
                if (czytnik.Read()){
                    _Symbol = symbol;
                    _Cena1 = czytnik.GetDecimal(2);
                    _Cena2 = czytnik.GetDecimal(3);
                    _Nazwa = czytnik.GetString(0);
                    _Barcode = czytnik.GetString(1);
                    _Opis = czytnik.GetString(4);
                    _Stan = czytnik.GetDecimal(5);
                    _nowy = czytnik.GetBoolean(6);
                    _id_towar = czytnik.GetInt64(7);
                    _Lokalizacja = czytnik.GetString(8);
                    zwrot = true;
                }
                czytnik.Close();
                czytnik.Dispose();
                tow.Dispose();
                _jestwbazie = zwrot;
                return zwrot;

            }
            catch{
                return false;
            }            
        }

        /// <summary>
        /// Matched on id_towar. This select list has ten columns, so symbol sits at ordinal 8 and
        /// lokalizacja at ordinal 9, unlike the other two loaders. Both _Barcode and _Symbol come
        /// from the row.
        /// </summary>
        public bool WczytajzBazyId(long id){
            try
            {
                bool zwrot = false;
                SqlCeCommand tow = new SqlCeCommand("SELECT nazwa,barcode,cena1,cena2,opis,stan,nowy,id_towar,symbol,lokalizacja FROM towary WHERE id_towar=@id", Program.ConnectionCE);
                tow.Parameters.AddWithValue("@id", id);
                SqlCeDataReader czytnik = tow.ExecuteReader();
                if (czytnik.Read()){
                    _Cena1 = czytnik.GetDecimal(2);
                    _Cena2 = czytnik.GetDecimal(3);
                    _Nazwa = czytnik.GetString(0);
                    _Barcode = czytnik.GetString(1);
                    _Opis = czytnik.GetString(4);
                    _Stan = czytnik.GetDecimal(5);
                    _nowy = czytnik.GetBoolean(6);
                    _id_towar = czytnik.GetInt64(7);
                    _Symbol = czytnik.GetString(8);
                    _Lokalizacja = czytnik.GetString(9);
                    zwrot = true;
                }
                czytnik.Close();
                czytnik.Dispose();
                tow.Dispose();
                _jestwbazie = zwrot;
                return zwrot;
            }
            catch{
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Sums ilosc over all pozycje rows of the given document whose barcode equals the current
        /// _Barcode, then stores the total in _iloscnadokumencie and returns it. Example: two lines
        /// with ilosc 2 and 3 give 5.
        /// </summary>
        public decimal OdczytajIloscNaDokumencie(int id_dokumentu){
            decimal zwrot = 0;
            SqlCeCommand ilosc = new SqlCeCommand("SELECT SUM (ilosc) FROM pozycje WHERE barcode=@barcode and id_dokumentu=@id_dokumentu", Program.ConnectionCE);
            ilosc.Parameters.AddWithValue("@barcode", _Barcode);
            ilosc.Parameters.AddWithValue("@id_dokumentu", id_dokumentu);
            try{
                // With no matching rows SUM returns NULL, and the unboxing cast also needs an
                // exact decimal; either failure is caught and the result stays 0.
                zwrot = (decimal)ilosc.ExecuteScalar();
            }
            catch{

            }
            ilosc.Dispose();
            _iloscnadokumencie = zwrot;
            return zwrot;
        }

        /// <summary>
        /// Inserts the current item as a new towary row. id_towar is not supplied, and stock and
        /// the new flag are fixed values rather than _Stan and _nowy. Returns whether
        /// ExecuteNonQuery completed and stores the same result in _jestwbazie.
        /// </summary>
        public bool DodajDoBazy(){
            SqlCeCommand insert = new SqlCeCommand("", Program.ConnectionCE);
            insert.CommandText = "INSERT INTO towary (barcode,nazwa,stan,cena1,cena2,symbol,opis,nowy,lokalizacja) VALUES (@barcode,@nazwa,@stan,@cena1,@cena2,@symbol,@opis,@nowy,@lokalizacja)";
            insert.Parameters.AddWithValue("@barcode", _Barcode);
            insert.Parameters.AddWithValue("@nazwa", _Nazwa);
            insert.Parameters.AddWithValue("@stan", 0m);
            insert.Parameters.AddWithValue("@cena1", _Cena1);
            insert.Parameters.AddWithValue("@cena2", _Cena2);
            insert.Parameters.AddWithValue("@symbol", _Symbol);
            insert.Parameters.AddWithValue("@opis", _Opis);
            // The stored row gets nowy = 1 while _nowy in this object is left as it was.
            insert.Parameters.AddWithValue("@nowy", 1);
            insert.Parameters.AddWithValue("lokalizacja", _Lokalizacja);

            try{
                insert.ExecuteNonQuery();
                _jestwbazie = true;
            }
            catch{
                _jestwbazie = false;
            }
            insert.Dispose();
            return _jestwbazie;
        }

        /// <summary>
        /// Builds a new, unsaved PozycjaClass for this item: barcode, name and symbol are copied,
        /// Cena1 becomes the line price and nothing is counted yet. Ids, Lp, quantity and the
        /// remaining fields keep the PozycjaClass constructor defaults, so IdDokumentu and
        /// IDPozycje stay -1 until the caller sets them.
        /// </summary>
        public PozycjaClass InicjujPozycje(){
            PozycjaClass pozycja = new PozycjaClass();
            pozycja.Barcode = _Barcode;
            pozycja.Nazwa = _Nazwa;
            pozycja.Symbol = _Symbol;
            pozycja.Cena = _Cena1;
            pozycja.IloscKompletacja = 0;      
            return pozycja;
        }

        /// <summary>
        /// Returns the object to the parameterless-constructor state, including _jestwbazie false
        /// and _id_towar -1, without touching the database.
        /// </summary>
        public void Clear() {
            _Barcode = _Nazwa = _Symbol = _Opis = _Lokalizacja = "";
            _Cena1 = _Cena2 = _Stan = 0;
            _nowy = false;
            _iloscnadokumencie = 0;
            _jestwbazie = false;
            _id_towar = -1;
        }
    }

    /// <summary>
    /// Holds one pozycje row together with the counted quantity that the scan lookups and
    /// Skompletowana compare against the document quantity.
    /// </summary>
    public class PozycjaClass
    {
        long _id_pozycje;		///identyfikator pozycji		
        int _id_dokumentu;	///identyfikator dokument
        string _barcode;		///barcode towaru
        string _nazwa;			///nazwa  towaru
        decimal _cena;		///cena
        decimal _ilosc;		///ilosc na dokumencie
        int _lp;			///numer kolejny na dokumencie
        decimal _ilosckompletacja;	///ilosc i realnie zeskanowana
        string _pole01;		///dowolne pole
        string _pole02;		///dowolne pole
        string _symbol;		///symbol towaru
        string _opis;		///opis 
        decimal _iloscnadokumencie;  /// ilosc towaru na dokumencie
        string _lokalizacja;

        /// <summary>
        /// Ids and Lp start at -1 until set from a stored row. The name is first set to an empty
        /// string and then replaced by Parametry.AutoNazwa.
        /// </summary>
        public PozycjaClass() {
            _barcode = _nazwa = _pole01 = _pole02 = _symbol = _opis = _lokalizacja = "";
            _cena = _ilosc = _ilosckompletacja = 0;
            _iloscnadokumencie = 0;
            _id_dokumentu = _lp = -1;
            _id_pozycje = -1;
            _nazwa = Parametry.AutoNazwa;
        }

        #region Properties for Pozycja
        public long IDPozycje
        {
            get { return _id_pozycje; }
            set { _id_pozycje = value; }
        }

        public int IdDokumentu
        {
            get { return _id_dokumentu; }
            set { _id_dokumentu = value; }
        }

        public string Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public string Pole01
        {
            get { return _pole01; }
            set { _pole01 = value; }
        }

        public string Pole02
        {
            get { return _pole02; }
            set { _pole02 = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        public decimal Cena
        {
            get { return _cena; }
            set { _cena = value; }
        }

        public decimal Ilosc
        {
            get { return _ilosc; }
            set { _ilosc = value; }
        }

        public decimal IloscKompletacja
        {
            get { return _ilosckompletacja; }
            set { _ilosckompletacja = value; }
        }
        public string Lokalizacja {
            get { return _lokalizacja; }
            set { _lokalizacja = value; }
        }
        /// <summary>
        /// Compares absolute values, so the sign of either quantity is ignored. Example: Ilosc -5
        /// with IloscKompletacja 5 counts as complete, while 5 against 4 does not.
        /// </summary>
        public bool Skompletowana {
            get { return Math.Abs(Ilosc) == Math.Abs(IloscKompletacja);}
        }

        public decimal IloscNaDokumencie {
            get { return _iloscnadokumencie; }
            set { _iloscnadokumencie = value; }
        }

        public int Lp {
            get { return _lp; }
            set { _lp = value; }
        }
        #endregion

        #region Pobiera z bazy danej0
        /// <summary>
        /// Loads the row with this id. IDPozycje is set before the query, so it holds the requested
        /// id even if loading fails. The result of Read is not checked, so a missing row or a NULL
        /// column throws from the Get calls, and nothing here catches it. IdDokumentu is not read.
        /// </summary>
        public void Pobierz(long id_pozycje){
            SqlCeCommand select = new SqlCeCommand("select barcode,nazwa,cena,ilosc,ilosckompletacja,pole01,pole02,symbol,opis,lp,lokalizacja FROM pozycje WHERE id_pozycje=@id_pozycje", Program.ConnectionCE);
            select.Parameters.AddWithValue("@id_pozycje", id_pozycje);
            IDPozycje = id_pozycje;
            SqlCeDataReader czyt = select.ExecuteReader();
            czyt.Read();
            _barcode = czyt.GetString(0);
            _nazwa = czyt.GetString(1);
            _cena = czyt.GetDecimal(2);
            _ilosc = czyt.GetDecimal(3);
            _ilosckompletacja = czyt.GetDecimal(4);
            _pole01 = czyt.GetString(5);
            _pole02 = czyt.GetString(6);
            _symbol = czyt.GetString(7);
            _opis = czyt.GetString(8);
            _lp = czyt.GetInt32(9);
            _lokalizacja = czyt.GetString(10);
            czyt.Close();
            czyt.Dispose();
            select.Dispose();
        }

        /// <summary>
        /// Finds a document line for a barcode, taking the first row the reader returns if several
        /// match; IdDokumentu is set to the argument whether or not a line is found.
        /// </summary>
        public bool ZnajdzPoKodzieKompletacja(string kod_kreskowy, int id_dokumentu){
          bool Result = false;
          SqlCeCommand select = new SqlCeCommand("select barcode,nazwa,cena,ilosc,ilosckompletacja,pole01,pole02,symbol,opis,lp,id_pozycje,lokalizacja FROM pozycje WHERE barcode=@barcode AND id_dokumentu=@id_dokumentu", Program.ConnectionCE);
          select.Parameters.AddWithValue("@barcode", kod_kreskowy);
          select.Parameters.AddWithValue("@id_dokumentu", id_dokumentu);
          IdDokumentu = id_dokumentu;
          SqlCeDataReader czyt = select.ExecuteReader();
          try{
            // The Read result is ignored. With no row the first GetString throws and the catch
            // leaves Result false, and fields set before a later column failed keep their new
            // values.
            czyt.Read();
            _barcode = czyt.GetString(0);
            _nazwa = czyt.GetString(1);
            _cena = czyt.GetDecimal(2);
            _ilosc = czyt.GetDecimal(3);
            _ilosckompletacja = czyt.GetDecimal(4);
            _pole01 = czyt.GetString(5);
            _pole02 = czyt.GetString(6);
            _symbol = czyt.GetString(7);
            _opis = czyt.GetString(8);
            _lp = czyt.GetInt32(9);
            IDPozycje = czyt.GetInt64(10);
            _lokalizacja = czyt.GetString(11);
            Result = true;
          }
          catch{

          }
          czyt.Close();
          czyt.Dispose();
          select.Dispose();
          return Result;
        }

        /// <summary>
        /// Same as ZnajdzPoKodzieKompletacja but skips lines whose ilosc already equals
        /// ilosckompletacja, so a barcode with several lines yields the first one still open.
        /// </summary>
        public bool ZnajdzPoKodzieKompletacjaNieskompletowane(string kod_kreskowy, int id_dokumentu){
          bool Result = false;
          // This filter compares signed values, unlike Skompletowana: a line with ilosc -5 and
          // ilosckompletacja 5 is still returned here, although Skompletowana reports it complete.
          SqlCeCommand select = new SqlCeCommand("select barcode,nazwa,cena,ilosc,ilosckompletacja,pole01,pole02,symbol,opis,lp,id_pozycje,lokalizacja FROM pozycje WHERE barcode=@barcode AND id_dokumentu=@id_dokumentu AND ilosc<>ilosckompletacja", Program.ConnectionCE);
          select.Parameters.AddWithValue("@barcode", kod_kreskowy);
          select.Parameters.AddWithValue("@id_dokumentu", id_dokumentu);
          IdDokumentu = id_dokumentu;
          SqlCeDataReader czyt = select.ExecuteReader();
          try{
              czyt.Read();
              _barcode = czyt.GetString(0);
              _nazwa = czyt.GetString(1);
              _cena = czyt.GetDecimal(2);
              _ilosc = czyt.GetDecimal(3);
              _ilosckompletacja = czyt.GetDecimal(4);
              _pole01 = czyt.GetString(5);
              _pole02 = czyt.GetString(6);
              _symbol = czyt.GetString(7);
              _opis = czyt.GetString(8);
              _lp = czyt.GetInt32(9);
              IDPozycje = czyt.GetInt64(10);
              _lokalizacja = czyt.GetString(11);
              Result = true;
          }
          catch{

          }
          czyt.Close();
          czyt.Dispose();
          select.Dispose();
          return Result;
        }

        /// <summary>
        /// Loads by id_pozycje and, unlike the barcode overloads, checks Read and leaves
        /// IdDokumentu unchanged.
        /// </summary>
        public bool ZnajdzPoKodzieKompletacja(long id_pozycje){
            bool Result = false;
            SqlCeCommand select = new SqlCeCommand("select barcode,nazwa,cena,ilosc,ilosckompletacja,pole01,pole02,symbol,opis,lp,id_pozycje,lokalizacja FROM pozycje WHERE id_pozycje=@id_pozycje", Program.ConnectionCE);
            select.Parameters.AddWithValue("@id_pozycje", id_pozycje);
            SqlCeDataReader czyt = select.ExecuteReader();
            try{
                if (czyt.Read()){
                    _barcode = czyt.GetString(0);
                    _nazwa = czyt.GetString(1);
                    _cena = czyt.GetDecimal(2);
                    _ilosc = czyt.GetDecimal(3);
                    _ilosckompletacja = czyt.GetDecimal(4);
                    _pole01 = czyt.GetString(5);
                    _pole02 = czyt.GetString(6);
                    _symbol = czyt.GetString(7);
                    _opis = czyt.GetString(8);
                    _lp = czyt.GetInt32(9);
                    IDPozycje = czyt.GetInt64(10);
                    _lokalizacja = czyt.GetString(11);
                    Result = true;
                }
            }
            catch{

            }
            czyt.Close();
            czyt.Dispose();
            select.Dispose();
            return Result;
        }
        #endregion

        /// <summary>
        /// Writes every column except id_dokumentu back to the row with the current _id_pozycje.
        /// Returns false only when ExecuteNonQuery throws; an update that matches no row, for
        /// example with _id_pozycje still -1, still returns true.
        /// </summary>
        public bool Update(){
            bool zwrot = true;
            SqlCeCommand update = new SqlCeCommand("", Program.ConnectionCE);
            update.CommandText = "UPDATE pozycje SET barcode=@barcode,nazwa=@nazwa,cena=@cena,ilosc=@ilosc,ilosckompletacja=@ilosckompletacja,pole01=@pole01,pole02=@pole02,symbol=@symbol,opis=@opis,lp=@lp,lokalizacja=@lokalizacja WHERE id_pozycje=@id_pozycje";
            update.Parameters.AddWithValue("@id_pozycje", _id_pozycje);
            update.Parameters.AddWithValue("@barcode", _barcode);
            update.Parameters.AddWithValue("@nazwa", _nazwa);
            update.Parameters.AddWithValue("@cena", _cena);
            update.Parameters.AddWithValue("@ilosc", _ilosc);
            update.Parameters.AddWithValue("@ilosckompletacja", _ilosckompletacja);
            update.Parameters.AddWithValue("@pole01", _pole01);
            update.Parameters.AddWithValue("@pole02", _pole02);
            update.Parameters.AddWithValue("@symbol", _symbol);
            update.Parameters.AddWithValue("@opis", _opis);
            update.Parameters.AddWithValue("@lp", _lp);
            update.Parameters.AddWithValue("@lokalizacja", _lokalizacja);
            try{
                update.ExecuteNonQuery();
            }
            catch{
                zwrot = false;
            }
            update.Dispose();
            return zwrot;
        }

        /// <summary>
        /// Performs the same row update as Update() and then moves towary.stan for this barcode by
        /// zmiana_ilosci: PZ and FZ add it, WZ and FS subtract it, and any other type leaves stock
        /// alone. Example: stan 10 with WZ and zmiana_ilosci 3 becomes 7.
        /// </summary>
        public bool Update(decimal zmiana_ilosci,string typ_dokumentu){
            bool zwrot = true;
            SqlCeCommand update = new SqlCeCommand("", Program.ConnectionCE);
            update.CommandText = "UPDATE pozycje SET barcode=@barcode,nazwa=@nazwa,cena=@cena,ilosc=@ilosc,ilosckompletacja=@ilosckompletacja,pole01=@pole01,pole02=@pole02,symbol=@symbol,opis=@opis,lp=@lp,lokalizacja=@lokalizacja WHERE id_pozycje=@id_pozycje";
            update.Parameters.AddWithValue("@id_pozycje", _id_pozycje);
            update.Parameters.AddWithValue("@barcode", _barcode);
            update.Parameters.AddWithValue("@nazwa", _nazwa);
            update.Parameters.AddWithValue("@cena", _cena);
            update.Parameters.AddWithValue("@ilosc", _ilosc);
            update.Parameters.AddWithValue("@ilosckompletacja", _ilosckompletacja);
            update.Parameters.AddWithValue("@pole01", _pole01);
            update.Parameters.AddWithValue("@pole02", _pole02);
            update.Parameters.AddWithValue("@symbol", _symbol);
            update.Parameters.AddWithValue("@opis", _opis);
            update.Parameters.AddWithValue("@lp", _lp);
            update.Parameters.AddWithValue("@lokalizacja", _lokalizacja);
            try{
                update.ExecuteNonQuery();
            }
            catch{
                zwrot = false;
            }
            update.Dispose();

            // One command serves both branches; the type strings are distinct, so at most one
            // branch adds its parameters.
            SqlCeCommand stan = new SqlCeCommand("",Program.ConnectionCE);
            // Runs even when the pozycje update above failed. Stock errors are swallowed and never
            // change the return value, which reflects only the first update.
            if(typ_dokumentu=="PZ"||typ_dokumentu=="FZ"){
              try{
                 stan.CommandText = "UPDATE towary set stan=stan+@ilosc WHERE barcode=@barcode";
                 stan.Parameters.AddWithValue("@ilosc", zmiana_ilosci);
                 stan.Parameters.AddWithValue("@barcode",_barcode);
                 stan.ExecuteNonQuery();
               }catch{}
            }
            if(typ_dokumentu=="WZ"||typ_dokumentu=="FS"){
              try{
                  // Both stock statements match on barcode rather than id_towar, so every towary
                  // row with that barcode is changed.
                  stan.CommandText = "UPDATE towary set stan=stan-@ilosc WHERE barcode=@barcode";
                  stan.Parameters.AddWithValue("@ilosc", zmiana_ilosci);
                  stan.Parameters.AddWithValue("@barcode", _barcode);
                  stan.ExecuteNonQuery();
              }
              catch { }
            }
            stan.Dispose();
            return zwrot;
        }

        /// <summary>
        /// Saves only pole01, pole02 and opis for the current _id_pozycje, leaving quantities and
        /// stock untouched; returns false only on an exception.
        /// </summary>
        public bool UpdateDodatkowe(){
            bool zwrot = true;
            SqlCeCommand update = new SqlCeCommand("", Program.ConnectionCE);
            update.CommandText = "UPDATE pozycje SET pole01=@pole01,pole02=@pole02,opis=@opis WHERE id_pozycje=@id_pozycje";
            update.Parameters.AddWithValue("@id_pozycje", _id_pozycje);
            update.Parameters.AddWithValue("@pole01", _pole01);
            update.Parameters.AddWithValue("@pole02", _pole02);
            update.Parameters.AddWithValue("@opis", _opis);
            
            try
            {
                update.ExecuteNonQuery();
            }
            catch
            {
                zwrot = false;
            }
            update.Dispose();
            return zwrot;
        }

        /// <summary>
        /// Deletes by the argument, not by _id_pozycje, and leaves this object's fields as they
        /// are. Returns true unless ExecuteNonQuery throws, including when no row matched.
        /// </summary>
        public bool Usun(long IdPozycje){
          bool zwrot = true;
          SqlCeCommand update = new SqlCeCommand("DELETE FROM pozycje WHERE id_pozycje=@id_pozycje", Program.ConnectionCE);
          update.Parameters.AddWithValue("@id_pozycje", IdPozycje);            
          try{
            update.ExecuteNonQuery();
          }
          catch{
            zwrot = false;
          }
          update.Dispose();
        return zwrot;
        }
    }
}
