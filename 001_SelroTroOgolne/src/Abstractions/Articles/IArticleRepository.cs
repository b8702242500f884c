/*
 * Declares two article lookups: an article id from a NumerCyvedor value, and an article's base
 * price by id.
 */
using SelroTro.Ogolne.ValueObjects.Artykuly;

namespace SelroTro.Ogolne.Abstractions.Articles
{
    public interface IArticleRepository
    {
        int ZwrocNumerArtykulu(NumerCyvedor pozycjaNumerCyvedor);
        decimal QueryBasePrice(int articleId);
    }
}
