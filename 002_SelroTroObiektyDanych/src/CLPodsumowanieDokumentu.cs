/*
 * Carries a document's totals: item count, quantity, net and VAT in the document currency, and
 * net, VAT and gross in PLN.
 */
namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// No member computes or checks any other member, so BruttoPLN is not derived from NettoPLN
    /// plus WartoscVatPLN, and callers must fill every value themselves.
    /// </summary>
    public class CLPodsumowanieDokumentu
    {
        /// <summary>
        /// An untouched instance reports zero for every total.
        /// </summary>
        private int liczbaPozycji;
        private decimal ilosc = 0;
        private decimal netto = 0;
        private decimal wartoscVat = 0;
        /// <summary>
        /// The PLN fields are kept apart from the document-currency amounts above.
        /// </summary>
        private decimal nettoPLN = 0;
        private decimal wartoscVatPLN = 0;
        /// <summary>
        /// Gross exists only in PLN; there is no gross field in the document currency.
        /// </summary>
        private decimal bruttoPLN = 0;

        public CLPodsumowanieDokumentu() { }

        public int LiczbaPozycji
        {
            get
            {
                return liczbaPozycji;
            }
            set
            {
                liczbaPozycji = value;
            }
        }

        public decimal Ilosc
        {
            get
            {
                return ilosc;
            }
            set
            {
                ilosc = value;
            }
        }

        public decimal Netto
        {
            get
            {
                return netto;
            }
            set
            {
                netto = value;
            }
        }

        public decimal NettoPLN
        {
            get
            {
                return nettoPLN;
            }
            set
            {
                nettoPLN = value;
            }
        }


        public decimal WartoscVat
        {
            get
            {
                return wartoscVat;
            }
            set
            {
                wartoscVat = value;
            }
        }

        public decimal WartoscVatPLN
        {
            get
            {
                return wartoscVatPLN;
            }
            set
            {
                wartoscVatPLN = value;
            }
        }

        public decimal BruttoPLN
        {
            get
            {
                return bruttoPLN;
            }
            set
            {
                bruttoPLN = value;
            }
        }
        

    }
}
