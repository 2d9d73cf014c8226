/*
 * Reads the type 402 entities from the parameter text str and uses the directory text str2,
 * through StdMethoden.Darstellungsparameter, to tell which entry a pointer belongs to. Records are
 * scanned in 81-character steps, and each record's DE pointer is the seven characters at offset
 * 65. The constructor first runs I402_anzahl, which counts form 16 records and their largest
 * pointer list to size the arrays. It then runs I402_suchen, which fills those arrays through
 * I402_auslesen, and getTransDE402 only reads what they stored.
 */
using System;

using StdMethoden = IgesViewer.StdMethoden;
#pragma warning disable 108 // new keyword hiding

namespace IgesViewer
{
	/// <summary> Typ402: Associativity Class (Klasse 402)
	/// </summary>
	
	public partial class I402
	{
		/// <summary>
		/// Row b holds the pointers of form 16 entry b in columns 1 to T1Array[b]; row 0 and column
		/// 0 stay unused.
		/// </summary>
		private System.Array LArray;
		private System.Array PArray;
		private int[] T0Array, T1Array;
		private int absolut = 0, int402 = 0, Anzahl = 0, Anzahl_3 = 0, Anzahl_4 = 0, Groesse = 0;
	/// <summary> Konstruktor
		/// </summary>
	public I402(string str, string str2)
	{
		// Order matters because I402_anzahl sets absolut and creates the arrays that I402_suchen
		// writes into.
		I402_anzahl(str, str2);
		I402_suchen(str, str2);
	}

	/// <summary> Transform
		/// </summary>
	protected internal int getTransDE402(int c)
	{
		int returnValue = 0;
		int a = 0;
		if(Anzahl > 0)
		{
			// The break leaves only the inner loop, so when c appears in several entries the last
			// one sets a. For example, c in rows 2 and 5 gives T0Array[5], and c in no row returns
			// 0.
			for(int b = 1; b <= Anzahl; b++)
			{
				if(T1Array[b] > 0)
				{
					for(int d = 1; d <= T1Array[b]; d++)
					{
						if(c == (int) LArray.GetValue(b, d))
						{
							a = b;
							break;
						}
					}
				}
			}
			if(a > 0)
			{
				returnValue = T0Array[a];
			}
		}
		return returnValue;
	}
	/// <summary> Anzahl ermitteln
		/// </summary>
	private void  I402_anzahl(string str, string str2)
	{
		String s1;
		string a = "";
		int c=0, d=0;
		absolut = str.Length;

		while(d < absolut)
		{
			s1 = str.Substring(d, 4);
			if (s1.Equals("402,")) {
				a = str.Substring(d, 64);
				int[] b = StdMethoden.Darstellungsparameter(str.Substring(d+65, 7), str2);
				switch (b[5]) {
						case 3:
							Anzahl_3++;
							break;
						case 4:
							Anzahl_4++;
							break;
						case 16:
							c = StdMethoden.Zahl_auslesen(a, 2);
							Anzahl++;
							if (c > Groesse) {
								Groesse = c;
							}
							break;
						}
			}
			// Each record line is 81 characters long, so d steps to the next line start.
			d+=81;
		}
		// Sizes are one above the counts because rows and columns start at 1. PArray gets one
		// extra row because I402_suchen writes to int402 + 1 before int402 is advanced.
		LArray = System.Array.CreateInstance(typeof(int), Anzahl + 1, Groesse + 2);
		T0Array = new int[Anzahl + 1];
		T1Array = new int[Anzahl + 1];
		PArray = System.Array.CreateInstance(typeof(int), Anzahl + 2, 8);
	}
	/// <summary> Orientierungen-Klasse suchen
		/// </summary>
	private void  I402_suchen(string str, string str2)
	{
		String s1;
		string Zeile = "", Nummer = "";
		int z = 0;
		for (int i = 0; i < absolut; i+=81) {
			s1 = str.Substring(i, 4);
			if (s1.Equals("402,")) {
				Nummer = str.Substring(i + 65, 7);
				int[] A = StdMethoden.Darstellungsparameter(Nummer, str2);
				PArray.SetValue(A[0], int402 + 1, 0);
				PArray.SetValue(A[1], int402 + 1, 1);
				PArray.SetValue(A[2], int402 + 1, 2);
				PArray.SetValue(A[7], int402 + 1, 3);
				PArray.SetValue(A[5], int402 + 1, 4);
				PArray.SetValue(A[3], int402 + 1, 5);
				PArray.SetValue(A[4], int402 + 1, 6);
				PArray.SetValue(StdMethoden.to_int(Nummer), int402 + 1, 7);

				switch(A[5]) {
					case 16:
						// Zeile is the full record for this DE pointer, and its field 2 gives z,
						// the pointer count.
						Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
						z = StdMethoden.Zahl_auslesen(Zeile, 2);
						I402_auslesen(Zeile, Nummer, z);
						break;
				}
			}
		}
	}
	/// <summary> Orientierung auslesen
		/// </summary>
	private void  I402_auslesen(string Zeile, string Nummer, int z)
	{
		int a = 0;
		string s = "", t = "";
		string[] l = new string[z + 1];
		// int402 is advanced here, so it names the row I402_suchen has just filled in PArray,
		// and the next entry is written to int402 + 1.
		int402 = int402 + 1;

		// Field 1 goes to T0Array, field 2 is z, and fields 3 to z + 2 are the pointers.
		for (int c = 0; c < Zeile.Length; c++) {
			s = Zeile.Substring(c, 1);
			if (s.Equals(StdMethoden.ParDel)) {
				a++;
			} else if (!s.Equals(StdMethoden.RecDel)) {
				if (a == 1)
					t += s;
				else if (a >= 3 && a <= z + 2)
					l[a - 2] += s;
			}
		}
		T0Array[int402] = StdMethoden.to_int(t);
		T1Array[int402] = z;
		for (int d = 1; d <= z; d++) {
			LArray.SetValue(StdMethoden.to_int(l[d]), int402, d);
		}
	}
	}
}
