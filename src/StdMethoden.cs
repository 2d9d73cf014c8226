namespace IgesViewer
{
    using System;
    using System.IO;
    using System.Text;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class StdMethoden
    {
        /// <summary>Parameterdelimiter</summary>
        public static string ParDel;//Parameterdelimiter (Std: Beistrich(ASCII 44) in Parameterzeile von Global Section)
        /// <summary>Recorddelimiter</summary>
        public static string RecDel;//Recorddelimiter (Std: Strichpunkt(ASCII 59) in Parameterzeile von Global Section)
        /// <summary>keine Angabe</summary>
        public static int Abzug;//Abzug von Parameterstellen bei DelimiterChecks in der Global Section
        /// <summary>Wert der Strichbreite == x pixel/dm</summary>
        public static double LWF; //Umwandlung von x direction  in pixel
        /// <summary>Breite der auszugebenden Grafik</summary>
        public static int XC;
        /// <summary>Hoehe der auszugebenden Grafik</summary>
        public static int YC;
        /// <summary>angestrebtes Multiplikationsdelta</summary>
        public static int MULTI;
        /// <summary>Window x*y=Punkte</summary>
        public static int Punkte;//Window x*y=Punkte
        /// <summary>keine Angabe</summary>
        private static double lineweightwidth;//Dicke der Linie

        /// <summary>Methoden für den IgesViewer</summary>
        //Konstruktor 
        public StdMethoden()
        {}

        //Legt die Breite der darzustellenden Grafik fest
        //Uebergabe: Zeile wird übergeben
        public static void XC_init(int xc)
        {
         XC = xc;
        }

        //Legt die Hoehe der darzustellenden Grafik fest
        //Uebergabe: Zeile wird übergeben
        public static void YC_init(int yc)
        {
         YC = yc;
        }

        //Legt das Multiplikationsdelta der darzustellenden Grafik fest
        //Uebergabe: Zeile wird übergeben
        public static void Multiplikator_init(int multi)
        {
         MULTI = multi;
        }

        //Legt die Delimiter Parameterdelimiter und Recorddelimiter fest
        //Uebergabe: Zeile wird übergeben
        public static void Delimiter_init(string Zeile)
        {
		    // A header starting with "1" declares its own delimiters at columns 2 and 6; the
		    // delimiter inside "1H," is counted too, so the field counts need no shift. A header
		    // starting with ",," or any other start keeps the defaults, and as its first field
		    // holds no delimiter, Abzug becomes 1, so every later field count in the global
		    // section is shifted down by one.
		    if(Zeile.Substring(0,1).Equals("1"))
			{
             ParDel = Zeile.Substring(2,1);
             RecDel = Zeile.Substring(6,1);
				Abzug = 0;
			}
			else if(Zeile.Substring(0,2).Equals(",,"))
			{
            ParDel = ",";
            RecDel = ";";
				Abzug = 1;
			}
		    else 
			{
            ParDel = ",";
            RecDel = ";";
				Abzug = 1; 
			}
        }

        //Bestimmt den Wert der Strichbreite 
        //Uebergabe: Zeile wird übergeben
        public static void Strich_init(string Zeile)
        {
		   string a="";
		   string help1="";
		   string help2="";
		   int abstufungen=0;
		   int count=0;
		   lineweightwidth=0;

           //durchlaeuft Zeile in der Gloabl Section, bis Wert für Strichbreite gefunden wird
		   for(int i=0;i<Zeile.Length;i++)
		   {
			 a = Zeile.Substring(i,1);
			 if(a.Equals(ParDel))
				 count++;
			 else
			 {
			  // Characters after the 16th parameter delimiter form help1 and characters after the
			  // 17th form help2, both lowered by Abzug. Example: with help1 "5" and help2 "0.5",
			  // LWF becomes 0.5/5 = 0.1.
			  if(count == 16-Abzug)
	  	       help1 += a; 
			  if(count == 17-Abzug)
				 help2 += a;
			 }
		   }
		   abstufungen = to_int(help1);
		   lineweightwidth = Zahlberechnen(help2);
		   // A zero or unparsable count gives LWF 1, so the division never runs on zero.
		   if(abstufungen!=0)
		     LWF = lineweightwidth/abstufungen;
		   else
			 LWF = 1;

		}

        //Gibt die Darstellungsparameter der Entity zurueck
        //Parameter: Nummer der Entity; String (Directory)
        //Uebergabe: Array aus den einzelnen Parametern zur weiteren Verarbeitung
		public static int[] Darstellungsparameter(string Nummer,string str)
		{
			string str1="";
			string p = "D" + Nummer;
			int length=0;
			int count=72;//hier startet der Entity-Type in der ersten Zeile des Directory Eintrags
			int[] helpint = new int[11];
			// Directory records are read as 81-character lines (80 columns plus a line break), so
			// stepping by 81 from column 72 visits the sequence field "D" + number of each line.
			length = str.Length;
			for (; count < length; count += 81)
			{
				str1 = str.Substring(count, 8);
				if (str1.Equals(p))
				{
					//String Teile auslesen
					helpint[0] = to_int(str.Substring(count + 28, 7));
					// Negative offsets reach back into the first directory line and positive
					// offsets into the second; every field read here is 7 characters wide, and the
					// last four below are 2 characters wide.
					helpint[1] = to_int(str.Substring(count - 47, 7));
					helpint[2] = to_int(str.Substring(count + 18, 7));
					helpint[3] = to_int(str.Substring(count - 31, 7));
					helpint[4] = to_int(str.Substring(count - 23, 7));
					helpint[5] = to_int(str.Substring(count + 42, 7));
					helpint[6] = to_int(str.Substring(count - 39, 7));
					helpint[7] = to_int(str.Substring(count - 8, 2));
					helpint[8] = to_int(str.Substring(count - 6, 2));
					helpint[9] = to_int(str.Substring(count - 4, 2));
					helpint[10] = to_int(str.Substring(count - 2, 2));
					break;
				}
			}
			// If no line matches, all eleven values stay 0.
			return helpint;
		}

		// Wandelt string in int um
	    public static int to_int(string Z)
		{
			int Zahl = 0;
            if (Z == null)
	        {
			   return 0;
	        }
         	try 
	        {
		       // A value that is not a valid integer is caught and returns 0; only FormatException
		       // is caught, so an out-of-range value still throws.
		       Zahl = int.Parse(Z.Trim());
	        } 
	        catch (FormatException) 
	        {}
		return Zahl;
		}

		// Wandel numerischen Ausdruck in double um
		public static double Zahlberechnen(string Z)
		{
		 // An empty string gives 0 rather than a parse failure, so missing header fields are read
		 // as 0.
		 if(Z.Length==0)
		   return 0;
         // Fortran exponent letters d/D are turned into e, and the decimal point becomes a comma,
         // so Double.Parse reads the value in the German culture, whatever the machine's culture.
         Z = Z.Replace('d','e');
         Z = Z.Replace('D','e');
		 Z = Z.Replace('.', ',');
        return Double.Parse(Z, new System.Globalization.CultureInfo("de-DE"));
    }
 
     //Nummer in Paramterdata umwandeln
		public static string Umwandeln(int Y)
		{
         StringBuilder str1 = new StringBuilder("");
		 StringBuilder  str2=new StringBuilder("");
		 str2.Append(Y);
		 // Left-pads the number with spaces to 7 characters, as in the right-aligned pointer
		 // field. Example: 42 becomes "     42". Numbers with 7 or more digits come back
		 // unchanged.
		 if (str2.Length < 7)
		 {
		   for (int u = 1;u <= 7 - str2.Length;u++)
			 str1.Append(' ');
		   str1.Append(str2.ToString());
		   return str1.ToString();
		 }
		 else return str2.ToString();
		}
	
	//Zeile auslesen und passende continiuation-Zeilen kombinieren
	public static string Zeile_auslesen(string Nummer, string str)
	{
      // Column 65 on each 81-character line holds the 8-character pointer field matched against
      // Nummer + "P"; the 65 characters before it are the data part.
      int Anfang=65;
      int i=0;
	  int length=str.Length;
	  string Vgl = "";
	  string Help = "";
	  string str3="";
	  i = to_int(Nummer);
	  // The record ends at the line whose field reads "P" + the number two higher, so Nummer must
	  // already be padded as Umwandeln does it.
	  string str2 = Umwandeln(i + 2);

	  for(;Anfang<length;Anfang+=81)
	  {
	   Vgl = "";
	   Help = str.Substring(Anfang,8);
       if(Help.Equals(Nummer + "P"))      //Control-Teil vergleichen mit ZeilenNummer(Parameter Data)
       {
        Vgl = str.Substring(Anfang-65,65);
		if(!Vgl.Equals(""))
		{
		 // These branches decide whether the 65 data characters are trimmed or cut to 64. A line
		 // that ends a record or a parameter keeps its trimmed text; a line whose value runs on
		 // keeps 64 characters, so the pieces join without lost or extra spaces.
		 if(Vgl.StartsWith(" "))
		  Vgl = str.Substring(Anfang-65,64);
		 else if(Vgl.LastIndexOf(RecDel) <= 64 && Vgl.LastIndexOf(RecDel) >= 1)
		  Vgl = Vgl.Trim();
		 else if(Vgl.LastIndexOf(ParDel) == 64 || (Vgl.LastIndexOf(ParDel) == 63 && Vgl[Vgl.LastIndexOf(ParDel)+1] == ' '))
		  Vgl = Vgl.Trim();
		 else
		  if(Vgl.LastIndexOf(ParDel) < 63 && Vgl[Vgl.LastIndexOf(ParDel)+1] == ' ')
 		   if(Vgl[Vgl.LastIndexOf(ParDel)+2] == ' ')
		    Vgl = Vgl.Trim();
		   else
		    Vgl = str.Substring(Anfang-65,64);
		  else
 		  	Vgl = str.Substring(Anfang-65,64);
		 
		 // Continuation lines are joined in file order into one string.
		 str3 += Vgl;
		}
	   }
	  // The stop test runs after the current line has been used, so the search ends at the start
	  // of the next entity's data.
	  if(Help.Equals(str2 + "P")) //Fortsetzungszeilenwert vergleichen mit nächster NummernZeile
	  	break;
	  }
	 return str3;
	}

    //Gibt Zahl an Parameterposition x einer Gleitkommazeile zurück
	public static int Zahl_auslesen(string Zeile,int Position)
	{
      int Komma = 0;
      int zahl = 0;
	  string komma="";
	  string wert="";

      for(int i=0;i<Zeile.Length;i++)
	  {
 	    komma = Zeile.Substring(i,1);
        if(komma.Equals(ParDel))
	      Komma++;
	    else
	    {
	     // Position counts parameter delimiters from 0; the loop stops at the first character
	     // after the next delimiter, and an empty or non-integer field gives 0.
	     if(Komma==Position)
		  wert+=komma;
	     if(Komma==Position+1)
	      break;
	    }
	  }
	  zahl = to_int(wert);
	  return zahl;
	}

	//Prüft die Größe des Window und legt die Punkte zur Darstellung fest
	//Uebergabe: Zeile wird übergeben
	public static void Window_festlegen(string Zeile)
	{
	 string a ="";
	 string b ="";
	 string c ="";
	 double d = 0;
	 double e = 0;
	 int Zähler = 0;

	 for(int i=0;i<Zeile.Length;i++)
	 {
	  a = Zeile.Substring(i,1);
	  if(a.Equals(ParDel))
	   Zähler ++;
	  else
	  {
	   // The 19th and 20th global parameters (lowered by Abzug) give d and e; Punkte is e/d,
	   // capped at 40000. Example: d 0.001 and e 10 give 10000. If either value is 0, Punkte
	   // becomes 4000.
	   if(Zähler == 19 - Abzug)
	    b += a;
	   if(Zähler == 20 - Abzug)
	    c += a;
	  }
	 }

	 d=Zahlberechnen(b);
	 e=Zahlberechnen(c);
	 if(d!=0 && e!=0)
	 {
	  if(e/d > 40000)
   	   Punkte = 40000;
	  else Punkte = (int)(e/d);
	 }
	 else
	  Punkte = 4000;
    }

	//IGES Font bestimmen
	public static Font setFontCode(int f, float h)
	{
	 switch (f)
	 {
	  case 1: return new Font("SansSerif",h); 
	  case 2: return new Font("SansSerif",h); 
	  case 3: return new Font("Comic Sans MS",h); 
	  case 6: return new Font("SansSerif",h); 
	  case 12: return new Font("SansSerif",h); 
	  case 13: return new Font("SansSerif",h); 
	  case 14: return new Font("Serif",h); 
	  case 17: return new Font("Serif",h); 
	  case 18: return new Font("SansSerif",h); 
	  case 19: return new Font("Monospaced",h); 
	  case 1001: return new Font("CODE2000",h); 
	  case 1002: return new Font("CODE2000",h); 
	  case 1003: return new Font("CODE2000",h); 
	  default:  return new Font("SansSerif",h); 
	 }
	}

	//Farbe bestimmen, anpassen
	public static Color setFarbe(int f, I314 W314)
	{
		 double[] d;
		 // Non-negative codes use the fixed palette, and any code above 8 draws orange. Negative
		 // codes read three RGB values from W314, each of which must lie between 0 and 255 for
		 // Color.FromArgb.
		 if(f>=0)
		  switch (f)
		  {
		  case 0:  return Color.Gray; 
		  case 1:  return Color.Black; 
		  case 2:  return Color.Red; 
		  case 3:  return Color.Green; 
		  case 4:  return Color.Blue; 
		  case 5:  return Color.Yellow; 
		  case 6:  return Color.Magenta; 
		  case 7:  return Color.Cyan; 
		  case 8:  return Color.White; 
		  default: return Color.Orange; 
		 }
		else
		 {
		 d = W314.getFarbnummern(f);
		 return Color.FromArgb((int)d[0],(int)d[1],(int)d[2]);
		 } 
	}

	//Linienstaerke der zu zeichnenden Entity, Pen erstellen
	public static Pen setPattern(int f, float dicke, I304 W304)
	{
	 float[] print1 = new float[2];
	 float[] print2 = new float[6];
     float[] print3 = new float[4];
     float[] print4 = new float[2];
	 Pen p =new Pen(Color.Yellow);
   	 p.SetLineCap(LineCap.Flat,LineCap.Flat,DashCap.Flat);
	 // Dash lengths scale with Punkte/20, so the dash pattern follows the window size. Example:
	 // Punkte 4000 gives u = 200, and pattern print1 becomes 30, 20.
	 float u = Punkte/20F;
	 print1[0] = (float)(0.15*u);
	 print1[1] =(float)(0.1*u);

	 print2[0] = (float)(0.15*u);
	 print2[1] = (float)(0.03*u);
	 print2[2] = (float)(0.04*u);  //Variation der Druecken
	 print2[3] = (float)(0.03*u);
	 print2[4] = (float)(0.04*u);
	 print2[5] = (float)(0.03*u);
	 
	 print3[0] = (float)(0.15*u);
	 print3[1] = (float)(0.03*u);
	 print3[2] = (float)(0.04*u);
	 print3[3] = (float)(0.03*u);
	 
	 print4[0] = (float)(0.1*u);
	 print4[1] = (float)(0.1*u);
	 
	 //Dicke der Linie
	 if(dicke > (float)lineweightwidth)
		dicke = (float)lineweightwidth;
	 if(dicke == 0)
		dicke = (float)0.1;
	 
	 p.Width = dicke;
	 // Codes from 0 upward use the built-in patterns, and 0 draws solid. Negative codes point to
	 // a 304 entry and take their dash array from W304 with the sign removed.
	 if(f>=0)
	  switch (f)
	  {
	   case 2: p.DashStyle=DashStyle.Custom;//Plus Dashes
			   p.DashPattern=print1;
			   break;
	   case 3: p.DashStyle=DashStyle.Custom;//Dashed
			   p.DashPattern=print2;
			   break;
	   case 4: p.DashStyle=DashStyle.Custom;//Plus Symbols
			   p.DashPattern=print3;
			   break;
	   case 5: p.DashStyle=DashStyle.Custom;//Dots
			   p.DashPattern=print4;
			   break;
	   default:   p.DashStyle=DashStyle.Solid;//Solid
			   break;
	  }
	 else
	 {
	  p.DashStyle = DashStyle.Custom;
	  p.DashPattern = W304.getDashArray(-f);
	 }
	 return p;
	}

    //Integerwert mit führenden Nullen von links auffüllen (for right side text justification (Code 1003))
	public static string Textumwandeln(string ZText, int zahl, int fczahl)
	{
	 string newZText ="";
	 // ZText is padded on the left with fuell, then cut to its last zahl characters, so the text
	 // is right-aligned in a field of width zahl. ZText must end up at least zahl characters long,
	 // or Substring throws.
	 if(zahl>99 && ZText.Length<zahl+4)
	 {
	  	ZText = fuell + ZText;
	 }
	 if(zahl>9 && ZText.Length<zahl+3)
	 {
	  	ZText = fuell + ZText;
	 }
	 if(zahl<10 && ZText.Length<zahl+2)
	 {
		ZText = fuell + ZText;
	 }
	 ZText = ZText.Substring(ZText.Length-zahl);

	 char Sz;
	 for(int i=0;i<zahl;i++)
	 {
	  // Font codes below 20 copy the characters unchanged. Codes 1001 to 1003 map letters to
	  // drafting symbols, and unlisted characters are copied as they are.
	  if(fczahl<20)
	   newZText += ZText[i];
	  if(fczahl == 1001)
      switch(ZText[i])
	   {
		case 'a':   Sz = Convert.ToChar(8736);
				    newZText += Sz;
				    break;
		case 'b':   Sz = Convert.ToChar(9093);
				    newZText += Sz;
				    break;
		case 'c':   Sz = Convert.ToChar(9649);
				    newZText += Sz;
				    break;
		case 'd':   Sz = Convert.ToChar(8979);
				    newZText += Sz;
				    break;
		case 'e':   Sz = Convert.ToChar(9675);
				    newZText += Sz;
				    break;
		case 'f':   Sz = Convert.ToChar(11005);
				    newZText += Sz;
				    break;
		case 'g':   Sz = Convert.ToChar(9005);
				    newZText += Sz;
				    break;
		case 'h':   Sz = Convert.ToChar(8599);
				    newZText += Sz;
				    break;
		case 'i':   Sz = Convert.ToChar(9007);
				    newZText += Sz;
				    break;
		case 'j':   Sz = Convert.ToChar(8853);
				    newZText += Sz;
				    break;
		case 'k':   Sz = Convert.ToChar(8978);
				    newZText += Sz;
				    break;
		case 'l':   Sz = Convert.ToChar(8869);
				    newZText += Sz;
				    break;
		case 'm':   Sz = Convert.ToChar(9410);//Ⓜ
				    newZText += Sz;
				    break;
		case 'n':   Sz = Convert.ToChar(216);//Ø
				    newZText += Sz;
				    break;
		case 'o':   Sz = Convert.ToChar(9675);
				    newZText += Sz;
				    break;
		case 'p':   Sz = Convert.ToChar(9413);
				    newZText += Sz;
				    break;
		case 'q':   Sz = Convert.ToChar(8452);
				    newZText += Sz;
				    break;
		case 'r':   Sz = Convert.ToChar(9022);
				    newZText += Sz;
				    break;
		case 's':   Sz = Convert.ToChar(9416);
				    newZText += Sz;
				    break;
		case 't':   Sz = Convert.ToChar(9054);
				    newZText += Sz;
				    break;
		case 'u':   Sz = Convert.ToChar(9054);
				    newZText += Sz;
				    break;
		case 'v':   Sz = Convert.ToChar(9054);
				    newZText += Sz;
				    break;
		case 'w':   Sz = Convert.ToChar(9054);
				    newZText += Sz;
				    break;
		case 'x':   Sz = Convert.ToChar(9155);
				    newZText += Sz;
				    break;
		case 'y':   Sz = Convert.ToChar(8906);
				    newZText += Sz;
				    break;
		case 'z':   newZText += "Y";
				    break;
		default: newZText += ZText[i];
                break;
	   }
	  if(fczahl == 1002)
      switch(ZText[i])
	   {
		case '#':   Sz = Convert.ToChar(177);
				    newZText += Sz;
				    break;
		case '$':   newZText += "°";
				    break;
		case 'a':   Sz = Convert.ToChar(10710);
				    newZText += Sz;
				    break;
		case 'b':   Sz = Convert.ToChar(247);
				    newZText += Sz;
				    break;
		case 'c':   Sz = Convert.ToChar(8804);
				    newZText += Sz;
				    break;
		case 'd':   Sz = Convert.ToChar(8805);
				    newZText += Sz;
				    break;
		case 'e':   Sz = Convert.ToChar(8710);
				    newZText += Sz;
				    break;
		case 'f':   Sz = Convert.ToChar(8730);
				    newZText += Sz;
				    break;
		case 'g':   Sz = Convert.ToChar(9587);
				    newZText += Sz;
				    break;
		case 'h':   Sz = Convert.ToChar(8801);
				    newZText += Sz;
				    break;
		case 'i':   Sz = Convert.ToChar(8800);
				    newZText += Sz;
				    break;
		case 'j':   Sz = Convert.ToChar(8747);
				    newZText += Sz;
				    break;
		case 'k':   Sz = Convert.ToChar(8835);
				    newZText += Sz;
				    break;
		case 'l':   Sz = Convert.ToChar(8744);
				    newZText += Sz;
				    break;
		case 'm':   Sz = Convert.ToChar(8743);
				    newZText += Sz;
				    break;
		case 'n':   Sz = Convert.ToChar(8776);
				    newZText += Sz;
				    break;
		case 'o':   Sz = Convert.ToChar(931);
				    newZText += Sz;
				    break;
		case 'p':   Sz = Convert.ToChar(8593);
				    newZText += Sz;
				    break;
		case 'q':   Sz = Convert.ToChar(8595);
				    newZText += Sz;
				    break;
		case 'r':   Sz = Convert.ToChar(8594);
				    newZText += Sz;
				    break;
		case 's':   Sz = Convert.ToChar(8592);
				    newZText += Sz;
				    break;
		case 't':   Sz = Convert.ToChar(934);
				    newZText += Sz;
				    break;
		case 'u':   Sz = Convert.ToChar(952);
				    newZText += Sz;
				    break;
		case 'v':   Sz = Convert.ToChar(947);
				    newZText += Sz;
				    break;
		case 'w':   Sz = Convert.ToChar(968);
				    newZText += Sz;
				    break;
		case 'x':   Sz = Convert.ToChar(969);
				    newZText += Sz;
				    break;
		case 'y':   Sz =  Convert.ToChar(955);
				    newZText += Sz;
				    break;
		case 'z':   Sz = Convert.ToChar(945);
				    newZText += Sz;
				    break;
		case '{':   Sz = Convert.ToChar(948);
				    newZText += Sz;
				    break;
		case '|':   Sz = Convert.ToChar(956);
				    newZText += Sz;
				    break;
		case '}':   Sz = Convert.ToChar(960);
				    newZText += Sz;
				    break;
		default: newZText += ZText[i];
                break;
	   }
	  if(fczahl == 1003)
      switch(ZText[i])
	   {
		case '`':   Sz = Convert.ToChar(177);
				    newZText += Sz;
				    break;
		case 'a':   Sz = Convert.ToChar(8736);
				    newZText += Sz;
				    break;
		case 'b':   Sz = Convert.ToChar(8869);
				    newZText += Sz;
				    break;
		case 'c':   Sz = Convert.ToChar(9649);
				    newZText += Sz;
				    break;
		case 'd':   Sz = Convert.ToChar(8979);
				    newZText += Sz;
				    break;
		case 'e':   Sz = Convert.ToChar(9675);
				    newZText += Sz;
				    break;
		case 'f':   Sz = Convert.ToChar(11005);
				    newZText += Sz;
				    break;
		case 'g':   Sz = Convert.ToChar(9005);
				    newZText += Sz;
				    break;
		case 'h':   Sz = Convert.ToChar(8599);
				    newZText += Sz;
				    break;
		case 'i':   Sz = Convert.ToChar(9007);
				    newZText += Sz;
				    break;
		case 'j':   Sz = Convert.ToChar(8853);
				    newZText += Sz;
				    break;
		case 'k':   Sz = Convert.ToChar(8978);
				    newZText += Sz;
				    break;
		case 'l':   Sz =  Convert.ToChar(9409);//Ⓛ
				    newZText += Sz;
				    break;
		case 'm':   Sz =  Convert.ToChar(9410);//Ⓜ
				    newZText += Sz;
				    break;
		case 'n':   Sz =  Convert.ToChar(216);//Ø
				    newZText += Sz;
				    break;
		case 'o':   Sz =  Convert.ToChar(9723);
				    newZText += Sz;
				    break;
		case 'p':   Sz =  Convert.ToChar(9413);//Ⓟ
				    newZText += Sz;
				    break;
		case 'q':   Sz =  Convert.ToChar(8452);
				    newZText += Sz;
				    break;
		case 'r':   Sz =  Convert.ToChar(9022);
				    newZText += Sz;
				    break;
		case 's':   Sz = Convert.ToChar(9416);//Ⓢ
				    newZText += Sz;
				    break;
		case 't':   Sz = Convert.ToChar(9008);
				    newZText += Sz;
				    break;
		case 'u':   Sz = Convert.ToChar(8722);
				    newZText += Sz;
				    break;
		case 'v':   Sz = Convert.ToChar(9141);
				    newZText += Sz;
				    break;
		case 'w':   Sz = Convert.ToChar(8744);
				    newZText += Sz;
				    break;
		case 'x':   Sz = Convert.ToChar(8615);
				    newZText += Sz;
				    break;
		case 'y':   Sz = Convert.ToChar(9010);
				    newZText += Sz;
				    break;
		case 'z':   Sz = Convert.ToChar(9722);
				    newZText += Sz;
				    break;
		case '~':   newZText += "°";
				    break;
		default: newZText += ZText[i];
                break;
	   }
	  // Code 3001 keeps only characters at odd positions; each is shifted up by 128, and a space
	  // becomes 255.
	  if(fczahl == 3001)
      if (i%2 != 0)
	   {
		if(ZText[i] == ' ')
		 Sz = Convert.ToChar(255);
		else Sz = Convert.ToChar(128+ZText[i]);
		newZText += Sz;
	   }
	 }
	 return newZText;
	}

	public static bool ist_Zahl(char c)
	{
		if(c == '0')return true;
		if(c == '1')return true;
		if(c == '2')return true;
		if(c == '3')return true;
		if(c == '4')return true;
		if(c == '5')return true;
		if(c == '6')return true;
		if(c == '7')return true;
		if(c == '8')return true;
		if(c == '9')return true;
		return false;
	}

	/// <summary>
	/// Returns false at the first character outside digits, sign, point, comma, space, apostrophe
	/// and code 177; an empty string returns true.
	/// </summary>
	public static bool Formcheck(string c)
	{
		bool btest = true;
		for(int i=0; i<c.Length; i++)
		{
			if(c[i] != '0' && c[i] != '1' && c[i] != '2' && c[i] != '3' && c[i] != '4' && c[i] != '5' &&
			   c[i] != '6' && c[i] != '7' && c[i] != '8' && c[i] != '9' && c[i] != '.' && c[i] != '-' && 
			   c[i] != '+' && c[i] != ',' && c[i] != ' ' && c[i] != '\'' && c[i] != 177)
			{
				btest = false;
				break;
			}
		}
		return btest;
	}

	/// <summary>
	/// Returns the index of the single character that is not a number character. It returns 0 if
	/// all characters are allowed, and -1 if there are two or more such characters or the only one
	/// is at index 0.
	/// </summary>
	public static int Formcheck_mod(string c)
	{
		int reg = 0,test = 0;

		for(int i=0; i<c.Length; i++)
		{
			if(c[i] != '0' && c[i] != '1' && c[i] != '2' && c[i] != '3' && c[i] != '4' && c[i] != '5' &&
			   c[i] != '6' && c[i] != '7' && c[i] != '8' && c[i] != '9' && c[i] != '.' && c[i] != '-' && 
			   c[i] != '+' && c[i] != ',' && c[i] != ' ' && c[i] != 177 && c[i] != '\'' && c[i] != 176 && c[i] != '"')
			   {
				   test++;
				   reg = i;
			   }
		}
		if(test > 1 || (test == 1 && reg == 0)) 
			reg = -1;
		return reg;
	}

 /// <summary>
 /// Padding source for Textumwandeln; its length limits how much a single padding step can add.
 /// </summary>
 public static string fuell = "                                                                    ";
  }
}
