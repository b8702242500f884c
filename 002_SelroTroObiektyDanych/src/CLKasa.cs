/*
 * Issues cash receipt (KP) and cash disbursement (KW) documents for a branch, and checks whether a
 * cash operation may be recorded. Each issuing method finds the branch's main cash report. The
 * non-Polcard variants also find the internal report of the workstation register bound to this PC,
 * when the branch uses workstation registers. The method then reuses the last matching cash
 * document or creates a new one, appends one position to it and returns the document number. Every
 * failure on that path yields an empty string rather than an exception. The checks report through
 * a CLKasaKomunikat, and the issuing methods in this class never call them.
 */
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System;
using System.Data;
using System.Linq;

namespace SelroTro.ObiektyDanych
{
    public class CLKasa
    {
        public CLKasa()
        {

        }

        /// <summary>
        /// Metoda wystawia dokument KP
        /// </summary>
        public static string WystawDokumentKP(int DokSp_id, string Numer, decimal WartoscBrutto, int Uzyt_id, int Kontr_id, bool nowyDokument, bool paragon, int filia_id)
        {
            // Every failure, including a filia_id missing from the branch dictionary (its indexer
            // throws), ends in the catch and returns an empty string, so callers must treat an
            // empty number as failure.
            try
            {
                // The report belongs to the branch's main register (Kasa_id); a null report stops
                // issuing before anything is written.
                CLRaportKasowy rap = CLRaportKasowy.ZwrocOtwartyLubNowy(CLListaFilii.ZwrocSlownikIdFilia()[filia_id].Kasa_id);

                if (rap == null)
                    return string.Empty;

                // Czy opcja kas stanowiskowych jest wlaczona
                int rapwew_Id = 0;
                // With workstation registers enabled, the document must also point at an internal
                // report of the register assigned to this PC via CLOgolne.KasaPCID; otherwise
                // rapwew_Id stays 0.
                if (CLListaFilii.ZwrocSlownikIdFilia()[filia_id].KasyStanowiskowe)
                {
                    CLKasaWew kasaWew = CLKasaWew.ZwrocKaseDlaPC(CLOgolne.KasaPCID);
                    // A PC without a register in the database cannot issue a document in this
                    // mode.
                    if (kasaWew == null)
                        return string.Empty;

                    // If the register has no open internal report, a new one is opened for the
                    // current user and linked to the main report through rap.Rap_id, so the first
                    // cash operation of a session opens it implicitly.
                    ClRaportKasowyWew raportKasowyWew = ClRaportKasowyWew.ZwrocOtwartyRaportWew(kasaWew.KasaWew_id);
                    if (raportKasowyWew == null)
                        raportKasowyWew = ClRaportKasowyWew.OtworzNowyRaportKasowy(0, User.CurrentUser.Uzyt_id, kasaWew.KasaWew_id, rap.Rap_id);

                    rapwew_Id = raportKasowyWew.Rapwew_id;
                }

                // Gdy operacja ma miejsce dla klienta, ktory nie moze otrzymac danych KH
                if (!CLOgolne.KontrKasaPG && paragon)
                    Kontr_id = 0;

                // The lookup uses the same report, contractor, user, kind 'P', internal report and
                // trailing 'W' as the constructor below, so repeated calls without nowyDokument
                // add positions to one shared document.
                CLDokumentKasowy dokumentKasowy = CLDokumentKasowy.FindLastCashDocument(rap.Rap_id, Kontr_id, Uzyt_id, 'P', rapwew_Id, 'W');
                if (nowyDokument || dokumentKasowy == null)
                {
                    // The new document is stamped with the current time and must be saved before
                    // its Dok_id can be used by the position.
                    dokumentKasowy = new CLDokumentKasowy(rap.Rap_id, DateTime.Now, Kontr_id, Uzyt_id, 'P', rapwew_Id, 'W', string.Empty);

                    if (!dokumentKasowy.Zapisz(false, filia_id))
                        return string.Empty;
                }

                // Wstawienie pozycji dokumentu
                CLPozycjaDokumentuKasowego pozycjaDoku = new CLPozycjaDokumentuKasowego(dokumentKasowy.Dok_id, DokSp_id, Numer, WartoscBrutto);
                // Only the position carries the amount; the document itself is created without a
                // value.
                if (!pozycjaDoku.Zapisz())
                    return string.Empty;

                // A reused document returns the same number on each call.
                return dokumentKasowy.Numer;
            }
            catch
            {
                return string.Empty;
            }


        }

