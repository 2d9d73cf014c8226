/*
 * Builds dash pattern tables from the text records that start with "304," and answers lookups by
 * entry number. The constructor sizes the tables from its two counts and runs I304_suchen. That
 * method steps through the text in 81-character rows and hands each matching record whose
 * Darstellungsparameter result holds 2 at index 5 to linie. linie fills one table row per record:
 * the segment lengths, the pattern digits after the Hollerith H, and then a switch that sums
 * neighbouring lengths into runs and picks a 0 or 1 start flag. getDashArray and getDashphase read
 * those rows later by key, so they only see what the constructor filled.
 */
using System;

namespace IgesViewer
{
	public class I304
	{
		/// <summary>
		/// Per row, how many leading columns of ZwArray make up the dash array; it stays 0 when no
		/// switch branch in linie matches, and getDashArray then returns an empty array.
		/// </summary>
		private int[] A0Array;
		/// <summary>
		/// Per row, the lookup key taken from the record number; row 0 and rows never filled keep
		/// 0.
		/// </summary>
		private int[] A1Array;
		/// <summary>
		/// Length of the scanned text, set by I304_suchen as its loop bound.
		/// </summary>
		private int absolut = 0;
		private int Anzahl = 0;
		/// <summary>
		/// Last column index of ZwArray: the columns below it hold lengths and column Groesse holds
		/// the start flag, so it must be at least the largest segment count.
		/// </summary>
		private int Groesse = 0;
		/// <summary>
		/// Row last filled by linie; it is raised before each fill, so filled rows start at 1.
		/// </summary>
		private int int304 = 0;
		/// <summary>
		/// Doubles indexed [row, column]; linie first stores raw segment lengths and then rewrites
		/// them in place into summed run lengths.
		/// </summary>
		private Array ZwArray;

		/// <summary>
		/// anz must be at least the number of records that reach linie, since each one takes a new
		/// row; both lookups treat an anz of 0 as an empty table.
		/// </summary>
		public I304(string str, string str2, int anz, int Groes)
		{
			this.Anzahl = anz;
			this.Groesse = Groes;
			// One extra row and one extra column: row 0 stays unused and column Groesse is kept
			// for the start flag.
			this.ZwArray = Array.CreateInstance(typeof( double), this.Anzahl + 1, this.Groesse + 1);
			this.A0Array = new int[this.Anzahl + 1];
			this.A1Array = new int[this.Anzahl + 1];
			this.I304_suchen(str, str2);
		}

		/// <summary>
		/// Returns column Groesse of the first row whose key equals c, which is the 0 or 1 chosen
		/// by the switch in linie, and 0 when the table is empty or no key matches.
		/// </summary>
		protected internal float getDashphase(int c)
		{
			if (this.Anzahl == 0)
			{
				return (float)0.0;
			}
			int a = 1;
			// Linear scan from row 1, since row 0 is never filled; a ends at Anzahl + 1 when no
			// key matches.
			while ((a <= this.Anzahl) && (c != this.A1Array[a] ))
			{
				++a;
			}
			if (a <= this.Anzahl)
			{
				return (float)(double)this.ZwArray.GetValue(a, this.Groesse);
			}
			return (float)0.0;
		}


		/// <summary>
		/// Returns the run lengths of the first row whose key equals c as floats, one per entry
		/// counted in A0Array.
		/// </summary>
		protected internal float[] getDashArray(int c)
		{
			int a = 1;
			// The fallback {1, 0.1} is returned when the table is empty or no row has key c.
			float[] b = new float[]{1, (float)0.1};
			if (this.Anzahl == 0)
			{
				return b;
			}
			while ((a <= this.Anzahl) && (c != this.A1Array[a] ))
			{
				++a;
			}
			if (a <= this.Anzahl)
			{
				// Only the first A0Array[a] columns are copied; columns beyond them may still hold
				// lengths that linie has already summed into earlier columns.
				b = new float[this.A0Array[a]];
				for (int e = 0; e < this.A0Array[a]; ++e)
				{
					b[e] = (float)(double)this.ZwArray.GetValue(a, e);
				}
			}
			return b;
		}

