/*
 * Declares one operation on a warehouse document, ZwolnijDokumentMagDoEdycjiBezLogowania, keyed by
 * the document id.
 */
namespace SelroTro.Ogolne.Abstractions.Blokady
{
    public interface IBlokadyManager
    {
        void ZwolnijDokumentMagDoEdycjiBezLogowania(int dok_id);
    }
}
