/*
 * Reservation contract: creating a reservation returns an int, and reserving an article on a
 * warehouse goes through parameter and result objects.
 */
using SelroTro.Ogolne.Abstractions.Sprzedaz.Parameters;
using SelroTro.Ogolne.Abstractions.Sprzedaz.Results;

namespace SelroTro.Ogolne.Abstractions.Sprzedaz;

/// <summary>
/// Target document type for a reservation. Faktura holds the same value, 70, as
/// DocumentType.Invoice.
/// </summary>
public enum RezerwacjaDocelowyTypDokumentu
{
    Faktura = 70,
}

public interface IRezerwacjaRepozytorium
{
    int UtworzNowaRezerwacje(int filia_id, int kontr_id, bool drukowanie_uwag, int uzyt_id, decimal kurs, int nr_waluty, int nr_magazynu, int id_tabeli_kursu, char docelowo);

    RezerwacjaArtykuluNaMagazynieResult RezerwacjaArtykuluNaMagazynie(RezerwacjaArtykuluNaMagazynieParams param);
}
