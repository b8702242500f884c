using SelroTro.Ogolne.Dto.Magazyn;
using System.Linq.Expressions;

namespace SelroTro.Ogolne.Abstractions.Inventory
{
    /// <summary>
    /// Partial inventory workflow by localisation and user.
    /// </summary>
    public interface IGenerateInventoryDocuments
    {
        /// <summary>
        /// Sprawdza czy mozna zaczac remanent czastkowy dla podanej lokalizacji
        /// </summary>
        /// <param name="localisationId">Identyfikator lokalizacji</param>
        /// <param name="userId">identyfikator uzytkownika</param>
        string CheckIfPartialRemanentCanBeStarted(int localisationId, int userId);

        /// <summary>
        /// Poczatek tworzenia tymczasowego raportu.
        /// </summary>
        void BeginTemporaryInventory(int userId, int localisationId);

        /// <summary>
        /// Dodaje pozycje do remanentu czastkowego lokalizacji.
        /// </summary>
        byte AddPositionToLocalisationPartialInventory(int localisationId, int articleId, decimal qty, int userId);

        /// <summary>
        /// Resetuje informacje o zeskanowanych danych remanentu czastkowego.
        /// </summary>
        /// <param name="userId">Id uzytkownika skanujacego artykuly.</param>
        /// <param name="localisationId">Id lokalizacji.</param>
        void ResetPartialRemanentScan(int userId, int localisationId);

        /// <summary>
        /// Generuje dokument remanentu czastkowego.
        /// </summary>
        /// <param name="localisationId">Id lokalizacji.</param>
        /// <param name="userId">Id uzytkownika.</param>
        bool GeneratePartialRemanentDocument(int localisationId, int userId);


        /// <summary>Reverts all side effects made when inventory calculation has started.</summary>
        void RevertInventoryProcess(int localisationId);

        /// <summary>
        /// Konczy remanent lokalizacji.
        /// </summary>
        /// <param name="userId">id uzytkownika</param>
        /// <param name="localizationId">id lokalizacji, ktora analizujemy</param>
        /// <param name="isDokExists">flaga potwierdzajaca wystepowanie dokumentu.</param>
        void FinishLocalInventory(int userId, int localizationId, bool isDokExists);

        /// <summary>
        /// Zamyka remanent czastkowy.
        /// </summary>
        void ClosePartialInventory(ClosePartialInventoryDTO c);

        /// <summary>
        /// Pobiera ilosc artykulu dla podanej lokalizacji.
        /// </summary>
        /// <param name="artId">identyfikator artykulu</param>
        /// <param name="localizationId">identyfiaktor lokalizacji</param>
        /// <param name="userId">identyfikator uzytkownika</param>
        decimal GetAmountOfArticles(ref int artId, ref int localizationId, ref int userId);

        /// <summary>
        /// Dodaje artykul, ktory nie zostal dotychczas sprawdzony w tej lokalizacji.
        /// </summary>
        /// <param name="artId">identyfikator artykulu</param>
        /// <param name="localisationId">identyfikator lokalizacji magazynowej</param>
        /// <param name="warehouseId">identyfikator magazynu</param>
        /// <param name="userId">identyfikator uzytkownika</param>
        int AddNewArticleToLocalisationPartialInventory(int artId, int localisationId, int warehouseId, int userId);
    }
}
