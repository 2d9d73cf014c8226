using System;
using System.Windows.Forms;

namespace IgesViewer
{
    public partial class I228
    {
        private int[] NArray;
        private Array AArray;
        private Array LArray;
        private Array PArray;
        private int int228 = 0;
        private int Anzahl = 0;
        private int Groesse = 0;
        private int LGroesse = 0;

        /// <summary>
        /// Counting must come first: it sizes the arrays that the search step then fills, so
        /// swapping the two calls would leave them null.
        /// </summary>
        public I228( string str, string str2 )
        {
            I228_anzahl( str );
            I228_suchen( str, str2 );
        }
        protected internal int[] getParameter212( int c )
        {
            int[] Rueckgabe = new int[2];
            int i ;

            i = 1;

            //Falls das IGES File ein oder mehrere 228-Entities beinhaltet kann weiter 
            //bearbeitet werden
            if (Anzahl > 0)
            {
                //Die entsprechende Zeile nach der Entity Nummer in der IGES-Datei suchen
                while (i <= Anzahl && c != NArray[i])
                {
                    i++;
                }

                // i past Anzahl means no match; the caller then gets {0, 0}, the same as when the
                // file has no 228 entries.
                if (i <= Anzahl)
                {
                    //Ist die Entity Nummer gefunden, so werden die Parameter für die Darstellung
                    //in ein Array geschrieben.
                    Rueckgabe[0] = (int)PArray.GetValue(i, 5);
                    Rueckgabe[1] = (int)PArray.GetValue(i, 6);
                }
            }

            return Rueckgabe ;
        }
        /// <summary>
        /// Finds the first row whose LArray holds c in any column; a miss returns {0, 0}.
        /// </summary>
        protected internal int[] getParameter214(int c)
        {
            int[] Rueckgabe = new int[2];
            int i, j, k ;

            i = 0;

            //Falls das IGES File ein oder mehrere 228-Entities beinhaltet kann weiter 
            //bearbeitet werden
            if (Anzahl > 0)
            {
                //Die FormMaske228 Zeilen der Reihe nach durchsuchen
                for (j = 1; j <= Anzahl; j++)
                {
                    // The break only leaves the column loop, so the row loop goes on and a later
                    // matching row overwrites i: the last match wins.
                    for (k = 0; k < LGroesse; k++)
                    {
                        //Ist die zu suchende Entity Nummer in einer Zeile gefunden, so wird die 
                        //entsprechende Zeile weiter verarbeitet ...
                        if (c == (int)LArray.GetValue(j, k))
                        {
                            i = j;
                            break;
                        }
                    }
                }

                // i stays 0 when nothing matched, because row 0 is never a valid entry.
                if (i > 0)
                {
                    //... und die Parameter für die Darstellung in ein Array geschrieben.                    
                    Rueckgabe[0] = (int)PArray.GetValue(i, 5);
                    Rueckgabe[1] = (int)PArray.GetValue(i, 6);
                }
            }

            return Rueckgabe ;
        }
        /// <summary>
        /// Same search as getParameter214, but over AArray with width Groesse; the last matching
        /// row wins here too.
        /// </summary>
        protected internal int[] getParameterGE(int c)
        {
            int[] Rueckgabe = new int[2];
            int i, j, k ;

            i = 0;

            //Falls das IGES File ein oder mehrere 228-Entities beinhaltet kann weiter 
            //bearbeitet werden
            if (Anzahl > 0)
            {
                //Die FormMaske228 Zeilen der Reihe nach durchsuchen
                for (j = 1; j <= Anzahl; j++)
                {
                    for (k = 0; k < Groesse; k++)
                    {
                        //Falls die zu suchende Entity Nummer in einer dieser (Zeile) gefunden
                        //wird, so wird vorerst die Entsprechende Zeile weiter verarbeitet
                        if (c == (int)AArray.GetValue(j, k))
                        {
                            i = j;
                            break;
                        }
                    }
                }

                if (i > 0)
                {
                    //Die ausgelesenen Parameter werden in ein Array geschrieben, als Methode
                    //"zurückgegeben" und eigenständig in den Variablen gespeichert
                    Rueckgabe[0] = (int)PArray.GetValue(i, 5);
                    Rueckgabe[1] = (int)PArray.GetValue(i, 6);
                }
            }

            return Rueckgabe ;
        }       
        private void I228_anzahl( string str ) 
        {
            string a;
            string Zeile = "";
            int b = 0;
            int c = 0;

            //Je nach Anzahl der FormMaske228-Entities werden entsprechend viele Zeilen
            //eingeteilt, in denen sie platz finden
            for (int i = 0, j = str.Length; i < j; i += 81 )
            {
                // Substring throws if the text ends with a shorter last line, so the input length
                // must be a multiple of 81.
                a = str.Substring( i, 4 ) ;

                if ( a.Equals( "228," ) )
                {
                    // The counts come from the full record, whose lists can run past the first
                    // line.
                    Zeile = StdMethoden.Zeile_auslesen( str.Substring( i + 65, 7 ), str );
                    b = StdMethoden.Zahl_auslesen( Zeile, 2 );
                    // The second count sits after the b values of the first list, so its position
                    // is 3 + b; with b = 4, field 7 is read.
                    c = StdMethoden.Zahl_auslesen( Zeile, 3 + b );
                    Anzahl++;

                    // Both widths track the largest entry in the file; every row gets that width
                    // and shorter lists leave zeros after their values.
                    if ( b > Groesse )
                    {
                        Groesse = b;
                    }

                    if ( c > LGroesse )
                    {
                        LGroesse = c; 
                    }
                }
            }

            // Each array gets one extra row and column so that rows can be indexed from 1 to
            // Anzahl; with 3 entries, rows 0 to 3.
            NArray = new int[ Anzahl + 1 ];
            AArray = Array.CreateInstance( typeof( int ), Anzahl + 1, Groesse + 1 ); 
            LArray = Array.CreateInstance( typeof( int ), Anzahl + 1, LGroesse + 1 );
            PArray = Array.CreateInstance( typeof( int ), Anzahl + 1, 7 );
        }
        private void I228_suchen( string str, string str2 ) 
        {
            string a;
            string Zeile = "" ;
            string Nummer = "" ;
            int b = 0;
            int c = 0;

            for (int i = 0, j = str.Length; i < j; i += 81 )
            {
                a = str.Substring( i, 4 );

                if ( a.Equals( "228," ) )
                {
                    // Columns 66 to 72 of the line hold the pointer that Zeile_auslesen uses to
                    // fetch the full record.
                    Nummer = str.Substring( i + 65, 7 );
                    Zeile = StdMethoden.Zeile_auslesen( Nummer, str );
                    // As in the counting pass, the counts come from the full record, which can run
                    // past the first 64 columns.
                    b = StdMethoden.Zahl_auslesen( Zeile, 2 );
                    c = StdMethoden.Zahl_auslesen( Zeile, 3 + b );
                    //Die jeweilige Zeile wird an eine sich aus dem auszulesenden Wert ergebene
                    //Stelle des Objekts 'Wert228' weiter gegeben (Methode).
                    I228_auslesen( str2, Zeile, Nummer, b, c );
                }
            }
        }
        private void I228_auslesen( string str2, string Zeile, string Nummer, int b, int c )
        {
            string d = "";
            string DENOTE = "";
            string[] GEOM = new string[ b ];
            string[] LEAD = new string[ c ];
            int i = 0;

            // Pre-increment keeps row 0 unused.
            int228++;

            // Field 1 is the note, 2 the count b, 3 to 2+b the geometry, 3+b the count c and
            // 4+b to 3+b+c the leaders.
            for ( int j = 0; j < Zeile.Length; j++ )
            {
                d = Zeile.Substring( j, 1 );
                if ( d.Equals( StdMethoden.ParDel ) ) i++;
                else if ( !d.Equals( StdMethoden.RecDel ) )
                {
                    if ( i == 1 )
                        DENOTE = DENOTE + d;
                    else if ( i >= 3 && i <= 2 + b )
                        GEOM[ i - 3 ] = GEOM[ i - 3 ] + d;
                    else if ( i >= 4 + b && i <= 3 + b + c )
                        LEAD[ i - 4 - b ] = LEAD[ i - 4 - b ] + d;
                }
            }

            NArray[ int228 ] = StdMethoden.to_int( DENOTE );
            for ( int k = 0; k < b; k++ )
            {
                AArray.SetValue( StdMethoden.to_int( GEOM[ k ] ), int228, k );
            }
            for ( int k = 0; k < c; k++ )
            {
                LArray.SetValue( StdMethoden.to_int( LEAD[ k ] ), int228, k );
            }

            //Darstellungsparameter aus dem Directory
            int[] A = StdMethoden.Darstellungsparameter( Nummer, str2 );
            PArray.SetValue( A[0], int228, 0 );
            PArray.SetValue( A[1], int228, 1 );
            PArray.SetValue( A[2], int228, 2 );
            PArray.SetValue( A[7], int228, 3 );
            PArray.SetValue( A[5], int228, 4 );
            PArray.SetValue( A[3], int228, 5 );
            PArray.SetValue( A[4], int228, 6 );
        }
    }
}
