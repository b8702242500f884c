/*
 * Draws Code 128 barcodes with HOAMedia.Code128: Code128Content turns text into symbol codes, and
 * each code's row in Code128Rendering.cPatterns gives four bar/space width pairs, drawn as black
 * rectangles left to right. UtworyObrazKodu renders an MP-prefixed code into a new 300x200 bitmap.
 * GenerujKodArtykulu draws an article label onto a caller's Graphics, choosing by a flag between
 * layouts with or without a retail price line. Each label path draws bars on a 60x40 mm design
 * grid, then hands off to a text overload that adds the name, index and code caption.
 */
using System;
using System.Drawing;
using HOAMedia.Code128;
using SelroTro.ObiektyDanych;

namespace SelroTro.Ogolne.KodyKreskowe
{
	public class CLGeneratorKodowEan128
	{
		/// <summary>
		/// Input for the public GenerujKodArtykulu; Szerokosc and Wysokosc are the size the 60x40
		/// design grid is stretched to, in millimetres because the drawing sets PageUnit to
		/// Millimeter.
		/// </summary>
		public class DaneArtykulu
		{
			public string Nazwa;

			public string PrefiksIndeks;

			public string KodKreskowy;

			public bool KodMp;

			public int Szerokosc;

			public int Wysokosc;

			public string CenaDetaliczna;

			public string Waluta;
		}

		public static Bitmap UtworyObrazKodu(string kodKreskowy)
		{
			// The input is always prefixed with MP, so both the bars and the caption carry MP plus
			// kodKreskowy.
			string tekstDoWydruku = $"MP{kodKreskowy}";
			string kodDoWydruku = tekstDoWydruku;
			Bitmap bitmap = new Bitmap(300, 200);
			Graphics graphics = Graphics.FromImage(bitmap);
			float skala = 1f;
			int margines = 10;
			bool drukujTekstDoKodu = true;
			float przesuniecieX = 20f;
			float pozycjaY = 85f;
			float wspolczynnikWysokosci = 0.2f;
			int[] codes = new Code128Content(kodDoWydruku).Codes;
			// Bar height grows with the number of codes: with 10 codes, ((10-3)*11+35)*1*2*0.2 =
			// 44.8, rounded up to 45 pixels.
			int wysokoscKodu = Convert.ToInt32(Math.Ceiling(Convert.ToSingle((codes.Length - 3) * 11 + 35) * skala * 2f * wspolczynnikWysokosci));
			// The white rectangle is larger than the 300x200 bitmap and is simply clipped to it.
			graphics.FillRectangle(Brushes.White, 0, 0, 859, 459);
			// Bars start 10 px in, and przesuniecieX shifts every bar another 20 px, so the first
			// bar lands at x=30.
			float pozycjaX = (drukujTekstDoKodu ? ((float)margines * skala) : 0f);
			foreach (int kod in codes)
			{
				// Each pattern row is read as four pairs: even j is a bar width, j+1 the gap after
				// it; a zero bar draws nothing, but x still advances by the gap.
				for (int j = 0; j < 8; j += 2)
				{
					float szerokoscPaska = Code128Rendering.cPatterns[kod, j] * skala;
					float szerokoscPrzerwy = Code128Rendering.cPatterns[kod, j + 1] * skala;
					if (szerokoscPaska > 0f)
					{
						graphics.FillRectangle(Brushes.Black, pozycjaX + przesuniecieX, pozycjaY, szerokoscPaska, wysokoscKodu);
					}
					pozycjaX += szerokoscPaska + szerokoscPrzerwy;
				}
			}
			RectangleF layoutRectangle = new RectangleF(5f, 2f, 250f, 70f);
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			Font font = new Font("Arial", 12f, FontStyle.Regular);
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			// The caption box sits 3 px below the bars' bottom edge (85 plus bar height), 250 px
			// wide and centred both ways.
			layoutRectangle = new RectangleF(5f, pozycjaY + (float)wysokoscKodu + 3f, 250f, 50f);
			font = new Font("Arial", 12f, FontStyle.Regular);
			stringFormat.LineAlignment = StringAlignment.Center;
			graphics.DrawString(tekstDoWydruku, font, Brushes.Black, layoutRectangle, stringFormat);
			return bitmap;
		}

		/// <summary>
		/// Dispatches on czyDrukowacCenaDetaliczna: false draws name, index, bars and caption; true
		/// also passes CenaDetaliczna and Waluta for a price line. The int sizes convert implicitly
		/// to the decimal parameters.
		/// </summary>
		public static void GenerujKodArtykulu(Graphics graf, DaneArtykulu artykul, bool czyDrukowacCenaDetaliczna)
		{
			if (!czyDrukowacCenaDetaliczna)
			{
				GenerujKodArtykulu(graf, artykul.Nazwa, artykul.PrefiksIndeks, artykul.KodKreskowy, artykul.KodMp, artykul.Szerokosc, artykul.Wysokosc);
			}
			else
			{
				GenerujKodArtykulu(graf, artykul.Nazwa, artykul.PrefiksIndeks, artykul.CenaDetaliczna, artykul.Waluta, artykul.KodKreskowy, artykul.KodMp, artykul.Szerokosc, artykul.Wysokosc);
			}
		}

