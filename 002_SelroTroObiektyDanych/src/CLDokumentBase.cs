/*
 * Holds the header of a stored document, loaded from a DataRow, and carries out its locking,
 * counterparty change, printing and PDF lookup through the ZW* service classes. WypelnijPola
 * copies the row into fields and, based on the document kind, picks the permission codes that
 * printing checks later. WypelnijSlownikPoleWartosc writes the same columns back as strings keyed
 * by column name. Printing and counterparty change lock the document through ZablokujDokument and
 * call OdblokujDokument on their return paths after locking. One kind, always compared with the
 * same catalog string, has no entry date, rate or discount columns and carries PLN amounts
 * instead. ZaladujSciezkePDF fills SciezkaPDF, which WyswietlDokumentPDF then opens.
 */
using System.Data;
using System.Collections.Generic;
using System;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace SelroTro.ObiektyDanych
{
  public class CLDokumentBase
  {
    #region Pola
    /// <summary>
    /// Database key of the document, passed to every lock, print and counterparty call; stays 0
    /// after the filia_id constructor until a caller sets DokId.
    /// </summary>
    protected int _dok_id = 0;

    private string _rodzaj;
    private string _status;
    private string _dok_nr;
    private DateTime _dataWprowadzenia;
    private string _statusWydrukowania;
    private string _uwagi;
    private string _drukowanieUwag;
    private int _uzytId = 0;
    private DateTime _dataZmiany;
    private decimal _dokKurs = decimal.Zero;
    private int _kontrId;
    private decimal _netto = decimal.Zero;
    private decimal _vat = decimal.Zero;
    private int _dokWaluta;
    private decimal _nettoPLN = decimal.Zero;
    private decimal _vatPLN = decimal.Zero;
    private DateTime _dataWystawienia;
    private string _nrDokPowiazanego;
    private int _idTabeliKursu = 0;
    private decimal _skonto = decimal.Zero;
    private int _edycjaId = 0;
    private int _filiaId;
    private string _kontrSkrot = string.Empty;




    /// <summary>
    /// Set by UstawSposobPrzelicz or from the dok_ZT_Typ_Przelicz column; read only through
    /// SposobPrzeliczania.
    /// </summary>
    private string _sposobPrzeliczaniaDokumentu;

    /// <summary>
    /// The WZ print kind picked last time by DrukujOryginal or WydrukujDokument; reused without
    /// asking when NiePytajORodzajWydrukuWZ is true.
    /// </summary>
    protected string _rodzaj_wydruku_wz;
    /// <summary>
    /// These permission codes start empty and are filled only by WypelnijPola when the kind matches
    /// one of its cases; WydrukujDokument checks them before printing.
    /// </summary>
    protected string _kod_upr_wydruk_fizyczny = string.Empty;
    protected string _kod_upr_wydruk_fiskalny = string.Empty;
    protected string _kod_upr_tworzenie = string.Empty;
    /// <summary>
    /// Bit flags read by SprawdzZnacznik and passed unchanged to WydrukujOryginal.
    /// </summary>
    protected int _znacznik;
   
    #endregion

    #region Publiczne pola
    public string OpisDokumentu;
    public string SciezkaPDF = string.Empty;
    //zmienna na wypadek potrzeby ustawienia grida na konkretny wiersz
    public int UstawGridArtID = 0;
    public bool ZT_Otwarte_z_kompensacji = false;
    #endregion
    private int _rownumber = 0;
    private bool _niePytajORodzajWydrukuWz = false;

    /// <summary>
    /// Cache for TabelaKursu; an empty string means the name has not been loaded yet.
    /// </summary>
    private string _kurs_tabela = string.Empty;

    #region Propertisy

    public decimal NettoPLN
    {
      get
      {
        return _nettoPLN;
      }
      set
      {
        _nettoPLN = value;
      }
    }

    public decimal VatPLN
    {
      get
      {
        return _vatPLN;
      }
      set
      {
        _vatPLN = value;
      }
    }

    public bool NiePytajORodzajWydrukuWZ
    {
      get
      {
        return _niePytajORodzajWydrukuWz;
      }
      set
      {
        _niePytajORodzajWydrukuWz = value;
      }
    }

    public int Znacznik
    {
      get
      {
        return _znacznik;
      }
      set
      {
        _znacznik = value;
      }
    }

    public int Rownumber
    {
      get
      {
        return _rownumber;
      }
      set
      {
        _rownumber = value;
      }
    }

    /// <summary>
    /// ustawia typ przeliczenia sprzedaży detalicznej ds,lokalnej itp lub hurtowej
    /// </summary>
    public void UstawSposobPrzelicz(string wart)
    {
      _sposobPrzeliczaniaDokumentu = wart;
    }
    public PrzeliczanieDok SposobPrzeliczania
    {
      get
      {
        // Only an exact match with this catalog string gives Detaliczne; any other value,
        // including null before anything is set, gives Hurtowe.
        if (_sposobPrzeliczaniaDokumentu == MessageCatalog.mx(-967958346))
          return PrzeliczanieDok.Detaliczne;
        else
          return PrzeliczanieDok.Hurtowe;
      }
    }

    public string TabelaKursu
    {
      get
      {
        // The name is cached only when it is non-empty, so when the lookup finds no rows the query
        // runs again on the next read.
        if (_kurs_tabela == string.Empty)
        {
          try
          {
            ZWSlowniki zwz = new ZWSlowniki();
            // Looks up the header by _idTabeliKursu; for the kind that skips rate columns this id
            // stays 0.
            DataTable tabelaKursu = zwz.ZwrocNaglowekTabeliKursu(_idTabeliKursu);
            if (tabelaKursu.Rows.Count > 0)
            {
              _kurs_tabela = tabelaKursu.Rows[0]["nazwa"].ToString();
            }
          }
          catch { return string.Empty; }
        }
        return _kurs_tabela;
      }
    }
        
    /// <summary>
    /// Sprawdza czy dany magazyn służy celom serwisowym(czy istnieją na nim artykuły używane w serwisie
    /// </summary>
    public bool MagSp
    {
      get
      {
        // Delegates the check to CLOgolne using the document kind.
        return CLOgolne.SprawdzMagSp(_rodzaj);
      }

    }

    public string NazwaTabeli
    {
      get
      {
        // The special kind is checked first, so it wins over MagSp; only the remaining kinds
        // choose between the two other names by MagSp.
        if (Rodzaj == MessageCatalog.mx(-967958357))
        {
          return MessageCatalog.mx(-967958381);
        }
        else if (MagSp)
        {
          return MessageCatalog.mx(-967958388);
        }
        else
          return MessageCatalog.mx(-967958279);
      }
    }

    public string WalutaTekst
    {
      get
      {
        try
        {
          // Indexes the currency names by the document's currency number; any exception, such as a
          // number outside the collection, yields an empty string.
          return Waluty.ZwrocNazwyWalut()[_dokWaluta];
        }
        catch { return string.Empty; }
      }
    }

    public int FiliaId
    {
      get
      {
        return _filiaId;
      }
      set
      {
        _filiaId = value;
      }
    }

    public int DokId
    {
      get
      {
        return _dok_id;
      }
      set
      {
        _dok_id = value;
      }
    }
    public string Rodzaj
    {
      get
      {
        return _rodzaj;
      }
      set
      {
        _rodzaj = value;
      }
    }
    public string Status
    {
      get
      {
        return _status;
      }
      set
      {
        _status = value;
      }
    }
    public string Numer
    {
      get
      {
        return _dok_nr;
      }
      set
      {
        _dok_nr = value;
      }
    }
    public DateTime DataWprowadzenia
    {
      get
      {
        return _dataWprowadzenia;
      }
      set
      {
        _dataWprowadzenia = value;
      }
    }
    public string StanWydrukowania
    {
      get
      {
        return _statusWydrukowania;
      }
      set
      {
        _statusWydrukowania = value;
      }
    }
    public string Uwagi
    {
      get
      {
        return _uwagi;
      }
      set
      {
        _uwagi = value;
      }
    }
    public string DrukowanieUwag
    {
      get
      {
        return _drukowanieUwag;
      }
      set
      {
        _drukowanieUwag = value;
      }
    }
    public int UzytId
    {
      get
      {
        return _uzytId;
      }
      set
      {
        _uzytId = value;
      }
    }
    public DateTime DataModyfikacji
    {
      get
      {
        return _dataZmiany;
      }
      set
      {
        _dataZmiany = value;
      }
    }
    public decimal Kurs
    {
      get
      {
        return _dokKurs;
      }
      set
      {
        _dokKurs = value;
      }
    }
    public string KursTekst
    {
      get
      {
        // Formats the rate with a format string from the catalog, in the current culture.
        return _dokKurs.ToString(MessageCatalog.mx(-967958313));
      }
    }
    public int KontrId
    {
      get
      {
        return _kontrId;
      }
      set
      {
        _kontrId = value;
      }
    }
    public decimal Netto
    {
      get
      {
        return _netto;
      }
      set
      {
        _netto = value;
      }

    }

    public string NettoTekst
    {
      get
      {
        return _netto.ToString(MessageCatalog.mx(-967953749));
      }
    }
    public decimal Vat
    {
      get
      {
        return _vat;
      }
      set
      {
        _vat = value;
      }
    }

    public int NrWaluty
    {
      get
      {
        return _dokWaluta;
      }
      set
      {
        _dokWaluta = value;
      }
    }
    public DateTime DataWystawienia
    {
      get
      {
        return _dataWystawienia;
      }
      set
      {
        _dataWystawienia = value;
      }
    }
    public string NrDokPowiazanego
    {
      get
      {
        return _nrDokPowiazanego;
      }
      set
      {
        _nrDokPowiazanego = value;
      }
    }

    public int IdTabeliKursu
    {
      get
      {
        return _idTabeliKursu;
      }
      set
      {
        _idTabeliKursu = value;
      }
    }

    public decimal Skonto
    {
      get
      {
        return _skonto;
      }
      set
      {
        _skonto = value;
      }
    }

    public string SkontoTekst
    {
      get
      {
        decimal s = Skonto;
        // Same pattern as KursTekst, with its own catalog format string.
        string ss = s.ToString(MessageCatalog.mx(-967958330));
        return ss;
      }
    }
    public int EdycjaId
    {
      get
      {
        return _edycjaId;
      }
      set
      {
        _edycjaId = value;
      }
    }

    /// <summary>
    /// Zwraca true jeśli bieżący dokument jest KP lub KO
    /// </summary>
    public bool Korekta
    {
      get
      {
        // Delegates to the ContainsAny extension with a catalog string, so _rodzaj must already be
        // loaded.
        return _rodzaj.ContainsAny(MessageCatalog.mx(-967958473));
      }
    }

    public bool FakturaLubParagon
    {
      get
      {
        return _rodzaj.ContainsAny(MessageCatalog.mx(-967958489));
      }
    }
        
    public string KontrSkrot
    {
      get
      {
        return _kontrSkrot;
      }
      set
      {
        _kontrSkrot = value;
      }
    }
    #endregion



    //sprawdzenie operacji na znaczniku
    public bool SprawdzZnacznik(int bit)
    {
      // True only when every bit of the mask is set: with _znacznik 6 (binary 110), bit 2 gives 2
      // == 2, true, while bit 3 gives 6 & 3 = 2, not 3, false; a mask of 0 always gives true.
      if ((_znacznik & bit) == bit)
        return true;
      else
        return false;
    }

    #region konstruktor
    /// <summary>
    /// Sets only the branch; the kind stays null and the permission codes stay empty until a caller
    /// fills the object.
    /// </summary>
    public CLDokumentBase(int filia_id)
    {
      _filiaId = filia_id;
    }

    /// <summary>
    /// Loads everything, including permission codes, from a row holding the dok_* columns.
    /// </summary>
    public CLDokumentBase(DataRow dr)
    {
      WypelnijPola(dr);
    }
    #endregion

    #region funkcje
    /// <summary>
    /// załadowuje pola z przekazanego dataRow 
    /// </summary>
    /// <param name="dr"></param>
    protected void WypelnijPola(DataRow dr)
    {
      //ładowanie pól wspólnych dla wszystkich dokumentów
      _rodzaj = dr["dok_rodz"].ToString() ?? String.Empty;
      // For these text columns a DBNull value already comes out as an empty string through
      // ToString.
      _status = dr["dok_stan"].ToString() ?? String.Empty;
      _dok_nr = dr["dok_nr"].ToString() ?? String.Empty;
      _statusWydrukowania = dr["dok_stanWydrukow"].ToString() ?? String.Empty;
      _uwagi = dr["dok_uwagi"].ToString() ?? String.Empty;
      _drukowanieUwag = dr["dok_drukujUwagi"].ToString() ?? String.Empty;
      // Nullable id columns default to 0; a non-numeric value makes int.Parse throw.
      _uzytId = dr.IsNull("dok_uzyt_id") ? 0 : int.Parse(dr["dok_uzyt_id"].ToString());
      _kontrId = dr.IsNull("dok_kontrah") ? 0 : int.Parse(dr["dok_kontrah"].ToString());
      // dok_N, dok_V and dok_waluta_nr have no null check, so DBNull becomes an empty string and
      // Parse throws; parsing uses the current culture.
      _netto = decimal.Parse(dr["dok_N"].ToString());
      _vat = decimal.Parse(dr["dok_V"].ToString());
      _dokWaluta = int.Parse(dr["dok_waluta_nr"].ToString());
      // A missing issue date becomes DateTime.MinValue, which ZaladujSciezkePDF later uses to
      // compare folder names.
      _dataWystawienia = dr.IsNull("dok_dataWyst") ? DateTime.MinValue : DateTime.Parse(dr["dok_dataWyst"].ToString());
      _edycjaId = dr.IsNull("dok_edycja") ? 0 : int.Parse(dr["dok_edycja"].ToString());
      // A missing branch defaults to 1, not 0.
      _filiaId = dr.IsNull("dok_filia") ? 1 : int.Parse(dr["dok_filia"].ToString());
      _kontrSkrot = dr.IsNull("dok_kontr_skrot") ? string.Empty : dr["dok_kontr_skrot"].ToString();

      // Every kind but the special one reads the entry date, related number, rate, discount and
      // rate-table columns; the special kind reads the PLN amounts instead and leaves the others
      // at their defaults.
      if (Rodzaj != MessageCatalog.mx(-967958357))
      {
        _dataWprowadzenia = dr.IsNull("dok_dataWpr") ? DateTime.MinValue : DateTime.Parse(dr["dok_dataWpr"].ToString());
        _nrDokPowiazanego = dr["dok_nr_dok_pow"].ToString();
        // A missing conversion type falls back to a fixed catalog value.
        _sposobPrzeliczaniaDokumentu = dr.IsNull("dok_ZT_Typ_Przelicz") ? MessageCatalog.mx(-967952973) : dr["dok_ZT_Typ_Przelicz"].ToString();
        // dok_dataZmiany and dok_kurs are parsed without a null check, so DBNull makes them throw.
        _dataZmiany = DateTime.Parse(dr["dok_dataZmiany"].ToString());
        _skonto = dr.IsNull("dok_skontoWart") ? decimal.Zero : decimal.Parse(dr["dok_skontoWart"].ToString());
        _idTabeliKursu = dr.IsNull("dok_id_tab_kurs") ? 0 : int.Parse(dr["dok_id_tab_kurs"].ToString());
        _dokKurs = decimal.Parse(dr["dok_kurs"].ToString());
      }
      else
      {
        NettoPLN = decimal.Parse(dr["Netto_PLN"].ToString());
        VatPLN = decimal.Parse(dr["VAT_PLN"].ToString());
      }

      //ładowanie pól unikalnych dla dokumentu
      if (Rodzaj == MessageCatalog.mx(-967952973))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957633);
        _kod_upr_wydruk_fiskalny = MessageCatalog.mx(-967957659);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957653);
      }
      if (Rodzaj == MessageCatalog.mx(-967958346))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957679);
        _kod_upr_wydruk_fiskalny = MessageCatalog.mx(-967957689);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957683);
      }
      if (Rodzaj == MessageCatalog.mx(-967956632))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957837);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957831);
      }
      if (Rodzaj == MessageCatalog.mx(-967952908))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957841);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957867);
      }
      if (Rodzaj == MessageCatalog.mx(-967952965))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957861);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957887);
      }
      if (Rodzaj == MessageCatalog.mx(-967957769))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957887);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957887);
      }
      if (Rodzaj == MessageCatalog.mx(-967957761))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957785);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957779);
      }
      if (Rodzaj == MessageCatalog.mx(-967957805))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957797);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957823);
      }
      // Two kinds share the same pair of codes.
      if (Rodzaj == MessageCatalog.mx(-967957961) || Rodzaj == MessageCatalog.mx(-967956656))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957953);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957979);
      }
      if (Rodzaj == MessageCatalog.mx(-967956640))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957973);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957999);
      }
      if (Rodzaj == MessageCatalog.mx(-967958009))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967958001);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957899);
      }
      if (Rodzaj == MessageCatalog.mx(-967956648))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957893);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957919);
      }
      if (Rodzaj == MessageCatalog.mx(-967952982))
      {
        _kod_upr_wydruk_fizyczny = MessageCatalog.mx(-967957929);
        _kod_upr_tworzenie = MessageCatalog.mx(-967957923);
      }



    }
    /// <summary>
    /// wypełnia słownik wartościami pól. Służy do stworzenia insert'a
    /// </summary>
    /// <param name="slownik"></param>
    protected void WypelnijSlownikPoleWartosc(Dictionary<string, string> slownik)
    {
      // Mirrors WypelnijPola for writing: the special kind skips the date, rate, related-number
      // and discount columns, and existing keys in the dictionary are overwritten while others
      // stay.
      if (Rodzaj != MessageCatalog.mx(-967958357))
      {
        slownik["dok_dataWpr"] = DataWprowadzenia.ToString();
        slownik["dok_dataZmiany"] = DataModyfikacji.ToString();
        slownik["dok_kurs"] = Kurs.ToString();
        // ToString is called on these string properties, so they must not be null; after the
        // filia_id constructor a caller has to set them first.
        slownik["dok_nr_dok_pow"] = NrDokPowiazanego.ToString();
        slownik["dok_id_tab_kurs"] = IdTabeliKursu.ToString();
        slownik["dok_skontoWart"] = Skonto.ToString();
      }


      // Values use default ToString formatting in the current culture, which matches the
      // culture-dependent Parse calls in WypelnijPola.
      slownik["dok_rodz"] = Rodzaj.ToString();
      slownik["dok_stan"] = Status.ToString();
      slownik["dok_nr"] = Numer.ToString();
      slownik["dok_stanWydrukow"] = StanWydrukowania.ToString();
      slownik["dok_uwagi"] = Uwagi.ToString();
      slownik["dok_drukujUwagi"] = DrukowanieUwag.ToString();
      slownik["dok_uzyt_id"] = UzytId.ToString();
      slownik["dok_kontrah"] = KontrId.ToString();

      slownik["dok_N"] = Netto.ToString();
      slownik["dok_V"] = Vat.ToString();
      slownik["dok_waluta_nr"] = NrWaluty.ToString();
      slownik["dok_dataWyst"] = DataWystawienia.ToString();
      slownik["dok_edycja"] = EdycjaId.ToString();
      slownik["dok_filia"] = FiliaId.ToString();

    }

    /// <summary>
    /// Blokuje dokument do edycji, funkcja używana przy nowym oknie dokumentu lub jego edycji
    /// </summary>
    /// <returns>true jeśli udało się zablokować, false gdy dokument lub kontrahent jest zablokowany przez kogoś innego</returns>
    public bool ZablokujDokument(bool sprawdz_blokade_kontrahenta)
    {
      // Defaults to showing a message when the lock fails.
      return ZablokujDokument(sprawdz_blokade_kontrahenta, true);
    }
    public bool ZablokujDokument(bool sprawdz_blokade_kontrahenta, bool komunikat)
    {
      ZWDokument z = new ZWDokument();
      ZWKontrahent zwKont = new ZWKontrahent();


      string blok = String.Empty;
      if (sprawdz_blokade_kontrahenta)
      {
        // A non-empty result names who holds the counterparty; when komunikat is false this result
        // does not stop the method, which goes on to lock the document.
        blok = zwKont.SprawdzBlokadeKontrahentaDoEdycji(_kontrId);
        if (blok != String.Empty && komunikat)
        {
          CLKomunikaty km = new CLKomunikaty();
          km.Uwaga(km.ZwrocTekst(707) + blok);
          return false;
        }
      }
      // An empty result means the lock was taken for the current user; otherwise the text
      // describes who holds it and is appended to message 617.
      blok = z.ZablokujDokumentDoEdycji(_dok_id, _rodzaj, User.CurrentUser.Uzyt_id);
      if (blok != String.Empty)
      {
        if (komunikat)
        {
          CLKomunikaty km = new CLKomunikaty();
          km.Uwaga(km.ZwrocTekst(617) + blok);
        }
        return false;
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// odblokowanie dokumentu
    /// </summary>
    public void OdblokujDokument(bool zaloguj)
    {
      ZWDokument z = new ZWDokument();
      // Releases the lock for the current user; zaloguj is passed through to the service.
      z.ZwolnijDokumentDoEdycji(_dok_id, _rodzaj, zaloguj, User.CurrentUser.Uzyt_id);
    }

    public void OdblokujDokument()
    {
      // Releases without logging.
      OdblokujDokument(false);
    }

    /// <summary>
    /// Locks without checking the counterparty lock, changes the counterparty through one of two
    /// service calls, and updates KontrId only on success; KontrSkrot is not changed here.
    /// </summary>
    public bool ZmienKontrahentaDokumentu(int kontr_id, string skrot, string fiks, bool przelicz_ceny, bool zablokuj_dokument)
    {
      if (zablokuj_dokument)
      {
        if (!ZablokujDokument(false))
        {
          return false;
        }
      }
      ZWDokument zwd = new ZWDokument();
      // Any uppercase 'P' anywhere in the kind selects the PZ call, which uses skrot and fiks but
      // not przelicz_ceny; the other call uses przelicz_ceny and ignores skrot and fiks.
      if (Rodzaj.IndexOf('P') != -1)
      {
        if (!zwd.ZmienKontrahentaDokumentuPZ(DokId, kontr_id, skrot, fiks, User.CurrentUser.Uzyt_id))
        {
          CLKomunikaty km = new CLKomunikaty();
          // On failure, shows error 764 and releases the lock only if this method took it.
          km.Blad(764);
          if (zablokuj_dokument) { OdblokujDokument(); }
          return false;
        }
      }
      else
      {
        if (!zwd.ZmienKontrahentaDokumentu(DokId, Rodzaj, przelicz_ceny, kontr_id, User.CurrentUser.Uzyt_id))
        {
          CLKomunikaty km = new CLKomunikaty();
          km.Blad(764);
          if (zablokuj_dokument) { OdblokujDokument(); }
          return false;
        }
      }
      KontrId = kontr_id;
      if (zablokuj_dokument) { OdblokujDokument(); }
      return true;
    }

    public bool WydrukujDokument(bool fizycznie, bool fiskalnie)
    {
      // The overloads fill in defaults: sprawdzac_blokade true and drukPdf empty.
      return WydrukujDokument(fizycznie, fiskalnie, true);
    }

    public bool WydrukujDokument(bool fizycznie, bool fiskalnie, string drukPdf)
    {
      return WydrukujDokument(fizycznie, fiskalnie, true, drukPdf);
    }

    //wywołanie drukowania oryginału decyzją czy pdf czy zwykłe,
    //potrzebne, żeby jeżeli zmienimy stan wydrukowania z drigialeAkt
    // na drigiale duplikat, to jakby drukowało przez stany wydruku
    //a nie samo sprawdzenie czy jest PDF czy normalnie.
    public void DrukujOryginal(string drukPDF)
    {
      // Unlike WydrukujDokument, this checks no permission and takes no lock; only one kind asks
      // for a print kind, and every other kind sends the default.
      bool sprawdzilem = false;
      String rodzajWydruku = MessageCatalog.mx(-967956648);
      if (Rodzaj == MessageCatalog.mx(-967952965))
      {
        if (NiePytajORodzajWydrukuWZ)
        {
          // Reuses the kind chosen earlier without showing the choice again.
          rodzajWydruku = _rodzaj_wydruku_wz;
        }
        else
        {
          if (KontrId > 0)
          {
            CLKontrahent kontr = CLKontrahent.ZaladujKontrahenta(KontrId);
            // The choice starts from the counterparty's stored kind; when sprawdzilem comes back
            // true with a non-empty kind, it is saved on the counterparty.
            rodzajWydruku = FmWydrukWZ.ZwrocRodzajWydrukuWZ(kontr.Rodzaj_wydruku_wz, StanWydrukowania, ref sprawdzilem);
            if (sprawdzilem && rodzajWydruku != String.Empty)
            {
              kontr.ZapiszRodzajWydrukuWZ(rodzajWydruku);
            }
          }
          else
          {
            // Without a counterparty, the choice is offered only when this setting is on;
            // otherwise the default stays.
            if (CLOgolne.PytajRodzajLZDetal)
            {
              rodzajWydruku = FmWydrukWZ.ZwrocRodzajWydrukuWZ(MessageCatalog.mx(-967957805), StanWydrukowania, ref sprawdzilem);
            }
          }
          _rodzaj_wydruku_wz = rodzajWydruku;
          // An empty kind means no choice was made, and nothing is printed.
          if (_rodzaj_wydruku_wz == String.Empty)
          {
            return;
          }
        }
      }
      ZWDokument z = new ZWDokument();
      z.WydrukujOryginal(DokId, CLOgolne.NazwaKomputera, Znacznik, Rodzaj, rodzajWydruku, User.CurrentUser.Uzyt_id, drukPDF);
    }

    public bool WydrukujDokument(bool fizycznie, bool fiskalnie, bool sprawdzac_blokade)
    {
      return WydrukujDokument(fizycznie, fiskalnie, sprawdzac_blokade, string.Empty);
    }

    /// <summary>
    /// Order: permission checks, optional lock, building the print mode, choosing the WZ kind,
    /// printing, then storing the new print state and unlocking.
    /// </summary>
    public bool WydrukujDokument(bool fizycznie, bool fiskalnie, bool sprawdzac_blokade, string drukPdf)
    {
      CLKomunikaty km = new CLKomunikaty();
      if (fizycznie && !MenuAction.SprawdzPrawo(_kod_upr_wydruk_fizyczny))
      {
        km.BrakUprawnien();
        return false;
      }
      if (fiskalnie && !MenuAction.SprawdzPrawo(_kod_upr_wydruk_fiskalny))
      {
        km.BrakUprawnien();
        return false;
      }
      if (sprawdzac_blokade)
      {
        if (!ZablokujDokument(false, true))
        {
          return false;
        }
      }
      // The mode is built by appending: the physical marker first, which settings may clear for
      // some kinds, then the fiscal marker, so a fiscal request survives a cleared physical part.
      string sposobWydruku = string.Empty;
      if (fizycznie)
      {
        sposobWydruku += MessageCatalog.mx(-967956640);
      }
      //Zmienne odnoszące się do wydruku rodzaju WZ
      bool sprawdzilem = false;
      String rodzajWydruku = MessageCatalog.mx(-967956648);
      // These three kinds are printed physically only when DrukujFizycznieWZ is on.
      if (Rodzaj == MessageCatalog.mx(-967952965) || Rodzaj == MessageCatalog.mx(-967957961) || Rodzaj == MessageCatalog.mx(-967956656))
      {
        if (!CLOgolne.DrukujFizycznieWZ)
        {
          sposobWydruku = string.Empty;
        }
        else
        {
          if (Rodzaj == MessageCatalog.mx(-967952965))
          {
            if (NiePytajORodzajWydrukuWZ)
            {
              rodzajWydruku = _rodzaj_wydruku_wz;
            }
            else
            {
              if (KontrId > 0)
              {
                CLKontrahent kontr = CLKontrahent.ZaladujKontrahenta(KontrId);
                rodzajWydruku = FmWydrukWZ.ZwrocRodzajWydrukuWZ(kontr.Rodzaj_wydruku_wz, StanWydrukowania, ref sprawdzilem);
                if (sprawdzilem && rodzajWydruku != String.Empty)
                {
                  kontr.ZapiszRodzajWydrukuWZ(rodzajWydruku);
                }
              }
              else
              {
                if (CLOgolne.PytajRodzajLZDetal)
                {
                  rodzajWydruku = FmWydrukWZ.ZwrocRodzajWydrukuWZ(MessageCatalog.mx(-967957805), StanWydrukowania, ref sprawdzilem);
                }
              }
              _rodzaj_wydruku_wz = rodzajWydruku;
              // An empty kind means the choice was cancelled: the lock is released and nothing is
              // printed.
              if (_rodzaj_wydruku_wz == String.Empty)
              {
                OdblokujDokument();
                return false;
              }
            }

          }
          // For this kind in this print state, with warehouse handling on, a release document is
          // created before printing.
          if (Rodzaj == MessageCatalog.mx(-967957961) && StanWydrukowania == MessageCatalog.mx(-967953588))
          {
            if (CLOgolne.ObslugaMagazynowa)
            {
              ZWMagazyn zm = new ZWMagazyn();
              zm.UtworzDokumentDoWydania(DokId, 1);
            }
          }
        }
      }
      if (Rodzaj == MessageCatalog.mx(-967957805) && !CLOgolne.DrukujFizyczniePZ)
      {
        sposobWydruku = string.Empty;
      }
      if (Rodzaj == MessageCatalog.mx(-967956648) && !CLOgolne.DrukujFizycznieRW)
      {
        sposobWydruku = string.Empty;
      }
      if (fiskalnie)
      {
        sposobWydruku += MessageCatalog.mx(-967952973);
      }

      ZWDokument z = new ZWDokument();
      string wynik;
      // The special kind prints through the collective-correction call; all others update the
      // print state with the mode and WZ kind built above.
      if (Rodzaj == MessageCatalog.mx(-967958357))
      {
        wynik = z.WydrukujKorekteZbiorcza(DokId, CLOgolne.NazwaKomputera, User.CurrentUser.Uzyt_id, drukPdf);
      }
      else
      {
        wynik = z.ZmienStanWydrukuDok(DokId, MagSp, true, User.CurrentUser.Uzyt_id, CLOgolne.NazwaKomputera, sposobWydruku, rodzajWydruku, FiliaId, drukPdf);
      }
      // This catalog result signals failure and triggers error 594; any other result becomes the
      // new StanWydrukowania.
      if (wynik == MessageCatalog.mx(-967957949))
      {
        km.Blad(594);
        OdblokujDokument();
        return false;
      }
      else
      {
        StanWydrukowania = wynik;
        // Unlocks even when sprawdzac_blokade was false.
        OdblokujDokument();
        return true;
      }
    }

    public string ZwrocWartoscTekst()
    {
      // For example, Netto 100 and Vat 23 show as 100 when NettoBrutto is true and 123 when it is
      // false.
      if (CLOgolne.NettoBrutto)//jak netto,to wartość poniżej, w przeciwnym razie vat dodany
      {
        decimal a = Netto;
        return a.ToString(MessageCatalog.mx(-967956672));
      }
      else
      {
        decimal a = Netto + Vat;
        return a.ToString(MessageCatalog.mx(-967956672));
      }
    }

    public string ZwrocWartoscTekstPLN()
    {
      if (Rodzaj != MessageCatalog.mx(-967958357))
      {
        if (CLOgolne.NettoBrutto)//jak netto,to wartość poniżej, w przeciwnym razie vat dodany
        {
          // Net and VAT are each rounded to two places, half away from zero, before adding: Netto
          // 100, Vat 23 and Kurs 4.3215 give 432.15 + 99.39 (from 99.3945) = 531.54.
          decimal a = Math.Round(Netto * Kurs, 2, MidpointRounding.AwayFromZero);
          return a.ToString(MessageCatalog.mx(-967956672));
        }
        else
        {

          decimal a = Math.Round(Netto * Kurs, 2, MidpointRounding.AwayFromZero) + Math.Round(Vat * Kurs, 2, MidpointRounding.AwayFromZero);
          return a.ToString(MessageCatalog.mx(-967956672));
        }
      }
      else
      {
        // The special kind has no rate, so it shows the PLN amounts read from the row.
        if (CLOgolne.NettoBrutto)//jak netto,to wartość poniżej, w przeciwnym razie vat dodany
        {
          decimal a = NettoPLN;
          return a.ToString(MessageCatalog.mx(-967956672));
        }
        else
        {
          decimal a = NettoPLN + VatPLN;
          return a.ToString(MessageCatalog.mx(-967956672));
        }
      }
    }

    /// <summary>
    /// Znajduje ścieżkę do dokumentu PDF i ustawia ją w obiekcie
    /// </summary>
    public void ZaladujSciezkePDF()
    {
      // Spaces and slashes in the number become underscores, so "FV 12/A" is searched as
      // "*_FV_12_A.*", then "*FV_12_A.*", then "FV_12_A.*", with the main folder searched first.
      string sciezka = CLOgolne.SciezkaFaPDF;
      string ff = string.Empty;
      string nr = Numer.Replace(' ', '_').Replace('/', '_');

      String szukNazwa = nr + ".*";
      String patt = @"*_" + szukNazwa;
      String patt2 = @"*" + szukNazwa;

      // A missing folder makes GetFiles throw, and the exception is not caught here.
      DirectoryInfo d = new DirectoryInfo(sciezka);//katalog z fakturami
      FileInfo[] Files = null;
      Files = d.GetFiles(patt, SearchOption.TopDirectoryOnly);
      if (Files != null && Files.Length != 0)
      {
        // When several files match, the first one GetFiles returns is taken.
        ff = Files[0].FullName.ToString();
      }
      if (ff == string.Empty)
      {
        Files = d.GetFiles(patt2, SearchOption.TopDirectoryOnly);
        if (Files != null && Files.Length != 0)
        {
          ff = Files[0].FullName.ToString();
        }
      }
      if (ff == string.Empty)
      {
        Files = d.GetFiles(szukNazwa, SearchOption.TopDirectoryOnly);
        if (Files != null && Files.Length != 0)
        {
          ff = Files[0].FullName.ToString();
        }
      }
      if (ff == string.Empty)
      {
        foreach (DirectoryInfo subDir in d.GetDirectories())
        {
          // Subfolders whose names sort before the issue date in yyyy.MM.dd form are skipped; with
          // a DateTime.MinValue issue date, none are skipped.
          if (subDir.Name.CompareTo(_dataWystawienia.ToString("yyyy.MM.dd")) < 0) { continue; }
          Files = subDir.GetFiles(patt, SearchOption.TopDirectoryOnly);
          if (Files != null && Files.Length != 0)
          {
            ff = Files[0].FullName.ToString();
            break;
          }
          Files = subDir.GetFiles(patt2, SearchOption.TopDirectoryOnly);
          if (Files != null && Files.Length != 0)
          {
            ff = Files[0].FullName.ToString();
            break;
          }
          Files = subDir.GetFiles(szukNazwa, SearchOption.TopDirectoryOnly);
          if (Files != null && Files.Length != 0)
          {
            ff = Files[0].FullName.ToString();
            break;
          }
        }
      }
      // Set to an empty string when no file is found.
      SciezkaPDF = ff;
    }

    /// <summary>
    /// Wyświetla dokument pdf
    /// </summary>
    public void WyswietlDokumentPDF()
    {
      // Expects SciezkaPDF from ZaladujSciezkePDF; an empty path makes Start throw.
      Process proc = new Process();
      proc.StartInfo.FileName = SciezkaPDF;
      try
      {
        proc.Start();
      }
      catch
      {
        // The exception reaches the caller after finally runs; Dispose frees only the Process
        // object and does not close the started program.
        throw;
      }
      finally
      {
        proc.Dispose();
      }
    }
    #endregion

  }

}
