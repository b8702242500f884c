/*
 * Carries one extra payment method for a document (id, method number, amount) and moves it through
 * ZWDokument. Loading parses a pipe-separated text from the wrapper, and saving passes the three
 * properties back unchanged.
 */
using System;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class ClDokumentDodSpPlatnosci
    {
		int dokspId;
		public int DokspId {
			get { return dokspId; }
			set { dokspId = value; }
		}
            
		int nrSposobuPlatnosci;
		public int NrSposobuPlatnosci {
			get { return nrSposobuPlatnosci; }
			set { nrSposobuPlatnosci = value; }
		}
            
		decimal wartosc;
		public decimal Wartosc {
			get { return wartosc; }
			set { wartosc = value; }
		}
            
		public static ClDokumentDodSpPlatnosci ZwrocDodatkowaSposobPlatnosci(int dokspId)
		{
			ZWDokument wrapper = new ZWDokument();
			string podane = wrapper.ZwrocDodatkowaSposobPlatnosci(dokspId);
			// A null reply means no extra payment exists, so callers get null rather than an
			// object.
			if (podane == null)
			{
				return null;
			}

			// Field 0 is the method number and field 1 the amount, for example "3|12,50". The
			// amount is parsed with the current culture, and a reply with no pipe throws on index
			// 1.
			string[] spPlatnosci = podane.Split('|');
			int spPlatnosciPodane = Convert.ToInt32(spPlatnosci[0]);
			decimal wartoscPodane = Convert.ToDecimal(spPlatnosci[1]);
			return new ClDokumentDodSpPlatnosci()
			{
				DokspId = dokspId,
				NrSposobuPlatnosci = spPlatnosciPodane,
				Wartosc = wartoscPodane
			};
		}

		public void ZapiszDodatkowaFormePlatnosci()
		{
			ZWDokument wrapper = new ZWDokument();
			wrapper.ZapiszDodatkowaFormePlatnosci(DokspId, NrSposobuPlatnosci, Wartosc);			
		}

    }
}
