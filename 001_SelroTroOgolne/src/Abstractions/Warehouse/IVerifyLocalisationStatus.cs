/*
 * Finds inconsistent location data for one branch, narrowed by warehouse name or by location ids,
 * and lists articles with no location in a warehouse.
 */
using SelroTro.Ogolne.Models;
using System.Collections.Generic;

namespace SelroTro.Ogolne.Abstractions.Warehouse;

public interface IVerifyLocalisationStatus
{
    LocalisationStatus[] GetInconsitedWarehouseDataBasedOnWarehouse(string warehouse, int selectedBranch);

    LocalisationStatus[] GetInconsitedWarehouseDataBasedOnLocalisations(int[] localisations, int selectedBranch);
    List<LocalisationStatus> GetAllArticlesWithoutLocalisations(int selectedBranch, string selectedWarehouse);
}
