/*
 * Reads every record of type 124 whose directory attribute at index 5 is 0 or 1, and stores its
 * 3x3 matrix, its translation and a follow-on matrix pointer, keyed by directory number. Entity
 * classes pass transform a point and a matrix number. transform applies the matching matrix and
 * then, one time, the matrix that matrix points to.
 */
using System;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I124.
	/// </summary>
	public class I124
	{
		//Att_Arrays für die I124 Entitäten
		private Array RArray;
		/// <summary>
		/// Translation added to the x, y and z results of each matrix.
		/// </summary>
		private double[] T0Array;
		private double[] T1Array;
		private double[] T2Array;
		private int[] N0Array;
		/// <summary>
		/// Pointer to a second matrix that is applied after this one; 0 means none.
		/// </summary>
		private int[] N1Array;

		private int int124 = 0;
		private int Anzahl = 0;
		/// <summary>
		/// Recursion guard: 0 outside a chained call and 1 while transform applies a follow-on
		/// matrix.
		/// </summary>
		private int abfrage = 0;

		
		public I124( string str , string str2 , int anz)
		{
			//Konstruktor
			Anzahl = anz;
			//Att_Arrays
			RArray = Array.CreateInstance(typeof(double),Anzahl+1,9);
			T0Array = new double[Anzahl+1];
			T1Array = new double[Anzahl+1];
			T2Array = new double[Anzahl+1];
			N0Array = new int[Anzahl+1];
			N1Array = new int[Anzahl+1];

			I124_suchen(str , str2);
		}//I124

		//procdure Transform
		//transformation der Punkte X, Y und Z für die jeweils auftretende Entität
		protected internal Punkt transform(int c , Punkt P)
		{
			if( Anzahl == 0 ) return P;

			Punkt PR = new Punkt();
			int i = 1;

			// Linear search by directory number. An unknown c, or Anzahl of 0, returns P itself
			// unchanged.
			for( ; i <= Anzahl ; i++)
				if( c == N0Array[i] ) break;
			
			if(i <= Anzahl)
			{
				// The matrix is stored row by row, with RArray columns 0-2, 3-5 and 6-8 as its
				// rows, and the lower bound is 0. With the identity matrix, translation (1, 2, 3)
				// and P=(5, 5, 5), PR is (6, 7, 8).
				PR.set1( (double)RArray.GetValue(i,RArray.GetLowerBound(1)) * P.x + (double)RArray.GetValue(i,RArray.GetLowerBound(1)+1)*P.y + (double)RArray.GetValue(i,RArray.GetLowerBound(1)+2)*P.z + T0Array[i],
						 (double)RArray.GetValue(i,RArray.GetLowerBound(1)+3) * P.x + (double)RArray.GetValue(i,RArray.GetLowerBound(1)+4)*P.y + (double)RArray.GetValue(i,RArray.GetLowerBound(1)+5)*P.z + T1Array[i],
						 (double)RArray.GetValue(i,RArray.GetLowerBound(1)+6) * P.x + (double)RArray.GetValue(i,RArray.GetLowerBound(1)+7)*P.y + (double)RArray.GetValue(i,RArray.GetLowerBound(1)+8)*P.z + T2Array[i]);


				// Only one level is followed. The nested call sees abfrage as 1 and skips its own
				// pointer, and abfrage is reset to 0 afterwards either way.
				if( (N1Array[i] != 0) && (abfrage == 0) )
				{
					abfrage++;
					PR = transform( N1Array[i] , PR );
					abfrage = 0;
				}
				else abfrage = 0;

				return PR;
			}
			else return P;
		}//transform


		//Funktionen zum Datenbankaufbau
		//procedure I124_suchen : zum auffinden der I124 Entitäten aus der .igs datei
		private void I124_suchen(string str , string str2 )
		{
			string Entitaetnr;
			string Nummer = "";

			for( int j = 0 , g = str.Length ; j < g ; j = j+81)
			{
				Entitaetnr = str.Substring( j , 4 );
				if( Entitaetnr.Equals("124,") )
				{
					Nummer = str.Substring( j + 65 , 7);
					int[] DarstAtt = StdMethoden.Darstellungsparameter(Nummer , str2 );
					
					// Skipped records are not counted, so only the rows up to the number of
					// accepted entities get filled.
					if(DarstAtt[5] == 1 || DarstAtt[5] == 0 )
						I124_auslesen( StdMethoden.Zeile_auslesen(Nummer , str) , Nummer , str2 );
				}
			}
		}//procedure I124_suchen


		//procedure I124_auslesen
		//einlesen der Zeilendaten
		private void I124_auslesen( string Zeile , string Nummer , string str2 )
		{
			int i = 0;
			string zahl = "";
			string R11 = "";
			string R12 = "";
			string R13 = "";
			string T0 = "";
			string R21 = "";
			string R22 = "";
			string R23 = "";
			string T1 = "";
			string R31 = "";
			string R32 = "";
			string R33 = "";
			string T2 = "";

			int124++;
			for( int j = 0 ; j < Zeile.Length ; j++ )
			{
				zahl = Zeile.Substring( j , 1 );
				// Fields 1 to 12 come in the order R11 R12 R13 T0, R21 R22 R23 T1, R31 R32 R33 T2.
				// Field 0, the type, is dropped.
				if( zahl.Equals(StdMethoden.ParDel) ) i++;
				else switch(i)
					 {
						 case 1 : R11 = R11 + zahl;
									 break;
						 case 2 : R12 = R12 + zahl;
									 break; 
						 case 3 : R13 = R13 + zahl;
									 break; 
						 case 4 : T0 = T0 + zahl;
									 break;
						 case 5 : R21 = R21 + zahl;
									 break; 
						 case 6 : R22 = R22 + zahl;
									 break; 
						 case 7 : R23 = R23 + zahl;
									 break; 
						 case 8 : T1 = T1 + zahl;
									 break;
						 case 9 : R31 = R31 + zahl;
									 break; 
						 case 10 : R32 = R32 + zahl;
									 break; 
						 case 11 : R33 = R33 + zahl;
									 break; 
						 case 12 :
							 if( !(zahl.Equals(StdMethoden.RecDel)) ) T2 = T2 + zahl;
							 break;
					 }//switch
			}//for

			//erstellung der ermittelten wert in den dafür vorgesehen Arrays
			N0Array[int124] = StdMethoden.to_int(Nummer);
			RArray.SetValue( StdMethoden.Zahlberechnen(R11) , int124 , 0 );
			RArray.SetValue( StdMethoden.Zahlberechnen(R12) , int124 , 1 );
			RArray.SetValue( StdMethoden.Zahlberechnen(R13) , int124 , 2 );
			T0Array[int124] = StdMethoden.Zahlberechnen(T0);
			RArray.SetValue( StdMethoden.Zahlberechnen(R21) , int124 , 3 );
			RArray.SetValue( StdMethoden.Zahlberechnen(R22) , int124 , 4 );
			RArray.SetValue( StdMethoden.Zahlberechnen(R23) , int124 , 5 );
			T1Array[int124] = StdMethoden.Zahlberechnen(T1);
			RArray.SetValue( StdMethoden.Zahlberechnen(R31) , int124 , 6 );
			RArray.SetValue( StdMethoden.Zahlberechnen(R32) , int124 , 7 );
			RArray.SetValue( StdMethoden.Zahlberechnen(R33) , int124 , 8 );
			T2Array[int124] = StdMethoden.Zahlberechnen(T2);

			int[] DarstAtt = StdMethoden.Darstellungsparameter(Nummer , str2 );
			// The directory entry's matrix pointer at index 4 becomes the follow-on matrix that
			// transform applies next.
			N1Array[int124] = DarstAtt[4];
		}//procedure I124_auslesen
	}
}
