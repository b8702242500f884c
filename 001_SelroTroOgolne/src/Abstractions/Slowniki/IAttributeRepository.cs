/*
 * Contract for the attribute dictionary. Attributes are created by name alone, edited through a
 * full DTO and deleted by id, and they are linked to or unlinked from contractors by attribute id
 * and contractor id.
 */
using SelroTro.Ogolne.Dto.Slowniki;

namespace SelroTro.Ogolne.Abstractions.Slowniki;

public interface IAttributeRepository
{
    AttributeDto[] GetAllAttributes();
    void SaveAttribute(string attributeName);
    void DeleteAttribute(int attributeId);
    void EditAttribute(AttributeDto attribute);

    AttributeDto[] QueryAttributesForContractor(int contractorId);
    void SaveAttributeForContractor(int attributeId, int contractorId);
    void DeleteAttributeFromContractor(int attributeId, int contractorId);
}
