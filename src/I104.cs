/*
 * Reads arc entries from the text in str and draws each one as a chain of short straight segments.
 * The constructor sizes the row arrays from anz. I104_suchen then scans str for records starting
 * with "104,", stores their display values in PArray and passes their parameter text to linie,
 * which stores the coefficients in C and the end points in PA and PE. Later, draw104 walks rows 1
 * to int104, builds a pen for each visible row and calls conicarc. conicarc uses column 4 to pick
 * an ellipse, hyperbola or parabola path and samples the curve. umwandeln applies each row's
 * transform and clip ids to every sampled segment and maps it to integer screen coordinates.
 */
using System;
using System.Drawing;

namespace IgesViewer
{
    public partial class I104
    {
        /// <summary>
        /// W228 and W102 supply the ids that umwandeln uses, and W124.transform and W410.clip are
        /// applied to every sampled segment end.
        /// </summary>
        private I124 W124;
        private I410 W410;
        private I102 W102;
        private I228 W228;
        private I230 W230;
        /// <summary>
        /// One int row per stored entry, with row 0 unused. Columns 0 to 2 feed setFarbe and
        /// setPattern, column 3 is the visibility test in draw104 (0 draws) and column 4 selects
        /// the path in conicarc. Column 5 is a W410.clip id, column 6 is a W124.transform id,
        /// column 7 decides in umwandeln whether W228 and W102 are asked, and column 8 is Nummer as
        /// an int.
        /// </summary>
        private Array PArray;

        /// <summary>
        /// Start and end point of each row; both take their z from the same ZT field.
        /// </summary>
        private Punkt[] PA;
        private Punkt[] PE;

        /// <summary>
        /// Six double coefficients per row. On the ellipse and hyperbola paths conicarc reads
        /// columns 0, 2 and 5; on the parabola paths it reads columns 0 and 4, or 2 and 3.
        /// </summary>
        private Array C;

        /// <summary>
        /// Rebuilt in draw104 for each visible row before that row is drawn.
        /// </summary>
        private Pen anyPen;

        /// <summary>
        /// int104 is the number of rows filled by linie and the upper bound of the draw loop;
        /// Anzahl is the row capacity passed to the constructor.
        /// </summary>
        private int int104 = 0;
        private int Anzahl = 0;

