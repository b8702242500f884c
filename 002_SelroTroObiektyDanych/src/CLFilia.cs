/*
 * Keeps one filia record, meaning address, contact, bank and settings values, built either from
 * explicit arguments or from a DataRow whose column names are read directly. ZapiszFilie and
 * AktualizujFilie turn the fields into column-assignment text fragments with single-quoted
 * literals and hand them, together with Skrot, to UserService. UsunFilie sends only FiliaId. The
 * warehouse list is loaded through CLMagazyn.ZwrocMagazyny the first time ListaMagazynow or
 * ZwrocMagazynGlowny needs it, and that cached list is reused until WypelnijMagazyny is called
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLFilia
    {
        /// <summary>
        /// Stays null until the first read of ListaMagazynow or ZwrocMagazynGlowny, or an explicit
        /// WypelnijMagazyny call. After that it is reused, so changes to warehouses made elsewhere
        /// are not seen until WypelnijMagazyny runs again.
        /// </summary>
        private List<CLMagazyn> magazyny;
        private int filiaId;
        private String nazwa;
        private String skrot;
        private String ulica;
        private String kod;
        private String miasto;
        private String centrala;
        private String uprawnienie;
        private int kasaId;
        private String telefon;
        private String email;
        private int rejnumId;
        private String skrotKatalog;
        private String nip;
        private String fax;
        private String bank;
        private String rachunek;
        private Boolean kasyStanowiskowe;
        private String www;
        /// <summary>
        /// The three fields marked with DebuggerBrowsable Never are hidden from debugger variable
        /// windows; their values can still be inspected through the matching properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Char automatWz;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Char komis;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String infoPunkt;

        /// <summary>
        /// Copies the arguments as given, without parsing. kasy_stanowiskowe becomes true only for
        /// exactly "T", so "t", "TAK" or null give false. automatWz defaults to 'N' when omitted.
        /// info_filia is stored as InfoPunkt. Komis is not set here, so it stays '\0', and the
        /// warehouse list stays unloaded.
        /// </summary>
        public CLFilia(int filia_id, String nazwa, String skrot,
                       String ulica, String kod, String miasto,
                       String centrala, String uprawnienie, int kasa_id,
                       String telefon, String email, int rejnum_id,
                       String skrotKatalog, String nip, String fax,
                       String bank, String rachunek, String kasy_stanowiskowe,
                       String www, String info_filia, Char automatWz = 'N')
        {
            this.filiaId = filia_id;
            this.nazwa = nazwa;
            this.skrot = skrot;
            this.ulica = ulica;
            this.kod = kod;
            this.miasto = miasto;
            this.centrala = centrala;
            this.uprawnienie = uprawnienie;
            this.kasaId = kasa_id;
            this.telefon = telefon;
            this.email = email;
            this.rejnumId = rejnum_id;
            this.skrotKatalog = skrotKatalog;
            this.nip = nip;
            this.fax = fax;
            this.bank = bank;
            this.rachunek = rachunek;
            this.kasyStanowiskowe = kasy_stanowiskowe == "T" ? true : false;
            this.www = www;
            AutomatWz = automatWz;
            this.InfoPunkt = info_filia;
        }

        /// <summary>
        /// The admin flag is passed through to WypelnijZWiersza, where it overrides the uprawnienie
        /// value read from the row.
        /// </summary>
        public CLFilia(DataRow dr, Boolean admin)
        {
            this.WypelnijZWiersza(dr, admin);
        }

        public Char AutomatWz
        {
            get
            {
                return this.automatWz;
            }
            set
            {
                this.automatWz = value;
            }
        }

        public Char Komis
        {
            get
            {
                return this.komis;
            }
            set
            {
                this.komis = value;
            }
        }

        public String WWW
        {
            get
            {
                return this.www;
            }
            set
            {
                this.www = value;
            }
        }

        public String Telefon
        {
            get
            {
                return this.telefon;
            }
            set
            {
                this.telefon = value;
            }
        }

        public String Email
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }

        public String Uprawnienie
        {
            get
            {
                return this.uprawnienie;
            }
            set
            {
                this.uprawnienie = value;
            }
        }

        public Int32 FiliaId
        {
            get
            {
                return this.filiaId;
            }
            set
            {
                this.filiaId = value;
            }
        }

        public String Nazwa
        {
            get
            {
                return this.nazwa;
            }
            set
            {
                this.nazwa = value;
            }
        }

        public String Skrot
        {
            get
            {
                return this.skrot;
            }
            set
            {
                this.skrot = value;
            }
        }

        public String Ulica
        {
            get
            {
                return this.ulica;
            }
            set
            {
                this.ulica = value;
            }
        }

        public String Kod
        {
            get
            {
                return this.kod;
            }
            set
            {
                this.kod = value;
            }
        }

        public String Miasto
        {
            get
            {
                return this.miasto;
            }
            set
            {
                this.miasto = value;
            }
        }

        public String Centrala
        {
            get
            {
                return this.centrala;
            }
            set
            {
                this.centrala = value;
            }
        }

        public int Kasa_id
        {
            get
            {
                return this.kasaId;
            }
            set
            {
                this.kasaId = value;
            }
        }

        public int Rejnum_id
        {
            get
            {
                return this.rejnumId;
            }
            set
            {
                this.rejnumId = value;
            }
        }

        public String SkrotKatalog
        {
            get
            {
                return this.skrotKatalog;
            }
            set
            {
                this.skrotKatalog = value;
            }
        }

        public String Nip
        {
            get
            {
                return this.nip;
            }
            set
            {
                this.nip = value;
            }
        }

        public String Fax
        {
            get
            {
                return this.fax;
            }
            set
            {
                this.fax = value;
            }
        }

        public String Bank
        {
            get
            {
                return this.bank;
            }
            set
            {
                this.bank = value;
            }
        }

        public String Rachunek
        {
            get
            {
                return this.rachunek;
            }
            set
            {
                this.rachunek = value;
            }
        }

        public Boolean KasyStanowiskowe
        {
            get
            {
                return this.kasyStanowiskowe;
            }
            set
            {
                this.kasyStanowiskowe = value;
            }
        }

        /// <summary>
        /// The first read loads the list, so the getter can reach the data source. Later reads
        /// return the same cached List instance, and callers that modify it change the cache.
        /// </summary>
        public List<CLMagazyn> ListaMagazynow
        {
            get
            {
                if (this.magazyny == null)
                {
                    WypelnijMagazyny();
                }
                return this.magazyny;
            }
        }

        public String InfoPunkt
        {
            get
            {
                return this.infoPunkt;
            }
            set
            {
                this.infoPunkt = value;
            }
        }

        /// <summary>
        /// Lets lists and combo boxes show the Skrot value. It returns null if Skrot was null.
        /// </summary>
        public override String ToString()
        {
            return this.Skrot;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; for example
        /// O'Brien becomes O''Brien. Null stays null, and the string concatenations in the save
        /// methods then insert nothing between the quotes.
        /// </summary>
        private static String Zabezpiecz(String wartosc)
        {
            return wartosc == null ? null : wartosc.Replace("'", "''");
        }

        /// <summary>
        /// Every column named here, except AutomatWz and Komis, must exist in the row's table, or
        /// the indexer throws ArgumentException. A DBNull text column becomes an empty string
        /// through ToString. A DBNull in filia_id, kasa_id or rejnum_id gives "", which int.Parse
        /// rejects with FormatException.
        /// </summary>
        private void WypelnijZWiersza(DataRow dr, Boolean admin)
        {
            this.filiaId = int.Parse(dr["filia_id"].ToString());
            this.nazwa = dr["nazwa"].ToString();
            this.skrot = dr["skrot"].ToString();
            this.ulica = dr["ulica"].ToString();
            this.kod = dr["kod"].ToString();
            this.miasto = dr["miasto"].ToString();
            this.centrala = dr["centrala"].ToString();
            // An empty or NULL uprawnienie becomes a fixed twelve-character string of 'P'; any
            // other value is kept as read.
            this.uprawnienie = dr["uprawnienie"].ToString() == String.Empty ? "PPPPPPPPPPPP" : dr["uprawnienie"].ToString();
            // For admin the row value is discarded and replaced by twelve 'T' characters, whatever
            // the column held.
            if (admin)
            {
                this.uprawnienie = "TTTTTTTTTTTT";
            }
            this.kasaId = int.Parse(dr["kasa_id"].ToString());
            this.telefon = dr["telefon"].ToString();
            this.email = dr["email"].ToString();
            this.rejnumId = int.Parse(dr["rejnum_id"].ToString());
            this.skrotKatalog = dr["skrot_katalog"].ToString();
            this.nip = dr["nip"].ToString();
            this.fax = dr["fax"].ToString();
            this.bank = dr["bank"].ToString();
            this.rachunek = dr["rachunek"].ToString();
            // Only exactly "T" gives true; NULL, "N" and any other text give false.
            this.kasyStanowiskowe = dr["kasy_stanowiskowe"].ToString() == "T" ? true : false;
            this.www = dr["www"].ToString();
            // IsNull avoids storing DBNull's text, so a NULL column yields an empty string. The
            // info_punkt column must still exist in the table, or the call throws.
            this.InfoPunkt = dr.IsNull("info_punkt") ? string.Empty : dr["info_punkt"].ToString();
            this.AutomatWz = 'N';
            // AutomatWz and Komis are optional columns and default to 'N' when absent, NULL or
            // empty.
            if (dr.Table.Columns.Contains("AutomatWz") && dr["AutomatWz"].ToString() != String.Empty)
            {
                // Only the first character is kept, so "TAK" stores 'T'. A NULL value skips this
                // branch because DBNull's ToString is empty.
                this.AutomatWz = dr["AutomatWz"].ToString()[0];
            }
            this.Komis = 'N';
            if (dr.Table.Columns.Contains("Komis") && dr["Komis"].ToString() != String.Empty)
            {
                this.Komis = dr["Komis"].ToString()[0];
            }
        }

        /// <summary>
        /// Collects one " column='value'," fragment per field, each ending in a comma, and passes
        /// them with Skrot to UserService.ZapiszFilie, returning its char unchanged. centrala,
        /// kasa_id, rejnum_id, kasy_stanowiskowe and automat_wz are always included. The other text
        /// fields are skipped only when exactly String.Empty. A null field is not equal to
        /// String.Empty, so it is included and written as ''. FiliaId is not part of the list.
        /// </summary>
        public Char ZapiszFilie()
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
            System.Globalization.DateTimeFormatInfo dtfi = (System.Globalization.DateTimeFormatInfo)ci.DateTimeFormat.Clone();
            dtfi.ShortDatePattern = "yyyyMMdd";

            List<String> lista = new List<String>();
            lista.Add(" centrala='" + Zabezpiecz(this.Centrala) + "',");
            if (this.Nazwa != String.Empty)
            {
                lista.Add(" nazwa='" + Zabezpiecz(this.Nazwa) + "',");
            }
            if (this.Skrot != String.Empty)
            {
                lista.Add(" skrot='" + Zabezpiecz(this.Skrot) + "',");
            }
            if (this.Ulica != String.Empty)
            {
                lista.Add(" ulica='" + Zabezpiecz(this.Ulica) + "',");
            }
            if (this.Kod != String.Empty)
            {
                lista.Add(" kod='" + Zabezpiecz(this.Kod) + "',");
            }
            if (this.Miasto != String.Empty)
            {
                lista.Add(" miasto='" + Zabezpiecz(this.Miasto) + "',");
            }
            if (this.Telefon != String.Empty)
            {
                lista.Add(" telefon='" + Zabezpiecz(this.Telefon) + "',");
            }
            if (this.Email != String.Empty)
            {
                lista.Add(" email='" + Zabezpiecz(this.Email) + "',");
            }
            // Numeric values go unquoted, so Kasa_id 12 gives " kasa_id=12,".
            lista.Add(" kasa_id=" + this.Kasa_id + ",");
            lista.Add(" rejnum_id=" + this.Rejnum_id + ",");
            if (this.SkrotKatalog != String.Empty)
            {
                lista.Add(" skrot_katalog='" + Zabezpiecz(this.SkrotKatalog) + "',");
            }
            if (this.Nip != String.Empty)
            {
                lista.Add(" nip='" + Zabezpiecz(this.Nip) + "',");
            }
            if (this.Fax != String.Empty)
            {
                lista.Add(" fax='" + Zabezpiecz(this.Fax) + "',");
            }
            if (this.Bank != String.Empty)
            {
                lista.Add(" bank='" + Zabezpiecz(this.Bank) + "',");
            }
            if (this.Rachunek != String.Empty)
            {
                lista.Add(" rachunek='" + Zabezpiecz(this.Rachunek) + "',");
            }
            if (this.WWW != String.Empty)
            {
                lista.Add(" www='" + Zabezpiecz(this.WWW) + "',");
            }
            // The bool is written back as the same T/N letters that the readers map from.
            lista.Add(" kasy_stanowiskowe='" + (this.KasyStanowiskowe ? "T" : "N") + "',");
            lista.Add(" automat_wz='" + this.AutomatWz.ToString() + "',");
            // The value is written under info_filia, while WypelnijZWiersza reads it from the
            // column info_punkt.
            if (this.InfoPunkt != String.Empty)
            {
                lista.Add(" info_filia='" + Zabezpiecz(this.InfoPunkt) + "',");
            }

            UserService filie = new UserService();
            Char a = filie.ZapiszFilie(lista, this.Skrot);
            return a;
        }

        /// <summary>
        /// Compares this object, holding the new values, with zrodlowy, holding the values before
        /// editing, field by field. For each difference it adds " col='new' ,col_old='old' ". For
        /// example, Miasto changing from "A" to "B" adds " miasto='B' ,miasto_old='A' ". String
        /// comparison here is ordinal, so null and "" count as different. Unlike ZapiszFilie, the
        /// fragments carry no trailing comma. Uprawnienie and Komis are not compared.
        /// </summary>
        public Char AktualizujFilie(CLFilia zrodlowy)
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
            System.Globalization.DateTimeFormatInfo dtfi = (System.Globalization.DateTimeFormatInfo)ci.DateTimeFormat.Clone();
            dtfi.ShortDatePattern = "yyyyMMdd";

            // Becomes true only when Skrot differs, and is handed to the service as a separate
            // argument.
            Boolean czyAktSklepWWW = false;

            List<String> lista = new List<String>();
            if (this.Centrala != zrodlowy.Centrala)
            {
                lista.Add(" centrala='" + Zabezpiecz(this.Centrala) + "' ,centrala_old='" + Zabezpiecz(zrodlowy.Centrala) + "' ");
            }
            if (this.Nazwa != zrodlowy.Nazwa)
            {
                lista.Add(" nazwa='" + Zabezpiecz(this.Nazwa) + "' ,nazwa_old='" + Zabezpiecz(zrodlowy.Nazwa) + "' ");
            }
            if (this.Skrot != zrodlowy.Skrot)
            {
                lista.Add(" skrot='" + Zabezpiecz(this.Skrot) + "' ,skrot_old='" + Zabezpiecz(zrodlowy.Skrot) + "' ");
                czyAktSklepWWW = true;
            }
            if (this.Ulica != zrodlowy.Ulica)
            {
                lista.Add(" ulica='" + Zabezpiecz(this.Ulica) + "' ,ulica_old='" + Zabezpiecz(zrodlowy.Ulica) + "' ");
            }
            if (this.Miasto != zrodlowy.Miasto)
            {
                lista.Add(" miasto='" + Zabezpiecz(this.Miasto) + "' ,miasto_old='" + Zabezpiecz(zrodlowy.Miasto) + "' ");
            }
            if (this.Kod != zrodlowy.Kod)
            {
                lista.Add(" kod='" + Zabezpiecz(this.Kod) + "' ,kod_old='" + Zabezpiecz(zrodlowy.Kod) + "' ");
            }
            if (this.Telefon != zrodlowy.Telefon)
            {
                lista.Add(" telefon='" + Zabezpiecz(this.Telefon) + "' ,telefon_old='" + Zabezpiecz(zrodlowy.Telefon) + "' ");
            }
            if (this.Email != zrodlowy.Email)
            {
                lista.Add(" email='" + Zabezpiecz(this.Email) + "' ,email_old='" + Zabezpiecz(zrodlowy.Email) + "' ");
            }
            if (this.Kasa_id != zrodlowy.Kasa_id)
            {
                // Integer pairs are written without quotes, for example " kasa_id=3 ,kasa_id_old=5
                // ".
                lista.Add(" kasa_id=" + this.Kasa_id + " ,kasa_id_old=" + zrodlowy.Kasa_id + " ");
            }
            if (this.Rejnum_id != zrodlowy.Rejnum_id)
            {
                lista.Add(" rejnum_id=" + this.Rejnum_id + " ,rejnum_id_old=" + zrodlowy.Rejnum_id + " ");
            }
            if (this.SkrotKatalog != zrodlowy.SkrotKatalog)
            {
                lista.Add(" skrot_katalog='" + Zabezpiecz(this.SkrotKatalog) + "' ,skrot_katalog_old='" + Zabezpiecz(zrodlowy.SkrotKatalog) + "' ");
            }
            if (this.Nip != zrodlowy.Nip)
            {
                lista.Add(" nip='" + Zabezpiecz(this.Nip) + "' ,nip_old='" + Zabezpiecz(zrodlowy.Nip) + "' ");
            }
            if (this.Fax != zrodlowy.Fax)
            {
                lista.Add(" fax='" + Zabezpiecz(this.Fax) + "' ,fax_old='" + Zabezpiecz(zrodlowy.Fax) + "' ");
            }
            if (this.Bank != zrodlowy.Bank)
            {
                lista.Add(" bank='" + Zabezpiecz(this.Bank) + "' ,bank_old='" + Zabezpiecz(zrodlowy.Bank) + "' ");
            }
            if (this.Rachunek != zrodlowy.Rachunek)
            {
                lista.Add(" rachunek='" + Zabezpiecz(this.Rachunek) + "' ,rachunek_old='" + Zabezpiecz(zrodlowy.Rachunek) + "' ");
            }
            if (this.WWW != zrodlowy.WWW)
            {
                lista.Add(" www='" + Zabezpiecz(this.WWW) + "' ,www_old='" + Zabezpiecz(zrodlowy.WWW) + "' ");
            }
            if (this.KasyStanowiskowe != zrodlowy.KasyStanowiskowe)
            {
                lista.Add(" kasy_stanowiskowe='" + (this.KasyStanowiskowe ? "T" : "N") + "' ,kasy_stanowiskowe_old='" + (zrodlowy.KasyStanowiskowe ? "T" : "N") + "' ");
            }
            if (this.InfoPunkt != zrodlowy.InfoPunkt)
            {
                lista.Add(" info_filia='" + Zabezpiecz(this.InfoPunkt) + "' ,info_filia_old='" + Zabezpiecz(zrodlowy.InfoPunkt) + "' ");
            }
            // Added even when AutomatWz is unchanged, so the list passed on always has at least
            // one entry.
            lista.Add(" automat_wz='" + this.AutomatWz.ToString() + "' ,automat_wz_old='" + zrodlowy.AutomatWz.ToString() + "' ");
            UserService filie = new UserService();
            // FiliaId identifies the row to update. The char result from the service is returned
            // unchanged.
            Char a = filie.AktualizujFilie(this.FiliaId, lista, this.Skrot, czyAktSklepWWW);
            return a;
        }

        /// <summary>
        /// Only FiliaId is sent. The object and its cached warehouse list stay in memory after the
        /// call.
        /// </summary>
        public void UsunFilie()
        {
            UserService filie = new UserService();
            filie.UsunFilie(this.FiliaId);
        }

        /// <summary>
        /// Reloads unconditionally and replaces the cached list, so callers can refresh after
        /// warehouses change.
        /// </summary>
        public void WypelnijMagazyny()
        {
            this.magazyny = CLMagazyn.ZwrocMagazyny(this.FiliaId);
        }

        /// <summary>
        /// Loads the warehouses if they are not cached yet, then returns the first one whose
        /// GlownyDlaFilii is exactly "T". If none matches, it returns null, so callers must handle
        /// a null result.
        /// </summary>
        public CLMagazyn ZwrocMagazynGlowny()
        {
            CLMagazyn mag = null;

            if (this.magazyny == null)
            {
                WypelnijMagazyny();
            }

            foreach (CLMagazyn obMag in this.magazyny)
            {
                // The loop breaks at the first match, so when several warehouses are flagged, list
                // order decides which one is returned.
                if (obMag.GlownyDlaFilii == "T")
                {
                    mag = obMag;
                    break;
                }
            }

            return mag;
        }
    }
}
