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
						if(0.9 * (double) Zw1Array[i] * StdMethoden.MULTI >= 1)
							drawFont = StdMethoden.setFontCode((int)KoordArray.GetValue(i,3),
							(float)(0.9 * (double) Zw1Array[i] * StdMethoden.MULTI));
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
			
			int parentry = 0;
			int i = 0;

			int absolut = str.Length;

			

			for(; i < absolut; i+=81)
			{
				substr = str.Substring(i, 4);

				if (substr.Equals("212,"))
				{
					dirname = str.Substring(i+65,7);

					cpar212 = StdMethoden.Zeile_auslesen(dirname, str);
					parentry = StdMethoden.Zahl_auslesen(cpar212,1);

					linie(parentry, cpar212, dirname, str2);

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
