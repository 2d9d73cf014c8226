/*
 * Reads every record of type 108 from the fixed-width text str and stores, per entity, four
 * coefficients, a size value, a point, a pointer and a derived point, keyed by directory number.
 * The constructor sizes the arrays for anz entities and parses right away, so both queries work as
 * soon as the object exists. getEbene returns the derived point. Schnittpunkt finds where a
 * segment meets the stored plane and shortens or collapses the segment according to a mode flag.
 */
using System;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I108.
	/// </summary>
	public class I108
	{
		//Att_Arrays für die I108 Entitäten
		private Array KoefArray;
		private Punkt[] P;
		private Punkt[] PB;
		private int[] Z0Array;
		private int[] Z1Array;

		private int int108 = 0;
		private int Anzahl = 0;


		public I108( string str , string str2 , int anz )
		{
			//Konstruktor
			Anzahl = anz;

			// Columns 0 to 3 hold the coefficients A, B, C and D, and column 4 holds the size
			// value. Row 0 is unused, and entities fill rows 1 upward in file order.
			KoefArray = Array.CreateInstance(typeof(double),Anzahl+1,5);
			P = new Punkt[Anzahl+1];
			PB = new Punkt[Anzahl+1];
			Z0Array = new int[Anzahl+1];
			Z1Array = new int[Anzahl+1];

			I108_suchen(str , str2);
		}//I108


		//procedure getEbene
		//ergibt einen punkt der Ebene ( nur bei der erstellung von 116 entitäten nötig...)
		protected internal Punkt getEbene(int c)
		{
			Punkt P1 = new Punkt();
			int i;

			// With no entities, or when c matches no stored directory number, the default Punkt
			// comes back.
			if( Anzahl == 0) return P1;

			for( i = 1; i <= Anzahl; i++)
				if( c == Z0Array[i] ) break;

			if( i <= Anzahl ) return PB[i];
			else return P1;
		}//getEbene



		//funktionen zum Datenbank - aufbau

		//procedure I108_suchen : zum auffinden der I108 Entitäten aus der .igs datei
		private void I108_suchen( string str , string str2 )
		{
			string Entitaetnr;
			string Nummer = "";

			// Each record is 81 characters long. Its first four characters carry the type with its
			// delimiter, and characters 65 to 71 carry the seven-character number used as the key.
			for( int j = 0 , g = str.Length ; j < g ; j= j+81 )
			{
				Entitaetnr = str.Substring( j , 4 );
				if( Entitaetnr.Equals("108,") )
				{
					Nummer = str.Substring( j + 65 , 7 );
					I108_auslesen( StdMethoden.Zeile_auslesen(Nummer,str) , Nummer );
				}
			}
		}//I108_suchen


		//procedure I108_auslesen
		private void I108_auslesen( string Zeile , string Nummer )
		{
			int i = 0;
			string zahl = "";
			string A = "";
			string B = "";
			string C = "";
			string D = "";
			string X = "";
			string Y = "";
			string Z = "";
			string Z1 = "";
			string Groesse = "";
			double BA = 0;
			double BB = 0;
			double BC = 0;

			int108++;
			
			for( int j = 0 ; j < Zeile.Length ; j++ )
			{
				zahl = Zeile.Substring( j , 1 );
				// i counts the delimiters seen so far, so it is the index of the field the current
				// character belongs to. Field 0, the type number, is dropped.
				if( zahl.Equals(StdMethoden.ParDel) ) i++;
				else switch(i) 
					 {
						 case 1 : A = A + zahl;
							 break;
						 case 2 : B = B + zahl;
							 break; 
						 case 3 : C = C + zahl;
							 break; 
						 case 4 : D = D + zahl;
							 break; 
						 case 5 : Z1 = Z1 + zahl;
							 break; 
						 case 6 : X = X + zahl;
							 break; 
						 case 7 : Y = Y + zahl;
							 break; 
						 case 8 : Z = Z + zahl;
							 break; 
						 case 9 :
							 if( !(zahl.Equals(StdMethoden.RecDel)) ) Groesse = Groesse + zahl;
							 break;
					 }//switch
			}//for

			Z0Array[int108] = StdMethoden.to_int(Nummer);
			Z1Array[int108] = StdMethoden.to_int(Z1);
			
			//Vektoren und Koeffizientenarrays
			P[int108] = new Punkt( StdMethoden.Zahlberechnen(X) , StdMethoden.Zahlberechnen(Y) , StdMethoden.Zahlberechnen(Z) );
			KoefArray.SetValue( StdMethoden.Zahlberechnen(A) , int108 , 0 );
			KoefArray.SetValue( StdMethoden.Zahlberechnen(B) , int108 , 1 );
			KoefArray.SetValue( StdMethoden.Zahlberechnen(C) , int108 , 2 );
			KoefArray.SetValue( StdMethoden.Zahlberechnen(D) , int108 , 3 );
			KoefArray.SetValue( StdMethoden.Zahlberechnen(Groesse) , int108 , 4 );
			
			// Each derived coordinate is D divided by the matching nonzero coefficient, or 0 when
			// that coefficient is 0. With A=2, B=0, C=4 and D=8, PB becomes (4, 0, 2).
			if( (double)KoefArray.GetValue( int108 , 0 ) != 0 ) BA = (double)KoefArray.GetValue( int108 , 3 ) / (double)KoefArray.GetValue( int108 , 0 );
			if( (double)KoefArray.GetValue( int108 , 1 ) != 0 ) BB = (double)KoefArray.GetValue( int108 , 3 ) / (double)KoefArray.GetValue( int108 , 1 );
			if( (double)KoefArray.GetValue( int108 , 2 ) != 0 ) BC = (double)KoefArray.GetValue( int108 , 3 ) / (double)KoefArray.GetValue( int108 , 2 );

			PB[int108] = new Punkt( BA , BB , BC );
		}//I108_auslesen


		/// <summary>
		/// Changes the caller's array in place and returns it. If c is not a stored directory
		/// number, the points stay as they are.
		/// </summary>
		protected internal Punkt[] Schnittpunkt( Punkt[] P , int c , int i)
		{

			int j = 1;

			for( ; j <= Anzahl ; j++ )
			{
				if( c == Z0Array[j] ) break;
			}

			if( j <= Anzahl )
			{
				// S1 is the t at which P[0] + t*PP makes a*x + b*y + c*z + d zero. With
				// P[0]=(0,0,0), P[1]=(0,0,10), a=b=0, c=1 and d=-5, t = 5/10 = 0.5, so the points
				// meet at (0,0,5).
				Punkt PP = new Punkt( P[1].x-P[0].x , P[1].y-P[0].y , P[1].z-P[0].z );

				//----------------------- Gleichung -----------------------//
				//																		//
				// a * ( Px + PPx * t ) + b * ( Py + PPy * t ) + c * ( Pz + PPz * t ) + d
				// ----------------------------------------------------------------- = t
				//         ( a * PPx + b * PPy + c * PPz )	
				double S1 = -( (double)KoefArray.GetValue(j,0)*P[0].x + (double)KoefArray.GetValue(j,1)*P[0].y + (double)KoefArray.GetValue(j,2)*P[0].z + (double)KoefArray.GetValue(j,3) ) 
							/ ( (double)KoefArray.GetValue(j,0)*PP.x + (double)KoefArray.GetValue(j,1)*PP.y + (double)KoefArray.GetValue(j,2)*PP.z );
				
				//i: ( 0 = normal ; 1 = nach vorn clipping ; 2 = nach hinten clipping ; 3 = clip an Ebene )

				//-----------------------------------------------------KONSTRUKTION cut---------------------------------------------
				if ( ((i == 0) || (i == 3)) && (S1 >= 0) && (S1 <= 1) ) {

					// Modes 0 and 3 keep the part from the meeting point to P[1] by moving the
					// start there.
					Punkt PS1 = new Punkt( S1 * PP.x + P[0].x , S1 * PP.y + P[0].y , S1 * PP.z + P[0].z );

					P[0] = PS1;
				}

				if( ((i == 0) || (i == 3)) && (S1 > 1) )
				{
					// When the meeting point lies past P[1], both points become the default Punkt
					// and the segment collapses.
					Punkt PA = new Punkt();

					P[0] = PA;
					P[1] = PA;
				}
				//-----------------------------------------------------KONSTRUKTION clip1---------------------------------------------
				if( ((i == 1) || (i == 2)) && (S1 >= 0) && (S1 <= 1) )
				{
					// Modes 1 and 2 keep the part from P[0] to the meeting point by moving the end
					// there.
					Punkt PS2 = new Punkt( S1 * PP.x + P[0].x , S1 * PP.y + P[0].y , S1 * PP.z + P[0].z );

					P[1] = PS2;
				}

				if( ((i == 1) || (i == 2)) && (S1 < 0) )
				{
					// When the meeting point lies before P[0], the segment collapses the same way.
					Punkt PE = new Punkt();

					P[0] = PE;
					P[1] = PE;
				}
			}
			return P;
		}//SChnittpunkt

	}
}
