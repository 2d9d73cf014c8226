using System;

namespace IgesViewer
{
    public class I102
    {
        private int[] NArray;
        private Array LArray;
        private Array PArray;
        private int int102 = 0;
        private int Anzahl = 0;
        private int Groesse = 0;

        /// <summary>
        /// anz and groesse come from the caller: the number of 102 entries and the largest
        /// constituent count N, which size the rows and the columns of LArray.
        /// </summary>
        public I102( string str, string str2, int anz, int groesse )
        {
            Anzahl = anz;
            Groesse = groesse;

            // Rows are indexed from 1 to Anzahl; NArray holds N, LArray columns 0 to N-1 the
            // constituent pointers and PArray the display values of each composite curve.
            NArray = new int[ Anzahl + 1 ];
            LArray = Array.CreateInstance( typeof( int ), Anzahl + 1, Groesse + 1 );
            PArray = Array.CreateInstance( typeof( int ), Anzahl + 1, 7 );
            I102_suchen( str, str2 );
        }
        /// <summary>
        /// Returns view and transform of the composite curve that lists c among its constituents;
        /// a miss returns {0, 0}. The last matching row wins.
        /// </summary>
        protected internal int[] getParameterDE102( int c )
        {
            int[] Rueckgabe = new int[2];
            int i, j, k ;

            i = 0;

            //Falls das IGES File ein oder mehrere 102-Entities beinhaltet kann weiter 
            //bearbeitet werden
            if (Anzahl > 0)
            {
                for (j = 1; j <= Anzahl; j++)
                {
                    //Die Bestandteile der Zeile nach der Entity Nummer durchsuchen
                    for (k = 0; k < NArray[j]; k++)
                    {
                        if (c == (int)LArray.GetValue(j, k))
                        {
                            i = j;
                            break;
                        }
                    }
                }

                if (i > 0)
                {
                    //Die Parameter für die Darstellung werden in ein Array geschrieben
                    Rueckgabe[0] = (int)PArray.GetValue(i, 5);
                    Rueckgabe[1] = (int)PArray.GetValue(i, 6);
                }
            }

            return Rueckgabe ;
        }
        private void I102_suchen( string str, string str2 ) 
        {
            string Entitaetnr;
            string Zeile = "" ;
            string Nummer = "" ;
            int N = 0;

            for (int i = 0, j = str.Length; i < j; i += 81 )
            {
                Entitaetnr = str.Substring( i, 4 );

                if ( Entitaetnr.Equals( "102," ) )
                {
                    // Columns 66 to 72 of the line hold the pointer that Zeile_auslesen uses to
                    // fetch the full record.
                    Nummer = str.Substring( i + 65, 7 );
                    Zeile = StdMethoden.Zeile_auslesen( Nummer, str );
                    // Field 1 is the number of constituents N.
                    N = StdMethoden.Zahl_auslesen( Zeile, 1 );
                    I102_auslesen( str2, Zeile, Nummer, N );
                }
            }
        }
        private void I102_auslesen( string str2, string Zeile, string Nummer, int N )
        {
            string zahl = "";
            string[] DE = new string[ N ];
            int i = 0;

            // Pre-increment keeps row 0 unused.
            int102++;

            // Field 1 is N, fields 2 to N+1 the constituent pointers.
            for ( int j = 0; j < Zeile.Length; j++ )
            {
                zahl = Zeile.Substring( j, 1 );
                if ( zahl.Equals( StdMethoden.ParDel ) ) i++;
                else if ( i >= 2 && i <= N + 1 && !zahl.Equals( StdMethoden.RecDel ) )
                    DE[ i - 2 ] = DE[ i - 2 ] + zahl;
            }

            NArray[ int102 ] = N;
            for ( int k = 0; k < N; k++ )
            {
                LArray.SetValue( StdMethoden.to_int( DE[ k ] ), int102, k );
            }

            //Darstellungsparameter aus dem Directory
            int[] A = StdMethoden.Darstellungsparameter( Nummer, str2 );
            PArray.SetValue( A[0], int102, 0 );
            PArray.SetValue( A[1], int102, 1 );
            PArray.SetValue( A[2], int102, 2 );
            PArray.SetValue( A[7], int102, 3 );
            PArray.SetValue( A[5], int102, 4 );
            PArray.SetValue( A[3], int102, 5 );
            PArray.SetValue( A[4], int102, 6 );
        }
    }
}
