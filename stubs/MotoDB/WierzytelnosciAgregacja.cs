// Stand-in for the product's report assembly SelroTro.MotoDB.SVRaport, which can't be had here:
// only the settlement filter that the Optima exports pass to ZWImportEksport.
namespace SelroTro.MotoDB.SVRaport
{
    public class WierzytelnosciAgregacja
    {
        /// <summary>
        /// Which documents' payments: all, paid or unpaid ones.
        /// </summary>
        public enum OpcjeSplacenia
        {
            Wszystkie,
            Splacone,
            Niesplacone
        }
    }
}
