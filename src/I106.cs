/*
 * Reads line entries of several forms from the text in str, turns each into one or more straight
 * segments stored as integer screen coordinates, and then draws them or returns them as polygon
 * points. The constructor runs three steps whose order matters. I106_anzahl counts the segments
 * and allocates KoordArray, PA0 and PA1. I106_suchen then parses each record with linie or linie2,
 * which fill one row per segment, apply transforms and clips, and store the display values. Last,
 * I106_koord_umw maps the end points to screen ints, which draw106 and getKoordinaten106 read.
 */
using System;
using System.Drawing;

namespace IgesViewer
{
    public class I106
    {
        /// <summary>
        /// W230, W228 and W102 supply ND and NU, and W124.transform and W410.clip are applied to
        /// the stored points while parsing.
        /// </summary>
        private I124 W124;
        private I410 W410;
        private I102 W102;
        private I228 W228;
        private I230 W230;
        /// <summary>
        /// One int row per segment, with row 0 unused. Columns 0 to 3 are the screen x1, y1, x2, y2
        /// written by I106_koord_umw, and columns 4 to 6 feed setFarbe and setPattern. Column 7 is
        /// the visibility test in draw106 (0 draws), and column 8 is Nummer as an int, which
        /// getKoordinaten106 matches against.
        /// </summary>
        private Array KoordArray;
        /// <summary>
        /// Model start and end point of each row; they are already transformed and clipped by the
        /// time I106_koord_umw reads them.
        /// </summary>
        private Punkt[] PA0;
        private Punkt[] PA1;
        /// <summary>
        /// Has Arrayanzahl rows starting at 1. Columns 8 and 9 are compared with Nummer, and when
        /// either matches, columns 10 and 11 give ND and NU.
        /// </summary>
        private Array DimenArray;
        private Pen anyPen;
        /// <summary>
        /// Holds the array that getKoordinaten106 last returned; each call replaces it.
        /// </summary>
        private Point[] polyPoints;

        /// <summary>
        /// int106 is the last filled row, shared by linie and linie2 across all records. Anzahl is
        /// the segment total from I106_anzahl and the bound for conversion and drawing.
        /// </summary>
        private int int106 = 0;
        private int Anzahl = 0;
        private int Arrayanzahl = 0;

