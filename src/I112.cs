using System;
using System.Drawing;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I112.
	/// </summary>
	public partial class I112
	{
		private I124 W124;
		private I410 W410;
		private I102 W102;
		private I228 W228;
		private I230 W230;

		//AttArrays
		private Array PArray;
		/// <summary>
		/// T holds breakpoints per spline. K holds 12 coefficients per segment: four cubic terms
		/// each for x, then y, then z.
		/// </summary>
		private Array T;
		private Array TP;
		private Array K;
		private int[] N1;
		private int[] H1;
		private int[] CTYPE;
		private int[] NDIM;	

		private System.Drawing.Pen anyPen;

		private int int112 = 0;
		private int Anzahl = 0;

		public I112( string str , string str2 , int anz , int N , I124 B124 , I410 B410 , I102 B102 , I228 B228 , I230 B230 )
		{
			//Konstruktor
			W124 = B124;
			W410 = B410;
			W102 = B102;
			W228 = B228;
			W230 = B230;

			Anzahl = anz;
			PArray = Array.CreateInstance(typeof(int),Anzahl+1,8);
			// N bounds the segment count. T needs N+1 breakpoints and K needs N*12 values.
			T = Array.CreateInstance(typeof(double),Anzahl+1,N+1);
			TP = Array.CreateInstance(typeof(double),Anzahl+1,12);
			K = Array.CreateInstance(typeof(double),Anzahl+1,N*12);
			N1 = new int[Anzahl+1];
			H1 = new int[Anzahl+1];
			CTYPE = new int[Anzahl+1];
			NDIM = new int[Anzahl+1];

			I112_suchen(str,str2);
		}//constructor

		//---------------------------------------drawFunktion-------------------------------------------------//
		//procedure draw112 : zum zeichnen der I112 Entitäten
		protected internal void draw112( System.Drawing.Graphics g , I304 W304 , I314 W314)
		{
			if( Anzahl != 0 )
			{
				for( int i = 1 ; i <= Anzahl ; i++)
				{
					if( (int)PArray.GetValue(i,3) == 0 )
					{
						anyPen = StdMethoden.setPattern( (int)PArray.GetValue(i,1) , (float)( ( (int)PArray.GetValue(i,2) )*StdMethoden.LWF ) , W304 );
						anyPen.Color = StdMethoden.setFarbe( (int)PArray.GetValue(i,0) , W314 );
						spline(g,i,anyPen);
					}
				}//for
			}//if(Anzahl != 0
		}


		//---------------------------------------Funktionen fuer die Datenerstellung-------------------------------------------------//
		//Funktionen zum Datenbank - aufbau

		//procedure I112_suchen : zum auffinden der I112 Entitäten aus der .igs datei
		private void I112_suchen( string str , string str2 )
		{
			string Entitaetnr;
			string Nummer = "";
			string Zeile = "";
			int S = 0;

			for( int j = 0 , g = str.Length ; j < g ; j = j+81)
			{
				Entitaetnr = str.Substring( j , 4 );
				if( Entitaetnr.Equals("112,") )
				{
					Nummer = str.Substring( j + 65 , 7 );
					Zeile = StdMethoden.Zeile_auslesen(Nummer , str);
					// Field 4 of the parameter line is read and passed on with the line.
					S = StdMethoden.Zahl_auslesen(Zeile,4);
					linie( Zeile , Nummer , str2 , S );
				}
			}
		}//i112_suchen


		//procedure linie; i112_auslesen
		//Fields: 1 CTYPE, 2 H, 3 NDIM, 4 N, 5 to N+5 the breakpoints T(1)..T(N+1), then 12
		//coefficients per segment (AX BX CX DX AY BY CY DY AZ BZ CZ DZ) and the 12 terminal values.
		private void linie( string Zeile , string Nummer , string str2 , int N )
		{
			int i = 0;
			string zahl = "";
			// One text per field; 6 + 13*N + 12 fields in all, field 0 being the type number.
			string[] Feld = new string[ 18 + 13*N ];
			for( int a = 0 ; a < Feld.Length ; a++ ) Feld[a] = "";

			// Pre-increment keeps index 0 unused.
			int112++;

			for( int j = 0 ; j < Zeile.Length ; j++ )
			{
				zahl = Zeile.Substring( j , 1 );
				if( zahl.Equals(StdMethoden.ParDel) ) i++;
				else if( !(zahl.Equals(StdMethoden.RecDel)) && i < Feld.Length ) Feld[i] = Feld[i] + zahl;
			}//for

			CTYPE[int112] = StdMethoden.to_int( Feld[1] );
			H1[int112] = StdMethoden.to_int( Feld[2] );
			NDIM[int112] = StdMethoden.to_int( Feld[3] );
			N1[int112] = N;

			// T columns 0..N hold T(1)..T(N+1); spline takes the segment length T(j+1) - T(j).
			for( int a = 0 ; a <= N ; a++ )
				T.SetValue( StdMethoden.Zahlberechnen( Feld[5+a] ) , int112 , a );
			// Segment j (from 1) fills K columns j*12-12 to j*12-1, as spline reads them.
			for( int a = 0 ; a < N*12 ; a++ )
				K.SetValue( StdMethoden.Zahlberechnen( Feld[6+N+a] ) , int112 , a );
			for( int a = 0 ; a < 12 ; a++ )
				TP.SetValue( StdMethoden.Zahlberechnen( Feld[6+13*N+a] ) , int112 , a );

			//Bilden des Darstellungsparameter Arrays
			int[] DarstAtt = StdMethoden.Darstellungsparameter( Nummer , str2 );

			PArray.SetValue( DarstAtt[0] , int112 , 0 );
			PArray.SetValue( DarstAtt[1] , int112 , 1 );
			PArray.SetValue( DarstAtt[2] , int112 , 2 );
			PArray.SetValue( DarstAtt[7] , int112 , 3 );
			PArray.SetValue( DarstAtt[3] , int112 , 4 );
			PArray.SetValue( DarstAtt[4] , int112 , 5 );
			PArray.SetValue( DarstAtt[8] , int112 , 6 );
			PArray.SetValue( StdMethoden.to_int(Nummer) , int112 , 7 );
		}//linie


		//procedure spline
		//zeichnung von Splines hoeheren grades
		private void spline( Graphics g , int nr , System.Drawing.Pen anyPen )
		{
			double X, Y, XP, YP, ZP ;
			bool first;
			int Schritte = 20;
			int ND = 0;
			int NU = 0 ;
			bool Abbruch = false ;

			//aufsuchen und ermitteln der transformations-matrix für die projektion bzw reduzierung im
			//2-dim viewer
			if( (int)PArray.GetValue(nr,6) == 1 || (int)PArray.GetValue(nr,6) == 3 )
			{
				if(!Abbruch)
				{
					int[] TMA = W228.getParameterGE( (int)PArray.GetValue(nr, 7) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
					if(TMA[0] > 0 || TMA[1] > 0) Abbruch = true;
				}

				if(!Abbruch)
				{
					int[] TMA = W230.getParameterDE230( (int)PArray.GetValue(nr, 7) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
					if(TMA[0] > 0 || TMA[1] > 0) Abbruch = true;
				}

				if(!Abbruch)
				{
					int[] TMA = W102.getParameterDE102( (int)PArray.GetValue(nr, 7) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
				}
			}//if( (int)PArray.GetValue(nr,6) == 1 || (int)PArray.GetValue(nr,6) == 3 ) 
			
			for( int j = 1 ; j <= N1[nr] ; j++ )
			{
				first = true;
				XP = 0;
				YP = 0;
				ZP = 0;
				for( int i=0 ; i <= Schritte ; i++ ) 
				{
					// Tact runs from 0 to the segment length in 20 equal steps, so 21 samples give
					// 20 drawn lines.
					double Tact = ( (double)i / (double)Schritte ) * ( (double)T.GetValue(nr,j) - (double)T.GetValue(nr,j-1) );
					X = XP;
					Y = YP;
					// For segment j, the x terms sit at j*12-12 to j*12-9, the y terms at j*12-8
					// to j*12-5, and the z terms at j*12-4 to j*12-1.
					XP = (double)K.GetValue(nr,j*12-12) + Tact * (double)K.GetValue(nr,j*12-11) + Tact*Tact * (double)K.GetValue(nr,j*12-10) + Tact*Tact*Tact * (double)K.GetValue(nr,j*12-9);
					YP = (double)K.GetValue(nr,j*12-8)  + Tact * (double)K.GetValue(nr,j*12-7)  + Tact*Tact * (double)K.GetValue(nr,j*12-6)  + Tact*Tact*Tact * (double)K.GetValue(nr,j*12-5);
					ZP = (double)K.GetValue(nr,j*12-4)  + Tact * (double)K.GetValue(nr,j*12-3)  + Tact*Tact * (double)K.GetValue(nr,j*12-2)  + Tact*Tact*Tact * (double)K.GetValue(nr,j*12-1);

					Punkt P = new Punkt( XP , YP , ZP );

					//vertransformation der punkte wenn 124 TM vorliegt 
					if( (int)PArray.GetValue(nr,4) != 0 || (int)PArray.GetValue(nr,5) != 0 )
					{
						if( (int)PArray.GetValue(nr,5) != 0)
						{
							P = W124.transform( (int)PArray.GetValue(nr,5) , P);
						}
						if( (int)PArray.GetValue(nr,4) != 0 && (int)PArray.GetValue(nr,4) != ND)
						{
							P = W410.clip( (int)PArray.GetValue(nr,4) , P );
						}
					}//if((int)PArray.GetValue(nr,4) != 0 ... 

					// NU is applied before the ND clip, matching the order used for lines.
					if(ND != 0 || NU != 0)
					{
						if( NU != 0)
						{
							P = W124.transform(NU, P);
						}
						if( ND != 0)
						{
							P = W410.clip( ND , P );
						}
					}//if(ND != 0 ...

					// This maps to the screen with the shared XC, YC and MULTI, flipping y.
					P.set1(  ( P.x - StdMethoden.XC ) * StdMethoden.MULTI , ( StdMethoden.YC - P.y ) * StdMethoden.MULTI , P.z );
					XP = P.x;
					YP = P.y;
					ZP = P.z;

					//falls der punkt bereits gezeichnet wurde dann diesen verbinden
					if( first ) first = false;
					else g.DrawLine( anyPen , (int)X , (int)Y , (int)XP , (int)YP );
				}
			}
		}//spline
	}
}
