/*
 * Enumerates data filtering modes with explicit values 0 to 7, so an integer passed or stored
 * elsewhere maps to a fixed member.
 */
namespace SelroTro.Ogolne.Abstractions.Articles
{
    public enum TrybFiltrowaniaDanych
    {
        filtr_wylacz = 0, //0 
        filtr_FTS = 1, //1
        filtr_OE = 2, //2
        filtr_prod = 3, //3 po autach
        filtr_inne = 4,//4
        filtr_kodKreskowy = 5,//5
        filtr_tecdoc = 6,//6
        filtr_nieznany = 7 //7 na przyszlosc
    }
}