        /// <summary>
        /// Metoda wystawia dokument KP (Rozliczenie Polcard)
        /// </summary>
        public static string WystawDokumentRozliczeniePolcardKP(int DokSp_id, string Numer, decimal WartoscBrutto, int Uzyt_id, int Kontr_id, bool nowyDokument, int filia_id)
        {
            // Polcard settlement differs from WystawDokumentKP in three ways: it has no
            // workstation-register step (internal report 0), passes 'P' instead of 'W' as the last
            // document argument, and never clears Kontr_id for receipts.
            try
            {
                CLRaportKasowy rap = CLRaportKasowy.ZwrocOtwartyLubNowy(CLListaFilii.ZwrocSlownikIdFilia()[filia_id].Kasa_id);

                if (rap == null)
                    return string.Empty;

                // The lookup arguments must match the constructor arguments below, or a document
                // could never be found again for reuse.
                CLDokumentKasowy dokumentKasowy = CLDokumentKasowy.FindLastCashDocument(rap.Rap_id, Kontr_id, Uzyt_id, 'P', 0, 'P');
                if (nowyDokument || dokumentKasowy == null)
                {
                    dokumentKasowy = new CLDokumentKasowy(rap.Rap_id, DateTime.Now, Kontr_id, Uzyt_id, 'P', 0, 'P', string.Empty);
                    
                    if (!dokumentKasowy.Zapisz(false, filia_id))
                        return string.Empty;
                }

                // Wstawienie pozycji dokumentu
                CLPozycjaDokumentuKasowego pozycjaDoku = new CLPozycjaDokumentuKasowego(dokumentKasowy.Dok_id, DokSp_id, Numer, WartoscBrutto);
                if (!pozycjaDoku.Zapisz())
                    return string.Empty;

                return dokumentKasowy.Numer;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Metoda wystawia dokument KW
        /// </summary>
        public static string WystawDokumentKW(int DokSp_id, string Numer, decimal WartoscBrutto, int Uzyt_id, int Kontr_id, bool nowyDokument, bool paragon)
        {
            try
            {
                // The branch is taken from CLOgolne.AktualnieWybranaFilia, not from a parameter as
                // in the KP variant, so this must be called in the context of the currently
                // selected branch.
                CLRaportKasowy rap = CLRaportKasowy.ZwrocOtwartyLubNowy(CLListaFilii.ZwrocSlownikIdFilia()[CLOgolne.AktualnieWybranaFilia].Kasa_id);                

                int rapwew_Id = 0;
                // This block mirrors the KP variant: it resolves or opens the internal report of
                // this PC's register.
                if (CLListaFilii.ZwrocSlownikIdFilia()[CLOgolne.AktualnieWybranaFilia].KasyStanowiskowe)
                {
                    CLKasaWew kasaWew = CLKasaWew.ZwrocKaseDlaPC(CLOgolne.KasaPCID);
                    if (kasaWew == null)
                        return string.Empty;

                    ClRaportKasowyWew raportKasowyWew = ClRaportKasowyWew.ZwrocOtwartyRaportWew(kasaWew.KasaWew_id);
                    if (raportKasowyWew == null)
                        raportKasowyWew = ClRaportKasowyWew.OtworzNowyRaportKasowy(0, User.CurrentUser.Uzyt_id, kasaWew.KasaWew_id, rap.Rap_id);

                    rapwew_Id = raportKasowyWew.Rapwew_id;
                }

                // Gdy operacja ma miejsce dla klienta, ktory nie moze otrzymac danych KH
                if (!CLOgolne.KontrKasaPG && paragon)
                    Kontr_id = 0;

                // Kind 'W' keeps disbursements on separate documents from receipts, even for the
                // same user and contractor.
                CLDokumentKasowy dokumentKasowy = CLDokumentKasowy.FindLastCashDocument(rap.Rap_id, Kontr_id, Uzyt_id, 'W', rapwew_Id, 'W');
                if (nowyDokument || dokumentKasowy == null)
                {
                    dokumentKasowy = new CLDokumentKasowy(rap.Rap_id, DateTime.Now, Kontr_id, Uzyt_id, 'W', rapwew_Id, 'W', string.Empty);
                    
                    // The document is saved against the currently selected branch.
                    if (!dokumentKasowy.Zapisz(false, CLOgolne.AktualnieWybranaFilia))
                        return string.Empty;
                }

                // Wstawienie pozycji dokumentu
                CLPozycjaDokumentuKasowego pozycjaDoku = new CLPozycjaDokumentuKasowego(dokumentKasowy.Dok_id, DokSp_id, Numer, WartoscBrutto);
                if (!pozycjaDoku.Zapisz())
                    return string.Empty;

                return dokumentKasowy.Numer;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Metoda wystawia dokument KW (Rozliczenie Polcard)
        /// </summary>
        public static string WystawDokumentRozliczeniePolcardKW(int DokSp_id, string Numer, decimal WartoscBrutto, int Uzyt_id, int Kontr_id, bool nowyDokument)
        {
            try
            {
                // Like WystawDokumentRozliczeniePolcardKP, this skips the workstation register and
                // the receipt contractor rule, and uses the currently selected branch.
                CLRaportKasowy rap = CLRaportKasowy.ZwrocOtwartyLubNowy(CLListaFilii.ZwrocSlownikIdFilia()[CLOgolne.AktualnieWybranaFilia].Kasa_id);

                // A trailing 'P' separates Polcard disbursement documents from ordinary KW
                // documents in the reuse lookup.
                CLDokumentKasowy dokumentKasowy = CLDokumentKasowy.FindLastCashDocument(rap.Rap_id, Kontr_id, Uzyt_id, 'W', 0, 'P');
                if (nowyDokument || dokumentKasowy == null)
                {
                    dokumentKasowy = new CLDokumentKasowy(rap.Rap_id, DateTime.Now, Kontr_id, Uzyt_id, 'W', 0, 'P', string.Empty);
                    
                    if (!dokumentKasowy.Zapisz(false, CLOgolne.AktualnieWybranaFilia))
                        return string.Empty;
                }

                // Wstawienie pozycji dokumentu
                CLPozycjaDokumentuKasowego pozycjaDoku = new CLPozycjaDokumentuKasowego(dokumentKasowy.Dok_id, DokSp_id, Numer, WartoscBrutto);
                if (!pozycjaDoku.Zapisz())
                    return string.Empty;

                return dokumentKasowy.Numer;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///  Metoda sprawdza czy mozna wystawic kasowy dokument gotowkowy (z uwagi na kase stanowiskowa)
        /// </summary>
        /// <param name="nrSposobuPlatnosci">Numer sposobu platnosci</param>
        /// <param name="filiaId">Id filii dla kasy (domyslnie bedzie to wybrana filia uzytkownika)</param>
        /// <returns>True/False</returns>
        public static CLKasaKomunikat SprawdzCzyMoznaWystawicDokGotowkowy(int nrSposobuPlatnosci, int? filiaId)
        {
            // Sprawdz czy sposob platnosci istnieje
            if (!SposobPlatnosci.ZwrocSposobPlatnosci().ContainsKey(nrSposobuPlatnosci))
                return new CLKasaKomunikat() { Status = true };

            // Sprawdz czy sposob plantnosci wymaga wystawienia dokumentu gotowkowego
            if (SposobPlatnosci.ZwrocSposobPlatnosci()[nrSposobuPlatnosci].AktualizacjaKasy != 'T')
                return new CLKasaKomunikat() { Status = true };

            // When no branch is given, the user's currently selected branch is checked.
            if (!filiaId.HasValue)
                filiaId = CLOgolne.AktualnieWybranaFilia;

            // Only payment methods that exist and have AktualizacjaKasy 'T' reach the register
            // checks; all others pass at once, because they create no cash document.
            return SprawdzCzyMoznaWystawicDokGotowkowy(filiaId.Value);
        }


        /// <summary>
        /// Metoda sprawdza czy mozna wystawic kasowy dokument gotowkowy (z uwagi na kase stanowiskowa)
        /// </summary>
        /// <param name="filiaId">Id filii, w ktorej operacja kasowa chce byc dodana</param>
        /// <returns>True/False</returns>
        private static CLKasaKomunikat SprawdzCzyMoznaWystawicDokGotowkowy(int filiaId)
        {
            // Czy w filii jest wlaczona obsluga kas stanowiskowych
            if (!CLListaFilii.ZwrocSlownikIdFilia()[filiaId].KasyStanowiskowe)
                return new CLKasaKomunikat() { Status = true };

            // Pobierz kase dla biezacego PC
            CLKasaWew kasa = CLKasaWew.ZwrocKaseDlaPC(CLOgolne.KasaPCID);
            // The checks run in order, and the first failing one supplies the message: register
            // for this PC exists, it belongs to the branch, it has an open internal report, and
            // that report belongs to the current user.
            if (kasa == null)
                return new CLKasaKomunikat() { Status = false, Komunikat = "Istnieje skonfigurowana kasa stanowiskowa dla PC uzytkownika, ale nie istnieje w bazie danych " };

            // Przynregnosc kasy do tej filii, w ktorej operacja ma byc ujeta
            if (kasa.FiliaId != filiaId)
                return new CLKasaKomunikat() { Status = false, Komunikat = "Nieprawidlowy wybor filii" };

            // Unlike the issuing methods, a missing internal report is not opened here; the check
            // fails instead.
            ClRaportKasowyWew raportKasowyWew = ClRaportKasowyWew.ZwrocOtwartyRaportWew(CLKasaWew.ZwrocKaseDlaPC(CLOgolne.KasaPCID).KasaWew_id);
            if (raportKasowyWew == null)
                return new CLKasaKomunikat() { Status = false, Komunikat = "Wystapil blad podczas pobierania biezacego kasowego raportu stanowiskowego" };

            // Sprawdzenie czy uzytkownik operujacy na tej kasie zostal przypisany do kasy stanowiskowej
            if (raportKasowyWew.Uzyt_id != User.CurrentUser.Uzyt_id)
                return new CLKasaKomunikat() { Status = false, Komunikat = "Uzytkownik nie zostal przypisany do aktywnej kasy stanowiskowej (w roztrzygnieciu). Nalezy skontaktowac sie z administratorem systemu" };

            // Reaching this point means the operation may be recorded on this PC's workstation
            // register.
            return new CLKasaKomunikat() { Status = true };
        }

        /// <summary>
        /// Metoda sprawdza czy zrealizowanie operacji KW nie spowoduje wystapienia stanu ujemnego konta kasowego
        /// </summary>
        public static CLKasaKomunikat SprawdzCzyKwNieSpowodujeStanuUjemnegoKasy(int filiaId, decimal wartoscKw)
        {
            // The ids stay 0 for branches without workstation registers, so the document query
            // then covers the main report with internal register and report ids 0.
            decimal wartOtwarcia = 0m;
            int kasaGlowna_id = 0;
            int kasaWew_id = 0;
            int raportWew_id = 0;

            // Pobierz raport lewarowania dla filii, do ktorej ma nastapic dokumenty KW
            if (CLListaFilii.ZwrocSlownikIdFilia()[filiaId].KasyStanowiskowe)
            {
                // Sprawdz czy istnieje kasa stanowiskowa dla PC
                CLKasaWew kasaWew = CLKasaWew.ZwrocKaseDlaPC(CLOgolne.KasaPCID);
                if (kasaWew == null)
                    return new CLKasaKomunikat() { Status = false, Komunikat = "Istnieje skonfigurowana kasa stanowiskowa dla PC uzytkownika, ale nie istnieje w bazie danych " };

                // Przynregnosc kasy do tej filii, w ktorej operacja ma byc ujeta
                if (kasaWew.FiliaId != filiaId)
                    return new CLKasaKomunikat() { Status = false, Komunikat = "Nieprawidlowy wybor filii" };

                // The opening value and all three ids come from the same internal report, so the
                // balance is computed for this PC's register only.
                ClRaportKasowyWew raportKasowyWew = ClRaportKasowyWew.ZwrocOtwartyRaportWew(CLKasaWew.ZwrocKaseDlaPC(CLOgolne.KasaPCID).KasaWew_id);
                if (raportKasowyWew == null)
                    return new CLKasaKomunikat() { Status = false, Komunikat = "Wystapil blad podczas pobierania biezacego kasowego raportu stanowiskowego" };

                wartOtwarcia = raportKasowyWew.Wart_otwarcia;
                kasaGlowna_id = raportKasowyWew.RapGl_id;
                kasaWew_id = raportKasowyWew.KasaWew_id;
                raportWew_id = raportKasowyWew.Rapwew_id;
            }
            else
            {
                // Without workstation registers, the main report's opening amount and id are used
                // instead.
                CLRaportKasowy raportKasowy = CLRaportKasowy.ZwrocOtwartyLubNowy(CLListaFilii.ZwrocSlownikIdFilia()[filiaId].Kasa_id);
                if (raportKasowy == null)
                    return new CLKasaKomunikat() { Status = false, Komunikat = "Wystapil blad podczas pobierania biezacego kasowego raportu stanowiskowego" };

                kasaGlowna_id = raportKasowy.Rap_id;
                wartOtwarcia = raportKasowy.KwotaOtwarcia;
            }

            decimal biezacyStanKasy = 0m;
            // Only documents with Status 'W' count; Rodzaj 'P' adds its value and every other kind
            // subtracts it.
            foreach (CLDokumentKasowy dk in CLDokumentKasowy.ZwrocDokumentyKasowe(kasaGlowna_id, kasaWew_id, raportWew_id).Rows.Cast<DataRow>().Select(e => new CLDokumentKasowy(e)).Where(e => e.Status == 'W'))
            {
                if (dk.Rodzaj == 'P')
                    biezacyStanKasy += dk.Wartosc;
                else
                    biezacyStanKasy -= dk.Wartosc;
            }

            // Example: opening 100, receipts 50, disbursements 30 gives 120, so a KW of 120 passes
            // and 120.01 fails; equality is allowed, so the balance may reach exactly zero.
            if ((wartOtwarcia + biezacyStanKasy) >= wartoscKw)
                return new CLKasaKomunikat() { Status = true };
            else
                return new CLKasaKomunikat() { Status = false, Komunikat = "Wprowadzona operacja spowoduje wystapienie stanu ujemnego na koncie kasy" };
        }

        /// <summary>
        /// Metoda sprawdza czy przesuniecie wewnetrze nie spowoduje wystapienia stanu ujemnego konta kasowego
        /// </summary>
        public static CLKasaKomunikat SprawdzCzyKwNieSpowodujeStanuUjemnegoKasyPrzesuniecie(int filiaId, int kasaZrodloId, int raportZrodloId, decimal wartoscKw)
        {
            // The source register's open internal report supplies the opening value and the main
            // report id; a missing report rejects the transfer.
            ClRaportKasowyWew raportKasowyWew = ClRaportKasowyWew.ZwrocOtwartyRaportWew(kasaZrodloId);
            if (raportKasowyWew == null)
                return new CLKasaKomunikat() { Status = false, Komunikat = "Nie znaleziono biezacego raportu stanowiskowego dla kasy zrodlowej" };

            decimal wartOtwarcia = raportKasowyWew.Wart_otwarcia;
            decimal biezacyStanKasy = 0m;
            // The report id in the query is the caller's raportZrodloId, not the Rapwew_id of the
            // report found above.
            foreach (CLDokumentKasowy dk in CLDokumentKasowy.ZwrocDokumentyKasowe(raportKasowyWew.RapGl_id, kasaZrodloId, raportZrodloId).Rows.Cast<DataRow>().Select(e => new CLDokumentKasowy(e)).Where(e => e.Status == 'W'))
            {
                if (dk.Rodzaj == 'P')
                    biezacyStanKasy += dk.Wartosc;
                else
                    biezacyStanKasy -= dk.Wartosc;
            }

            // The same rule as the KW check applies: the transfer may use the whole computed
            // balance of the source register, but no more.
            if ((wartOtwarcia + biezacyStanKasy) >= wartoscKw)
                return new CLKasaKomunikat() { Status = true };
            else
                return new CLKasaKomunikat() { Status = false, Komunikat = "Wprowadzona operacja spowoduje wystapienie stanu ujemnego na koncie kasy (z uwzglednieniem operacji na stanowisku zrodlowym)" };
        }
    }
}
