/*
 * Prices one document line. Discounted unit prices come first, then line totals built either from
 * the net price for invoices or from the gross price otherwise. Each value is rounded to two
 * places with midpoints away from zero.
 */
using System;

namespace SelroTro.Ogolne.Prints;

public static class DocumentValueCalculator
{
    /// <summary>
    /// Calculate value for WZ | Documents
    ///</summary>
    /// <exception cref="OverflowException">An arithmetic operation results in an overflow.</exception>
    public static DocumentValue CalculateWzValue(int amount, decimal price, decimal basicSellingPrice,
        decimal vatRate, decimal skont, bool isInvoice)
    {
        // skont is a percent taken off before VAT. A price of 10.00 with skont 5 gives 9.50, and
        // at 23 % VAT the gross price 11.685 rounds to 11.69.
        DocumentValue documentValue = new()
        {
            NettoPrice = Math.Round(price * (1M - (skont / 100)), 2, MidpointRounding.AwayFromZero),
        };
        documentValue.BruttoPrice = Math.Round(documentValue.NettoPrice * (1M + (vatRate / 100)), 2, MidpointRounding.AwayFromZero);
        documentValue.RetailPriceNetto = Math.Round(basicSellingPrice * (1M - (skont / 100)), 2, MidpointRounding.AwayFromZero);
        documentValue.RetailPriceBrutto = Math.Round(documentValue.RetailPriceNetto * (1M + (vatRate / 100)), 2, MidpointRounding.AwayFromZero);
    
        // Invoices start from net: 3 × 9.50 gives 28.50 net, 6.56 VAT and 35.06 gross. Otherwise
        // the totals start from gross: 3 × 11.69 gives 35.07, then 28.51 net and 6.56 VAT.
        return isInvoice ? CalculateValuesFromNetto(documentValue, amount, vatRate) : CalculateValuesFromBrutto(documentValue, amount, vatRate);
    }

    /// <summary>
    /// Works on a copy of the struct, so only the returned value carries the totals.
    /// </summary>
    public static DocumentValue CalculateValuesFromNetto(DocumentValue documentValue, int amount, decimal vatRate)
    {
        documentValue.NettoValue = Math.Round(documentValue.NettoPrice * amount, 2, MidpointRounding.AwayFromZero);
        documentValue.VatValue = Math.Round((documentValue.NettoValue) * vatRate / 100, 2, MidpointRounding.AwayFromZero);
        documentValue.BruttoValue = documentValue.NettoValue + documentValue.VatValue;
        
        return documentValue;
    }
    /// <summary>
    /// VAT is taken as the remainder after the rounded net is split off, so net plus VAT always
    /// equals gross.
    /// </summary>
    public static DocumentValue CalculateValuesFromBrutto(DocumentValue documentValue, int amount, decimal vatRate)
    {
        documentValue.BruttoValue = Math.Round( documentValue.BruttoPrice * amount, 2, MidpointRounding.AwayFromZero);
        documentValue.NettoValue = Math.Round(documentValue.BruttoValue / (1 + (vatRate / 100m)), 2, MidpointRounding.AwayFromZero);
        documentValue.VatValue = documentValue.BruttoValue - documentValue.NettoValue;
        
        return documentValue;

    }

}
