/*
 * Parameter object for a warehouse article reservation. The constructor presets the flags, the
 * remarks text and the summary mode, so a caller mainly fills in ids, quantity and prices. Members
 * the constructor does not touch keep their type defaults: ids and amounts are zero, NazwaArtykulu
 * is null and DocelowyTypDokumentuSprzedazy is its zero value.
 */
namespace SelroTro.Ogolne.Abstractions.Sprzedaz.Parameters
{
    public class RezerwacjaArtykuluNaMagazynieParams
    {
        public RezerwacjaArtykuluNaMagazynieParams()
        {
            SztywnaCena = true;
            RezerwacjaOczekujaca = true;
            OdblokowanieCzasowe = false;
            UzupelniajDoIlosciSprzedaznej = false;
            SprzedazUtracona = false;
            // Uwagi starts as an empty string rather than null, while NazwaArtykulu stays null
            // until a caller sets it.
            Uwagi = string.Empty;
            Lada = false;
            CenaBezWyprzedazy = 0;
            // The summary mode is read from the shared CLOgolne setting once, when the object is
            // built; later changes to that setting do not reach instances already created.
            SposobPodsumowania = (int)CLOgolne.SposobPodsumowania;
            UtworzPozycje = true;
            PodsumujDokument = true;
        }

        public int RezerwacjaId { get; set; }
        public int ArtykulId { get; set; }
        public int KontrahentId { get; set; }
        public int UzytkownikId { get; set; }
        public int FiliaId { get; set; }
        public int NrMagazynu { get; set; }
        public int NrWalutyRezerwacji { get; set; }
        public decimal Ilosc { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaNettoWalutaDomyslna { get; set; }
        public decimal Rabat { get; set; }
        public bool SztywnaCena { get; set; }
        public bool SprzedazUtracona { get; set; }
        public bool RezerwacjaOczekujaca { get; set; }
        public bool OdblokowanieCzasowe { get; set; }
        public bool UzupelniajDoIlosciSprzedaznej { get; set; }
        public RezerwacjaDocelowyTypDokumentu DocelowyTypDokumentuSprzedazy { get; set; }
        public string NazwaArtykulu { get; set; }
        public string Uwagi { get; set; }
        public int SposobPodsumowania { get; set; }
        public bool Lada { get; set; }
        public decimal CenaBezWyprzedazy { get; set; }
        public bool PodsumujDokument { get; set; }
        public bool UtworzPozycje { get; set; }
    }
}