        /// <summary>
        /// anz must be at least the number of records that reach linie, because each one takes the
        /// next row. Rows start at 1, so every array gets anz + 1 rows. All parsing happens here,
        /// so the object can draw as soon as it is constructed.
        /// </summary>
        public I104(string str, string str2, int anz, I124 B124, I410 B410, I102 B102, I228 B228, I230 B230)
        {
            this.Anzahl = anz;
            this.W124 = B124;
            this.W410 = B410;
            this.W102 = B102;
            this.W228 = B228;
            this.W230 = B230;

            this.PArray = Array.CreateInstance(typeof(int), Anzahl + 1, 9);

            this.PA = new Punkt[Anzahl + 1];
            this.PE = new Punkt[Anzahl + 1];

            this.C = Array.CreateInstance(typeof(double), Anzahl + 1, 6);

            I104_suchen(str, str2);
        }
        /// <summary>
        /// A zero Anzahl skips all drawing. Rows with a nonzero column 3 are skipped. The pen width
        /// is column 2 times StdMethoden.LWF; for example, weight 2 with an LWF of 0.5 gives 1.0.
        /// </summary>
        protected internal void draw104(Graphics g, I304 W304, I314 W314)
        {
            if (this.Anzahl != 0)
            {
                for (int a = 1; a <= this.int104; a++)
                {
                    if ((int)this.PArray.GetValue(a, 3) == 0)
                    {

                        this.anyPen = StdMethoden.setPattern((int)this.PArray.GetValue(a, 1), (float)((int)this.PArray.GetValue(a, 2) * StdMethoden.LWF), W304);
                        this.anyPen.Color = StdMethoden.setFarbe((int)this.PArray.GetValue(a, 0), W314);

                        this.conicarc(g, a, this.anyPen);
                    }
                }
            }
        }
        /// <summary>
        /// str is read in 81-character steps, one record per step. For a record whose first four
        /// characters are "104,", characters 65 to 71 become Nummer. Nummer keys both the display
        /// values taken from str2 and the parameter text taken from str.
        /// </summary>
        private void I104_suchen(string str, string str2)
        {
            string part;

            string Zeile = "";
            string Nummer = "";

            for (int a = 0, b = str.Length; a < b; a = a + 81)
            {
                part = str.Substring(a, 4);
                if (part.Equals("104,"))
                {
                    Nummer = str.Substring(a + 65, 7);
                    int[] darParam = StdMethoden.Darstellungsparameter(Nummer, str2);

                    // The row written is int104 + 1, the next free one. It joins the drawn range
                    // only when linie increments int104, so a record whose darParam[5] is 0 or
                    // less leaves values that the next matching record overwrites.
                    this.PArray.SetValue(darParam[0], this.int104 + 1, 0);
                    this.PArray.SetValue(darParam[1], this.int104 + 1, 1);
                    this.PArray.SetValue(darParam[2], this.int104 + 1, 2);
                    this.PArray.SetValue(darParam[7], this.int104 + 1, 3);
                    this.PArray.SetValue(darParam[5], this.int104 + 1, 4);
                    this.PArray.SetValue(darParam[3], this.int104 + 1, 5);
                    this.PArray.SetValue(darParam[4], this.int104 + 1, 6);                //4. Transf. Matrix
                    this.PArray.SetValue(darParam[8], this.int104 + 1, 7);
                    this.PArray.SetValue(StdMethoden.to_int(Nummer), this.int104 + 1, 8);

                    if (darParam[5] > 0)
                    {
                        Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
                        this.linie(Zeile, Nummer);
                    }
                }
            }
        }
        /// <summary>
        /// Reads A, B, C, D, E, F, ZT, X1, Y1, X2, Y2 (fields 1 to 11). The coefficients go to
        /// columns 0 to 5 of C, the start point (X1, Y1, ZT) to PA and the end point (X2, Y2, ZT)
        /// to PE, all in the row whose display values I104_suchen has just set.
        /// </summary>
        private void linie(string Zeile, string Nummer)
        {
            // i counts the ParDel characters seen so far, so it is the index of the field the
            // current character belongs to. Characters of field 0 and of fields past 11 fall
            // through the switch and are ignored.
            int i = 0;
            string zahl = "";
            string A = "";
            string B = "";
            string CK = "";
            string D = "";
            string E = "";
            string F = "";
            string ZT = "";
            string X1 = "";
            string Y1 = "";
            string X2 = "";
            string Y2 = "";

            // Pre-increment: the row is int104 + 1, and draw104 runs up to int104.
            this.int104++;

            for (int j = 0; j < Zeile.Length; j++)
            {
                zahl = Zeile.Substring(j, 1);
                if (zahl.Equals(StdMethoden.ParDel)) i++;
                else switch (i)
                    {
                        case 1: A = A + zahl;
                            break;
                        case 2: B = B + zahl;
                            break;
                        case 3: CK = CK + zahl;
                            break;
                        case 4: D = D + zahl;
                            break;
                        case 5: E = E + zahl;
                            break;
                        case 6: F = F + zahl;
                            break;
                        case 7: ZT = ZT + zahl;
                            break;
                        case 8: X1 = X1 + zahl;
                            break;
                        case 9: Y1 = Y1 + zahl;
                            break;
                        case 10: X2 = X2 + zahl;
                            break;
                        case 11:
                            // The RecDel character ends field 11 and is kept out of Y2.
                            if (!(zahl.Equals(StdMethoden.RecDel))) Y2 = Y2 + zahl;
                            break;
                    }
            }

            // int104 has already been advanced, so these writes land in the same row whose display
            // values I104_suchen just set.
            this.C.SetValue(StdMethoden.Zahlberechnen(A), this.int104, 0);
            this.C.SetValue(StdMethoden.Zahlberechnen(B), this.int104, 1);
            this.C.SetValue(StdMethoden.Zahlberechnen(CK), this.int104, 2);
            this.C.SetValue(StdMethoden.Zahlberechnen(D), this.int104, 3);
            this.C.SetValue(StdMethoden.Zahlberechnen(E), this.int104, 4);
            this.C.SetValue(StdMethoden.Zahlberechnen(F), this.int104, 5);

            this.PA[this.int104] = new Punkt(StdMethoden.Zahlberechnen(X1), StdMethoden.Zahlberechnen(Y1), StdMethoden.Zahlberechnen(ZT));
            this.PE[this.int104] = new Punkt(StdMethoden.Zahlberechnen(X2), StdMethoden.Zahlberechnen(Y2), StdMethoden.Zahlberechnen(ZT));
        }
        /// <summary>
        /// Draws row nr as straight segments between 21 sampled points, each segment passed through
        /// umwandeln. Column 4 selects the path: 1 for the ellipse, 2 for the two hyperbola cases
        /// and 3 for the parabola cases; any other value draws nothing.
        /// </summary>
        private void conicarc(Graphics g, int nr, Pen anyPen)
        {
            Punkt AP;
            Punkt EP;
            double posi;
            double part;

            int schritte = 20;
            int[] line;

            if ((int)this.PArray.GetValue(nr, 4) == 1)
            {
                double halbachse0;
                double halbachse1;

                double startwinkel;
                double endwinkel;

                // Only A, C and F enter here. They describe the ellipse A x² + C y² + F = 0,
                // centred at the origin with axes along x and y, with semi-axes sqrt(-F/A) and
                // sqrt(-F/C). These are real only when F has the opposite sign of both A and C.
                // Example: A=1, C=4, F=-16 gives semi-axes 4 and 2.
                halbachse0 = Math.Sqrt(-(double)this.C.GetValue(nr, 5) / (double)this.C.GetValue(nr, 0));
                halbachse1 = Math.Sqrt(-(double)this.C.GetValue(nr, 5) / (double)this.C.GetValue(nr, 2));

                startwinkel = 0.0;
                endwinkel = 0.0;

                EP = new Punkt(this.PA[nr].x, this.PA[nr].y, this.PA[nr].z);

                AP = new Punkt();

                // The start angle is recovered from the start point. On the x axis it is 0 or π.
                // On the y axis asin gives π/2 above and, plus 2π, 3π/2 below. Elsewhere inside
                // the x range, acos gives the upper half, and 2π minus acos gives the lower half.
                // Points beyond the semi-axis are clamped to 0 or π so acos never gets an argument
                // outside [-1, 1].
                if (this.PA[nr].y == 0)
                {
                    if (this.PA[nr].x >= 0)
                        startwinkel = 0;
                    if (this.PA[nr].x < 0)
                        startwinkel = Math.PI;
                }
                else if (this.PA[nr].x / halbachse0 <= 1 && this.PA[nr].x / halbachse0 >= -1)
                {
                    if (this.PA[nr].x == 0)
                    {
                        startwinkel = Math.Asin(this.PA[nr].y / halbachse1);
                        if (this.PA[nr].y < 0)
                            startwinkel = 2 * Math.PI + startwinkel;
                    }
                    else
                    {
                        if (this.PA[nr].y > 0)
                            startwinkel = Math.Acos(this.PA[nr].x / halbachse0);

                        if (this.PA[nr].y < 0)
                            startwinkel = 2 * Math.PI - Math.Acos(this.PA[nr].x / halbachse0);
                    }
                }
                else
                {
                    if (this.PA[nr].x / halbachse0 > 1)
                        startwinkel = 0;
                    if (this.PA[nr].x / halbachse0 < -1)
                        startwinkel = Math.PI;
                }

                // The end angle follows the same rules, applied to PE. Example with semi-axes 4
                // and 2: PE=(0,-2) gives asin(-1) = -π/2, and adding 2π makes it 3π/2.
                if (this.PE[nr].y == 0)
                {
                    if (this.PE[nr].x >= 0)
                        endwinkel = 0;
                    if (this.PE[nr].x < 0)
                        endwinkel = Math.PI;
                }
                else if (this.PE[nr].x / halbachse0 <= 1 && this.PE[nr].x / halbachse0 >= -1)
                {
                    if (this.PE[nr].x == 0)
                    {
                        endwinkel = Math.Asin(this.PE[nr].y / halbachse1);
                        if (this.PE[nr].y < 0)
                            endwinkel = 2 * Math.PI + endwinkel;
                    }
                    else
                    {
                        if (this.PE[nr].y > 0)
                            endwinkel = Math.Acos(this.PE[nr].x / halbachse0);

                        if (this.PE[nr].y < 0)
                            endwinkel = 2 * Math.PI - Math.Acos(this.PE[nr].x / halbachse0);
                    }
                }
                else
                {
                    if (this.PE[nr].x / halbachse0 > 1)
                        endwinkel = 0;
                    if (this.PE[nr].x / halbachse0 < -1)
                        endwinkel = Math.PI;
                }

                // Equal angles are taken as a closed ellipse and sweep the full 2π. Otherwise the
                // parameter increases from start to end, wrapping through 0 when the end is
                // smaller. Example: start 3π/2 and end π/2 give (2π - 3π/2 + π/2) / 20 = π/20 per
                // step.
                if (startwinkel == endwinkel)
                    part = 2 * Math.PI / schritte;
                else if (endwinkel > startwinkel)
                    part = (endwinkel - startwinkel) / schritte;
                else
                    part = (2 * Math.PI - startwinkel + endwinkel) / schritte;

                // EP starts at the start point, so the first segment runs from PA to the point at
                // posi = startwinkel, which is nearly zero length. The 21 passes give 20 real
                // segments.
                for (int a = 0; a <= schritte; a++)
                {
                    // AP takes the previous point before EP moves, so consecutive segments share
                    // their end points; every sample keeps PA's z.
                    AP.set1(EP.x, EP.y, EP.z);

                    posi = startwinkel + a * part;
                    // posi is the ellipse parameter, not the polar angle: x = halbachse0 cos posi
                    // and y = halbachse1 sin posi.
                    EP.set1(halbachse0 * Math.Cos(posi), halbachse1 * Math.Sin(posi), this.PA[nr].z);

                    line = this.umwandeln(AP, EP, nr);

                    g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                }
            }

            if ((int)this.PArray.GetValue(nr, 4) == 2)
            {
                // A·F < 0 with F·C > 0 gives a hyperbola opening along x, sampled as x =
                // halbachseLaenge / cos t and y = halbachseHoehe · tan t. Example: A=1, C=-1, F=-1
                // (x² - y² = 1) gives both semi-axes as 1. A zero A, C or F, or a sign mix that
                // fits neither this test nor the one below, draws nothing.
                if ((double)this.C.GetValue(nr, 0) * (double)this.C.GetValue(nr, 5) < 0 && (double)this.C.GetValue(nr, 5) * (double)this.C.GetValue(nr, 2) > 0)
                {
                    double halbachseLaenge;
                    double halbachseHoehe;

                    halbachseLaenge = Math.Sqrt(-(double)this.C.GetValue(nr, 5) / (double)this.C.GetValue(nr, 0));
                    halbachseHoehe = Math.Sqrt((double)this.C.GetValue(nr, 5) / (double)this.C.GetValue(nr, 2));

                    EP = new Punkt(this.PA[nr].x, this.PA[nr].y, this.PA[nr].z);

                    AP = new Punkt();

                    double anfHoehe;
                    double endHoehe;

                    // The parameter t is recovered from y alone as atan(y / halbachseHoehe). cos t
                    // is positive on the open range that atan returns, so every sampled x is
                    // positive and the arc lies on the branch with positive x.
                    anfHoehe = this.PA[nr].y / halbachseHoehe;

                    endHoehe = this.PE[nr].y / halbachseHoehe;

                    double anfWinkel;
                    double endWinkel;

                    anfWinkel = Math.Atan(anfHoehe);
                    endWinkel = Math.Atan(endHoehe);

                    // When the start and end angles are equal, neither loop runs and nothing is
                    // drawn. Example: start y=0 and end y=halbachseHoehe give angles 0 and π/4, so
                    // each step is π/80.
                    if (anfWinkel < endWinkel)
                    {
                        part = (endWinkel - anfWinkel) / schritte;

                        for (int a = 0; a <= schritte; a++)
                        {
                            AP.set1(EP.x, EP.y, EP.z);

                            posi = anfWinkel + a * part;
                            EP.set1(halbachseLaenge / Math.Cos(posi), halbachseHoehe * Math.Tan(posi), this.PA[nr].z);

                            line = this.umwandeln(AP, EP, nr);

                            g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                        }
                    }
                    // For a reversed arc, posi runs from -anfWinkel upward and is negated inside
                    // cos and tan, so the trace goes from the start point toward the end point.
                    if (anfWinkel > endWinkel)
                    {
                        part = (-endWinkel + anfWinkel) / schritte;

                        for (int a = 0; a <= schritte; a++)
                        {
                            AP.set1(EP.x, EP.y, EP.z);

                            posi = -anfWinkel + a * part;
                            EP.set1(halbachseLaenge / Math.Cos(-posi), halbachseHoehe * Math.Tan(-posi), this.PA[nr].z);

                            line = this.umwandeln(AP, EP, nr);

                            g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                        }
                    }
                }
                // The mirrored sign mix A·F > 0 with F·C < 0 gives a hyperbola opening along y. It
                // is sampled as x = halbachseLaenge · tan t and y = halbachseHoehe / cos t, with t
                // taken from x. The two loops follow the same pattern as above, so every sampled y
                // is positive. Example: A=-1, C=1, F=-1 gives y² - x² = 1 with both semi-axes 1.
                if ((double)this.C.GetValue(nr, 0) * (double)this.C.GetValue(nr, 5) > 0 && (double)this.C.GetValue(nr, 5) * (double)this.C.GetValue(nr, 2) < 0)
                {
                    double halbachseLaenge;
                    double halbachseHoehe;

                    halbachseLaenge = Math.Sqrt((double)this.C.GetValue(nr, 5) / (double)this.C.GetValue(nr, 0));
                    halbachseHoehe = Math.Sqrt(-(double)this.C.GetValue(nr, 5) / (double)this.C.GetValue(nr, 2));

                    EP = new Punkt(this.PA[nr].x, this.PA[nr].y, this.PA[nr].z);

                    AP = new Punkt();

                    double anfLaenge;
                    double endLaenge;

                    anfLaenge = this.PA[nr].x / halbachseLaenge;

                    endLaenge = this.PE[nr].x / halbachseLaenge;

                    double anfWinkel;
                    double endWinkel;

                    anfWinkel = Math.Atan(anfLaenge);
                    endWinkel = Math.Atan(endLaenge);

                    if (anfWinkel < endWinkel)
                    {
                        part = (endWinkel - anfWinkel) / schritte;

                        for (int a = 0; a <= schritte; a++)
                        {
                            AP.set1(EP.x, EP.y, EP.z);

                            posi = anfWinkel + a * part;
                            EP.set1(halbachseLaenge * Math.Tan(posi), halbachseHoehe / Math.Cos(posi), this.PA[nr].z);

                            line = this.umwandeln(AP, EP, nr);

                            g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                        }
                    }
                    if (anfWinkel > endWinkel)
                    {
                        part = (-endWinkel + anfWinkel) / schritte;

                        for (int a = 0; a <= schritte; a++)
                        {
                            AP.set1(EP.x, EP.y, EP.z);

                            posi = -anfWinkel + a * part;
                            EP.set1(halbachseLaenge * Math.Tan(-posi), halbachseHoehe / Math.Cos(-posi), this.PA[nr].z);

                            line = this.umwandeln(AP, EP, nr);

                            g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                        }
                    }
                }
            }
            if ((int)this.PArray.GetValue(nr, 4) == 3)
            {
                // The parabola paths step along whichever coordinate differs between PA and PE.
                // This path uses y = -x²·A/E, the curve A x² + E y = 0, sampled at 21 x values
                // from PA.x to PE.x, and needs A and E nonzero. Example: A=1, E=-2 with x from 0
                // to 2 gives y = x²/2 at steps of 0.1.
                if (this.PA[nr].x < this.PE[nr].x && (double)this.C.GetValue(nr, 0) != 0 && (double)this.C.GetValue(nr, 4) != 0)
                {
                    // The first segment joins PA to the curve point at x = PA.x, and these
                    // coincide only when PA lies on the curve.
                    EP = new Punkt(this.PA[nr].x, this.PA[nr].y, this.PA[nr].z);
                    AP = new Punkt();

                    part = (this.PE[nr].x - this.PA[nr].x) / schritte;
                    for (int a = 0; a <= schritte; a++)
                    {
                        AP.set1(EP.x, EP.y, EP.z);

                        posi = this.PA[nr].x + a * part;
                        EP.set1(posi,
                            (-1) * posi * posi * (double)this.C.GetValue(nr, 0) / (double)this.C.GetValue(nr, 4),
                            this.PA[nr].z);

                        line = this.umwandeln(AP, EP, nr);

                        g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                    }
                }
                // Same curve, with x decreasing from PA.x to PE.x.
                if (this.PA[nr].x > this.PE[nr].x && (double)this.C.GetValue(nr, 0) != 0 && (double)this.C.GetValue(nr, 4) != 0)
                {
                    EP = new Punkt(this.PA[nr].x, this.PA[nr].y, this.PA[nr].z);
                    AP = new Punkt();

                    part = (this.PA[nr].x - this.PE[nr].x) / schritte;
                    for (int a = 0; a <= schritte; a++)
                    {
                        AP.set1(EP.x, EP.y, EP.z);

                        posi = this.PA[nr].x - a * part;
                        EP.set1(posi,
                            (-1) * posi * posi * (double)this.C.GetValue(nr, 0) / (double)this.C.GetValue(nr, 4),
                            this.PA[nr].z);

                        line = this.umwandeln(AP, EP, nr);

                        g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                    }
                }
                // This path uses x = -y²·C/D, the curve C y² + D x = 0, stepped in y, and needs C
                // and D nonzero. The four tests are independent, so when A, E, C and D are all
                // nonzero and the end points differ in both x and y, one x-stepped and one
                // y-stepped curve are both drawn.
                if (this.PA[nr].y < this.PE[nr].y && (double)this.C.GetValue(nr, 2) != 0 && (double)this.C.GetValue(nr, 3) != 0)
                {
                    EP = new Punkt(this.PA[nr].x, this.PA[nr].y, this.PA[nr].z);
                    AP = new Punkt();

                    part = (this.PE[nr].y - this.PA[nr].y) / schritte;
                    for (int a = 0; a <= schritte; a++)
                    {
                        AP.set1(EP.x, EP.y, EP.z);

                        posi = this.PA[nr].y + a * part;
                        EP.set1((-1) * posi * posi * (double)this.C.GetValue(nr, 2) / (double)this.C.GetValue(nr, 3),
                            posi,
                            this.PA[nr].z);

                        line = this.umwandeln(AP, EP, nr);

                        g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                    }
                }
                // Same curve, with y decreasing from PA.y to PE.y.
                if (this.PA[nr].y > this.PE[nr].y && (double)this.C.GetValue(nr, 2) != 0 && (double)this.C.GetValue(nr, 3) != 0)
                {
                    EP = new Punkt(this.PA[nr].x, this.PA[nr].y, this.PA[nr].z);
                    AP = new Punkt();

                    part = (this.PA[nr].y - this.PE[nr].y) / schritte;
                    for (int a = 0; a <= schritte; a++)
                    {
                        AP.set1(EP.x, EP.y, EP.z);

                        posi = this.PA[nr].y - a * part;
                        EP.set1((-1) * posi * posi * (double)this.C.GetValue(nr, 2) / (double)this.C.GetValue(nr, 3),
                            posi,
                            this.PA[nr].z);

                        line = this.umwandeln(AP, EP, nr);

                        g.DrawLine(anyPen, line[0], line[1], line[2], line[3]);
                    }
                }
            }
        }
        /// <summary>
        /// Converts one segment's ends to screen ints. First it looks up ND and NU, then applies
        /// the row's own transform and clip, then NU and ND, and finally scales. The result holds
        /// x1, y1, x2, y2 in the order Graphics.DrawLine takes them.
        /// </summary>
        private int[] umwandeln(Punkt AP, Punkt EP, int nr)
        {
            int[] coord = new int[4];
            int ND = 0;
            int NU = 0;
            bool Abbruch = false;

            int[] param;

            // ND and NU are looked up only when column 7 is 1 or 3. W228 is asked first; W102 is
            // asked only when W228 returned neither a positive param[0] nor a positive param[1].
            if ((int)this.PArray.GetValue(nr, 7) == 1 || (int)this.PArray.GetValue(nr, 7) == 3)
            {
                if (Abbruch == false)
                {
                    param = this.W228.getParameterGE((int)this.PArray.GetValue(nr, 8));

                    if (param[0] > 0)
                        ND = param[0];
                    if (param[1] > 0)
                        NU = param[1];
                    if (param[0] > 0 || param[1] > 0) Abbruch = true;
                }
                if (Abbruch == false)
                {
                    param = this.W102.getParameterDE102((int)this.PArray.GetValue(nr, 8));

                    if (param[0] > 0)
                        ND = param[0];
                    if (param[1] > 0)
                        NU = param[1];
                }
            }

            if ((int)this.PArray.GetValue(nr, 5) != 0 || (int)this.PArray.GetValue(nr, 6) != 0)
            {
                if ((int)this.PArray.GetValue(nr, 6) != 0)
                {
                    AP = this.W124.transform((int)this.PArray.GetValue(nr, 6), AP);
                    EP = this.W124.transform((int)this.PArray.GetValue(nr, 6), EP);
                }
                // The row's own clip is skipped when its id equals ND, because that same id is
                // clipped in the ND step below.
                if ((int)this.PArray.GetValue(nr, 5) != 0 && (int)this.PArray.GetValue(nr, 5) != ND)
                {
                    AP = this.W410.clip((int)this.PArray.GetValue(nr, 5), AP);
                    EP = this.W410.clip((int)this.PArray.GetValue(nr, 5), EP);
                }
            }
            if (ND != 0 || NU != 0)
            {
                if (NU != 0)
                {
                    AP = this.W124.transform(NU, AP);
                    EP = this.W124.transform(NU, EP);
                }
                if (ND != 0)
                {
                    AP = this.W410.clip(ND, AP);
                    EP = this.W410.clip(ND, EP);
                }
            }

            // The y value is flipped about YC because screen y grows downward, x is shifted by XC,
            // and both are scaled by MULTI; the int casts then truncate toward zero. Example:
            // XC=0, YC=100, MULTI=2 maps (10, 30) to (20, 140).
            AP.set2((AP.x - StdMethoden.XC) * StdMethoden.MULTI, (StdMethoden.YC - AP.y) * StdMethoden.MULTI);
            EP.set2((EP.x - StdMethoden.XC) * StdMethoden.MULTI, (StdMethoden.YC - EP.y) * StdMethoden.MULTI);

            coord[0] = (int)AP.x;
            coord[1] = (int)AP.y;
            coord[2] = (int)EP.x;
            coord[3] = (int)EP.y;

            return coord;
        }
    }
}
