/*
 * Returns whether the import file at the given path is valid.
 */
namespace SelroTro.Ogolne.Converters;

public interface IFileVerification
{
    bool IsImportedFileValid(string filePath);
}
