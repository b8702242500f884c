namespace SelroTro.Ogolne.Abstractions.Depot
{
    public interface IDepotReleaseRepository
    {
        /// <summary>
        /// Releases quantity from an entry at one depot location by scanner.
        /// </summary>
        void ReleaseUsingScanner(int entryId, decimal quantityToRelease, int articleDepotId, int locationId);

        /// <summary>
        /// Zwraca typ dokumentu dostawczego ktory wybral uzytkownik
        /// i jest zapisany w dokumencie zwalniania.
        /// </summary>
        /// <param name="entryId">Id pozycji na dokumencie</param>
        /// <returns>Typ dokumentu.</returns>
        string QuerySelectedDeliveryDocumentType(int entryId);


        /// <summary>
        /// Sprawdza czy z dokumentu zwalniania istnieje zrodlo sprzedazy.
        /// </summary>
        /// <param name="entryId">Id pozycji dokumentu zwalniania.</param>
        /// <returns>True jesli istnieje zrodlo sprzedazy, inaczej false.</returns>
        bool HasAssociatedSourceOfSale(int entryId);

        /// <summary>
        /// Wyciaga dostepna ilosc do zwolnienia z dostawy zwyklej.
        /// </summary>
        decimal QueryAvailableRegularQuantityToRelease(int entryId);
        
        /// <summary>
        /// Wyciaga dostepna ilosc do zwolnienia z dostawy komisowej.
        /// </summary>
        decimal QueryAvailableCommissionQuantityToRelease(int entryId);
    }
}
