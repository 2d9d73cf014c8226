using System;

using System.Windows.Forms;
using StdMethoden = IgesViewer.StdMethoden;
#pragma warning disable 108 // new keyword hiding

namespace IgesViewer
{
	/// <summary> Typ406: Property (Klasse 406)
	/// </summary>

	public class I406
	{
		/// <summary>
		/// multiplikator stays 1 until a size property is read.
		/// </summary>
		private int xsize = 0, ysize = 0, multiplikator = 1;
		private string Name = "";
		private string Einheit = "";
		private int[] HArray = new int[6];
	/// <summary>
	/// Konstruktor
	/// </summary>
	public I406(string str, string str2) 
	{
		I406_suchen(str, str2);
	}

	protected internal string getName()
	{
		return Name;
	}

	protected internal string getEinheit()
	{
		return Einheit;
	}

	protected internal int getxsize()
	{
		return xsize;
	}

	protected internal int getysize()
	{
		return ysize;
	}

	protected internal int getmultiplikator()
	{
		return multiplikator;
	}

	/// <summary> Properties suchen
	/// </summary>
	private void  I406_suchen(string str, string str2)
	{
		String s1;
		string Nummer = "";
		for (int i = 0, length = str.Length; i < length; i+=81) 
		{
			s1 = str.Substring(i, 4);
			if (s1.Equals("406,")) 
			{
				Nummer = str.Substring(i + 65, 7);
				int[] A = StdMethoden.Darstellungsparameter(Nummer, str2);
				switch(A[5]) 
				{
					// Form numbers select the parser: 10 hierarchy, 15 drawing name, 16 drawing
					// size, 17 units. Later entries of the same form overwrite earlier ones,
					// except size, which keeps the maximum.
					case 10://Hier.
						hierarchy_auslesen(StdMethoden.Zeile_auslesen(Nummer, str));
						break;
					case 15://Title.
						Name = name_auslesen(StdMethoden.Zeile_auslesen(Nummer, str), 2);
						break;
					case 16:
						size_auslesen(StdMethoden.Zeile_auslesen(Nummer, str));
						break;
					case 17:
						Einheit = name_auslesen(StdMethoden.Zeile_auslesen(Nummer, str), 3);
						break;
				}
			}
		}
	}

	/// <summary> Groesse bestimmen
	/// </summary>
	private void  size_auslesen(string Zeile)
	{
		int a = 0;
		string s = "", sx = "", sy= "";
		for (int i = 0, length = Zeile.Length; i < length; i++) 
		{
			s = Zeile.Substring(i, 1);
			if (s.Equals(StdMethoden.ParDel)) 
			{
				a++;
			} 
			else 
			{
				switch(a) 
				{
					// The x size follows delimiter 2 and the y size follows delimiter 3.
					case 2:sx += s;
						break;
					case 3:if (!s.Equals(StdMethoden.RecDel)) 
							   sy += s;
						break;
				}
			}
		}
		
		// Each dimension only grows, so with several size properties the largest x and y are kept.
		if (xsize == 0)
			xsize = (int) StdMethoden.Zahlberechnen(sx);
		if (xsize < (int) StdMethoden.Zahlberechnen(sx))
			xsize = (int) StdMethoden.Zahlberechnen(sx);
		if (ysize == 0)
			ysize = (int) StdMethoden.Zahlberechnen(sy);
		if (ysize < (int) StdMethoden.Zahlberechnen(sy))
			ysize = (int) StdMethoden.Zahlberechnen(sy);
		// Both sizes 0 leaves multiplikator unchanged. Otherwise the larger side maps onto
		// StdMethoden.Punkte with integer division; that side is then above 0, so it never divides
		// by zero. Example: Punkte 1000, size 300 by 200 gives 1000 / 300 = 3.
		if ((xsize > 0) || (ysize > 0)) 
		{
			if (xsize >= ysize) 
			{
				multiplikator = StdMethoden.Punkte / xsize;
			} 
			else
			{
				multiplikator = StdMethoden.Punkte / ysize;
			}
			// A size above Punkte gives 0, which would put every point at 0; 1 is the smallest
			// that draws.
			if (multiplikator == 0)
				multiplikator = 1;
		}
	}

	/// <summary> Name auslesen
	/// </summary>
	private string name_auslesen(string Zeile, int Position)
	{
		int a = 0;
		string s = "", sx = "";
		// Zeichen holen
		int i;
		for (i = 0; i < Zeile.Length; i++) {
			s = Zeile.Substring(i, 1);
			if (s.Equals(StdMethoden.ParDel)) {
				a++;
			} else if (a == Position) {
				if (!s.Equals(StdMethoden.RecDel))
					sx += s;
			}
		}
		i = 0;
		// The text is a Hollerith string such as "5HTitle"; the part after the first 'H' is
		// returned. An empty text or one with no 'H' gives "".
		while(i < sx.Length && (!sx.Substring(i, 1).Equals("H"))) {
			i++;
		}
		return(i < sx.Length ? sx.Substring(i + 1) : "");
	}

	/// <summary> Hierarchy bestimmen
	/// </summary>
	private void hierarchy_auslesen(string Zeile) {
		int a = 0;
		string s = "", sx = "", so = "", sd = "", se = "", sf = "", sg = "";
		// Zeichen holen
		for (int i = 0, length = Zeile.Length; i < length; i++) 
		{
			s = Zeile.Substring(i, 1);
			if (s.Equals(StdMethoden.ParDel)) 
			{
				a++;
			}
			else 
			{
				switch(a) 
				{
					case 2:
						sx += s;
						break;
					case 3:
						so += s;
						break;
					case 4:
						sd += s;
						break;
					case 5:
						se += s;
						break;
					case 6:
						sf += s;
						break;
					case 7:if (!s.Equals(StdMethoden.RecDel))
							sg += s;
						break;
				}
			}
		}
		// HArray keeps six hierarchy flags in parameter order; to_int handles empty fields.
		HArray[0] = StdMethoden.to_int(sx);
		HArray[1] = StdMethoden.to_int(so);
		HArray[2] = StdMethoden.to_int(sd);
		HArray[3] = StdMethoden.to_int(se);
		HArray[4] = StdMethoden.to_int(sf);
		HArray[5] = StdMethoden.to_int(sg);
	}
	}
}
