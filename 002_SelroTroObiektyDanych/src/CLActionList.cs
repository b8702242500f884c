/*
 * Keeps MenuAction objects keyed by name in a Hashtable. Callers register each action once with
 * Dodaj, then later change its enabled state or caption by name.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace SelroTro.ObiektyDanych
{
	public class CLActionList
	{
		/// <summary>
		/// Hashtable.Add throws ArgumentException for a name that is already present, so each
		/// action name can be registered only once.
		/// </summary>
		private Hashtable ol;

		public CLActionList()
		{
			ol= new Hashtable();
		}

		public static CLActionList ActionList()
		{
			return new CLActionList();
		}
		
		public MenuAction Dodaj(string Nazwa,ToolStripMenuItem mmi,ToolStripMenuItem cmi,ToolStripButton tb,string caption,string hint,string kod)
		{
			MenuAction akc= new MenuAction(Nazwa,mmi,cmi,tb,caption,hint,kod);
			ol.Add(Nazwa, akc);
			return akc;
		}
		public MenuAction Dodaj(string Nazwa, ToolStripMenuItem cmi, Button tb, string caption, string hint, string kod)
		{
			MenuAction akc = new MenuAction(Nazwa, cmi, tb, caption, hint, kod);
			ol.Add(Nazwa, akc);
			return akc;
		}

		public void Enabled(string NazwaAkcji,bool Enable)
		{
			// The Hashtable indexer returns null for an unknown key rather than throwing, hence
			// the explicit check before the cast.
			object o= ol[NazwaAkcji];
			if(o==null)
			{
				throw new Exception("CLActionList: Brak akcji o nazwie ");
			}
			MenuAction a= (MenuAction)o;
			a.Enabled=Enable;
		}
		public void Etykieta(string NazwaAkcji, string Etykieta)
		{
			object o = ol[NazwaAkcji];
			if (o == null)
			{
				throw new Exception("CLActionList: Brak akcji o nazwie ");
			}
			MenuAction a = (MenuAction)o;
			a.Caption = Etykieta;
		}
	}
}
