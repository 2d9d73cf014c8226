using System;

namespace IgesViewer
{
	public partial class I308
	{
		private Array AArray;
		private Array PArray;
		private string[] NArray;
		private int Anzahl = 0;
		private int Groesse = 0;
		private I408 W408;
		private int int308 = 0;

		/// <summary>
		/// The counting pass has to come first because it sizes the arrays the reading pass fills.
		/// </summary>
		public I308(string str, string str2, I408 B408)
		{
			this.W408 = B408;
			this.I308_anzahl(str);
			this.I308_suchen(str, str2);
		}

		/// <summary>
		/// Returns seven values: [0] is the pointer stored for the group that contains c, or -1
		/// when no group contains it, and [1..6] are the transform values from I408 for that group.
		/// </summary>
		protected internal double[] getTransDE308(int c)
		{
			double [] a = new double [7];
			double [] b = new double [6];
			int d;
			int e;
			int f;
			int g;
			d = 0;
			a[0] = -1;
			// When c is not found the defaults stay in place: pointer -1 and 1 in the last slot.
			a[6] = 1;
			b[5] = 1;
			if (this.Anzahl > 0)
			{
				for (e = 1; e <= this.Anzahl; ++e)
				{
					// Column 1 holds the member count and columns 2..count+1 hold the member
					// pointers.
					if ((int) this.AArray.GetValue(e, 1) > 0)
					{
						for (f = 2; f <= ((int) this.AArray.GetValue(e, 1) + 1); ++f)
						{
							if (c == (int)this.AArray.GetValue(e, f))
							{
								// The break only ends the inner loop, so when c belongs to several
								// groups the last one wins.
								d = e;
								break;
							}
						}
					}
				}
				if (d > 0)
				{
					a[0] = (int) this.PArray.GetValue(d, 6);
					b = this.W408.getTransDE408((int) this.PArray.GetValue(d, 7));
					for (g = 1; g < 7; g++)
					{
						a[g] = b[g - 1];
					}
				}
			}
			return a;
		}

		private void I308_anzahl(string str)
		{
			string a ;
			string Zeile = "";
			int d;
			int N =0;
			int e = str.Length;
			for (d = 0; d < e; d = d + 81)
			{
				a = str.Substring(d, 4);
				if (a.Equals("308,"))
				{
					Zeile = str.Substring(d, 64);
					// Groesse becomes the largest member count, so each AArray row has room for
					// the count column plus every member.
					N = this.z_auslesen(Zeile);
					++this.Anzahl;
					if (N > this.Groesse)
					{
						this.Groesse = N;
					}
				}
			}
			this.NArray = new string[this.Anzahl + 1];
			this.AArray = Array.CreateInstance(typeof( int), this.Anzahl + 1, this.Groesse + 2);
			this.PArray = Array.CreateInstance(typeof( int), this.Anzahl + 1, 8);
		}


		private void I308_suchen(string str, string str2)
		{
			string a;
			string Zeile = "";
			string Nummer = "";
			int N = 0;
			int e;
			int f = str.Length;
			for (e = 0; e < f; e = e + 81)
			{
				a = str.Substring(e, 4);
				if (a.Equals("308,"))
				{
					// The seven characters at offset 65 hold the entry number of the record.
					Nummer = str.Substring(e + 65, 7);
					Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
					N = this.z_auslesen(Zeile);
					this.I308_auslesen(str2, Zeile, Nummer, N);
				}
			}
		}

		/// <summary>
		/// Returns N, field 3 of the record. Field 2 is the name as a Hollerith string nH...; its
		/// n characters are stepped over whole, since they may hold delimiters.
		/// </summary>
		private int z_auslesen(string Zeile)
		{
			string a;
			string b = "";
			string c = "";
			int d = 0;
			int e;
			for (e = 0; e < Zeile.Length; e++)
			{
				a = Zeile.Substring(e, 1);
				if (a.Equals(StdMethoden.ParDel))
				{
					++d;
				}
				else if (d == 2)
				{
					// b collects the length n in front of the H.
					if (a.Equals("H"))
					{
						e = e + StdMethoden.to_int(b);
					}
					else
					{
						b = b + a;
					}
				}
				else if (d == 3)
				{
					if (!a.Equals(StdMethoden.RecDel))
					{
						c = c + a;
					}
				}
			}
			return StdMethoden.to_int(c);
		}

		/// <summary>
		/// Fields: 1 DEPTH, 2 NAME (Hollerith), 3 N, 4 to N+3 the member pointers. AArray column
		/// 0 takes the depth, 1 N and 2 to N+1 the members.
		/// </summary>
		private void I308_auslesen(string str2, string Zeile, string Nummer, int N)
		{
			string a;
			string b = "";
			string c = "";
			string[] f = new string[N];
			int d = 0;
			int e;
			// Pre-increment keeps row 0 unused.
			++this.int308;
			this.NArray[this.int308] = "";
			for (e = 0; e < Zeile.Length; e++)
			{
				a = Zeile.Substring(e, 1);
				if (a.Equals(StdMethoden.ParDel))
				{
					++d;
				}
				else if (d == 2)
				{
					// The name is taken by its length n, as in z_auslesen.
					if (a.Equals("H"))
					{
						this.NArray[this.int308] = Zeile.Substring(e + 1, StdMethoden.to_int(b));
						e = e + StdMethoden.to_int(b);
					}
					else
					{
						b = b + a;
					}
				}
				else if (!a.Equals(StdMethoden.RecDel))
				{
					if (d == 1)
					{
						c = c + a;
					}
					else if (d >= 4 && d <= N + 3)
					{
						f[d - 4] = f[d - 4] + a;
					}
				}
			}
			this.AArray.SetValue(StdMethoden.to_int(c), this.int308, 0);
			this.AArray.SetValue(N, this.int308, 1);
			for (e = 0; e < N; e++)
			{
				this.AArray.SetValue(StdMethoden.to_int(f[e]), this.int308, e + 2);
			}
			int[] A = StdMethoden.Darstellungsparameter(Nummer, str2);
			this.PArray.SetValue(A[0], this.int308, 0);
			this.PArray.SetValue(A[1], this.int308, 1);
			this.PArray.SetValue(A[2], this.int308, 2);
			this.PArray.SetValue(A[7], this.int308, 3);
			this.PArray.SetValue(A[5], this.int308, 4);
			this.PArray.SetValue(A[3], this.int308, 5);
			this.PArray.SetValue(A[4], this.int308, 6);
			// getTransDE308 hands this number to I408, whose instances point at the definition.
			this.PArray.SetValue(StdMethoden.to_int(Nummer), this.int308, 7);
		}
	}
}
