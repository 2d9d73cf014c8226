/*
 * Collects every type 408 record in the parameter text, with no form filter, into 1-based rows.
 * NArray holds the referenced DE pointer, AArray the offset and scale, and PArray the record's
 * directory values. The constructor sizes the rows from anz and runs I408_suchen, which hands each
 * record's text to I408_auslesen. getTransDE408 then looks a DE pointer up in NArray and returns
 * that row as one array.
 */
using StdMethoden = IgesViewer.StdMethoden;
#pragma warning disable 108 // new keyword hiding

namespace IgesViewer
{

	/// <summary> Typ408: Singular-Subfigure-Instance (Klasse 408)
	/// </summary>
	
	public partial class I408
	{
		private int int408 = 0;
		private int Anzahl = 0;
		private int[] NArray;
		/// <summary>
		/// AArray columns 0 to 3 hold X, Y, Z and S. PArray columns 0 to 6 hold
		/// Darstellungsparameter slots 0, 1, 2, 7, 5, 3 and 4, in that order.
		/// </summary>
		private System.Array AArray, PArray;
	/// <summary> Konstruktor
		/// </summary>
	public I408(string str, string str2, int anz)
	{
		// anz sets the row count and must be at least the number of 408 records, because each
		// record takes the next row.
		Anzahl = anz;
		NArray = new int[Anzahl + 1];
		AArray = System.Array.CreateInstance(typeof(double), Anzahl + 1, 4);
		PArray = System.Array.CreateInstance(typeof(int), Anzahl + 1, 7);
		I408_suchen(str, str2);
	}
	protected internal double[] getTransDE408(int c)
	{
		// For an unknown c the result is all zeros with scale 1, so there is no offset and no
		// scaling.
		double[] returnValue = new double[6];
		returnValue[5] = 1d;
		int i;
		if(Anzahl > 0)
		{
			for(i = 1; i <= Anzahl; i++)
			{
				// The first match wins. For example, a match with offset (2, 3, 0) and S 1.5
				// yields slot 4, slot 3, 2, 3, 0, 1.5.
				if(NArray[i] == c)
				{
					returnValue[0] = (int) PArray.GetValue(i, 6);
					returnValue[1] = (int) PArray.GetValue(i, 5);
					returnValue[2] = (double) AArray.GetValue(i, 0);
					returnValue[3] = (double) AArray.GetValue(i, 1);
					returnValue[4] = (double) AArray.GetValue(i, 2);
					returnValue[5] = (double) AArray.GetValue(i, 3);
					break;
				}
			}
		}
		return returnValue;
	}
	/// <summary> Subfigure-Instance suchen
		/// </summary>
	private void  I408_suchen(string str, string str2)
	{
		string Zeile = "", Nummer = "";
		for (int c = 0, length = str.Length; c < length; c+=81) {
			string s1 = str.Substring(c, 4);
			if (s1.Equals("408,")) {
				Nummer = str.Substring(c + 65, 7);
				Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
				I408_auslesen(str2, Zeile, Nummer);
			}
		}
	}
	/// <summary> Subfigure-Instance auslesen
		/// </summary>
	private void  I408_auslesen(string str2, string Zeile, string Nummer)
	{
		int a = 0;
		string s = "", de = "", x = "", y = "", z = "", sc = "";
		// int408 is the 1-based row for this instance and must be advanced before any write.
		int408 = int408 + 1;

		// Fields: 1 DE of the 308, 2 to 4 the offset X, Y, Z, 5 the scale S.
		for (int c = 0; c < Zeile.Length; c++) {
			s = Zeile.Substring(c, 1);
			if (s.Equals(StdMethoden.ParDel)) {
				a++;
			} else if (!s.Equals(StdMethoden.RecDel)) {
				switch(a) {
					case 1:de += s;
						break;
					case 2:x += s;
						break;
					case 3:y += s;
						break;
					case 4:z += s;
						break;
					case 5:sc += s;
						break;
				}
			}
		}
		NArray[int408] = StdMethoden.to_int(de);
		AArray.SetValue(StdMethoden.Zahlberechnen(x), int408, 0);
		AArray.SetValue(StdMethoden.Zahlberechnen(y), int408, 1);
		AArray.SetValue(StdMethoden.Zahlberechnen(z), int408, 2);
		// S defaults to 1 when the field is left out.
		if (sc.Length == 0)
			AArray.SetValue(1d, int408, 3);
		else
			AArray.SetValue(StdMethoden.Zahlberechnen(sc), int408, 3);
		// Nummer is this record's own DE pointer and is used to fetch its directory values.
		int[] A = StdMethoden.Darstellungsparameter(Nummer, str2);
		PArray.SetValue(A[0], int408, 0);
		PArray.SetValue(A[1], int408, 1);
		PArray.SetValue(A[2], int408, 2);
		PArray.SetValue(A[7], int408, 3);
		PArray.SetValue(A[5], int408, 4);
		PArray.SetValue(A[3], int408, 5);
		PArray.SetValue(A[4], int408, 6);
	}
	}
}
