namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Holds only the enums for return handling.
    /// </summary>
    public class CLDostawyZwroty
    {
        public CLDostawyZwroty()
        {
        }

        /// <summary>
        /// Tryb zwrotu:
        ///     dostawa - wskazuje dostawę z której będzie odjęty artykuł
        ///     fifo - odejmuje towar od najstrszej dostawy
        /// </summary>
        public enum TrybZwrotu
        {
            DOSTAWA,
            FIFO
        }
        /// <summary>
        /// Do tożsamości rozróżenienia ctrl powinna zostać wykorzystana właściwość Tag
        /// </summary>
        public enum RodzajDokumentu
        {
            DOSTAWA,
            WZ_ZWROT,
            DOSTAWA_ZT
        }
    }
}
