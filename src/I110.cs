using System;
using System.Drawing;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I110.
	/// </summary>
	public class I110
	{
		//Att_Arrays für die I110 Entitäten
		private Array KoordArray;

		//I110 -> Punkte
		private int ysize;
		/// <summary>
		/// P1 and P2 are end points in model coordinates after transformation. Screen values are
		/// stored in KoordArray.
		/// </summary>
		private Punkt[] P1;
		private Punkt[] P2;
		
		private I124 W124;
		private I410 W410;
		private I102 W102;
		private I228 W228;
		private I402 W402;
		private I308 W308;

		private int int110 = 0;
		private int Anzahl = 0;
		private int maxx = 0;
		private int minx = 0;
		private int maxy = 0;
		private int miny = 0;
		private int xcorrection = 0;
		private int ycorrection = 0;
		private int multiplikator = 1;


		private System.Drawing.Pen anyPen;

		public I110( string str , string str2 , int anz , int multi , int ys , I124 B124 , I410 B410 , I102 B102 , I228 B228 , I402 B402 , I308 B308)
		{
			//Konstruktor
			Anzahl = anz;
			multiplikator = multi;

			W124 = B124;
			W410 = B410;
			W102 = B102;
			W228 = B228;
			W402 = B402;
			W308 = B308;

			ysize = ys;
			//Att_Arrays
			KoordArray = Array.CreateInstance(typeof(int),Anzahl+1,9);
			P1 = new Punkt[Anzahl+1];
			P2 = new Punkt[Anzahl+1];

			// All lines must be parsed before I110_koord_umw, since scale and offsets come from
			// the bounding box of every line.
			I110_suchen(str , str2);
			I110_koord_umw();
		}//I110

		//---------------------------------------Hilfsfunktionen-------------------------------------------------//
		//funktion getxcorrection
		//ermittelt die Koordinatenverschiebung der größe xcorrection
		protected internal int getxcorrection()
		{
			return xcorrection;
		}//getxcorrection

		//procedure getycorrection
		//ermittelt die Koordinatenverschiebung der größe ycorrection
		protected internal int getycorrection()
		{
			return ycorrection;
		}//getycorrection

		//procedure getmultiplikator
		//ermittelt den Multiplikator der im Viwerbereich angezeigt wird
		protected internal int getmultiplikator()
		{
			return multiplikator;
		}//getmultiplikator


		//procedure draw110 : zum zeichnen der I110 Entitäten
		protected internal void draw110( System.Drawing.Graphics g , I304 W304 , I314 W314)
		{
			if( Anzahl != 0 )
			{
				for( int c = 1 ; c<= Anzahl ; c++ )
				{
					if(KoordArray.GetValue(c,7).Equals(0) )
					{
						// Pen width is the stored weight times StdMethoden.LWF.
						anyPen	= StdMethoden.setPattern( (int)KoordArray.GetValue(c,5) , (float)( ( (int)KoordArray.GetValue(c,6) )*StdMethoden.LWF ) , W304 );
						anyPen.Color = StdMethoden.setFarbe( (int)KoordArray.GetValue(c,4) , W314 );
						g.DrawLine(anyPen , (int)KoordArray.GetValue(c,0) , (int)KoordArray.GetValue(c,1) , (int)KoordArray.GetValue(c,2) , (int)KoordArray.GetValue(c,3) ); 					
					}
				}
			}
		}//draw110

		//funktionen zum Datenbank - aufbau
		//procedure I110_suchen : zum auffinden der I110 Entitäten aus der .igs datei
		private void I110_suchen( string str , string str2)
		{
			string Entitaetnr;
			string Nummer = "";

			// Records are 81 characters; the directory number is at offset 65.
			for( int j = 0 , g = str.Length ; j < g ; j= j+81)
			{
				Entitaetnr = str.Substring( j , 4 );
				if( Entitaetnr.Equals("110,") )
				{
					Nummer = str.Substring( j + 65 , 7 );
					linie( StdMethoden.Zeile_auslesen(Nummer,str) , Nummer , str2 );
				}
			}
		}//i110_suchen

		//procedure linie; i110_auslesen
		private void linie( string Zeile , string Nummer , string str2) 
		{
			int i = 0;
			string zahl = "";
			string X1 = "";
			string Y1 = "";
			string Z1 = "";
			string X2 = "";
			string Y2 = "";
			string Z2 = "";

			// Pre-increment keeps index 0 unused.
			int110++;
			
			for( int j = 0 ; j < Zeile.Length ; j++ )
			{
				zahl = Zeile.Substring( j , 1 );
				// Field 0 matches no case, and the record delimiter is dropped from the last
				// field.
				if( zahl.Equals(StdMethoden.ParDel) ) i++;
				else switch(i) 
					 {
						 case 1 : X1 = X1 + zahl;
									 break;
						 case 2 : Y1 = Y1 + zahl;
									 break; 
						 case 3 : Z1= Z1 + zahl;
									 break; 
						 case 4 : X2 = X2 + zahl;
									 break; 
						 case 5 : Y2 = Y2 + zahl;
									 break; 
						 case 6 :
							 if( !(zahl.Equals(StdMethoden.RecDel)) ) Z2 = Z2 + zahl;
							 break;
					 }//switch
			}//for

			//Bilden des Punktearrays mit 6 enthaltenen Zahlenhalten
			P1[int110] = new Punkt( StdMethoden.Zahlberechnen(X1) , StdMethoden.Zahlberechnen(Y1) , StdMethoden.Zahlberechnen(Z1) );
			P2[int110] = new Punkt( StdMethoden.Zahlberechnen(X2) , StdMethoden.Zahlberechnen(Y2) , StdMethoden.Zahlberechnen(Z2) );
			
			//Bilden des Darstellungsparameter Arrays
			int[] DarstAtt = StdMethoden.Darstellungsparameter(Nummer , str2 );

			KoordArray.SetValue( DarstAtt[0] , int110 , 4 );
			KoordArray.SetValue( DarstAtt[1] , int110 , 5 );
			KoordArray.SetValue( DarstAtt[2] , int110 , 6 );
			KoordArray.SetValue( DarstAtt[7] , int110 , 7 );
			KoordArray.SetValue( StdMethoden.to_int(Nummer) , int110 , 8);
			
			//Auffinden und erstellen der einzelnen Transfomatonsmatritzen
			int ND = 0;
			int NU = 0;

			double[] T = new double[] { 0 , 0 , 0 , 0 , 0 , 0 , 1 } ;
			bool Abbruch = false;
			int[] TMA;

			//Matritzen wird nur erstellt wenn I110 auch ein TF_Pointer zugewiesen ist
			if(DarstAtt[8] == 1 || DarstAtt[8] == 3)
			{
				T = W308.getTransDE308( (int)KoordArray.GetValue(int110 , 8) );
				// A first value of -1 or less means no 308 data. T[0] is applied before the offset
				// T[3..5] and T[1] after it.
				if(T[0] > -1)
				{
					if( T[0] > 0 )
					{
						P1[int110] = W124.transform( (int)T[0] , P1[int110] );
						P2[int110] = W124.transform( (int)T[0] , P2[int110] );
					}
					P1[int110].add2( T[3] , T[4] , T[5] );
					P2[int110].add2( T[3] , T[4] , T[5] );

					if( T[1] > 0 )
					{
						P1[int110] = W124.transform( (int)T[1] , P1[int110] );
						P2[int110] = W124.transform( (int)T[1] , P2[int110] );
					}
   
					if( T[2] > 0 ) ND = (int)T[2];
				}

				if(!Abbruch)
				{
					TMA = W228.getParameterGE( (int) KoordArray.GetValue(int110 , 8) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
					if(TMA[0] > 0 || TMA[1] > 0) Abbruch = true;
				}

				if(!Abbruch)
				{
					TMA = W102.getParameterDE102( (int) KoordArray.GetValue(int110 , 8) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
				}
			}
			
			//vortransformation der Punkte ueber die Transformationsmatritzen
			if( DarstAtt[3] != 0 || DarstAtt[4] != 0)
			{
				if( DarstAtt[4] != 0) 
				{
					P1[int110] = W124.transform(DarstAtt[4] , P1[int110] );
					P2[int110] = W124.transform(DarstAtt[4] , P2[int110] );
				}
				// The view clip is skipped when it equals ND, because ND is clipped below anyway.
				if( DarstAtt[3] != 0 && DarstAtt[3] != ND) 
				{
					P1[int110] = W410.clip( DarstAtt[3] , P1[int110] );
					P2[int110] = W410.clip( DarstAtt[3] , P2[int110] );
				}
			}
			
			// The NU matrix is applied before the ND clip. Swapping them would clip untransformed
			// points.
			if(ND != 0 || NU != 0)
			{
				if( NU != 0) 
				{
					P1[int110] = W124.transform(NU , P1[int110] );
					P2[int110] = W124.transform(NU , P2[int110] );
				}
				if( ND != 0) 
				{
					P1[int110] = W410.clip( ND , P1[int110] );
					P2[int110] = W410.clip( ND , P2[int110] );
				}
			}

			//suchen der max und minwerte für die Punkte koordinaten
			if( (int)P1[int110].x > maxx ) maxx = (int)P1[int110].x;
			if( (int)P1[int110].x < minx ) minx = (int)P1[int110].x;
			if( (int)P1[int110].y > maxy ) maxy = (int)P1[int110].y;
			if( (int)P1[int110].y < miny ) miny = (int)P1[int110].y;
			if( (int)P2[int110].x > maxx ) maxx = (int)P2[int110].x;
			if( (int)P2[int110].x < minx ) minx = (int)P2[int110].x;
			if( (int)P2[int110].y > maxy ) maxy = (int)P2[int110].y;
			if( (int)P2[int110].y < miny ) miny = (int)P2[int110].y;
		}//linie


		//ermittelt die koordinatenverschiebung und den Multiplykator für die anzeige im Viewer
		private void I110_koord_umw()
		{
			// If the lines have no extent, the corrections stay 0 and the multiplier is kept.
			if( (maxx-minx) > 0 || (maxy-miny) > 0 )
			{
				//nur falls der Multiplykator nicht von Hand eingegeben wurde wird der multiplikator ermittelt
				if( multiplikator == 1 && ( (maxx-minx) > 0 || (maxy-miny) > 0 ) )
				{
					// This is integer division over the larger extent. If Punkte were 500 and the
					// x range 200, the multiplier would be 2. A range above Punkte gives 0, which is
					// raised to 1 below.
					if( (maxx-minx) >= (maxy-miny) ) multiplikator = StdMethoden.Punkte/(maxx-minx);
					else multiplikator = StdMethoden.Punkte/(maxy-miny);
				}//if(multiplikator == 1)
				else
				{
					int test = 0;
					if( (maxx-minx) >= (maxy-miny) ) test = StdMethoden.Punkte/(maxx-minx);
					else test = StdMethoden.Punkte/(maxy-miny);
					// A preset multiplier is replaced only when the computed one differs from 1.
					if( test != 1 ) multiplikator = test;
				}
				// A multiplier of 0 would put every point at 0; 1 is the smallest that draws.
				if( multiplikator == 0 ) multiplikator = 1;

				//Setzen der max und min Koordinaten die mit dem multiplykator 
				//multipliziert werden
				//dient zur ermittlung der koordinatenverschiebunge im Viewer
				if( minx >= 0 ) xcorrection = 0;
				else xcorrection = minx;
				// The y axis is flipped for the screen. With maxy 50 and miny -10, ycorrection is
				// 50, so y=50 maps to 0 and y=-10 to 60*multiplikator.
				if( (maxy-miny) != 0 ) ycorrection = maxy;
				else ycorrection = ysize;
			}//if( (maxx-minx) > 0 || (maxy-miny) > 0 )

			//Ermittlung und Speicherung der transformierten Punkte
			for( int j = 1 ; j <= Anzahl ; j++ )
			{
				// Screen x is (x - xcorrection) * multiplikator, then truncated to int.
				KoordArray.SetValue( (int) ( (P1[j].x-xcorrection) * multiplikator ) , j , 0  );
				KoordArray.SetValue( (int) ( (ycorrection-P1[j].y) * multiplikator ) , j , 1  );
				KoordArray.SetValue( (int) ( (P2[j].x-xcorrection) * multiplikator ) , j , 2  );
				KoordArray.SetValue( (int) ( (ycorrection-P2[j].y) * multiplikator ) , j , 3  );
			}
		}//I110_koord_umw
	}
}
