/*
 * Reads the sectioned-area records from the IGES text, stores their boundary references and
 * pattern geometry, and fills those areas with tiled hatch textures. The constructor sizes three
 * row-per-entity tables from a caller-supplied count and maximum, then I230_suchen scans the text
 * and I230_auslesen fills one row per record, starting at row 1. draw230 later walks the same
 * rows, resolving each boundary reference through I106 (point lists) or I100 (circles), and
 * getFuell builds the texture tile. getParameterDE230 maps a boundary entity back to the display
 * parameters of the row that uses it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace IgesViewer
{
    public partial class I230
    {
        /// <summary>
        /// Real values per row: column 0 to 2 the pattern point PX, PY, PZ, column 3 the distance
        /// and column 4 the angle.
        /// </summary>
        private Array AArray;
        /// <summary>
        /// Integer references per row: column 0 the outer boundary, column 1 the pattern code,
        /// column 2 the island count N and columns 3 to 2+N the island boundaries.
        /// </summary>
        private Array LArray;
        /// <summary>
        /// Display parameters per row as draw230 reads them: column 0 colour, 1 line pattern, 2
        /// line weight, 3 the value that must be zero for drawing, 5 and 6 the pair returned by
        /// getParameterDE230.
        /// </summary>
        private Array PArray;

        /// <summary>
        /// Row counter shared by all I230_auslesen calls; it holds the row last written.
        /// </summary>
        private int int230 = 0;
        private int Anzahl = 0;
        /// <summary>
        /// Scratch fields reused for every boundary in draw230; each is overwritten before it is
        /// read.
        /// </summary>
        private Point[] KArray;
        private int[] DArray;
        private Pen anyPen;

        /// <summary>
        /// Each record in str writes one row, so anz must be at least the number of records, and
        /// each record's island count can be at most Groesse + 1 to fit from column 3 on.
        /// </summary>
        public I230( string str, int anz, int Groesse)
        {
            //diese Methode schreibt die Anzahl in eine lokale (private) Variable
            Anzahl = anz;
            
            // One extra row because rows are numbered from 1.
            AArray = Array.CreateInstance( typeof( double ), Anzahl + 1, 5);
            // Three fixed columns (outer boundary, pattern, count) plus room for the islands.
            LArray = Array.CreateInstance( typeof( int ), Anzahl + 1, Groesse + 4);
            PArray = Array.CreateInstance( typeof( int ), Anzahl + 1, 8);
            I230_suchen( str );
        }     
        /// <summary>
        /// Each area is filled in a fixed order: first the outer boundary, then every island with
        /// the same texture, so islands are painted over rather than left open.
        /// </summary>
        protected internal void draw230( Graphics g, I304 W304, I314 W314, I106 W106, I100 W100 )
        {
            if (Anzahl != 0 )
            {
                for (int i = 1; i <= Anzahl; i++)
                {
                    //Falls die Sichtbarkeit bestimmt worden ist, dass die Hatched Area sichtbar ist,
                    //dann wird diese im folgenden Programmabschnitt berechnet und gezeichnet.
                    if ( (int) PArray.GetValue(i, 3) == 0)
                    {
                        //Ist die Outer Boundary Entity eine 106 Form 1 oder 31, so wird die Darstellung
                        //aus dieser ausgelesen
                        KArray = W106.getKoordinaten106((int)LArray.GetValue(i, 0));

                        // A null point list is taken to mean the reference is no 106 entity, and
                        // the circle table is tried instead.
                        if ( KArray != null)
                        {
                            //abhängig von den Values die diverse Grafische Lineart, und deren Farbe bestimmt
                            anyPen = StdMethoden.setPattern((int)PArray.GetValue(i, 1), (float)(((int)PArray.GetValue(i, 2)) * StdMethoden.LWF), W304);
                            anyPen.Color = StdMethoden.setFarbe((int)PArray.GetValue(i, 0), W314);
                            // The fill bitmap is built again for every boundary; brush, bitmap and
                            // pen are disposed after the fill.
                            Bitmap texBitmap = getFuell(anyPen, (int)LArray.GetValue(i, 1));
                            // TextureBrush repeats the small tile over the whole polygon, so the
                            // tile size sets the pattern spacing.
                            TextureBrush texBrush = new TextureBrush(texBitmap);
                            g.FillPolygon(texBrush, KArray);
                            texBrush.Dispose();
                            texBitmap.Dispose();
                            anyPen.Dispose();
                        }
                        else
                        {
                            //Ist die Outer Boundary Entity ein Kreis 100, so wird diese hier aus-
                            //gelesen.
                            DArray = W100.getKoordinaten100( (int)LArray.GetValue( i, 0 ) );
                            // DArray is used as x, y, width, height, start angle and sweep angle
                            // for FillPie; a height of zero or less skips the fill.
                            if (DArray[3] > 0)
                            {
                                //abhängig von den Values die diverse Grafische Lineart, und deren Farbe bestimmt
                                anyPen = StdMethoden.setPattern((int)PArray.GetValue(i, 1), (float)(((int)PArray.GetValue(i, 2)) * StdMethoden.LWF), W304);
                                anyPen.Color = StdMethoden.setFarbe((int)PArray.GetValue(i, 0), W314);
                                Bitmap texBitmap = getFuell(anyPen, (int)LArray.GetValue(i, 1));
                                TextureBrush texBrush = new TextureBrush(texBitmap);
                                g.FillPie(texBrush, DArray[0], DArray[1], DArray[2], DArray[3], DArray[4], DArray[5]);
                                texBrush.Dispose();
                                texBitmap.Dispose();
                                anyPen.Dispose();
                            }
                        }
                        //Sind in dem IGES File Inner Boundary Entities vorhanden, so werden
                        //diese ebenfalls gefüllt gezeichnet
                        if ((int)LArray.GetValue(i, 2) > 0)
                        {
                            //Existieren mehrere versch. Innenkonturen im File, so wird jede
                            //einzenl untersucht
                            for (int j = 0; j <(int)LArray.GetValue(i, 2); j++)
                            {
                                //Ist die Innen Begrenzung eine 106 Form 1 oder 31, so wird die-
                                //se ausgelesen
                                KArray = W106.getKoordinaten106((int)LArray.GetValue(i, j + 3));
                                // Islands follow the same two-step lookup as the outer boundary:
                                // point list first, circle second.
                                if (KArray != null)
                                {
                                    //abhängig von den Values die diverse Grafische Lineart, und deren Farbe bestimmt
                                    anyPen = StdMethoden.setPattern((int)PArray.GetValue(i, 1), (float)(((int)PArray.GetValue(i, 2)) * StdMethoden.LWF), W304);
                                    anyPen.Color = StdMethoden.setFarbe((int)PArray.GetValue(i, 0), W314);
                                    Bitmap texBitmap = getFuell(anyPen, (int)LArray.GetValue(i, 1));
                                    TextureBrush texBrush = new TextureBrush(texBitmap);
                                    g.FillPolygon(texBrush, KArray);
                                    texBrush.Dispose();
                                    texBitmap.Dispose();
                                    anyPen.Dispose();
                                }
                                else
                                {
                                    //Ist die Innen Begrenzung ein 100 Kreis, so wird die-
                                    //ser ausgelesen
                                    DArray = W100.getKoordinaten100((int)LArray.GetValue(i, j + 3));
                                    // Same zero-height guard as for the outer circle.
                                    if (DArray[3] > 0)
                                    {
                                        anyPen = StdMethoden.setPattern((int)PArray.GetValue(i, 1), (float)(((int)PArray.GetValue(i, 2)) * StdMethoden.LWF), W304);
                                        anyPen.Color = StdMethoden.setFarbe((int)PArray.GetValue(i, 0), W314);
                                        Bitmap texBitmap = getFuell(anyPen, (int)LArray.GetValue(i, 1));
                                        TextureBrush texBrush = new TextureBrush(texBitmap);
                                        g.FillPie(texBrush, DArray[0], DArray[1], DArray[2], DArray[3], DArray[4], DArray[5]);
                                        texBrush.Dispose();
                                        texBitmap.Dispose();
                                        anyPen.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the two display values of a row whose outer boundary or one of whose islands is
        /// c, or {0, 0} when nothing matches or no rows exist.
        /// </summary>
        protected internal int[] getParameterDE230(int c)
        {
            int[] Rueckgabe ;
            int i, j, k ;

            Rueckgabe = new int[2];
            i = 0;

            //Falls das IGES File ein oder mehrere 230-Entities beinhaltet kann weiter 
            //bearbeitet werden
            if (Anzahl > 0)
            {
                // With islands, break leaves only the island loop and the scan goes on, so a later
                // matching row replaces i; a row without islands that matches ends the scan at
                // once.
                for (j = 1; j <= Anzahl; j++)
                {
                    //Innen- und Aussenbegrenzungen nach der Entity Nummer durchsuchen
                    if ((int)LArray.GetValue(j, 2) > 0)
                    {
                        for (k = 0; k < (int)LArray.GetValue(j, 2); k++)
                        {
                            // The outer boundary is compared here as well, because for rows with
                            // islands this loop is the only check made.
                            if (c == (int)LArray.GetValue(j, k + 3) || c == (int)LArray.GetValue(j, 0))
                            {
                                i = j;
                                break;
                            }
                        }
                    }
                    else if (c == (int)LArray.GetValue(j, 0))
                    {
                        i = j;
                        break;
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
        /// <summary>
        /// Walks str in steps of 81 characters, one fixed-width line each, and treats every line
        /// starting with "230," as the first line of a record.
        /// </summary>
        private void I230_suchen( string str ) 
        {
            string a;
            string Zeile = "" ;
            string Nummer = "" ;
            int N = 0;

            for (int i = 0, j = str.Length; i < j; i += 81 )
            {
                a = str.Substring( i, 4 );

                if ( a.Equals( "230," ) )
                {
                    // The seven characters from offset 65 identify the record; they are handed on
                    // both to read the full record text and to I230_auslesen.
                    Nummer = str.Substring( i + 65, 7 );
                    Zeile = StdMethoden.Zeile_auslesen( Nummer, str );
                    // Field 8 of the record is the island count, needed before parsing to size the
                    // island list.
                    N = StdMethoden.Zahl_auslesen( Zeile, 8 );
                    I230_auslesen( str, Zeile, Nummer, N );
                }
            }
        }
        /// <summary>
        /// Splits the record text on the parameter delimiter, counting delimiters in i to know
        /// which field each character belongs to, and stores the fields in the next row.
        /// </summary>
        private void I230_auslesen( string str, string Zeile, string Nummer, int N )
        {
            string zahl = "";
            string EXTB = "";
            string PTRN = "";
            string PX = "";
            string PY = "";
            string PZ = "";
            string DIST = "";
            string ANGLE = "";
            // Entries start null; appending a character to null in C# gives just that character,
            // so no initial empty strings are needed.
            string[] ISLE = new string[ N ];
            int i = 0;

            // Pre-increment keeps row 0 unused.
            int230++;

            // Fields 1 to 8 are EXTB, PTRN, PX, PY, PZ, DIST, ANGLE and N, then the N islands.
            for ( int j = 0; j < Zeile.Length; j++ )
            {
                zahl = Zeile.Substring( j, 1 );
                // Example with comma as delimiter, "230,5,1,0.,0.,0.,2.,45.,2,7,9": i is 1 at "5"
                // (EXTB), 2 at "1" (PTRN), 3 to 7 at the reals, 8 at "2", then 9 gives ISLE[0] =
                // "7" and 10 gives ISLE[1] = "9".
                if ( zahl.Equals( StdMethoden.ParDel ) ) i++;
                else if ( !zahl.Equals( StdMethoden.RecDel ) )
                    switch ( i )
                    {
                        case 1 : EXTB = EXTB + zahl;
                                 break;
                        case 2 : PTRN = PTRN + zahl;
                                 break;
                        case 3 : PX = PX + zahl;
                                 break;
                        case 4 : PY = PY + zahl;
                                 break;
                        case 5 : PZ = PZ + zahl;
                                 break;
                        case 6 : DIST = DIST + zahl;
                                 break;
                        case 7 : ANGLE = ANGLE + zahl;
                                 break;
                        // The default branch also receives field 0 (the type number), field 8 (the
                        // count, already known as N) and any field after the islands; all of these
                        // are dropped.
                        default :
                            if ( i >= 9 && i <= 8 + N )
                                ISLE[ i - 9 ] = ISLE[ i - 9 ] + zahl;
                            break;
                    }
            }

            LArray.SetValue( StdMethoden.to_int( EXTB ), int230, 0 );
            LArray.SetValue( StdMethoden.to_int( PTRN ), int230, 1 );
            // N comes from the caller, not from the parsed text, and limits how many island
            // columns are written.
            LArray.SetValue( N, int230, 2 );
            for ( int k = 0; k < N; k++ )
            {
                LArray.SetValue( StdMethoden.to_int( ISLE[ k ] ), int230, k + 3 );
            }

            // The reals go through Zahlberechnen rather than to_int, so AArray is typed double.
            AArray.SetValue( StdMethoden.Zahlberechnen( PX ), int230, 0 );
            AArray.SetValue( StdMethoden.Zahlberechnen( PY ), int230, 1 );
            AArray.SetValue( StdMethoden.Zahlberechnen( PZ ), int230, 2 );
            AArray.SetValue( StdMethoden.Zahlberechnen( DIST ), int230, 3 );
            AArray.SetValue( StdMethoden.Zahlberechnen( ANGLE ), int230, 4 );
        }
        /// <summary>
        /// c is the fill style; each case draws a small tile that TextureBrush repeats across the
        /// area, so lines meeting at the tile edges give a continuous pattern. The tiles are 24 bpp,
        /// since Graphics.FromImage fails on 16 bpp bitmaps under Mono.
        /// </summary>
        protected internal Bitmap getFuell( Pen stift, int c)
        {
            Bitmap texBitmap;
            Graphics texGraphics;

            // An unknown code falls through to the blank 10 by 10 tile of the default case.
            switch (c)
            {
                //solid (Stil) - "schwarze" Vollfläche
                case 0:
                    texBitmap = new Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage( texBitmap );
                    
                    // alle 10m Pixel "schwarz" - Ergibt die Vollfläche
                    break;

                //lines (Stil)
                case 1:
                    // Lines slant down to the right five pixels apart; the tile is 20 wide so each
                    // line that leaves the right edge is continued on the left.
                    texBitmap = new Bitmap(20, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage(texBitmap);

                    texGraphics.DrawLine(stift, 0, 5, 0 + 4, 5 + 4);
                    texGraphics.DrawLine(stift, 0, 0, 0 + 9, 0 + 9);
                    texGraphics.DrawLine(stift, 5, 0, 5 + 9, 0 + 9);
                    texGraphics.DrawLine(stift, 10, 0, 10 + 9, 0 + 9);
                    // Trace: this line starts at (15, 0) with slope 1 and reaches x = 20 at y = 5;
                    // the next tile continues it from (0, 5) to (4, 9), which is the first line
                    // drawn above.
                    texGraphics.DrawLine(stift, 15, 0, 15 + 4, 0 + 4);
                    break;

                //line2 (Stil)
                case 2:
                    texBitmap = new Bitmap(20, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage(texBitmap);

                    // Mirror image of case 1: lines rise to the right; the piece from (15, 9)
                    // reaches x = 20 at y = 4, and the tile to the right carries it on from (0, 4)
                    // to (4, 0).
                    texGraphics.DrawLine(stift, 0, 4, 0 + 4, 0 + 0);
                    texGraphics.DrawLine(stift, 0, 9, 0 + 9, 0 + 0);
                    texGraphics.DrawLine(stift, 5, 9, 5 + 9, 0 + 0);
                    texGraphics.DrawLine(stift, 10, 9, 10 + 9, 0 + 0);
                    texGraphics.DrawLine(stift, 15, 9, 15 + 4, 0 + 5);
                    break;
                case 15:
                    // Horizontal lines three pixels apart at y = 0 to 18; the height of 21 keeps
                    // the same three-pixel gap to the next tile's line at y = 0.
                    texBitmap = new Bitmap(10, 21, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage(texBitmap);
                    texGraphics.DrawLine(stift, 0, 0, 0 + 9, 0);
                    texGraphics.DrawLine(stift, 0, 3, 0 + 9, 3);
                    texGraphics.DrawLine(stift, 0, 6, 0 + 9, 6);
                    texGraphics.DrawLine(stift, 0, 9, 0 + 9, 9);
                    texGraphics.DrawLine(stift, 0, 12, 0 + 9, 12);
                    texGraphics.DrawLine(stift, 0, 15, 0 + 9, 15);
                    texGraphics.DrawLine(stift, 0, 18, 0 + 9, 18);
                    break;
                case 18:
                    // Two falling and two rising diagonals per 20 by 10 tile, crossing into a
                    // repeated zigzag grid.
                    texBitmap = new Bitmap(20, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage(texBitmap);
                    texGraphics.DrawLine(stift, 0, 0, 0 + 9, 0 + 9);
                    texGraphics.DrawLine(stift, 10, 0, 10 + 9, 0 + 9);
                    texGraphics.DrawLine(stift, 1, 9, 10, 0);
                    texGraphics.DrawLine(stift, 11, 9, 19, 1);
                    break;
                case 19:
                    // Ten one-pixel rows in a 10-pixel tile cover every row, giving a solid fill
                    // in the pen colour as long as the pen is at least one pixel wide.
                    texBitmap = new Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage(texBitmap);
                    texGraphics.DrawLine(stift, 0, 0, 0 + 9, 0);
                    texGraphics.DrawLine(stift, 0, 1, 0 + 9, 1);
                    texGraphics.DrawLine(stift, 0, 2, 0 + 9, 2);
                    texGraphics.DrawLine(stift, 0, 3, 0 + 9, 3);
                    texGraphics.DrawLine(stift, 0, 4, 0 + 9, 4);
                    texGraphics.DrawLine(stift, 0, 5, 0 + 9, 5);
                    texGraphics.DrawLine(stift, 0, 6, 0 + 9, 6);
                    texGraphics.DrawLine(stift, 0, 7, 0 + 9, 7);
                    texGraphics.DrawLine(stift, 0, 8, 0 + 9, 8);
                    texGraphics.DrawLine(stift, 0, 9, 0 + 9, 9);
                    break;
                case 50:
                    // Vertical lines three pixels apart at x = 0 to 18; the width of 21 keeps the
                    // spacing across tile edges, as in case 15.
                    texBitmap = new Bitmap(21, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage(texBitmap);
                    texGraphics.DrawLine(stift, 0, 0, 0, 0 + 9 );
                    texGraphics.DrawLine(stift, 3, 0, 3, 0 + 9);
                    texGraphics.DrawLine(stift, 6, 0, 6, 0 + 9); 
                    texGraphics.DrawLine(stift, 9, 0, 9, 0 + 9); 
                    texGraphics.DrawLine(stift, 12, 0, 12, 0 + 9); 
                    texGraphics.DrawLine(stift, 15, 0, 15, 0 + 9); 
                    texGraphics.DrawLine(stift, 18, 0, 18, 0 + 9);
                    break;
                default:
                    // The 24 bpp tile has no alpha channel, so even a blank tile fills the area
                    // opaquely with the bitmap's initial colour.
                    texBitmap = new Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    texGraphics = Graphics.FromImage(texBitmap);
                    break;
            }
            // Only the drawing surface is released here; the bitmap goes to the caller, which
            // disposes it after the fill.
            texGraphics.Dispose();
            return texBitmap;
        }
    }
}
