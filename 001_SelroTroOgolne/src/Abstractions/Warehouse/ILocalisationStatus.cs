/*
 * Lists all locations, finds an article's locations with or without a warehouse name, and maps
 * location ids to article ids.
 */
using SelroTro.Ogolne.Models;

namespace SelroTro.Ogolne.Abstractions.Warehouse;

public interface ILocalisationStatus
{
    LocalisationDTO[] ReturnAllLocalisations();

    LocalisationExpandedDTO[] GetLocalisationsBasedOnArticleID(int id, string warehouseName);

    LocalisationExpandedDTO[] GetLocalisationsBasedOnArticle(int id);

    int[] GetArticlesForSelectedLocalisation(int[] localisations);


}
