using SelroTro.Ogolne.Enums;
using System;
using System.Runtime.InteropServices;


namespace SelroTro.ObiektyDanych
{
    #region EnumeratoryDotyczaceKomorkWDataTable - mogą być na sztywno wpisywane
    /// <summary>
    /// Identyfikator kolumny w dataTable od wyszukiwania artykułow
    /// </summary>
    public enum KolumnyArtykuly { Prefiks, Indeks, Prefiks_Indeks, Nazwa, NieZwracalny, DetalRabat, Rabat, Detal, CenaZak, MarzaNarzut, Stan, Rezerwacja, WZ, Zamowione, Lokalizacja, JM, NrOryginalu, NrDostawcy, Dostawca, Rotacja, StanMin, StanMax, StanDostawa, StanPzW, StanMP }
    /// <summary>
    /// Identyfikator kolumny w datatable od wyszukiwania dokumentów
    /// </summary>
    public enum KolumnyArtykulyDokumenty { Dok_id, Nr_dokumentu, Dok_powiazany, Kontrahent, Data, Ilosc, Pozostalo, PozostaloBlokada, Cena_netto, Waluta, Kurs, Netto_PLN, Warotsc_Netto, Wartosc_Vat, Wartosc_Brutto, Marza, MarzaWartosc }
    /// <summary>
    /// Identyfikator kolumny w data table od wyszukiwania zamówień
    /// </summary>
    public enum KolumnyArtykulyZamowienia { Dok_id, Nr_dokumentu, Data, Kontrahent, Ilosc_zamawiana, Ilosc_zamowiona, Cena_netto, Waluta, Status_zam }
    #endregion

    #region FileAPI helper
    /// <summary>
    /// WTS_INFO_CLASS z Wtsapi32: rodzaj informacji o sesji terminalowej
    /// </summary>
    public enum ShellFolderId
    {
        WTSClientName = 10
    }

    /// <summary>
    /// The layout must match the native structure field for field, and CharSet.Auto makes the
    /// strings wide characters on Windows NT.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        /// <summary>
        /// Declared as int, this field is 32-bit in both 32-bit and 64-bit processes, as in the
        /// native structure.
        /// </summary>
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// The buffer is fixed at 260 characters, the Windows MAX_PATH, and longer names are
        /// truncated when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    };
    #endregion
}