        /// <summary>
        /// I106_anzahl must run first because it allocates the arrays that I106_suchen fills.
        /// I106_koord_umw reads every row up to Anzahl, and all of those rows are filled only when
        /// the counts in I106_anzahl match the passes that linie and linie2 make.
        /// </summary>
        public I106(string str, string str2, I124 B124, I410 B410, I230 B230, I102 B102, I228 B228, Array array, int anzahl)
        {
            this.W124 = B124;
            this.W410 = B410;
            this.W102 = B102;
            this.W228 = B228;
            this.W230 = B230;
            this.Arrayanzahl = anzahl;
            this.DimenArray = array;

            this.I106_anzahl(str, str2);
            this.I106_suchen(str, str2);
            this.I106_koord_umw();
        }
        /// <summary>
        /// Rows already hold screen ints, so drawing only builds the pen from columns 4 to 6, with
        /// width column 6 times StdMethoden.LWF, and skips rows whose column 7 is nonzero.
        /// </summary>
        protected internal void draw106(Graphics g, I304 W304, I314 W314)
        {
            if (this.Anzahl != 0)
            {
                for (int a = 1; a <= this.Anzahl; a++)
                {
                    if ((int)this.KoordArray.GetValue(a, 7) == 0)
                    {

                        this.anyPen = StdMethoden.setPattern((int)this.KoordArray.GetValue(a, 5), (float)((int)this.KoordArray.GetValue(a, 6) * StdMethoden.LWF), W304);
                        this.anyPen.Color = StdMethoden.setFarbe((int)this.KoordArray.GetValue(a, 4), W314);

                        g.DrawLine(this.anyPen, (int)this.KoordArray.GetValue(a, 0), (int)this.KoordArray.GetValue(a, 1), (int)this.KoordArray.GetValue(a, 2), (int)this.KoordArray.GetValue(a, 3));
                    }
                }
            }
        }
        /// <summary>
        /// Totals the segments each record will yield, from its point count zahl, so the arrays can
        /// be sized once before parsing. The chained forms 11, 12 and 63 add zahl - 1. The paired
        /// forms 20 and 30 add zahl / 2 with integer division, and form 40 adds (zahl - 1) / 2.
        /// Example: form 11 with 5 points adds 4, form 20 with 5 points adds 2, and form 40 with 7
        /// points adds 3.
        /// </summary>
        private void I106_anzahl(string str, string str2)
        {
            string part;
            string suchzeile1 = "";
            int zahl = 0;

            for (int a = 0, b = str.Length; a < b; a = a + 81)
            {
                part = str.Substring(a, 4);
                if (part.Equals("106,"))
                {
                    // zahl comes from Zahl_auslesen on the record's first 64 characters with index
                    // 2. Unknown forms, including the 0 that ueberpruefen returns, add nothing.
                    suchzeile1 = str.Substring(a, 64);
                    int formnummer = this.ueberpruefen(str.Substring(a + 65, 7), str2);

                    switch (formnummer)
                    {
                        case 11:
                            zahl = StdMethoden.Zahl_auslesen(suchzeile1, 2);
                            this.Anzahl = this.Anzahl + zahl - 1;
                            break;
                        case 12:
                            zahl = StdMethoden.Zahl_auslesen(suchzeile1, 2);
                            this.Anzahl = this.Anzahl + zahl - 1;
                            break;
                        case 20:
                            zahl = StdMethoden.Zahl_auslesen(suchzeile1, 2);
                            this.Anzahl = this.Anzahl + (zahl / 2);
                            break;
                        case 30:
                            zahl = StdMethoden.Zahl_auslesen(suchzeile1, 2);
                            this.Anzahl = this.Anzahl + (zahl / 2);
                            break;
                        case 40:
                            zahl = StdMethoden.Zahl_auslesen(suchzeile1, 2);
                            this.Anzahl = this.Anzahl + ((zahl - 1) / 2);
                            break;
                        case 63:
                            zahl = StdMethoden.Zahl_auslesen(suchzeile1, 2);
                            this.Anzahl = this.Anzahl + zahl - 1;
                            break;
                        default:
                            break;
                    }
                }
            }
            this.KoordArray = Array.CreateInstance(typeof(int), Anzahl + 1, 9);
            this.PA0 = new Punkt[Anzahl + 1];
            this.PA1 = new Punkt[Anzahl + 1];
        }
        /// <summary>
        /// Repeats the record scan of I106_anzahl in the same order, so rows are filled in the
        /// order they were counted. Here zahl comes from the text that Zeile_auslesen returns for
        /// Nummer.
        /// </summary>
        private void I106_suchen(string str, string str2)
        {
            string part;
            string Zeile = "";
            string Nummer = "";
            int schritt = 0;
            int versatz = 0;
            int zahl = 0;

            for (int a = 0, b = str.Length; a < b; a = a + 81)
            {
                part = str.Substring(a, 4);

                if (part.Equals("106,"))
                {
                    Nummer = str.Substring(a + 65, 7);
                    int formnummer = this.ueberpruefen(Nummer, str2);

                    // The fifth argument passed to linie is the loop step, 1 for chained points
                    // and 2 for pairs. The last argument is the field offset, 2 for form 40, which
                    // skips two leading fields; form 40 pairs only the zahl - 1 points after the
                    // first, as its count in I106_anzahl does.
                    switch (formnummer)
                    {
                        case 11:
                            Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
                            zahl = StdMethoden.Zahl_auslesen(Zeile, 2);
                            schritt = 1;
                            versatz = 0;

                            this.linie(zahl, Zeile, Nummer, str2, schritt, versatz);
                            break;
                        case 12:
                            Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
                            zahl = StdMethoden.Zahl_auslesen(Zeile, 2);
                            schritt = 1;
                            versatz = 0;

                            this.linie2(zahl, Zeile, Nummer, str2, schritt, versatz);
                            break;
                        case 20:
                            Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
                            zahl = StdMethoden.Zahl_auslesen(Zeile, 2);
                            schritt = 2;
                            versatz = 0;

                            this.linie(zahl, Zeile, Nummer, str2, schritt, versatz);
                            break;
                        case 30:
                            Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
                            zahl = StdMethoden.Zahl_auslesen(Zeile, 2);
                            schritt = 2;
                            versatz = 0;

                            this.linie(zahl, Zeile, Nummer, str2, schritt, versatz);
                            break;
                        case 40:
                            Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
                            zahl = StdMethoden.Zahl_auslesen(Zeile, 2);
                            versatz = 2;
                            schritt = 2;

                            this.linie(zahl - 1, Zeile, Nummer, str2, schritt, versatz);
                            break;
                        case 63:
                            Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
                            zahl = StdMethoden.Zahl_auslesen(Zeile, 2);
                            schritt = 1;
                            versatz = 0;

                            this.linie(zahl, Zeile, Nummer, str2, schritt, versatz);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Parameters are split on ParDel and read up to RecDel. Field 3 is the common Z value. For
        /// segment a, X1, Y1, X2 and Y2 are fields 2a+2 to 2a+5 plus versatz. Example: a=1, versatz=0
        /// reads fields 4 to 7.
        /// </summary>
        private void linie(int zahl, string Zeile, string Nummer, string str, int schritt, int versatz)
        {
            int anzahl;
            int stelle;
            string part;

            string X1;
            string Y1;
            string X2;
            string Y2;
            string ZT;

            // The loop makes one pass per segment, with step schritt. Example: zahl=4 with step 2
            // makes passes a=1 and a=3, which gives 2 lines and matches 4/2.
            for (int a = 1; a < zahl; a = a + schritt)
            {
                // stelle and anzahl restart at 0 because each pass rescans Zeile from its first
                // character to collect its own four fields.
                stelle = 0;
                anzahl = 0;

                part = "";
                X1 = "";
                Y1 = "";
                X2 = "";
                Y2 = "";
                ZT = "";

                // One row per segment. int106 runs on across records, so row numbers continue from
                // the previous record's last row.
                this.int106++;

                // Reading stops at the first RecDel. That character is itself read into part,
                // which is why the Y2 test drops it when Y2 is the last field.
                while (!part.Equals(StdMethoden.RecDel))
                {
                    part = Zeile.Substring(stelle, 1);
                    stelle++;
                    if (part.Equals(StdMethoden.ParDel))
                    {
                        anzahl++;
                    }
                    else
                    {
                        if (anzahl == 3)
                        {
                            ZT += part; //Z
                        }
                        if (anzahl == 2 * a + 2 + versatz)
                        {
                            X1 += part; //X1
                        }
                        if (anzahl == 2 * a + 3 + versatz)
                        {
                            Y1 += part; //Y1
                        }
                        if (anzahl == 2 * a + 4 + versatz)
                        {
                            X2 += part; //X2
                        }
                        if (anzahl == 2 * a + 5 + versatz)
                        {
                            if (!part.Equals(StdMethoden.RecDel))
                                Y2 += part;
                        }
                    }
                }
                this.PA0[this.int106] = new Punkt(StdMethoden.Zahlberechnen(X1), StdMethoden.Zahlberechnen(Y1), StdMethoden.Zahlberechnen(ZT));

                this.PA1[this.int106] = new Punkt(StdMethoden.Zahlberechnen(X2), StdMethoden.Zahlberechnen(Y2), StdMethoden.Zahlberechnen(ZT));

                // Display values are fetched again for each segment, so every row of a record gets
                // the same colour, pattern, weight, visibility and Nummer.
                int[] darParam = StdMethoden.Darstellungsparameter(Nummer, str);
                this.KoordArray.SetValue(darParam[0], this.int106, 4);  //Farbe
                this.KoordArray.SetValue(darParam[1], this.int106, 5);
                this.KoordArray.SetValue(darParam[2], this.int106, 6);
                this.KoordArray.SetValue(darParam[7], this.int106, 7);  //Sichtbar/Unsichtbar
                this.KoordArray.SetValue(StdMethoden.to_int(Nummer), this.int106, 8);

                int ND = 0;
                int NU = 0;
                bool Abbruch = false;

                // ND and NU are looked up only when darParam[8] is 1 or 3. DimenArray is searched
                // first; the loop does not break, so the last matching row wins. W230, W228 and
                // W102 are then asked in turn, each one only when no earlier source matched or
                // gave a positive value.
                if (darParam[8] == 1 || darParam[8] == 3)
                {
                    for (int b = 1; b <= Arrayanzahl; b++)
                    {
                        if (this.DimenArray.GetValue(b, 8).Equals(Nummer) || this.DimenArray.GetValue(b, 9).Equals(Nummer))
                        {
                            ND = StdMethoden.to_int((string)DimenArray.GetValue(b, 10));
                            NU = StdMethoden.to_int((string)DimenArray.GetValue(b, 11));
                            Abbruch = true;
                        }
                    }

                    int[] param;

                    if (Abbruch == false)
                    {
                        param = this.W230.getParameterDE230((int)this.KoordArray.GetValue(this.int106, 8));

                        if (param[0] > 0)
                            ND = param[0];
                        if (param[1] > 0)
                            NU = param[1];
                        if (param[0] > 0 || param[1] > 0) Abbruch = true;
                    }
                    if (Abbruch == false)
                    {
                        param = this.W228.getParameterGE((int)this.KoordArray.GetValue(this.int106, 8));

                        if (param[0] > 0)
                            ND = param[0];
                        if (param[1] > 0)
                            NU = param[1];
                        if (param[0] > 0 || param[1] > 0) Abbruch = true;
                    }
                    if (Abbruch == false)
                    {
                        param = this.W102.getParameterDE102((int)this.KoordArray.GetValue(this.int106, 8));

                        if (param[0] > 0)
                            ND = param[0];
                        if (param[1] > 0)
                            NU = param[1];
                    }
                }
                // Order of application: the record's own transform darParam[4], then its clip
                // darParam[3] unless that id equals ND (which is clipped below), then the NU
                // transform and the ND clip. Both end points get the same steps, and the results
                // are stored back into PA0 and PA1.
                if (darParam[3] != 0 || darParam[4] != 0)
                {
                    if (darParam[4] != 0)
                    {
                        this.PA0[this.int106] = this.W124.transform(darParam[4], this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W124.transform(darParam[4], this.PA1[this.int106]);
                    }
                    if (darParam[3] != 0 && darParam[3] != ND)
                    {
                        this.PA0[this.int106] = this.W410.clip(darParam[3], this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W410.clip(darParam[3], this.PA1[this.int106]);
                    }
                }
                if (ND != 0 || NU != 0)
                {
                    if (NU != 0)
                    {
                        this.PA0[this.int106] = this.W124.transform(NU, this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W124.transform(NU, this.PA1[this.int106]);
                    }
                    if (ND != 0)
                    {
                        this.PA0[this.int106] = this.W410.clip(ND, this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W410.clip(ND, this.PA1[this.int106]);
                    }
                }
            }
        }
        /// <summary>
        /// Form 12 carries 3D points. For segment b, start X, Y, Z and end X, Y, Z are fields 3b to
        /// 3b+5 plus versatz. Example: b=1 reads fields 3 to 8.
        /// </summary>
        private void linie2(int zahl, string Zeile, string Nummer, string str, int schritt, int versatz)
        {
            // Display values are fetched once for all segments of the record. Each pass b scans
            // the whole of Zeile rather than stopping at RecDel, so the RecDel test on Z2 keeps
            // the terminator out of the last coordinate.
            int[] darParam = StdMethoden.Darstellungsparameter(Nummer, str);
            // With step 1, the end fields of pass b are the start fields of pass b + 1. For
            // example, b=1 ends with fields 6 to 8 and b=2 starts there, so the segments form a
            // chain through zahl points.
            for (int b = 1; b < zahl; b = b + schritt)
            {
                int anzahl = 0;
                string part = "";
                string X1 = "";
                string Y1 = "";
                string Z1 = "";
                string X2 = "";
                string Y2 = "";
                string Z2 = "";

                this.int106++;

                for (int a = 0; a < Zeile.Length; a++)
                {
                    part = Zeile.Substring(a, 1);

                    if (part.Equals(StdMethoden.ParDel))
                    {
                        anzahl++;
                    }
                    else
                    {
                        if (anzahl == 3 * b + versatz)
                        {
                            X1 += part;
                        }
                        if (anzahl == 3 * b + 1 + versatz)
                        {
                            Y1 += part;
                        }
                        if (anzahl == 3 * b + 2 + versatz)
                        {
                            Z1 += part;
                        }

                        if (anzahl == 3 * b + 3 + versatz)
                        {
                            X2 += part;

                        }
                        if (anzahl == 3 * b + 4 + versatz)
                        {
                            Y2 += part;
                        }
                        if (anzahl == 3 * b + 5 + versatz)
                        {
                            if (!part.Equals(StdMethoden.RecDel))
                                Z2 += part;
                        }
                    }
                }
                this.PA0[this.int106] = new Punkt(StdMethoden.Zahlberechnen(X1), StdMethoden.Zahlberechnen(Y1), StdMethoden.Zahlberechnen(Z1));
                this.PA1[this.int106] = new Punkt(StdMethoden.Zahlberechnen(X2), StdMethoden.Zahlberechnen(Y2), StdMethoden.Zahlberechnen(Z2));

                this.KoordArray.SetValue(darParam[0], this.int106, 4);  //Farbe
                this.KoordArray.SetValue(darParam[1], this.int106, 5);
                this.KoordArray.SetValue(darParam[2], this.int106, 6);
                this.KoordArray.SetValue(darParam[7], this.int106, 7);  //Sichtbar/Unsichtbar
                this.KoordArray.SetValue(StdMethoden.to_int(Nummer), this.int106, 8);

                int ND = 0;
                int NU = 0;
                bool Abbruch = false;

                // The same lookup as in linie but without the W230 step: DimenArray first, then
                // W228, then W102.
                if (darParam[8] == 1 || darParam[8] == 3)
                {
                    for (int c = 1; c <= Arrayanzahl; c++)
                    {
                        if (this.DimenArray.GetValue(c, 8).Equals(Nummer) || this.DimenArray.GetValue(c, 9).Equals(Nummer))
                        {
                            ND = StdMethoden.to_int((string)DimenArray.GetValue(c, 10));
                            NU = StdMethoden.to_int((string)DimenArray.GetValue(c, 11));
                            Abbruch = true;
                        }
                    }

                    int[] param;

                    if (Abbruch == false)
                    {
                        param = this.W228.getParameterGE((int)this.KoordArray.GetValue(this.int106, 8));

                        if (param[0] > 0)
                            ND = param[0];
                        if (param[1] > 0)
                            NU = param[1];
                        if (param[0] > 0 || param[1] > 0) Abbruch = true;
                    }
                    if (Abbruch == false)
                    {
                        param = this.W102.getParameterDE102((int)this.KoordArray.GetValue(this.int106, 8));

                        if (param[0] > 0)
                            ND = param[0];
                        if (param[1] > 0)
                            NU = param[1];
                    }
                }
                // Transform and clip follow the same order as in linie.
                if (darParam[3] != 0 || darParam[4] != 0)
                {
                    if (darParam[4] != 0)
                    {
                        this.PA0[this.int106] = this.W124.transform(darParam[4], this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W124.transform(darParam[4], this.PA1[this.int106]);
                    }
                    if (darParam[3] != 0 && darParam[3] != ND)
                    {
                        this.PA0[this.int106] = this.W410.clip(darParam[3], this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W410.clip(darParam[3], this.PA1[this.int106]);
                    }
                }
                if (ND != 0 || NU != 0)
                {
                    if (NU != 0)
                    {
                        this.PA0[this.int106] = this.W124.transform(NU, this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W124.transform(NU, this.PA1[this.int106]);
                    }
                    if (ND != 0)
                    {
                        this.PA0[this.int106] = this.W410.clip(ND, this.PA0[this.int106]);
                        this.PA1[this.int106] = this.W410.clip(ND, this.PA1[this.int106]);
                    }
                }
            }
        }
        /// <summary>
        /// Searches str from offset 72 in 81-character steps for the 8 characters "D" + Nummer,
        /// then maps the seven characters 42 past the match to a form number. It returns 0 when no
        /// record matches or no test fits, and callers then skip the record.
        /// </summary>
        private int ueberpruefen(string Nummer, string str)
        {
            string part = "";
            string find;

            int i = 72;

            int formnummer = 0;

            int laenge = str.Length;

            find = "D" + Nummer;

            for (; i < laenge; i = i + 81)
            {
                part = str.Substring(i, 8);

                if (part.Equals(find))
                {
                    // 11 and 12 are tested first on all seven characters. The later six-character
                    // tests match any field that starts with five spaces and the digit, so "
                    // 20" gives 20, as would "     2" followed by any other character.
                    if (str.Substring(i + 42, 7).Equals("     11"))
                    {
                        formnummer = 11;
                        break;
                    }
                    else if (str.Substring(i + 42, 7).Equals("     12"))
                    {
                        formnummer = 12;
                        break;
                    }
                    else if (str.Substring(i + 42, 6).Equals("     2"))
                    {
                        formnummer = 20;
                        break;
                    }
                    else if (str.Substring(i + 42, 6).Equals("     3"))
                    {
                        formnummer = 30;
                        break;
                    }
                    else if (str.Substring(i + 42, 7).Equals("     40"))
                    {
                        formnummer = 40;
                        break;
                    }
                    else if (str.Substring(i + 42, 7).Equals("     63"))
                    {
                        formnummer = 63;
                        break;
                    }
                }
            }
            return formnummer;
        }
        /// <summary>
        /// x is shifted by XC, y is flipped about YC because screen y grows downward, and both are
        /// scaled by MULTI and truncated to int. Example: XC=5, YC=50, MULTI=10 maps (7, 20) to
        /// (20, 300).
        /// </summary>
        private void I106_koord_umw()
        {
            for (int a = 1; a <= this.Anzahl; a++)
            {
                this.KoordArray.SetValue((int)((PA0[a].x - StdMethoden.XC) * StdMethoden.MULTI), a, 0);
                this.KoordArray.SetValue((int)((StdMethoden.YC - PA0[a].y) * StdMethoden.MULTI), a, 1);
                this.KoordArray.SetValue((int)((PA1[a].x - StdMethoden.XC) * StdMethoden.MULTI), a, 2);
                this.KoordArray.SetValue((int)((StdMethoden.YC - PA1[a].y) * StdMethoden.MULTI), a, 3);
            }
        }

        /// <summary>
        /// Returns the screen points of the lines with directory number c, in row order, as the
        /// boundary polygon for I230.draw230; null when no row has c. A line that starts where the
        /// previous one ended adds only its end point, so chained forms give each point once.
        /// </summary>
        protected internal System.Drawing.Point[] getKoordinaten106(int c)
        {
            int zahl = 0;
            int k = 0;

            // The first pass counts matching rows so the scratch array can be sized before any
            // points are collected.
            for (int a = 1; a <= this.Anzahl; a++)
            {
                if ((int)this.KoordArray.GetValue(a, 8) == c)
                    zahl++;
            }
            if (zahl == 0)
                return null;

            // 2 * zahl is the most that can be needed, which happens when no line starts where the
            // previous one ended. Example: lines (0,0)-(10,0), (10,0)-(10,10) and (10,10)-(0,0)
            // give the four points (0,0), (10,0), (10,10), (0,0), using four of six slots.
            Point[] punkte = new Point[2 * zahl];
            for (int a = 1; a <= this.Anzahl; a++)
            {
                if ((int)this.KoordArray.GetValue(a, 8) == c)
                {
                    Point anfang = new Point((int)this.KoordArray.GetValue(a, 0), (int)this.KoordArray.GetValue(a, 1));
                    if (k == 0 || !punkte[k - 1].Equals(anfang))
                    {
                        punkte[k] = anfang;
                        k++;
                    }
                    punkte[k] = new Point((int)this.KoordArray.GetValue(a, 2), (int)this.KoordArray.GetValue(a, 3));
                    k++;
                }
            }
            // Only the k filled slots are copied into the returned array.
            this.polyPoints = new Point[k];
            Array.Copy(punkte, this.polyPoints, k);
            return this.polyPoints;
        }
    }
}
