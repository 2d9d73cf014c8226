using System;
using System.Drawing;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I116.
	/// </summary>
	public class I116
	{
		//Att_Arrays für die I116 Entitäten
		private Array KoordArray;
		private Punkt[] PA;

		private I124 W124;
		private I410 W410;
		private I102 W102;
		private I228 W228;

		private System.Drawing.Pen anyPen;

		private int int116 = 0;
		private int Anzahl = 0;

		public I116( string str , string str2 , int anz , I124 B124 , I410 B410 , I102 B102 , I228 B228 )
		{
			//Konstruktor
			Anzahl = anz;

			W124 = B124;
			W410 = B410;
			W102 = B102;
			W228 = B228;

			PA = new Punkt[Anzahl+1];

			//Att_Arrays
			KoordArray = Array.CreateInstance(typeof(int),Anzahl+1,8);

			I116_suchen(str , str2);
			I116_koord_umw();
		}//I116

		//---------------------------------------drawFunktion-------------------------------------------------//
		//procedure draw116 : zum zeichnen der I116 Entitäten
		protected internal void draw116(System.Drawing.Graphics g , I304 W304 , I314 W314)
		{
			if( Anzahl != 0)
			{
				for( int i=1 ; i<=Anzahl ; i++ )
				{
					if((int)KoordArray.GetValue(i,6) == 0)
					{
						if((int)KoordArray.GetValue(i,2) == 0)
						{
							anyPen = StdMethoden.setPattern( 0 , 1 , W304 );
							anyPen.Color = StdMethoden.setFarbe( (int)KoordArray.GetValue(i,3) , W314 );
							// A point is drawn as a short diagonal stroke, reaching MULTI/100 each
							// way from the screen position.
							g.DrawLine( anyPen , (int)KoordArray.GetValue(i,0)-StdMethoden.MULTI/100 , (int)KoordArray.GetValue(i,1)-StdMethoden.MULTI/100 , (int)KoordArray.GetValue(i,0)+StdMethoden.MULTI/100 , (int)KoordArray.GetValue(i,1)+StdMethoden.MULTI/100 );
						}
						else
						{
							anyPen = StdMethoden.setPattern( (int)KoordArray.GetValue(i,4) , (float)( (int)KoordArray.GetValue(i,5)*StdMethoden.LWF ) , W304 );
							anyPen.Color = StdMethoden.setFarbe( (int)KoordArray.GetValue(i,3) , W314 );
							// This branch draws the opposite diagonal, with the stored pattern and
							// weight.
							g.DrawLine( anyPen , (int)KoordArray.GetValue(i,0)-StdMethoden.MULTI/100 , (int)KoordArray.GetValue(i,1)+StdMethoden.MULTI/100 , (int)KoordArray.GetValue(i,0)+StdMethoden.MULTI/100 , (int)KoordArray.GetValue(i,1)-StdMethoden.MULTI/100 );
						}//else
					}
				}//for
			}//if(Anzahl!=0)
		}//draw116


		//---------------------------------------Funktionen fuer die Datenerstellung-------------------------------------------------//
		//procedure I116_suchen : zum auffinden der I116 Entitäten aus der .igs datei
		private void I116_suchen(string str , string str2)
		{
			string Entitaetnr;
			string Nummer = "";

			for( int j = 0 , g = str.Length ; j < g ; j= j+81)
			{
				Entitaetnr = str.Substring( j , 4 );
				if( Entitaetnr.Equals("116,") )
				{
					Nummer = str.Substring( j + 65 , 7 );
					// Records are 81 characters; the directory number is at offset 65.
					punkt( StdMethoden.Zeile_auslesen(Nummer , str) , Nummer , str2 );
				}
			}
		}//procedure I116_suchen


		// procedure punkt ; i116_auslesen
		private void punkt(string Zeile , string Nummer , string str2)
		{
			int i = 0;
			string zahl = "";
			string X = "";
			string Y = "";
			string Z = "";
			string P = "";

			// Pre-increment keeps index 0 unused.
			int116++;
			
			for( int j = 0 ; j < Zeile.Length ; j++ )
			{
				zahl = Zeile.Substring( j , 1 );
				if( zahl.Equals(StdMethoden.ParDel) ) i++;
				else switch(i)
					 {
						case 1 : X = X + zahl;
							break;
						case 2 : Y = Y + zahl;
							break; 
						case 3 : Z = Z + zahl;
							break; 
						case 4 :
							if( !(zahl.Equals(StdMethoden.RecDel)) ) P = P + zahl;
							break; 
					 }
			}//for

			KoordArray.SetValue( StdMethoden.to_int(P) , int116 , 2 );
			PA[int116] = new Punkt( StdMethoden.Zahlberechnen(X) , StdMethoden.Zahlberechnen(Y) , StdMethoden.Zahlberechnen(Z));
			
			// Bilden des Darstellungsparameter Arrays
			int[] DarstAtt = StdMethoden.Darstellungsparameter(Nummer , str2 );

			// Column 2 keeps the display symbol pointer from field 4; column 3 holds the colour
			// from the directory entry.
			KoordArray.SetValue( DarstAtt[0] , int116 , 3 );
			KoordArray.SetValue( DarstAtt[1] , int116 , 4 );
			KoordArray.SetValue( DarstAtt[2] , int116 , 5 );
			KoordArray.SetValue( DarstAtt[7] , int116 , 6 );
			KoordArray.SetValue( StdMethoden.to_int(Nummer) , int116 , 7);

			//Auffinden und erstellen der einzelnen Transfomatonsmatritzen
			bool Abbruch = false;
			int[] TMA;

			int ND1 = 0;
			int NU1 = 0;

			//Matritzen wird nur erstellt wenn I116 auch ein TF_Pointer zugewiesen ist
			if(DarstAtt[8] == 1 || DarstAtt[8] == 3)
			{
				if(!Abbruch)
				{
					TMA = W228.getParameterGE( (int) KoordArray.GetValue(int116 , 7) );
					if(TMA[0] > 0) ND1 = TMA[0];
					if(TMA[1] > 0) NU1 = TMA[1];
					if(TMA[0] > 0 || TMA[1] > 0) Abbruch = true;
				}

				if(!Abbruch)
				{
					TMA = W102.getParameterDE102( (int) KoordArray.GetValue(int116 , 7) );
					if(TMA[0] > 0) ND1 = TMA[0];
					if(TMA[1] > 0) NU1 = TMA[1];
				}
			}//if(DarstAtt[8] == 1 || ...

			//vortransformation der Punkte ueber die Transformationsmatritzen
			if( DarstAtt[3] != 0 || DarstAtt[4] != 0)
			{
				if( DarstAtt[4] != 0) PA[int116] = W124.transform(DarstAtt[4] , PA[int116] );
				// The view clip is skipped when it equals ND1, since ND1 is clipped next.
				if( DarstAtt[3] != 0 && DarstAtt[3] != ND1) PA[int116] = W410.clip( DarstAtt[3] , PA[int116] );
			}
			
			if(ND1 != 0 || NU1 != 0)
			{
				// NU1 is applied before the ND1 clip.
				if( NU1 != 0) PA[int116] = W124.transform(NU1 , PA[int116] );
				if( ND1 != 0) PA[int116] = W410.clip( ND1 , PA[int116] );
			}
		}//procedure punkt


		//procedure I116_koord_umw
		//ermittelt und speicherung der transformierten Punkte der I116 entitäten
		private void I116_koord_umw()
		{
			//Ermittlung und Speicherung der transformierten Punkte
			for(int j = 1 ; j <= Anzahl ; j++)
			{
				// Points use the shared XC, YC and MULTI, not their own bounds, so they line up
				// with other entities.
				KoordArray.SetValue( (int) ( ( PA[j].x - StdMethoden.XC ) * StdMethoden.MULTI ) , j , 0 );
				KoordArray.SetValue( (int) ( ( StdMethoden.YC - PA[j].y ) * StdMethoden.MULTI ) , j , 1 );
			}
		}//procedure I116_koord_umw
	}
}
