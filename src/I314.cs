/*
 * Reads colour records, those starting with "314,", from 81-character rows into three parallel
 * value arrays keyed by the negated record number, and returns a record's three values on request.
 * The constructor sizes the arrays from anzahl and scans at once, so anzahl must be at least the
 * number of such records.
 */
using System;

namespace IgesViewer
{
	public class I314
	{
		private double[] Farb0Array;
		private double[] Farb1Array;
		private double[] Farb2Array;
		private int[] NArray;
		private int Anzahl = 0;
		private int int314 = 0;

		public I314(string str, string str2, int anzahl)
		{
			this.Anzahl = anzahl;
			this.Farb0Array = new double[this.Anzahl + 1];
			this.Farb1Array = new double[this.Anzahl + 1];
			this.Farb2Array = new double[this.Anzahl + 1];
			this.NArray = new int[this.Anzahl + 1];
			this.I314_suchen(str);
		}

		/// <summary>
		/// Returns the three values of the first row whose key equals c, or {0, 0, 0} when none
		/// does; c must already be negative to match.
		/// </summary>
		public double[] getFarbnummern(int c)
		{
			double[] a = new double[3];
			int b = 1;
			while ((b <= this.Anzahl) && (c != NArray[b]))
			{
				++b;
			}
			if (b <= this.Anzahl)
			{
				a[0] = Farb0Array[b];
				a[1] = Farb1Array[b];
				a[2] = Farb2Array[b];
			}
			return a;
		}

		private void I314_suchen(string str)
		{
			string a;
			string Nummer = "";
			for (int c = 0; c < str.Length; c = c + 81)
			{
				a = str.Substring(c, 4);
				if (a.Equals("314,"))
				{
					Nummer = str.Substring(c + 65, 7);
					this.farbe_auslesen(StdMethoden.Zeile_auslesen(Nummer, str), Nummer);
				}
			}
		}

		private void farbe_auslesen(string Zeile, string Nummer)
		{
			int a = 0;
			string b = "";
			string c = "";
			string d = "";
			string e = "";
			double f = 0;
			double g = 0;
			double h = 0;
			int i = 0;
			this.int314++;
			for (int j = 0; j < Zeile.Length; j++)
			{
				b = Zeile.Substring(j, 1);
				if (b.Equals(StdMethoden.ParDel))
				{
					++a;
				}
				else
				{
					if (a == 1)
						c = c + b;
					if (a == 2)
						d = d + b;
					if ((a == 3) && !b.Equals(StdMethoden.RecDel))
						e = e + b;
				}
			}
			f = StdMethoden.Zahlberechnen(c);
			g = StdMethoden.Zahlberechnen(d);
			h = StdMethoden.Zahlberechnen(e);
			try
			{
				i = int.Parse(Nummer.Trim());
			}
			catch (FormatException)
			{
			}
			// Each value is scaled by 2.55, so 100 becomes 255 and 50 becomes 127.5.
			Farb0Array[this.int314] = f * 2.55;
			Farb1Array[this.int314] = g * 2.55;
			Farb2Array[this.int314] = h * 2.55;
			// When Nummer does not parse, i stays 0 and the key is 0.
			NArray[this.int314] = i * -1;
		}
	}
}
