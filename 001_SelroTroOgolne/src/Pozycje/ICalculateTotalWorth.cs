/*
 * Totals a document's worth from its entry worths at one VAT percentage.
 */
namespace SelroTro.Ogolne.Pozycje;

public interface ICalculateTotalWorth
{
    TotalDocumentWorth Calculate(decimal percentVat, EntryWorth[] entries);
}
