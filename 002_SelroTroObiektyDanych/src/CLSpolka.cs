namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Company record. PeselWymagany tells whether a PESEL number is required for this company.
    /// </summary>
    public class CLSpolka
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int spolkaId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string nazwa;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool peselWymagany;


        public CLSpolka()
        {
        }


        /// <summary>
        /// Pobiera lub ustawia wartość właściwości SpolkaId
        /// </summary>
        public int SpolkaId
        {
            get { return spolkaId; }
            set { spolkaId = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Nazwa
        /// </summary>
        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości PeselWymagany
        /// </summary>
        public bool PeselWymagany
        {
            get { return peselWymagany; }
            set { peselWymagany = value; }
        }
    }
}
