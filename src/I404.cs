/*
 * Reads the first form 0 type 404 entity from the parameter text and keeps, for each of its views,
 * the view's DE pointer in NArray and its origin in PA, both 1-based. getOrigin returns that
 * origin for a view pointer.
 */
using System;

using StdMethoden = IgesViewer.StdMethoden;
#pragma warning disable 108 // new keyword hiding

namespace IgesViewer
{
	/// <summary> Typ404: Drawings (Klasse 404)
	/// </summary>
	public class I404
	{
		private Punkt[] PA;
		private int[] NArray;
		private int Anzahl = 0;
	/// <summary> Konstruktor
		/// </summary>
	public I404(string str, string str2)
	{
		I404_suchen(str, str2);
	}
	
	protected internal Punkt getOrigin(int c)
	{
		Punkt returnValue = new Punkt();
		if(Anzahl > 0)
		{
			int i = 1;
			// This is a linear search from row 1; a pointer that is not listed, or no drawing at
			// all, gives a new Punkt().
			while(i <= Anzahl && c != NArray[i])
			{
				i++;
			}
			if(i <= Anzahl)
			{
				returnValue = PA[i];
			}
		}
		return returnValue;
	}

	/// <summary> Drawing suchen
	/// </summary>
	private void  I404_suchen(string str, string str2)
	{
		String s1;
		string Zeile = "";
		string Nummer = "";

		for (int i = 0, length = str.Length; i < length; i+=81) {
			s1 = str.Substring(i, 4);
			if (s1.Equals("404,")) {
				Nummer = str.Substring(i + 65, 7);
				int[] A = StdMethoden.Darstellungsparameter(Nummer, str2);
				if (A[5] == 0) {
					Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
					Anzahl = StdMethoden.Zahl_auslesen(Zeile, 1);
					// felder counts parameter delimiters. For example, a count followed by two
					// views has seven delimiters, and 7 / 3 = 2 caps the declared count.
					int felder = 0;
					for (int b = 0; b < Zeile.Length; b++) {
						if (Zeile.Substring(b, 1).Equals(StdMethoden.ParDel))
							felder++;
					}
					// jede View belegt drei Parameter
					Anzahl = Math.Max(0, Math.Min(Anzahl, felder / 3));
					PA = new Punkt[Anzahl + 1];
					NArray = new int[Anzahl + 1];
					I404_auslesen(Zeile);
					// The break keeps only the first form 0 drawing.
					break;
				}
			}
		}
	}
	/// <summary> In Punkt
	/// Werte auslesen
	/// </summary>
	private void  I404_auslesen(string Zeile)
	{
		string s = "";
		string sv = "";
		string sx = "";
		string sy = "";
		// View i sits in fields 3i-1 to 3i+1, so view 1 uses fields 2, 3 and 4 and view 2 uses 5,
		// 6 and 7. Each view rescans the whole line.
		for(int i = 1; i <= Anzahl; i++) {
			int a = 0;
			s = "";
			sv = "";
			sx = "";
			sy = "";
			// Zahlenauslesen
			for(int b = 0; b < Zeile.Length; b++) {
				s = Zeile.Substring(b, 1);
				if (s.Equals(StdMethoden.ParDel)) {
					a++;
				} else {
					if (a == 3 * i - 1)
						sv += s;
					if (a == 3 * i)
						sx += s;
					if (a == 3 * i + 1 && !s.Equals(StdMethoden.RecDel))
						sy += s;
				}
			}
			NArray[i] = StdMethoden.to_int(sv);
			PA[i] = new Punkt(StdMethoden.Zahlberechnen(sx), StdMethoden.Zahlberechnen(sy));
		}
	}
	}
}
