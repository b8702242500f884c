/*
 * Holds the two text values, both starting empty, that CLProfiID mixes into the hash when it
 * issues and checks keys.
 */
namespace SelroTro.ObiektyDanych
{
    public class CLProfiDane
    {
        private string _fiks;
        private string _cyvedor;        

        public CLProfiDane()
        {
            _fiks = string.Empty;
            _cyvedor = string.Empty;
        }

        public string Fiks { get => _fiks; set => _fiks = value; }
        public string Cyvedor { get => _cyvedor; set => _cyvedor = value; }
    }
}