		/// <summary>
		/// Reads str as rows of exactly 81 characters, so every step of e lands on the start of a
		/// row and the type check sees its first four characters.
		/// </summary>
		private void I304_suchen(string str, string str2)
		{
			string a;
			string b = "";
			string c = "";
			int d = 0;
			int e = 0;
			this.absolut = str.Length;
			while (e < this.absolut)
			{
				a = str.Substring(e, 4);
				if (a.Equals("304,"))
				{
					// The seven characters from offset 65 are the record number, used to fetch the
					// parameter line and later stored as the row key.
					c = str.Substring(e + 65, 7);
					// z is read only for its entry at index 5.
					int [] z = StdMethoden.Darstellungsparameter(c, str2);
					// Records with any other value at index 5 are skipped and take no row.
					if (z[5] == 2)
					{
						b = StdMethoden.Zeile_auslesen(c, str);
						// Zahl_auslesen(b, 1) supplies the segment count that linie receives as
						// zahl.
						d = StdMethoden.Zahl_auslesen(b, 1);
						this.linie(d, b, c);
					}
				}
				e += 81;
			}
		}

		/// <summary>
		/// Parses one parameter line into the next row: fields 2 to zahl+1 are segment lengths and
		/// field zahl+2 is the Hollerith pattern string, whose digits, held in f, pick the switch
		/// branch that shapes the row.
		/// </summary>
		private void linie(int zahl, string Zeile, string Nummer)
		{
			int a;
			int b;
			// a is zahl / 4 rounded up, one pattern digit per four segments: zahl 5 compares 1.25
			// with 1, so a is 2, while zahl 4 compares 1 with 1, so a is 1.
			if (((double)zahl / 4) == (double)(zahl / 4))
			{
				a = zahl / 4;
			}
			else
			{
				a = zahl / 4 + 1;
			}
			string c;
			string d;
			string e;
			// f has one byte per pattern digit; bytes that no digit reaches stay 0.
			byte[] f = new byte[a];
			e = "";
			// Raised before any write, so every write below goes to the new row.
			this.int304++;
			// Pass g rescans the whole line and keeps only the characters of field g+1, so the
			// line is read zahl+1 times.
			for (int g = 1; g <= zahl + 1; ++g)
			{
				b = 0;
				int h = 0;
				c = "";
				d = "";
				// h counts the ParDel delimiters seen so far, so it is the index of the field the
				// current character belongs to.
				for (int i = 0; i < Zeile.Length; ++i)
				{
					c = Zeile.Substring(i, 1);
					if (c.Equals(StdMethoden.ParDel))
					{
						++h;
						continue;
					}
					if ((h == (1 + g)) && !c.Equals(StdMethoden.RecDel))
						d = d + c;
				}
				// Every pass but the last reads a length; the last pass reads the pattern string.
				if (g < (zahl + 1))
				{
					// Lengths go to column g-1, so the first length lands in column 0; a length
					// that is 0 after scaling by MULTI is stored as 0.01 instead, so no stored
					// length is 0.
					if ((StdMethoden.Zahlberechnen(d) * StdMethoden.MULTI) == (double)0)
					{
						this.ZwArray.SetValue(0.01, this.int304, g - 1);
					}
					else
					{
						this.ZwArray.SetValue(StdMethoden.Zahlberechnen(d) * StdMethoden.MULTI, this.int304, g - 1);
					}
				}
				else
				{
					// b stops on the first H, or on the last character if there is none, and the
					// trimmed text after it is the pattern: d "1H5" gives e "5", while a d without
					// an H gives an empty e and leaves every f at 0.
					while ((d.Substring(b, 1).Equals("H") == false) && (b < (d.Length - 1)))
					{
						++b;
					}
					e = d.Substring(b + 1).Trim();
				}
			}
			// Character j of e sets f[j]: digits by their value and capital A to F as 10 to 15,
			// while any other character leaves f[j] at 0; e may hold at most a characters.
			for (int j = 0; j < e.Length; ++j)
			{
				if (StdMethoden.ist_Zahl(e.Substring(j, 1)[0]))
				{
					// ist_Zahl has already accepted the character; if int.Parse still fails, f[j]
					// stays 0.
					try
					{
						f[j] = (byte)int.Parse(e.Substring(j, 1));
					}
					catch (FormatException)
					{
					}
					continue;
				}
				if (e.Substring(j, 1).Equals("A"))
				{
					f[j] = (byte)10;
				}
				if (e.Substring(j, 1).Equals("B"))
				{
					f[j] = (byte)11;
				}
				if (e.Substring(j, 1).Equals("C"))
				{
					f[j] = (byte)12;
				}
				if (e.Substring(j, 1).Equals("D"))
				{
					f[j] = (byte)13;
				}
				if (e.Substring(j, 1).Equals("E"))
				{
					f[j] = (byte)14;
				}
				if (e.Substring(j, 1).Equals("F"))
				{
					f[j] = (byte)15;
				}
			}
			// The key is the positive entry number; callers negate the pattern pointer of the
			// directory entry (a negative value there points to this entry) before the lookup.
			this.A1Array[this.int304] = StdMethoden.to_int(Nummer);
			// Each branch sums neighbouring lengths of row int304 into its leading columns, sets
			// A0Array to the number of entries kept and writes 0 or 1 to column Groesse. In the
			// branches for two to five segments each write reads only columns at or right of its
			// own target, so the writes must stay in left-to-right order. A zahl of 0 or above 6,
			// or a digit value with no branch such as all bits equal, leaves A0Array at 0.
			switch (zahl)
			{
				// One segment gives two equal entries with flag 0, so a length of 4 becomes {4,
				// 4}; the first SetValue writes column 0 back unchanged.
				case 1:
				{
					this.A0Array[this.int304] = 2;
					this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 0), this.int304, 0);
					this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 0), this.int304, 1);
					this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					break;
				}
				// Two segments are never summed; digit 1 gives flag 1 and digit 2 gives flag 0,
				// both with two entries.
				case 2:
				{
					if (f[0] == 1)
					{
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 2)
					{
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					break;
				}
				// For example, digit 1 sums lengths 0 and 1 and moves length 2 to column 1, so 2,
				// 3, 4 become {5, 4} with flag 1; digit 5 keeps all three with flag 0.
				case 3:
				{
					if (f[0] == 1)
					{
						// Column 0 is rewritten first from the old columns 0 and 1; column 1 then
						// copies old column 2, which no earlier write touched.
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 2), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 2)
					{
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 3)
					{
						// Column 0 keeps length 0 as stored, so a single sum into column 1 is
						// enough here.
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 4)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 5)
					{
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 6)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					break;
				}
				// For example, digit 9 sums lengths 1 and 2 and moves length 3 to column 2, so 1,
				// 2, 3, 4 become {1, 5, 4} with flag 0; digit 5 keeps all four with flag 1.
				case 4:
				{
					if (f[0] == 1)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 2)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 2), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 3)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 4)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 5)
					{
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 6)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 7)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if (f[0] == 8)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 9)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 10)
					{
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 11)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 12)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 13)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 2), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if (f[0] == 14)
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					break;
				}
				// Two digits decide here, and f[1] is tested only for 0 and 1. For example, f[1] 1
				// with f[0] 0 sums lengths 1 to 4 into column 1, so 1, 2, 2, 2, 2 become {1, 8}
				// with flag 0, while f[1] 0 with f[0] 10 keeps all five with flag 1.
				case 5:
				{
					if ((f[1] == 1) && (f[0] == 0))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 1))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 1))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 2))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 2))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 3))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 3))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 4))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 2), this.int304, 1);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 4))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 5))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 2), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 5))
					{
						// All five lengths stay as stored; only the count and the flag change.
						this.A0Array[this.int304] = 5;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 6))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 6))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 2);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 7))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 7))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 8))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 8))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 9))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 2);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 9))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 10))
					{
						this.A0Array[this.int304] = 5;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 10))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 2), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 11))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 11))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 2), this.int304, 1);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 12))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 12))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 0);
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 13))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 2);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 3);
						this.A0Array[this.int304] = 4;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 13))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 3), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 14))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 1);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 2);
						this.A0Array[this.int304] = 3;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					if ((f[1] == 1) && (f[0] == 14))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 0) + (double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3)), this.int304, 0);
						this.ZwArray.SetValue(this.ZwArray.GetValue(this.int304, 4), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					}
					if ((f[1] == 0) && (f[0] == 15))
					{
						this.ZwArray.SetValue(((double)this.ZwArray.GetValue(this.int304, 1) + (double)this.ZwArray.GetValue(this.int304, 2) + (double)this.ZwArray.GetValue(this.int304, 3) + (double)this.ZwArray.GetValue(this.int304, 4)), this.int304, 1);
						this.A0Array[this.int304] = 2;
						this.ZwArray.SetValue((double)1, this.int304, this.Groesse);
					}
					break;
				}
				// Six segments keep all six stored lengths with flag 0 whatever the digits, so
				// both paths end the same way.
				case 6:
				{
					if ((f[1] == 2) && (f[0] == 10))
					{
						this.A0Array[this.int304] = 6;
						this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
						break;
					}
					this.A0Array[this.int304] = 6;
					this.ZwArray.SetValue((double)0, this.int304, this.Groesse);
					break;
				}
			}
		}
	}
}
