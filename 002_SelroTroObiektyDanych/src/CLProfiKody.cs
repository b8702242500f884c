namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa opakowująca dane kodów w profi kadalogu
    /// </summary>
    public class CLProfiKody
    {
        /// <summary>
        /// Konstruktor zewnetrzny
        /// </summary>
        public CLProfiKody()
        {
            // Both keys start empty rather than null, so they can be concatenated or compared
            // without a null check.
            _key1 = string.Empty;
            _key2 = string.Empty;
        }

        /// <summary>
        /// Token 1
        /// </summary>
        public string Key1
        {
            get { return _key1; }
            set { _key1 = value; }
        }
        private string _key1;

        /// <summary>
        /// Token 2
        /// </summary>
        public string Key2
        {
            get { return _key2; }
            set { _key2 = value; }
        }
        private string _key2;
    }
}
