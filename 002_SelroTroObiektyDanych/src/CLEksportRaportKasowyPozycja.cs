/*
 * Holds one cash-report position whose values are set in the constructor and afterwards only read.
 * The constructor normalises the fiks code and resolves the document number: it clones the first
 * prototype whose Rodzaj matches rodzajDok and lets that clone format the number. When a
 * source-document number is given, it does the same against a second prototype list. NumerOpis
 * keeps the raw source number and NumerDokSp keeps the formatted one, and the cash report compares
 * NumerOpis with Opis when writing lines.
 */
using System;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportRaportKasowyPozycja
    {
        
        protected decimal _wartosc;
        public decimal Wartosc
        {
            get { return _wartosc; }
        }

        protected string _fiks;
        public string Fiks
        {
            get { return _fiks; }
        }

        protected string _numerDok;
        public string NumerDok
        {
            get { return _numerDok; }
        }

        protected string _numerOpis;
        public string NumerOpis
        {
            get { return _numerOpis; }
        }

        protected string _numerDokSp;
        public string NumerDokSp
        {
            get { return _numerDokSp; }
        }

        protected string _opis;
        public string Opis
        {
            get { return _opis; }
        }

        public CLEksportRaportKasowyPozycja(decimal wartosc, string fiks, string numerDok, string rodzajDok, string numerDokSp, string rodzajDokSp, string opis, DateTime dataWystawienia)
        {
            // Prototypes for the source document; only their Rodzaj is compared and a matching one
            // is cloned, so these instances themselves are not modified.
            CLEksportDokument[] listaKlasy = {
                                                new CLEksportFaktura(),
                                                new CLEksportKorekta(),
                                                new CLEksportParagon(),
                                                new CLEksportParagonZwrot(),
                                                new CLEksportDokumentZakupu(),
                                                new CLEksportDokumentZwrotuZakupu(),
                                            };
            // Prototypes for the position's own document number; a kind not matched here is
            // rejected below.
            CLEksportDokument[] listaKlasyNumery = {
                                                      new DocumentNumberExport(),
                                                      new InvoiceNumberExport()
                                                  };
            CLEksportDokument pomoc = null;
            _wartosc = wartosc;
            int pom;
            // A value that int.TryParse rejects, such as null or text with letters, becomes
            // Format.FiksMag. A parsable value is left-padded with zeros to five characters, so
            // "42" becomes "00042", while longer values stay as they are.
            if (!int.TryParse(fiks, out pom))
            {
                _fiks = Format.FiksMag;
            }
            else
            {
                _fiks = fiks.PadLeft(5, '0');
            }
            _opis = opis;
            //wyciągamy obiekt dokumentu
            foreach (CLEksportDokument wzorzec in listaKlasyNumery)
            {
                // The first match wins, so list order decides between prototypes that share a
                // Rodzaj.
                if (wzorzec.Rodzaj == rodzajDok)
                {
                    pomoc = wzorzec.Clone();
                    break;
                }
            }
            // An unmatched kind throws CLEksportException with the raw number before the number is
            // stored.
            if (pomoc == null)
            {
                throw new CLEksportException(String.Format(CLEksportImportApp.ZleOkreslenieDokumentuRK, numerDok));
            }
            pomoc.Numer = numerDok;
            // The export form of the number comes from the clone's own ZwrocNumer override,
            // applied to the Numer just assigned.
            _numerDok = pomoc.ZwrocNumer();
            //ustawiamy opis
            _numerOpis = numerDokSp;
            // Cleared so that the source lookup below starts with no match.
            pomoc = null;
            //sprawdzamy czy istnieje dokument źródłowy
            if (numerDokSp != String.Empty)
            {
                //wyciągamy obiekt dokumentu
                foreach (CLEksportDokument wzorzec in listaKlasy)
                {
                    if (wzorzec.Rodzaj == rodzajDokSp)
                    {
                        pomoc = wzorzec.Clone();
                        break;
                    }
                }
                // An unknown source kind is not an error here: NumerDokSp stays null, and the
                // cash-report line then writes an empty field for it.
                if (pomoc != null)
                {
                    pomoc.Numer = numerDokSp;
                    // The issue date is set on the clone before ZwrocNumer is called on it.
                    pomoc.DataWystawienia = dataWystawienia;
                    _numerDokSp = pomoc.ZwrocNumer();
                }
            }
        }
    }
}
