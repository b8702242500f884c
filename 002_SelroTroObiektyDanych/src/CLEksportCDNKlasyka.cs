/*
 * Exports documents from a date range into one CSV file and then re-encodes that file to the
 * Mazovia code page. Eksportuj makes five passes over document kinds, loads each document's lines
 * and runs CLObliczenia on them. For most kinds it writes one text line per document through the
 * four-argument DodajDane, while receipts are summed per calendar day and written through the
 * three-argument DodajDane. Both overloads fill the shared 65-cell obj array, which
 * UstawDaneNaSztywno rebuilds at the start of every line. Both also read the static obcinanie flag
 * through ExportCell, so Eksportuj sets that flag before any cell is filled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelroTro.Ogolne;
using System.Data;
using System.IO;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
  /// <summary>
  /// Holds the export loop and the two line builders; the obj buffer belongs to the instance, while
  /// obcinanie is shared by all instances.
  /// </summary>
  public class CLEksportCDNKlasyka
  {
    /// <summary>
    /// One field of an output line; Kind picks which value is written ('S' StrWart, 'I' IntWart,
    /// 'D' DecWart, 'A' Data, 'V' a rate group of FLAGA, STAWKA, NETTO and VatAmount), and the
    /// other values of the cell are ignored on output.
    /// </summary>
    public class ExportCell
    {
      /// <summary>
      /// Maximum kept length of the string value, applied only while obcinanie is on.
      /// </summary>
      int dlugosc;

      private string wart = string.Empty;
      private DateTime wartDataValue;

      public char Kind;
      public int IntWart = 0;
      public decimal DecWart = 0;
      public int FLAGA = 0;
      /// <summary>
      /// -1 marks a 'V' cell that has no VAT rate assigned; serialization stops at the first such
      /// cell.
      /// </summary>
      public int STAWKA = -1;
      public decimal NETTO = 0;
      public decimal VatAmount = 0;

      public ExportCell(char rodzaj, int dlugosc)
      {
        this.Kind = rodzaj;
        this.dlugosc = dlugosc;
      }

      public string StrWart
      {
        get
        {
          return "\"" + wart + "\"";
        }
        set
        {
          // Newlines become spaces and double quotes are dropped before truncation, so the limit
          // counts the cleaned text; for obj[1], whose limit is 5, a 17-character name keeps only
          // its first 5 characters.
          wart = value.Replace('\n', ' ').Replace("\"", string.Empty);
          if (CLEksportCDNKlasyka.obcinanie)
          {
            if (wart.Length > dlugosc)
              wart = wart.Substring(0, dlugosc);
          }
        }
      }

      /// <summary>
      /// The setter parses text with DateTime.Parse in the current culture and throws on unparsable
      /// text; the getter writes the date as quoted yyMMdd, and a cell never set writes DateTime's
      /// default value.
      /// </summary>
      public string Data
      {
        get
        {
          return "\"" + wartDataValue.ToString("yyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "\"";
        }
        set
        {
          wartDataValue = DateTime.Parse(value);
        }
      }
    }

    /// <summary>
    /// Per-line buffer: cells 0–59 are fixed fields and 60–64 hold up to five VAT-rate groups;
    /// contents are only meaningful between UstawDaneNaSztywno and the end of a DodajDane call.
    /// </summary>
    ExportCell[] obj = new ExportCell[65];

    public CLEksportCDNKlasyka()
    {
    }

    /// <summary>
    /// Static, so it applies to every ExportCell of every instance; Eksportuj overwrites it on each
    /// run.
    /// </summary>
    public static bool obcinanie = false;

    public void Eksportuj(DateTime data_od, DateTime data_do, bool obcinaj)
    {
      // Widens the range to whole days, from midnight of data_od to 23:59:59 of data_do, so time
      // parts of the arguments are ignored.
      data_od = new DateTime(data_od.Year, data_od.Month, data_od.Day, 0, 0, 0);
      data_do = new DateTime(data_do.Year, data_do.Month, data_do.Day, 23, 59, 59);

      obcinanie = obcinaj;

      ZWImportEksport ie = new ZWImportEksport();
      ZWDokument z = new ZWDokument();

      int ilosc_rek = ie.ObliczIloscDokumentow(data_od, data_do);

      FmProgress fm = new FmProgress("Eksport dokumentów do CDN-Klasyka (PLIK CSV)", ilosc_rek + 17, 1);
      fm.Pokaz();
      fm.Krok();

      string plik_csv = Path.Combine(CLOgolne.SciezkaImportEksport, "eksport_cdn_klasyka_bonus_delikates.csv");
      string plik_csv_mazovia = Path.Combine(CLOgolne.SciezkaImportEksport, "eksport_cdn_klasyka_bonus_delikates_MAZOVIA.csv");

      // Encoding.Default writes in the system ANSI code page; this file is an intermediate that is
      // read back with the same encoding and deleted after conversion.
      StreamWriter sw = new StreamWriter(plik_csv, false, Encoding.Default);
      try
      {

      // Pass 1 exports 'F'; passes 2–5 switch to 'P', 'G', 'Z' and 'K' before loading, each with
      // its own progress text and step.
      char cecha = 'F';

      for (int i = 1; i <= 5; i++)
      {

        if (i == 2)
        {
          cecha = 'P';
          fm.ZmienTekst("Eksport pozycji dokumentów...");
          fm.Krok();
        }

        if (i == 3)
        {
          cecha = 'G';
          fm.ZmienTekst("Eksport paragonów...");
          fm.Krok();
        }

        if (i == 4)
        {
          cecha = 'Z';
          fm.ZmienTekst("Eksport rozchodu wewnętrznego...");
          fm.Krok();
        }

        if (i == 5)
        {
          cecha = 'K';
          fm.ZmienTekst("Eksport kaucji...");
          fm.Krok();
        }

        var dt = ie.ZaladujDokumentyCDN(data_od, data_do, cecha);

        // A cancel at any check returns at once; the finally block still closes the writer, but
        // the Mazovia conversion and deletion below are not reached, so the intermediate file
        // remains.
        if (fm.Anuluj)
        {
          fm.Zamknij();
          return;
        }

        // For 'G' these accumulate over all receipts of one day; for the other kinds they are
        // reset for each document.
        var pozycje_do_obl = new Dictionary<int, DocumentLine>();
        decimal suma_netto = 0;

        // Starting day for receipt grouping, taken from the first row; it stays MinValue for a
        // pass without rows, and then nothing is written after the loop.
        var aktualna_data = DateTime.MinValue;
        if (dt.Rows.Count > 0)
        {
          aktualna_data = DateTime.Parse(dt.Rows[0]["DataDokumentu"].ToString());
        }

        foreach (DataRow r in dt.Rows)
        {
          fm.Krok();
          CLDokumentBase dok;
          // Only 'P' rows are wrapped as CLDokumentMag; every other pass uses CLDokumentSp.
          if (cecha == 'P')
          {
            dok = new CLDokumentMag(r);
          }
          else
          {
            dok = new CLDokumentSp(r);
          }

          string r1 = dok.Rodzaj;
          // Any kind containing 'M' gets "Z" appended before its lines are loaded.
          if (r1.IndexOf('M') != -1)
          {
            r1 += "Z";
          }
          DataTable dt1 = z.ZaladujPozycjeDokumentu(int.Parse(r["DokId"].ToString()), r1, "dok");
          if (fm.Anuluj)
          {
            fm.Zamknij();
            return;
          }

          // For receipts, a DataDokumentu day differing from the previous receipt's closes that
          // day: its collected lines are computed and written as one summary line before the new
          // day starts. Each row is compared only with the previous day, so a date yields a single
          // line only when rows arrive grouped by date.
          if (cecha != 'G')
          {
            pozycje_do_obl = new Dictionary<int, DocumentLine>();
            suma_netto = 0;
          }
          else if (DateTime.Parse(r["DataDokumentu"].ToString()).Date != aktualna_data.Date)
          {
            CLObliczenia ob = new CLObliczenia(pozycje_do_obl, 1, false, PrzeliczanieDok.przel_unijnie_i_globalnie, false);
            ob.WykonajObliczenia();

            string str = DodajDane(ob, suma_netto, aktualna_data);
            sw.WriteLine(str);

            pozycje_do_obl = new Dictionary<int, DocumentLine>();
            suma_netto = 0;

            aktualna_data = DateTime.Parse(r["DataDokumentu"].ToString());
          }
          foreach (DataRow rr in dt1.Rows)
          {
            bool znacznik = false;

            decimal wos = decimal.Parse(rr["WartoscOSpr"].ToString());
            decimal tSpr = decimal.Parse(rr["TowSpr"].ToString());
            // Line net value is the product of the two fields rounded to 2 places with halves away
            // from zero, e.g. 3 × 1.255 = 3.765 gives 3.77; suma_netto adds these rounded values.
            decimal wart_netto1 = Math.Round(wos * tSpr, 2, MidpointRounding.AwayFromZero);
            suma_netto += wart_netto1;

            var pozycja_do_dok = new DocumentLine(decimal.Parse(rr["IntIdDok"].ToString()), wos, decimal.Parse(rr["TowId"].ToString()), rr["TowNazwa"].ToString(), decimal.Parse(rr["PrzelicznikM"].ToString()), decimal.Parse(rr["StawkaVAT"].ToString()), dok.Skonto, rr["PkwiU"].ToString() == "98.20.39.0", znacznik);
            // Lines are keyed by ZwrId for CLObliczenia; any non-numeric field above makes the
            // parse throw.
            pozycje_do_obl[int.Parse(rr["ZwrId"].ToString())] = pozycja_do_dok;

            if (fm.Anuluj)
            {
              fm.Zamknij();
              return;
            }
          }


          // Non-receipt documents are computed with their own rate, correction flag and conversion
          // mode and written as one line each.
          if (cecha != 'G')
          {
            CLObliczenia ob = new CLObliczenia(pozycje_do_obl, dok.Kurs, dok.Korekta, dok.SposobPrzeliczania,false);
            ob.WykonajObliczenia();

            string str = DodajDane(dok, ob, r, suma_netto);
            sw.WriteLine(str);
          }
        }

        // Writes the last receipt day, which the day-change check never reaches because no later
        // row follows it.
        if (cecha == 'G' && dt.Rows.Count > 0)
        {
          CLObliczenia ob = new CLObliczenia(pozycje_do_obl, 1, false, PrzeliczanieDok.przel_unijnie_i_globalnie, false);
          ob.WykonajObliczenia();

          string str = DodajDane(ob, suma_netto, aktualna_data);
          sw.WriteLine(str);
        }
      }
      }
      finally
      {
        sw.Close();
      }

      //Kowersja kodowania - Kowersja kodowania - Kowersja kodowania - Kowersja kodowania - Kowersja kodowania

      StreamReader sr = new StreamReader(plik_csv, Encoding.Default);
      // Reads the whole intermediate file back in the encoding it was written with;
      // MazoviaEncoding.Konwertuj turns the text into the bytes of the _MAZOVIA file, and the
      // intermediate file is then deleted.
      string s = sr.ReadToEnd();
      sr.Close();

      File.WriteAllBytes(plik_csv_mazovia, MazoviaEncoding.Konwertuj(s));
      File.Delete(plik_csv);

      //Kowersja kodowania - Kowersja kodowania - Kowersja kodowania - Kowersja kodowania - Kowersja kodowania

      fm.Zamknij();
    }

    /// <summary>
    /// Builds one CSV line for a single document from the document object, its computed totals, its
    /// source row and the net sum of its lines.
    /// </summary>
    private string DodajDane(CLDokumentBase p, CLObliczenia obliczenia, DataRow r, decimal suma_netto)
    {
      // Recreates all cells so nothing from the previous line carries over, which also resets
      // STAWKA to -1 in every rate cell.
      UstawDaneNaSztywno();
      obj[0].IntWart = p.DokId;

      obj[1].StrWart = "CDN-Klasyka Slask";
      obj[2].Data = r["UtworzonyData"].ToString();//data wpisania do bazy
      obj[3].Data = p.DataWystawienia.ToShortDateString();//data wystawienia

      // For receipts the number comes from NrPelny and the two dates switch sources: obj[2] gets
      // the issue date and obj[3] the row's DataDokumentu.
      if (p.Rodzaj == "Paragon")
      {
        obj[5].StrWart = r["NrPelny"].ToString();//numer dokumentu
        obj[4].StrWart = r["NrPelny"].ToString();//numer dokumentu
        obj[2].Data = p.DataWystawienia.ToShortDateString();//data wpisania do bazy
        obj[3].Data = r["DataDokumentu"].ToString();//data wystawienia
      }
      else
      {
        obj[5].StrWart = p.Numer;//numer dokumentu
        obj[4].StrWart = p.Numer;//numer dokumentu
      }

      if (p.Korekta)
      {
        obj[6].StrWart = r["NrPelny_DokKorygowany"].ToString(); // numer dokumentu korygowanego
        obj[8].IntWart = 1;
      }

      // Runs after the correction branch, so for ZwrotWew these values win: all three number cells
      // get NrPelny and obj[8] is 1.
      if (p.Rodzaj == "ZwrotWew")
      {
        obj[5].StrWart = r["NrPelny"].ToString();// nr doku
        obj[4].StrWart = r["NrPelny"].ToString();// nr doku
        obj[6].StrWart = r["NrPelny"].ToString();// nr doku
        obj[8].IntWart = 1;
      }

      // obj[9] is set only here; other kinds keep 0.
      if (p.Rodzaj == "Paragon" || p.Rodzaj == "ZwrotWew")
      {
        obj[7].IntWart = 1;
        obj[9].IntWart = 1;//id maga
      }
      else
      {
        obj[7].IntWart = 2;//Rodzaj ceny na dokumencie
      }

      obj[10].IntWart = 1;//walory brutto w systemie pł są na razie zawsze

      obj[11].IntWart = 0;

      obj[12].StrWart = r["UzytkownikNazwa"].ToString();//uzytkownik

      string kls1 = r["KlientNazwa"].ToString();
      string kls2 = string.Empty;
      // With obcinanie on, a name longer than 40 is split at 40 into obj[13] and obj[14]; a
      // 95-character name gives 40 + 55, and the obj[14] setter then cuts its part to 40. With
      // obcinanie off the whole name goes to obj[13] and obj[14] stays empty.
      if (CLEksportCDNKlasyka.obcinanie)
      {
        if (kls1.Length > 40)
        {
          kls2 = kls1.Substring(40, kls1.Length - 40);
          kls1 = kls1.Substring(0, 40);
        }
      }
      obj[13].StrWart = kls1; //firma
      obj[14].StrWart = kls2; //firma druga część
      obj[15].StrWart = r["KlientMiejscowosc"].ToString();//miejscowość
      obj[16].StrWart = r["KlientKodPocztowy"].ToString();//kod pocztowy
      obj[17].StrWart = r["NIP"].ToString();//nip
      obj[18].StrWart = r["KlientUlica"].ToString();//ulica
      obj[19].StrWart = r["KlientKodKraju"].ToString();//kod kraju
      obj[20].IntWart = 0;//konto banku

      if (r["TypKlienta"].ToString() == "(24)")
      {
        obj[21].IntWart = 0;//id kontrahenta
      }
      else
      {
        obj[21].IntWart = 1;//id kontrahenta
      }

      obj[22].IntWart = 0;//id rejonu sprzedaży kontrahenta
      obj[23].StrWart = string.Empty;//numer rejestracjin
      obj[24].StrWart = string.Empty;//markas
      obj[25].DecWart = 0;//przebieg
      obj[26].DecWart = 0;//prad silnika
      obj[27].DecWart = 0;//prad rozruchu
      obj[28].DecWart = 0;//obj silnika
      obj[29].DecWart = 0;//czlowiek
      obj[30].DecWart = 0;//godz
      obj[31].DecWart = 0;//zlec prog
      obj[32].DecWart = 0;//wypozyczenia
      obj[33].StrWart = string.Empty;//kod waluty, puste oznacza pln
      obj[34].StrWart = string.Empty;//opis dzialk sys
      obj[35].IntWart = 0;//potracony bufor

      // Value for obj[37]: 3 by default, 1 for client type "(24)", and 6 when typ_t is "(276)",
      // which is checked last and so overrides both.
      int dok_prawy_lewy = 3;
      if (r["TypKlienta"].ToString() == "(24)")
      {
        dok_prawy_lewy = 1;
      }

      if (r["typ_t"].ToString() == "(276)")
        dok_prawy_lewy = 6;//rw


      string suma_tmp1 = r["SumaBezRabatu"].ToString();
      decimal suma_tmp2 = decimal.Parse(suma_tmp1);
      obj[36].IntWart = 0;

      // Any non-zero SumaBezRabatu sets this flag; zero leaves it at 0.
      if (suma_tmp2 != 0)
      {
        obj[36].IntWart = 1;//obnizenie cen - blok
      }

      obj[37].IntWart = dok_prawy_lewy;
      obj[38].Data = r["DataWystawienia"].ToString();//data operacji - w taki sam jak dataWystawienia

      //******************************************************************
      //wartość - w dwóch polach suma


      if (p.Rodzaj == "ZwrotWew")
      {
        // For ZwrotWew both values are negated: brutto 123.00 with SumaBezRabatu 23.00 gives
        // -123.00 and -100.00, while other kinds get 123.00 and 100.00.
        obj[39].DecWart = -obliczenia.WartoscBruttoSumaPLN;//wartość dokumentu
        obj[40].DecWart = -(obliczenia.WartoscBruttoSumaPLN - suma_tmp2);//wartość rozliczona
      }
      else
      {
        obj[39].DecWart = obliczenia.WartoscBruttoSumaPLN;//wartość dokumentu
        obj[40].DecWart = obliczenia.WartoscBruttoSumaPLN - suma_tmp2;//wartość rozliczona
      }

      obj[41].IntWart = 0;//id magazyn

      obj[42].IntWart = 0;//id rejonu sprzedaży

      obj[43].DecWart = suma_netto;
      obj[44].DecWart = 0;//tara
      obj[45].DecWart = 0;//brutto
      obj[46].DecWart = 0;//netto
      obj[47].StrWart = r["KodKasy"].ToString();;//kod kasy firmowej
      obj[48].DecWart = 0;//solidarni
      obj[49].DecWart = 0;//VAT
      obj[50].DecWart = 0;//id samochodu
      obj[51].DecWart = 0;//id kierowcy
      obj[52].DecWart = 0;//id paczki
      obj[53].DecWart = 0;//id potwierdzenia
      obj[54].DecWart = 0;//id pracownika
      obj[55].DecWart = 0;//id operatora
      obj[56].DecWart = 0;//id nadawcy
      obj[57].DecWart = 0;//id odbiorcy
      obj[58].DecWart = 0;//nrn zlecenia
      obj[59].DecWart = 0;//energia brutto

      // Fills one rate group per key of WartoscDlaStawki_Netto starting at cell 60; a sixth key
      // would index past cell 64 and throw.
      int o = 60;
      foreach (decimal str in obliczenia.WartoscDlaStawki_Netto.Keys)
      {
        int tmp_stawka = (int)str;

        // Key -1 is written with FLAGA 1 and rate 0; any other key is written as its integer rate
        // with FLAGA 0.
        if (tmp_stawka == -1)
        {
          obj[o].FLAGA = 1;
          obj[o].STAWKA = 0;
        }
        else
        {
          obj[o].FLAGA = 0;
          obj[o].STAWKA = tmp_stawka;
        }

        if (p.Rodzaj == "ZwrotWew")
        {
          obj[o].NETTO = -obliczenia.WartoscDlaStawki_NettoPLN[(decimal)tmp_stawka];
          obj[o].VatAmount = -obliczenia.WartoscDlaStawki_Vat[(decimal)tmp_stawka];
        }
        else
        {
          obj[o].NETTO = obliczenia.WartoscDlaStawki_NettoPLN[(decimal)tmp_stawka];
          obj[o].VatAmount = obliczenia.WartoscDlaStawki_Vat[(decimal)tmp_stawka];
        }
        o++;
      }

      String tmp = String.Empty;
      // Cells are joined in array order, each followed by the separator quote, semicolon, quote;
      // decimals use the current culture and have commas turned into dots, so "12,50" becomes
      // "12.50".
      foreach (ExportCell o1 in obj)
      {
        if (o1.Kind == 'S')
          tmp += o1.StrWart;

        if (o1.Kind == 'I')
          tmp += o1.IntWart.ToString();

        if (o1.Kind == 'D')
          tmp += o1.DecWart.ToString().Replace(',', '.');

        if (o1.Kind == 'A')
          tmp += o1.Data;

        if (o1.Kind == 'V')
        {
          // The first rate cell still at -1 ends the line, so only filled rate groups are written.
          if (o1.STAWKA == -1)
            break;

          // A rate group writes its four values separated internally by the same separator.
          tmp += o1.FLAGA.ToString() + "\";\"";
          tmp += o1.STAWKA.ToString() + "\";\"";
          tmp += o1.NETTO.ToString().Replace(',', '.') + "\";\"";
          tmp += o1.VatAmount.ToString().Replace(',', '.');
        }

        tmp += "\";\"";

      }

      // Drops the last character, the closing quote of the final separator, so the line ends with
      // a quote and a semicolon.
      tmp = tmp.Substring(0, tmp.Length - 1);

      return tmp;
    }

    /// <summary>
    /// Builds the daily receipt summary line from the combined computation, the day's net sum and
    /// its date, without any source row.
    /// </summary>
    private string DodajDane(CLObliczenia obliczenia, decimal suma_netto, DateTime aktualna_data)
    {
      UstawDaneNaSztywno();

      obj[1].StrWart = "CDN-Klasyka Slask";

      obj[7].IntWart = 2;//Rodzaj ceny na dokumencie

      obj[10].IntWart = 1;//walory brutto w systemie pł sa na razie zawsze

      // Set to 1 only on summary lines; document lines write 0 here.
      obj[11].IntWart = 1;

      // All three dates are the summarized day; the ToShortDateString text is parsed back by the
      // Data setter in the same culture.
      obj[2].Data = aktualna_data.ToShortDateString();//data wpisania do bazy

      obj[3].Data = aktualna_data.ToShortDateString();//data wystawienia

      obj[38].Data = aktualna_data.ToShortDateString();//data wystawienia

      // Number, user and company are fixed text; cells not set here keep their constructor
      // defaults, so obj[0] writes 0 and obj[5], obj[6] and obj[47] write empty quoted strings.
      obj[4].StrWart = "GZ/000001";//numer dokumentu
      obj[12].StrWart = "Dobson";//uzytkownik
      obj[13].StrWart = "PAGO Stanowisko Gdańsk";//firma

      obj[22].IntWart = 0;//id rejonu sprzedaży kontrahenta
      obj[23].StrWart = string.Empty;//numer rejestracjin
      obj[24].StrWart = string.Empty;//markas
      obj[25].DecWart = 0;//przebieg
      obj[26].DecWart = 0;//prad silnika
      obj[27].DecWart = 0;//prad rozruchu
      obj[28].DecWart = 0;//obj silnika
      obj[29].DecWart = 0;//czlowiek
      obj[30].DecWart = 0;//godz
      obj[31].DecWart = 0;//zlec prog
      obj[32].DecWart = 0;//wypozyczenia
      obj[33].StrWart = string.Empty;//kod waluty, puste oznacza pln
      obj[34].StrWart = string.Empty;//opis dzialk sys
      obj[35].IntWart = 0;//potracony bufor

      int dok_prawy_lewy = 1;

      obj[36].IntWart = 0;//obnizenie cen - blok

      obj[37].IntWart = dok_prawy_lewy;
      //******************************************************************
      //wartość - w dwóch polach suma

      obj[39].DecWart = obliczenia.WartoscBruttoSumaPLN;//wartość dokumentu
      // Both value cells take the full brutto sum, with no sign change.
      obj[40].DecWart = obliczenia.WartoscBruttoSumaPLN;//wartość rozliczona

      obj[41].IntWart = 0;//id magazyn

      obj[42].IntWart = 0;//id rejonu sprzedaży

      obj[43].DecWart = suma_netto;
      obj[44].DecWart = 0;//tara
      obj[45].DecWart = 0;//brutto
      obj[46].DecWart = 0;//netto
      obj[48].DecWart = 0;//solidarni
      obj[49].DecWart = 0;//VAT
      obj[50].DecWart = 0;//id samochodu
      obj[51].DecWart = 0;//id kierowcy
      obj[52].DecWart = 0;//id paczki
      obj[53].DecWart = 0;//id potwierdzenia
      obj[54].DecWart = 0;//id pracownika
      obj[55].DecWart = 0;//id operatora
      obj[56].DecWart = 0;//id nadawcy
      obj[57].DecWart = 0;//id odbiorcy
      obj[58].DecWart = 0;//nrn zlecenia
      obj[59].DecWart = 0;//energia brutto

      int o = 60;
      foreach (decimal str in obliczenia.WartoscDlaStawki_Netto.Keys)
      {
        int tmp_stawka = (int)str;

        if (tmp_stawka == -1)
        {
          obj[o].FLAGA = 1;
          obj[o].STAWKA = 0;
        }
        else
        {
          obj[o].FLAGA = 0;
          obj[o].STAWKA = tmp_stawka;
        }

        // Unlike the document overload, rate amounts here are never negated.
        obj[o].NETTO = obliczenia.WartoscDlaStawki_NettoPLN[(decimal)tmp_stawka];
        obj[o].VatAmount = obliczenia.WartoscDlaStawki_Vat[(decimal)tmp_stawka];
        o++;
      }

      String tmp = String.Empty;
      foreach (ExportCell o1 in obj)
      {
        if (o1.Kind == 'S')
          tmp += o1.StrWart;

        if (o1.Kind == 'I')
          tmp += o1.IntWart.ToString();

        if (o1.Kind == 'D')
          tmp += o1.DecWart.ToString().Replace(',', '.');

        if (o1.Kind == 'A')
          tmp += o1.Data;

        if (o1.Kind == 'V')
        {
          if (o1.STAWKA == -1)
            break;

          tmp += o1.FLAGA.ToString() + "\";\"";
          tmp += o1.STAWKA.ToString() + "\";\"";
          tmp += o1.NETTO.ToString().Replace(',', '.') + "\";\"";
          tmp += o1.VatAmount.ToString().Replace(',', '.');
        }
        tmp += "\";\"";
      }

      tmp = tmp.Substring(0, tmp.Length - 1);

      return tmp;
    }

    /// <summary>
    /// Defines the line layout, the kind and length limit of each of the 65 cells; replacing every
    /// cell on each call clears all values.
    /// </summary>
    private void UstawDaneNaSztywno()
    {
      obj[0] = new ExportCell('I', 0);
      obj[1] = new ExportCell('S', 5);
      obj[2] = new ExportCell('A', 0);
      obj[3] = new ExportCell('A', 0);
      obj[4] = new ExportCell('S', 14);
      obj[5] = new ExportCell('S', 15);
      obj[6] = new ExportCell('S', 15);
      obj[7] = new ExportCell('I', 0);
      obj[8] = new ExportCell('I', 0);
      obj[9] = new ExportCell('I', 0);
      obj[10] = new ExportCell('I', 0);
      obj[11] = new ExportCell('I', 0);
      obj[12] = new ExportCell('S', 8);
      obj[13] = new ExportCell('S', 40);
      obj[14] = new ExportCell('S', 40);
      obj[15] = new ExportCell('S', 40);
      obj[16] = new ExportCell('S', 6);
      obj[17] = new ExportCell('S', 30);
      obj[18] = new ExportCell('S', 15);
      obj[19] = new ExportCell('S', 3);
      obj[20] = new ExportCell('I', 0);
      obj[21] = new ExportCell('I', 0);
      obj[22] = new ExportCell('I', 0);
      obj[23] = new ExportCell('S', 8);
      obj[24] = new ExportCell('S', 40);
      obj[25] = new ExportCell('D', 0);
      obj[26] = new ExportCell('D', 0);
      obj[27] = new ExportCell('D', 0);
      obj[28] = new ExportCell('D', 0);
      obj[29] = new ExportCell('D', 0);
      obj[30] = new ExportCell('D', 0);
      obj[31] = new ExportCell('D', 0);
      obj[32] = new ExportCell('D', 0);
      obj[33] = new ExportCell('S', 3);
      obj[34] = new ExportCell('D', 0);
      obj[35] = new ExportCell('D', 0);
      obj[36] = new ExportCell('I', 0);
      obj[37] = new ExportCell('I', 0);
      obj[38] = new ExportCell('A', 0);
      obj[39] = new ExportCell('D', 0);
      obj[40] = new ExportCell('D', 0);
      obj[41] = new ExportCell('I', 0);
      obj[42] = new ExportCell('I', 0);
      obj[43] = new ExportCell('D', 0);
      obj[44] = new ExportCell('D', 0);
      obj[45] = new ExportCell('D', 0);
      obj[46] = new ExportCell('D', 0);
      obj[47] = new ExportCell('S', 4);
      obj[48] = new ExportCell('D', 0);
      obj[49] = new ExportCell('D', 0);
      obj[50] = new ExportCell('D', 0);
      obj[51] = new ExportCell('D', 0);
      obj[52] = new ExportCell('D', 0);
      obj[53] = new ExportCell('D', 0);
      obj[54] = new ExportCell('D', 0);
      obj[55] = new ExportCell('D', 0);
      obj[56] = new ExportCell('D', 0);
      obj[57] = new ExportCell('D', 0);
      obj[58] = new ExportCell('D', 0);
      obj[59] = new ExportCell('D', 0);
      // Five rate cells; STAWKA starts at -1, so unused ones stop serialization.
      obj[60] = new ExportCell('V', 0);
      obj[61] = new ExportCell('V', 0);
      obj[62] = new ExportCell('V', 0);
      obj[63] = new ExportCell('V', 0);
      obj[64] = new ExportCell('V', 0);
    }
  }
}