		private static void GenerujKodArtykulu(Graphics graf, string nazwa, string prefiksIndeks, string kodDoWydruku, bool kodMp, decimal szerokosc, decimal wysokosc)
		{
			graf.PageUnit = GraphicsUnit.Millimeter;
			// Stretches the fixed 60x40 mm design to the requested size, e.g. 90x40 gives x scale
			// 1.5 and y scale 1; ScaleTransform multiplies into the current transform, so a second
			// call on the same Graphics compounds it.
			graf.ScaleTransform((float)szerokosc / 60f, (float)wysokosc / 40f);
			float width = 60f;
			float height = 40f;
			float skala = 1f;
			// With width 60 and height 40, margines is 3, marginesGorny 2, pozycjaY 20+2-4 = 18,
			// and the bar height below is ceil(60*0.2) = 12, so bars span y 18 to 30.
			int margines = (int)(width * 0.05f);
			float przesuniecieX = 0f;
			float marginesGorny = (int)(height * 0.05f);
			float pozycjaY = height / 2f + marginesGorny - 2f - 2f;
			float wspolczynnikWysokosci = 0.2f;
			graf.FillRectangle(Brushes.White, 0f, 0f, width, height);
			int wysokoscKodu = Convert.ToInt32(Math.Ceiling(Convert.ToSingle(width) * wspolczynnikWysokosci));
			// The same prefix is used for tekstDoWydruku below, so the printed text matches the encoded bars.
			string kodDoWydruku2 = (kodMp ? $"MP{kodDoWydruku}" : $"PBR{kodDoWydruku}");
			Code128Content code128Content = new Code128Content(kodDoWydruku2);
			int[] codes = code128Content.Codes;
			// Fits all codes between the 3 mm margins at 11 units per code: with 9 codes, 54/99 ≈
			// 0.545 mm per unit, so the bars fill x 3 to 57.
			skala = (width - (float)(2 * margines)) / (float)(codes.Length * 11);
			float pozycjaX = margines;
			foreach (int kod in codes)
			{
				for (int j = 0; j < 8; j += 2)
				{
					float szerokoscPaska = Code128Rendering.cPatterns[kod, j] * skala;
					float szerokoscPrzerwy = Code128Rendering.cPatterns[kod, j + 1] * skala;
					if (szerokoscPaska > 0f)
					{
						graf.FillRectangle(Brushes.Black, pozycjaX + przesuniecieX, pozycjaY, szerokoscPaska, wysokoscKodu);
					}
					pozycjaX += szerokoscPaska + szerokoscPrzerwy;
				}
			}
			string tekstDoWydruku = (kodMp ? $"MP{kodDoWydruku}" : $"PBR{kodDoWydruku}");
			// Argument order matters: prefiksIndeks goes into the callee's tekstDoWydruku
			// parameter, and the prefixed code into its kodDoWydruku parameter.
			GenerujKodArtykulu(graf, prefiksIndeks, tekstDoWydruku, width, height, nazwa);
		}

		/// <summary>
		/// Draws bars exactly as the seven-argument overload does, and differs only in building a
		/// price caption and calling the text overload that prints it.
		/// </summary>
		private static void GenerujKodArtykulu(Graphics graf, string nazwa, string prefiksIndeks, string cenaDetaliczna, string waluta, string kodDoWydruku, bool kodMp, decimal szerokosc, decimal wysokosc)
		{
			graf.PageUnit = GraphicsUnit.Millimeter;
			graf.ScaleTransform((float)szerokosc / 60f, (float)wysokosc / 40f);
			float width = 60f;
			float height = 40f;
			float skala = 1f;
			int margines = (int)(width * 0.05f);
			float przesuniecieX = 0f;
			float marginesGorny = (int)(height * 0.05f);
			float pozycjaY = height / 2f + marginesGorny - 2f - 2f;
			float wspolczynnikWysokosci = 0.2f;
			graf.FillRectangle(Brushes.White, 0f, 0f, width, height);
			int wysokoscKodu = Convert.ToInt32(Math.Ceiling(Convert.ToSingle(width) * wspolczynnikWysokosci));
			string kodDoWydruku2 = (kodMp ? $"MP{kodDoWydruku}" : $"PBR{kodDoWydruku}");
			Code128Content code128Content = new Code128Content(kodDoWydruku2);
			int[] codes = code128Content.Codes;
			skala = (width - (float)(2 * margines)) / (float)(codes.Length * 11);
			float pozycjaX = margines;
			foreach (int kod in codes)
			{
				for (int j = 0; j < 8; j += 2)
				{
					float szerokoscPaska = Code128Rendering.cPatterns[kod, j] * skala;
					float szerokoscPrzerwy = Code128Rendering.cPatterns[kod, j + 1] * skala;
					if (szerokoscPaska > 0f)
					{
						graf.FillRectangle(Brushes.Black, pozycjaX + przesuniecieX, pozycjaY, szerokoscPaska, wysokoscKodu);
					}
					pozycjaX += szerokoscPaska + szerokoscPrzerwy;
				}
			}
			string tekstDoWydruku = (kodMp ? $"MP{kodDoWydruku}" : $"PBR{kodDoWydruku}");
			// Joins the caller's strings as given, e.g. "12,50" and "PLN" give "Cena det. 12,50
			// PLN"; no number formatting happens here.
			string cenaDetaliczna2 = "Cena det. " + cenaDetaliczna + " " + waluta;
			GenerujKodArtykulu(graf, prefiksIndeks, tekstDoWydruku, width, height, nazwa, cenaDetaliczna2);
		}

