using System;

namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// Class holds data for printing a barcode label
    /// </summary>
    public sealed class PrintingLabel
    {
        /// <summary>
        /// Allowed types of bar codes
        /// </summary>
        public enum BarCodeType
        {
            /// <summary>
            /// Ean13 is 0, so BType holds this value whenever the special-type constructor is used.
            /// </summary>
            Ean13, // EAN-13
            UPCA // UPCA
        }

        /// <summary>
        /// Special types
        /// </summary>
        public enum BarCodeSpecialType
        {
            /// <summary>
            /// Code128 is the only member, so SpecialBType is Code128 on every label, including
            /// labels built with the first constructor.
            /// </summary>
            Code128 //Code128
        }

        /// <summary>
        /// Value of printed barcode
        /// </summary>
        public readonly string PrintingCode;

        /// <summary>
        /// Width of label
        /// </summary>
        public readonly decimal PrintingWidth;

        /// <summary>
        /// Height of label
        /// </summary>
        public readonly decimal PrintingHeight;

        /// <summary>
        /// Type of barcode
        /// </summary>
        public readonly BarCodeType BType;

        /// <summary>
        /// Type of special barcode
        /// </summary>
        public readonly BarCodeSpecialType SpecialBType;

        /// <summary>
        /// Creates new object of <see cref="PrintingLabel"/>
        /// </summary>
        /// <param name="printingCode"><see cref="PrintingCode"/></param>
        /// <param name="printingWidth"><see cref="PrintingWidth"/></param>
        /// <param name="printingHeight"><see cref="PrintingHeight"/></param>
        /// <param name="bType"><see cref="BType"/></param>
        public PrintingLabel(string printingCode, decimal printingWidth, decimal printingHeight,
            PrintingLabel.BarCodeType bType)
        {
            // Sets only BType, and SpecialBType stays at its default. For Code 128, width and
            // height act as millimetres, and the 60 × 40 design is scaled to them.
            this.PrintingCode = printingCode;
            this.PrintingHeight = printingHeight;
            this.PrintingWidth = printingWidth;
            BType = bType;
        }

        /// <summary>
        /// Creates new object of <see cref="PrintingLabel"/> for special barcode types
        /// </summary>
        /// <param name="printingCode"><see cref="PrintingCode"/></param>
        /// <param name="printingWidth"><see cref="PrintingWidth"/></param>
        /// <param name="printingHeight"><see cref="PrintingHeight"/></param>
        /// <param name="bType"><see cref="SpecialBType"/></param>
        public PrintingLabel(string printingCode, decimal printingWidth, decimal printingHeight,
            PrintingLabel.BarCodeSpecialType bType)
        {
            // Sets only SpecialBType, and BType stays at Ean13.
            this.PrintingCode = printingCode;
            this.PrintingHeight = printingHeight;
            this.PrintingWidth = printingWidth;
            SpecialBType = bType;
        }
    }
}
