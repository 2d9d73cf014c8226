using System;
using System.Drawing;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I100 (Kreisbogen).
	/// </summary>
	public class I100
	{
		//Att_Arrays für die I100 Entitäten
		// Columns 0 to 3 hold the screen rectangle of the full circle (x, y, width, height),
		// 4 colour, 5 line font, 6 weight, 7 blank status and 8 the directory number.
		private Array KoordArray;
		// Column 0 holds the start angle and column 1 the sweep angle in degrees, as DrawArc and
		// FillPie take them: measured from the screen x axis with screen y pointing down, so a
		// positive sweep turns clockwise on the screen.
		private Array WinkelArray;

		//I100 -> Punkte
		/// <summary>
		/// PM centre, PA start, PE end and PZ a point a quarter of the way along the arc, in model
		/// coordinates after transformation. PZ tells which way the arc turns once a transform has
		/// mirrored it or turned its plane over.
		/// </summary>
		private Punkt[] PM;
		private Punkt[] PA;
		private Punkt[] PE;
		private Punkt[] PZ;

		private I124 W124;
		private I410 W410;
		private I102 W102;
		private I228 W228;
		private I230 W230;
		private I308 W308;

		private int int100 = 0;
		private int Anzahl = 0;

		private System.Drawing.Pen anyPen;

		public I100( string str , string str2 , int anz , I124 B124 , I410 B410 , I102 B102 , I228 B228 , I230 B230 , I308 B308)
		{
			//Konstruktor
			Anzahl = anz;

			W124 = B124;
			W410 = B410;
			W102 = B102;
			W228 = B228;
			W230 = B230;
			W308 = B308;

			//Att_Arrays
			KoordArray = Array.CreateInstance(typeof(int),Anzahl+1,9);
			WinkelArray = Array.CreateInstance(typeof(double),Anzahl+1,2);
			PM = new Punkt[Anzahl+1];
			PA = new Punkt[Anzahl+1];
			PE = new Punkt[Anzahl+1];
			PZ = new Punkt[Anzahl+1];

			// The screen conversion runs last and uses XC, YC and MULTI, which Malen has set
			// before this constructor.
			I100_suchen(str , str2);
			I100_koord_umw();
		}//I100

		//procedure draw100 : zum zeichnen der I100 Entitäten
		protected internal void draw100( System.Drawing.Graphics g , I304 W304 , I314 W314)
		{
			if( Anzahl != 0 )
			{
				for( int c = 1 ; c<= Anzahl ; c++ )
				{
					// An arc smaller than one pixel has an empty rectangle, which DrawArc rejects.
					if(KoordArray.GetValue(c,7).Equals(0) && (int)KoordArray.GetValue(c,3) > 0 )
					{
						anyPen	= StdMethoden.setPattern( (int)KoordArray.GetValue(c,5) , (float)( ( (int)KoordArray.GetValue(c,6) )*StdMethoden.LWF ) , W304 );
						anyPen.Color = StdMethoden.setFarbe( (int)KoordArray.GetValue(c,4) , W314 );
						g.DrawArc(anyPen , (int)KoordArray.GetValue(c,0) , (int)KoordArray.GetValue(c,1) , (int)KoordArray.GetValue(c,2) , (int)KoordArray.GetValue(c,3) , (float)(double)WinkelArray.GetValue(c,0) , (float)(double)WinkelArray.GetValue(c,1) );
					}
				}
			}
		}//draw100

		/// <summary>
		/// Returns {x, y, width, height, start angle, sweep angle} of the arc with directory number
		/// c in screen units, as FillPie takes them. When c is no 100 entity all six values are 0,
		/// so the height at index 3 is 0.
		/// </summary>
		protected internal int[] getKoordinaten100(int c)
		{
			int[] Rueckgabe = new int[6];

			for( int j = 1 ; j <= Anzahl ; j++ )
			{
				if( (int)KoordArray.GetValue(j,8) == c )
				{
					Rueckgabe[0] = (int)KoordArray.GetValue(j,0);
					Rueckgabe[1] = (int)KoordArray.GetValue(j,1);
					Rueckgabe[2] = (int)KoordArray.GetValue(j,2);
					Rueckgabe[3] = (int)KoordArray.GetValue(j,3);
					Rueckgabe[4] = (int)Math.Round( (double)WinkelArray.GetValue(j,0) );
					Rueckgabe[5] = (int)Math.Round( (double)WinkelArray.GetValue(j,1) );
					break;
				}
			}
			return Rueckgabe;
		}//getKoordinaten100

		//funktionen zum Datenbank - aufbau
		//procedure I100_suchen : zum auffinden der I100 Entitäten aus der .igs datei
		private void I100_suchen( string str , string str2)
		{
			string Entitaetnr;
			string Nummer = "";

			// Records are 81 characters; the directory number is at offset 65.
			for( int j = 0 , g = str.Length ; j < g ; j= j+81)
			{
				Entitaetnr = str.Substring( j , 4 );
				if( Entitaetnr.Equals("100,") )
				{
					Nummer = str.Substring( j + 65 , 7 );
					linie( StdMethoden.Zeile_auslesen(Nummer,str) , Nummer , str2 );
				}
			}
		}//I100_suchen

		//procedure linie; i100_auslesen
		// Parameters: ZT, X1, Y1 (centre), X2, Y2 (start), X3, Y3 (end), all in the definition
		// plane z = ZT; the arc runs counter-clockwise from start to end.
		private void linie( string Zeile , string Nummer , string str2)
		{
			int i = 0;
			string zahl = "";
			string ZT = "";
			string X1 = "";
			string Y1 = "";
			string X2 = "";
			string Y2 = "";
			string X3 = "";
			string Y3 = "";

			// Pre-increment keeps index 0 unused.
			int100++;

			for( int j = 0 ; j < Zeile.Length ; j++ )
			{
				zahl = Zeile.Substring( j , 1 );
				if( zahl.Equals(StdMethoden.ParDel) ) i++;
				else switch(i)
					 {
						 case 1 : ZT = ZT + zahl;
									 break;
						 case 2 : X1 = X1 + zahl;
									 break;
						 case 3 : Y1 = Y1 + zahl;
									 break;
						 case 4 : X2 = X2 + zahl;
									 break;
						 case 5 : Y2 = Y2 + zahl;
									 break;
						 case 6 : X3 = X3 + zahl;
									 break;
						 case 7 :
							 if( !(zahl.Equals(StdMethoden.RecDel)) ) Y3 = Y3 + zahl;
							 break;
					 }//switch
			}//for

			double z = StdMethoden.Zahlberechnen(ZT);
			PM[int100] = new Punkt( StdMethoden.Zahlberechnen(X1) , StdMethoden.Zahlberechnen(Y1) , z );
			PA[int100] = new Punkt( StdMethoden.Zahlberechnen(X2) , StdMethoden.Zahlberechnen(Y2) , z );
			PE[int100] = new Punkt( StdMethoden.Zahlberechnen(X3) , StdMethoden.Zahlberechnen(Y3) , z );

			// Sweep in the definition plane, counter-clockwise from start to end; equal start and
			// end give a full turn. Example: start angle 0 and end angle 90 degrees give a quarter
			// turn, and PZ lies at 22.5 degrees.
			double radius = Math.Sqrt( (PA[int100].x-PM[int100].x)*(PA[int100].x-PM[int100].x) + (PA[int100].y-PM[int100].y)*(PA[int100].y-PM[int100].y) );
			double anfang = Math.Atan2( PA[int100].y-PM[int100].y , PA[int100].x-PM[int100].x );
			double bogen = Math.Atan2( PE[int100].y-PM[int100].y , PE[int100].x-PM[int100].x ) - anfang;
			if( bogen <= 0 ) bogen = bogen + 2*Math.PI;
			PZ[int100] = new Punkt( PM[int100].x + radius*Math.Cos(anfang + bogen/4) , PM[int100].y + radius*Math.Sin(anfang + bogen/4) , z );

			//Bilden des Darstellungsparameter Arrays
			int[] DarstAtt = StdMethoden.Darstellungsparameter(Nummer , str2 );

			KoordArray.SetValue( DarstAtt[0] , int100 , 4 );
			KoordArray.SetValue( DarstAtt[1] , int100 , 5 );
			KoordArray.SetValue( DarstAtt[2] , int100 , 6 );
			KoordArray.SetValue( DarstAtt[7] , int100 , 7 );
			KoordArray.SetValue( StdMethoden.to_int(Nummer) , int100 , 8);

			//Auffinden und erstellen der einzelnen Transfomatonsmatritzen
			int ND = 0;
			int NU = 0;

			double[] T = new double[] { -1 , 0 , 0 , 0 , 0 , 0 , 1 } ;
			bool Abbruch = false;
			int[] TMA;

			//Matritzen wird nur erstellt wenn I100 auch ein TF_Pointer zugewiesen ist
			if(DarstAtt[8] == 1 || DarstAtt[8] == 3)
			{
				// Subfigure instance: T[0] is applied before the offset T[3..5] and T[1] after it,
				// T[2] is the view. A first value of -1 means no 308 data.
				T = W308.getTransDE308( (int)KoordArray.GetValue(int100 , 8) );
				if( T[2] > 0 && T[0] > -1 ) ND = (int)T[2];

				// The sectioned area, then the symbol, then the composite curve: a lookup runs
				// only while the ones before it found neither view nor transform.
				if(!Abbruch)
				{
					TMA = W230.getParameterDE230( (int) KoordArray.GetValue(int100 , 8) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
					if(TMA[0] > 0 || TMA[1] > 0) Abbruch = true;
				}

				if(!Abbruch)
				{
					TMA = W228.getParameterGE( (int) KoordArray.GetValue(int100 , 8) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
					if(TMA[0] > 0 || TMA[1] > 0) Abbruch = true;
				}

				if(!Abbruch)
				{
					TMA = W102.getParameterDE102( (int) KoordArray.GetValue(int100 , 8) );
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
				}
			}

			// Every point of the arc goes through the same transforms and clips.
			PM[int100] = umwandeln( PM[int100] , T , DarstAtt , ND , NU );
			PA[int100] = umwandeln( PA[int100] , T , DarstAtt , ND , NU );
			PE[int100] = umwandeln( PE[int100] , T , DarstAtt , ND , NU );
			PZ[int100] = umwandeln( PZ[int100] , T , DarstAtt , ND , NU );
		}//linie

		/// <summary>
		/// Applies to P, in the order I110.linie uses for its end points: the subfigure transform
		/// and offset from T, the entity's own transform and view clip (skipped when it is ND), then
		/// the looked-up transform NU and view ND.
		/// </summary>
		private Punkt umwandeln( Punkt P , double[] T , int[] DarstAtt , int ND , int NU )
		{
			if(T[0] > -1)
			{
				if( T[0] > 0 ) P = W124.transform( (int)T[0] , P );
				P.add2( T[3] , T[4] , T[5] );
				if( T[1] > 0 ) P = W124.transform( (int)T[1] , P );
			}

			//vortransformation der Punkte ueber die Transformationsmatritzen
			if( DarstAtt[3] != 0 || DarstAtt[4] != 0)
			{
				if( DarstAtt[4] != 0) P = W124.transform(DarstAtt[4] , P );
				if( DarstAtt[3] != 0 && DarstAtt[3] != ND) P = W410.clip( DarstAtt[3] , P );
			}

			if(ND != 0 || NU != 0)
			{
				if( NU != 0) P = W124.transform(NU , P );
				if( ND != 0) P = W410.clip( ND , P );
			}
			return P;
		}//umwandeln

		//Ermittlung und Speicherung der Rechtecke und Winkel in Bildschirmkoordinaten
		private void I100_koord_umw()
		{
			for( int j = 1 ; j <= Anzahl ; j++ )
			{
				// Same mapping as the other classes: x' = (x - XC) * MULTI, y' = (YC - y) * MULTI.
				double mx = ( PM[j].x - StdMethoden.XC ) * StdMethoden.MULTI;
				double my = ( StdMethoden.YC - PM[j].y ) * StdMethoden.MULTI;
				double ax = ( PA[j].x - StdMethoden.XC ) * StdMethoden.MULTI;
				double ay = ( StdMethoden.YC - PA[j].y ) * StdMethoden.MULTI;
				double ex = ( PE[j].x - StdMethoden.XC ) * StdMethoden.MULTI;
				double ey = ( StdMethoden.YC - PE[j].y ) * StdMethoden.MULTI;
				double zx = ( PZ[j].x - StdMethoden.XC ) * StdMethoden.MULTI;
				double zy = ( StdMethoden.YC - PZ[j].y ) * StdMethoden.MULTI;

				double radius = Math.Sqrt( (ax-mx)*(ax-mx) + (ay-my)*(ay-my) );

				KoordArray.SetValue( (int)( mx - radius ) , j , 0 );
				KoordArray.SetValue( (int)( my - radius ) , j , 1 );
				KoordArray.SetValue( (int)( 2*radius ) , j , 2 );
				KoordArray.SetValue( (int)( 2*radius ) , j , 3 );

				// Angles on the screen, where y points down: atan2 of the screen offsets gives the
				// clockwise angle DrawArc expects. Example: a model start point straight above the
				// centre has screen offset (0, -r) and angle -90.
				double anfang = Math.Atan2( ay-my , ax-mx ) * 180 / Math.PI;
				double bogen = Math.Atan2( ey-my , ex-mx ) * 180 / Math.PI - anfang;

				// The cross product of the start and quarter point offsets is positive when the arc
				// turns clockwise on the screen. Without a mirroring transform a counter-clockwise
				// model arc turns anticlockwise on the screen and gets a negative sweep.
				bool imUhrzeigersinn = ( (ax-mx)*(zy-my) - (ay-my)*(zx-mx) ) > 0;

				// Equal start and end points give a difference of exactly 0 and so a full turn.
				if( imUhrzeigersinn )
				{
					if( bogen <= 0 ) bogen = bogen + 360;
				}
				else if( bogen >= 0 ) bogen = bogen - 360;

				WinkelArray.SetValue( anfang , j , 0 );
				WinkelArray.SetValue( bogen , j , 1 );
			}
		}//I100_koord_umw
	}
}
