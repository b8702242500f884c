namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Holds document totals as assigned; no property is computed from the others, so callers must
    /// keep them consistent.
    /// </summary>
    public class CLPodsumowanieDokumentu
    {
        private int liczbaPozycji;
        private decimal ilosc = 0;
        private decimal netto = 0;
        private decimal wartoscVat = 0;
        private decimal nettoPLN = 0;
        private decimal wartoscVatPLN = 0;
        /// <summary>
        /// There is no foreign-currency gross field, only the PLN one, while net and VAT have both
        /// forms.
        /// </summary>
        private decimal bruttoPLN = 0;

        public CLPodsumowanieDokumentu() { }

        /// <summary>
        /// Count of document lines, set independently of Ilosc, which is the summed quantity.
        /// </summary>
        public int LiczbaPozycji
        {
            get
            {
                int result = liczbaPozycji;
                return result;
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
                var result = ilosc;
                return result;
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
                var result = netto;
                return result;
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
                var result = nettoPLN;
                return result;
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
                var result = wartoscVat;
                return result;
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
                var result = wartoscVatPLN;
                return result;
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
                var result = bruttoPLN;
                return result;
            }
            set
            {
                bruttoPLN = value;
            }
        }
        

    }
}
