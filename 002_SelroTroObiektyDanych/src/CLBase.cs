/*
 * Counts, once at construction, the public properties of the actual runtime type and keeps that
 * count minus one, which matches the inherited IleProperties property itself; ZliczPipe counts '|'
 * characters in a string for derived types.
 */
namespace SelroTro.ObiektyDanych
{
    public class CLBase
    {
        public CLBase()
        {
            IleProperties = ZliczProperties() - 1;
        }
        public int IleProperties
        {
            get { return _IleProperties; }
            set { _IleProperties = value; }
        }

        private int _IleProperties;

        protected int ZliczPipe(string s)
        {
            int ile_znakow = 0;
            int i = 0;
            while (i < s.Length)
            {
                if (s[i] == '|')
                {
                    ile_znakow++;
                }
                i++;
            }
            return ile_znakow;
        }
        protected int ZliczProperties()
        {
            return this.GetType().GetProperties().Length;
        }
    }
}
