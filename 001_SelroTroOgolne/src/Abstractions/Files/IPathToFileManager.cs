/*
 * Declares two calls that each return a full file path, one to open and one to save, chosen under
 * a filter string.
 */
namespace SelroTro.Ogolne.Abstractions.Files
{
    public interface IPathToFileManager
    {
        string GetFullPathToOpenFile(string filter);

        string GetFullPathToSaveFile(string filter);
    }
}
