using System;
using System.Drawing;


namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für 212.
	/// </summary>
	public partial class I212
	{

		private I124 W124;
		private I410 W410;
		private I228 W228;
		private I210 W210;

		private Array KoordArray;
		private string[] WertArray;
		private double[] Zw0Array;
		private double[] Zw1Array;
		private double[] Zw2Array;

		private Punkt[] PK;
		private Punkt[] PA;
		private Array DimenArray;

		private Font drawFont;
		private Pen anyPen;

		private int int212 = 0;
		private int Anzahl = 0;

		private int Arrayanzahl = 0;
		


		public I212(string str, string str2, int anz, I124 B124, I410 B410, 
			I210 B210, I228 B228, Array array, int anzahl)
		{
			W124 = B124;
			W410 = B410;
			W210 = B210;
			W228 = B228;

			Arrayanzahl = anzahl;
			DimenArray = array;

			Anzahl = anz;

			KoordArray = Array.CreateInstance(typeof(int), Anzahl+1, 8);
			Zw0Array = new double[Anzahl +1];
			Zw1Array = new double[Anzahl +1];
			Zw2Array = new double[Anzahl +1];
		
			PA = new Punkt[Anzahl + 1];
			PK = new Punkt[Anzahl + 1];
			WertArray = new string[Anzahl + 1];

			I212_suchen(str, str2);

			I212_koord_umw();

		}

		/// <summary>
		/// Recolours every note whose column 7 equals PNr by writing FarbNummer into column 2.
		/// </summary>
		protected internal void Aendern_Farbe(int PNr, int FarbNummer) 
		{
			for(int i=1; i<=Anzahl;i++)
			{
				if((int)KoordArray.GetValue(i,7)==PNr)
					KoordArray.SetValue(FarbNummer, i, 2);
			}
		}
		protected internal void draw212(System.Drawing.Graphics g, I304 W304, I314 W314)
		{
			if(Anzahl!=0)
			{
				// Zeichnen des Bildschirms
				for(int i=1; i<=Anzahl;i++)
				{
					if((int)KoordArray.GetValue(i,6)==0)
					{	
						anyPen = StdMethoden.setPattern((int)KoordArray.GetValue(i,4),
							(float)((int)KoordArray.GetValue(i,5) * StdMethoden.LWF),W304);
				
						// The font size is 90% of the scaled text height, with a floor of 1. For
						// example, a height of 0.5 at MULTI 1 gives 0.45, so 1 is used.
						if(0.9 * Zw1Array[i] * StdMethoden.MULTI >= 1)
							drawFont = StdMethoden.setFontCode((int)KoordArray.GetValue(i,3),
							(float)(0.9 * Zw1Array[i] * StdMethoden.MULTI));
						else
							drawFont = StdMethoden.setFontCode((int)KoordArray.GetValue(i,3), 1);

						System.Drawing.SolidBrush dBrush =
							new System.Drawing.SolidBrush(StdMethoden.setFarbe((int)KoordArray.GetValue(i,2),W314));
	
						// zeichnen der Textzeichen 
						if(!WertArray[i].Trim().Equals(""))
						{
							// The text is drawn at the origin of a frame shifted to its screen
							// point and rotated there.
							g.TranslateTransform((float)PK[i].x, (float)PK[i].y);
							// The angle is negated because screen y runs downward (see
							// I212_koord_umw).
							g.RotateTransform(-(float)Zw2Array[i]);
							g.DrawString(WertArray[i], drawFont, dBrush, 0, 0);
							// Undo the rotation before the translation, in reverse order, so the
							// next note starts from the untransformed Graphics.
							g.RotateTransform((float)Zw2Array[i]);
							g.TranslateTransform(-(float)PK[i].x, -(float)PK[i].y);
						}
						dBrush.Dispose();
						
				
					}
						
				}
				

			}
			
		}

		private void I212_suchen(string str, string str2)
		{
			/* VERWENDUNG: 
			 *	Zur Bearbeitung der einzelnen General Notes
			 *	
			 * - Prüft, ob General Note- Entity vorhanden ist.
			 */

			string substr;
			string cpar212 = "";
			string dirname = "";
			
			int NS = 0;
			int i = 0;

			int absolut = str.Length;

			

			for(; i < absolut; i+=81)
			{
				substr = str.Substring(i, 4);

				if (substr.Equals("212,"))
				{
					dirname = str.Substring(i+65,7);

					cpar212 = StdMethoden.Zeile_auslesen(dirname, str);
					NS = StdMethoden.Zahl_auslesen(cpar212,1);

					linie(NS, cpar212, dirname, str2);

				}
			}
		}

		/// <summary>
		/// General Note 212: NS, dann je String NC, WT, HT, FC, SL, A, M, VH, XS, YS, ZS, TEXT.
		/// Eine Zeile je String. Der Text ist ein Hollerith-String nH..., der auch Delimiter
		/// enthalten darf; deshalb werden NC Zeichen nach dem H genommen statt bis zum nächsten
		/// Delimiter gelesen.
		/// </summary>
		private void linie(int NS, string Zeile, string Nummer, string str2)
		{
			string d = "";
			// Spalten je String: 0 NC, 1 WT, 2 HT, 3 FC, 4 SL, 5 A, 6 M, 7 VH, 8 XS, 9 YS,
			// 10 ZS, 11 TEXT.
			string[,] Feld = new string[NS + 1, 12];

			int DRP = 0;
			int s = 0;
			int k = 0;
			int NC = 0;

			for(int q = 1; q <= NS; q++)
			{
				for(int r = 0; r < 12; r++)
				{
					Feld[q, r] = "";
				}
			}

			for(int i = 0; i < Zeile.Length; i++)
			{
				d = Zeile.Substring(i, 1);

				if(d.Equals(StdMethoden.ParDel))
				{
					DRP++;
				}
				else
				{
					if(!d.Equals(StdMethoden.RecDel) && DRP >= 2)
					{
						s = (DRP - 2) / 12 + 1;
						k = (DRP - 2) % 12;

						if(s <= NS)
						{
							// Die Ziffern vor dem H sind die Länge; der Text sind die NC Zeichen
							// danach, die übersprungen werden, damit Delimiter darin nicht zählen.
							if(k == 11 && d.Equals("H"))
							{
								NC = StdMethoden.to_int(Feld[s, 0]);
								Feld[s, 11] = Zeile.Substring(i + 1, NC);
								i = i + NC;
							}
							else
							{
								Feld[s, k] = Feld[s, k] + d;
							}
						}
					}
				}
			}

			int[] intArray1 = StdMethoden.Darstellungsparameter(Nummer, str2);

			for(int q = 1; q <= NS; q++)
			{
				int212++;

				NC = StdMethoden.to_int(Feld[q, 0]);
				int FC = StdMethoden.to_int(Feld[q, 3]);

				KoordArray.SetValue(intArray1[0], int212, 2);
				KoordArray.SetValue(FC, int212, 3);
				KoordArray.SetValue(intArray1[1], int212, 4);
				KoordArray.SetValue(intArray1[2], int212, 5);
				KoordArray.SetValue(intArray1[7], int212, 6);
				KoordArray.SetValue(StdMethoden.to_int(Nummer), int212, 7);

				Zw0Array[int212] = StdMethoden.Zahlberechnen(Feld[q, 1]);
				Zw1Array[int212] = StdMethoden.Zahlberechnen(Feld[q, 2]);
				// Der Drehwinkel steht in Radiant in der Datei; draw212 dreht in Grad.
				Zw2Array[int212] = StdMethoden.Zahlberechnen(Feld[q, 5]) * 180.0 / Math.PI;

				// Textumwandeln liefert nur für diese Font-Codes Zeichen zurück; bei allen
				// anderen bleibt der Text, wie er ist.
				if(FC < 20 || FC == 1001 || FC == 1002 || FC == 1003 || FC == 3001)
				{
					WertArray[int212] = StdMethoden.Textumwandeln(Feld[q, 11], NC, FC);
				}
				else
				{
					WertArray[int212] = Feld[q, 11];
				}

				PA[int212] = new Punkt(StdMethoden.Zahlberechnen(Feld[q, 8]), StdMethoden.Zahlberechnen(Feld[q, 9]), StdMethoden.Zahlberechnen(Feld[q, 10]));

				int ZNr = 0;
				int ANr = 0;
				bool ZeBe = false;

				// View und Transformation werden zuerst in der Bemaßungstabelle (Spalte 1 ist die
				// Note), dann bei W210 und zuletzt bei W228 gesucht.
				if(intArray1[8] == 1 || intArray1[8] == 3)
				{
					for(int t = 1; t <= Arrayanzahl; t++)
					{
						if(DimenArray.GetValue(t, 1).Equals(Nummer))
						{
							ZNr = StdMethoden.to_int((string)DimenArray.GetValue(t, 10));
							ANr = StdMethoden.to_int((string)DimenArray.GetValue(t, 11));
							ZeBe = true;
						}
					}

					if(!ZeBe)
					{
						int[] intArray2 = W210.getParameter212((int)KoordArray.GetValue(int212, 7));

						if(intArray2[0] > 0)
						{
							ZNr = intArray2[0];
						}
						if(intArray2[1] > 0)
						{
							ANr = intArray2[1];
						}
						if(intArray2[0] > 0 || intArray2[1] > 0)
						{
							ZeBe = true;
						}
					}

					if(!ZeBe)
					{
						int[] intArray3 = W228.getParameter212((int)KoordArray.GetValue(int212, 7));

						if(intArray3[0] > 0)
						{
							ZNr = intArray3[0];
						}
						if(intArray3[1] > 0)
						{
							ANr = intArray3[1];
						}
					}
				}
				// Eigene Transformation, dann eigene View, außer sie ist die gefundene; danach die
				// gefundene Transformation und View.
				if(intArray1[3] != 0 || intArray1[4] != 0)
				{
					if(intArray1[4] != 0)
					{
						PA[int212] = W124.transform(intArray1[4], PA[int212]);
					}
					if(intArray1[3] != 0 && intArray1[3] != ZNr)
					{
						PA[int212] = W410.clip(intArray1[3], PA[int212]);
					}
				}
				if(ZNr != 0 || ANr != 0)
				{
					if(ANr != 0)
					{
						PA[int212] = W124.transform(ANr, PA[int212]);
					}
					if(ZNr != 0)
					{
						PA[int212] = W410.clip(ZNr, PA[int212]);
					}
				}
			}
		}

		/// <summary>
		/// Converts model coordinates to screen coordinates, flipping y. For example, with XC = 10
		/// and MULTI = 2, x = 15 maps to 10; with YC = 20, y = 5 maps to 30.
		/// </summary>
		private void I212_koord_umw()
		{
			// Umwandlung der Koordinaten für den Computer
			for(int i=1;i<=Anzahl;i++)
			{
				// Columns 0 and 1 keep a truncated integer copy, while PK keeps the unrounded
				// doubles used for drawing.
				KoordArray.SetValue((int)((PA[i].x - StdMethoden.XC) * StdMethoden.MULTI), i, 0);
				KoordArray.SetValue((int)((StdMethoden.YC - PA[i].y) * StdMethoden.MULTI), i, 1);

				PK[i] = new Punkt((PA[i].x - StdMethoden.XC) * StdMethoden.MULTI,
					(StdMethoden.YC - PA[i].y) * StdMethoden.MULTI);
			}
		}
		
	}
}