		/// <summary>
		/// Draws text on the same 60x40 grid, recomputing the bar top (18) and bar height (12)
		/// instead of receiving them, so these constants must match the bar-drawing overloads.
		/// </summary>
		private static void GenerujKodArtykulu(Graphics graf, string tekstDoWydruku, string kodDoWydruku, float width, float height, string nazwa)
		{
			float pozycjaY = (int)(height * 0.05f);
			float pozycjaKodu = height / 2f + pozycjaY - 2f - 2f;
			float wspolczynnikWysokosci = 0.2f;
			StringFormat stringFormat = new StringFormat();
			int wysokoscKodu = Convert.ToInt32(Math.Ceiling(Convert.ToSingle(width) * wspolczynnikWysokosci));
			// Name row spans y 2 to 12 in centred Arial 10; font sizes are in points and are
			// stretched by the caller's scale transform, like the bars.
			RectangleF layoutRectangle = new RectangleF(0f, pozycjaY, width, height / 4f);
			Font font = new Font("Arial", 10f, FontStyle.Regular);
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			graf.DrawString(nazwa, font, Brushes.Black, layoutRectangle, stringFormat);
			// The second row moves down by height/4 - 2, to y 16, and prints tekstDoWydruku in
			// Arial 14.
			pozycjaY += height / 4f - 2f;
			layoutRectangle = new RectangleF(0f, pozycjaY, width, height / 4f);
			font = new Font("Arial", 14f, FontStyle.Regular);
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			graf.DrawString(tekstDoWydruku, font, Brushes.Black, layoutRectangle, stringFormat);
			// The caption box starts at the bars' bottom edge, 18 + 12 = 30; LineAlignment Near
			// pins the text to the top of that box, while horizontal centring carries over from
			// the earlier setting.
			layoutRectangle = new RectangleF(0f, pozycjaKodu + (float)wysokoscKodu, width, wysokoscKodu);
			font = new Font("Arial", 10f, FontStyle.Regular);
			stringFormat.LineAlignment = StringAlignment.Near;
			graf.DrawString(kodDoWydruku, font, Brushes.Black, layoutRectangle, stringFormat);
		}

		/// <summary>
		/// Same three rows as the six-argument overload, plus a centred price row.
		/// </summary>
		private static void GenerujKodArtykulu(Graphics graf, string tekstDoWydruku, string kodDoWydruku, float width, float height, string nazwa, string cenaDetaliczna)
		{
			float pozycjaY = (int)(height * 0.05f);
			float pozycjaKodu = height / 2f + pozycjaY - 2f - 2f;
			float wspolczynnikWysokosci = 0.2f;
			StringFormat stringFormat = new StringFormat();
			int wysokoscKodu = Convert.ToInt32(Math.Ceiling(Convert.ToSingle(width) * wspolczynnikWysokosci));
			RectangleF layoutRectangle = new RectangleF(0f, pozycjaY, width, height / 4f);
			Font font = new Font("Arial", 10f, FontStyle.Regular);
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			graf.DrawString(nazwa, font, Brushes.Black, layoutRectangle, stringFormat);
			pozycjaY += height / 4f - 2f;
			layoutRectangle = new RectangleF(0f, pozycjaY, width, height / 4f);
			font = new Font("Arial", 14f, FontStyle.Regular);
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			graf.DrawString(tekstDoWydruku, font, Brushes.Black, layoutRectangle, stringFormat);
			layoutRectangle = new RectangleF(0f, pozycjaKodu + (float)wysokoscKodu, width, wysokoscKodu);
			font = new Font("Arial", 10f, FontStyle.Regular);
			stringFormat.LineAlignment = StringAlignment.Near;
			graf.DrawString(kodDoWydruku, font, Brushes.Black, layoutRectangle, stringFormat);
			// The price row starts at 16 + 8 + 12 = 36 and is 12 tall.
			pozycjaY += height / 4f - 2f + (float)wysokoscKodu;
			layoutRectangle = new RectangleF(0f, pozycjaY, width, wysokoscKodu);
			font = new Font("Arial", 10f, FontStyle.Regular);
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			graf.DrawString(cenaDetaliczna, font, Brushes.Black, layoutRectangle, stringFormat);
		}
	}
}
