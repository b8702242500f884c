using System.Windows.Forms;
using SelroTro.Ogolne.Consts;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Pytanie o rodzaj wydruku WZ (kody jak DocumentPrintKind). Pyta tylko, gdy domyślny rodzaj
    /// to "pytaj" (P); inny kod jest zwracany bez pytania.
    /// </summary>
    public class FmWydrukWZ : Form
    {
        private static readonly DocumentPrintKind[] rodzaje =
        {
            DocumentPrintKind.WithoutPrices, DocumentPrintKind.PricesWithDiscount, DocumentPrintKind.RetailPrices,
            DocumentPrintKind.RetailPricesWithDiscount, DocumentPrintKind.NoPrint
        };

        private ComboBox cbRodzaj;
        private CheckBox chkZapamietaj;

        private FmWydrukWZ(string nadawca)
        {
            cbRodzaj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, 12), Width = 200 };
            foreach (DocumentPrintKind rodzaj in rodzaje)
                cbRodzaj.Items.Add(rodzaj.GetString() + " - " + rodzaj);
            cbRodzaj.SelectedIndex = 0;
            chkZapamietaj = new CheckBox { Location = new System.Drawing.Point(12, 42), AutoSize = true, Text = "Zapamiętaj dla kontrahenta" };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(56, 72) };
            Button btnAnuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(137, 72) };
            Controls.AddRange(new Control[] { cbRodzaj, chkZapamietaj, btnOK, btnAnuluj });
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            Text = nadawca;
            ClientSize = new System.Drawing.Size(224, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FmWydrukWZ";
        }

        /// <summary>
        /// Zwraca kod rodzaju wydruku, albo pusty tekst, gdy użytkownik anulował.
        /// </summary>
        /// <param name="rodzajDomyslny">Rodzaj wydruku kontrahenta</param>
        /// <param name="nadawca">Tytuł pytania</param>
        /// <param name="zapamietaj">Ustawiane, gdy wybrany rodzaj ma zostać zapisany u kontrahenta</param>
        public static string ZwrocRodzajWydrukuWZ(string rodzajDomyslny, string nadawca, ref bool zapamietaj)
        {
            if (rodzajDomyslny != DocumentPrintKind.Ask.GetString())
                return rodzajDomyslny;

            using (FmWydrukWZ fm = new FmWydrukWZ(nadawca))
            {
                if (fm.ShowDialog() != DialogResult.OK)
                    return string.Empty;
                zapamietaj = fm.chkZapamietaj.Checked;
                return rodzaje[fm.cbRodzaj.SelectedIndex].GetString();
            }
        }
    }
}
