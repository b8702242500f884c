/*
 * Looks up the default currency, either as its id or as the full DTO.
 */
using SelroTro.Ogolne.Dto.Slowniki;

namespace SelroTro.Ogolne.Abstractions.Slowniki;

public interface ICurrencyRepository
{
    int QueryDefaultCurrencyId();
    CurrencyDto QueryDefaultCurrency();
}
