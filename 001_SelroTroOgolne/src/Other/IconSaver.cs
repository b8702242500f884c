/*
 * Saves a form's images to disk and cleans strings for use in names. RetrieveIcons looks only at
 * ToolStrips and TabControls placed directly on the form and writes each non-null image as a .bmp
 * file into a Desktop subfolder named after the form's type. RemoveSpecialCharacters is a string
 * extension that keeps only ASCII letters, digits, dots and underscores.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System;

namespace SelroTro.Ogolne.Other
{
	public static class IconSaver
	{
		//-----------------------------------------------------------------
		public static void RetrieveIcons(Form form)
        {
			int licznik = 0;
            string formName = form.GetType().ToString();
            // Dots are stripped from the full type name, so SelroTro.Ogolne.MyForm gives the
            // folder SelroTroOgolneMyForm.
            formName = formName.Replace(".", String.Empty);
            string basePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\icons\" + formName + @"\";

			string iconName = "noName";
			string saveName = null;

			// utworzenie ewentualnego nieistniejącego folderu
			if( !Directory.Exists( basePath ) )
				Directory.CreateDirectory( basePath );

			// zapamietanie w formie ikon ze wszystkich ToolStrip
            foreach( ToolStrip tS in form.Controls.OfType<ToolStrip>() )
            {
                foreach( ToolStripItem item in tS.Items )
				{
                    iconName = "noName";
					if( item.Image != null )
					{
						// Buttons and drop-down buttons are saved under their control names; any
						// other item gets a numbered name such as noName1, noName2.
						if( item is ToolStripButton)
							iconName = ( item as ToolStripButton).Name;
						else
						if( item is ToolStripDropDownButton )
							iconName = ( item as ToolStripDropDownButton).Name;
						else
							iconName += ++licznik;

						saveName = basePath + iconName + ".bmp";
						item.Image.Save( saveName );
                    }
                }
			}
			
			// zapamietanie w formie grafik (np. instrukcje) ze wszystkich kontrolek PictureBox TabControl
			foreach( TabControl tbC in form.Controls.OfType<TabControl>() )
			{
				// Each tab page is searched only at its top level for PictureBox controls.
				foreach( TabPage tP in tbC.Controls )
				{
					foreach( PictureBox pB in tP.Controls.OfType<PictureBox>() )
					{
						iconName = "noName";
						if( pB.Image != null )
						{
							iconName = pB.Name;
							saveName = basePath + iconName + ".bmp";
							pB.Image.Save( saveName );
						}
					}
				}
			}
		}
		//-----------------------------------------------------------------
		public static String RemoveSpecialCharacters(this String str) 
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in str) 
			{
				// Non-ASCII letters are dropped as well, so "Zażółć #1.bmp" becomes "Za1.bmp"; a
				// null string throws when enumerated.
				if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_') 
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
		//-----------------------------------------------------------------
	}
}
