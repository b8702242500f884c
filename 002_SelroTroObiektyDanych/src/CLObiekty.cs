/*
 * Switches the global CLOgolne.MarzaNarzut mode between its two values and saves the choice
 * through CLConfig.
 */
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System.Data.SqlClient;
using SelroTro.ObiektyDanych;
using Microsoft.Win32;

namespace SelroTro.ObiektyDanych
{
    public class CLObiekty
    {
        public CLObiekty()
        {
        }

        public static void ZmienMarzaNarzut()
        {
            if (CLOgolne.MarzaNarzut == MarzaNarzut.MARZA) 
                CLOgolne.MarzaNarzut = MarzaNarzut.Narzut;
            else
                CLOgolne.MarzaNarzut = MarzaNarzut.MARZA;

            // Saved as the enum's integer value, so reading it back must cast that same number to
            // MarzaNarzut.
            CLConfig.ZapiszKlucz("MarzaNarzut", ((int)CLOgolne.MarzaNarzut).ToString());
        }
    }
}
