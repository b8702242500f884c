using System;


namespace SelroTro.Ogolne.Prints;

/// <summary>
/// Converts net and VAT amounts by the exchange rate. Gross is the sum of the rounded parts, so it
/// always equals Netto + Vat.
/// </summary>
public class ClObliczeniaKurs
{
    /// <summary>
    /// Calkulates the asociated values for foreign exchange forms
    ///</summary>
    public ClObliczeniaKurs(decimal kurs, decimal netto, decimal vat)
    {
        this.Netto = Math.Round(kurs * netto, 2, MidpointRounding.AwayFromZero);
        this.Vat = Math.Round(kurs * vat, 2, MidpointRounding.AwayFromZero);
        this.Brutto = this.Netto + this.Vat;
    }


    public decimal Netto;
    public decimal Vat;
    public decimal Brutto;
}
