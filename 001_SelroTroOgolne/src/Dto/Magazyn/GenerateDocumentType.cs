/*
 * Which warehouse document to generate: none, minus or plus. None is zero.
 */
namespace SelroTro.Ogolne.Dto.Magazyn;

public enum GenerateDocumentType
{
    None,
    MinusDoc,
    PlusDoc,
}
