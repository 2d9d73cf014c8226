/*
 * Reads general label entities (type 210) from the directory text and answers lookups from other
 * entities. The constructor sizes the tables, then I210_suchen scans the directory and passes each
 * label's parameter line to I210_auslesen, which fills row int210 of every table. Later,
 * getParameter212 and getParameter214 search these rows for a pointer and return that label's view
 * and transformation numbers.
 */
using System;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I210.
	/// </summary>
	public partial class I210
	{
		private int[] NArray;
		private Array LArray;
		private Array PArray;

		/// <summary>
		/// Raised before each row is filled, so labels occupy rows 1 to int210 and row 0 stays
		/// empty.
		/// </summary>
		private int int210 = 0;

		private int Anzahl = 0;
		private int Groesse = 0;

		public I210(string str, string str2, int anz, int Groesse)
		{
			Anzahl = anz;
			this.Groesse = Groesse;
			NArray = new int[Anzahl + 1];
			LArray = Array.CreateInstance(typeof(int), Anzahl + 1, Groesse + 1);
			PArray = Array.CreateInstance(typeof(int), Anzahl + 1, 7);

			I210_suchen(str, str2);
		}

		/// <summary>
		/// Returns {view, transformation} of the first label whose note pointer equals c, or {0, 0}
		/// if none matches. Example: if NArray[1] differs and NArray[2] == c, it returns PArray row
		/// 2, columns 5 and 6.
		/// </summary>
		protected internal int[] getParameter212(int c)
		{
			int[] temp = {0, 0};
			int j;
			j = 1;
			if(Anzahl> 0)
			{
				while(j <= Anzahl && c != NArray[j])
				{
					j++;
				}
				if(j <= Anzahl)
				{
					temp[0] = (int)PArray.GetValue(j, 5);
					temp[1] = (int)PArray.GetValue(j, 6); 
				}
			}
			return temp;
		}

		protected internal int[] getParameter214(int c)
		{	
			int[] temp = {0,0};
			int j,i,k;
			j = 0;
			if(Anzahl > 0)
			{
				// The break leaves only the inner loop, so if several labels list c as a leader,
				// the last one wins.
				for(i = 1; i <= Anzahl; i++)
				{
					for(k = 0; k < Groesse; k++)
					{
						if(c == (int)LArray.GetValue(i, k))
						{
							j = i;
							break;
						}
					}
					
				}
				if(j > 0)
				{
					temp[0] = (int)PArray.GetValue(j, 5);
					temp[1] = (int)PArray.GetValue(j, 6); 
				}
			}
			return temp;
		}
		private void I210_suchen(string str, string str2)
		{
			string substr;
			string cpar210 = "";
			string dirname = "";

			int NL = 0;
			int i = 0;

			int absolut = str.Length;

			// Each directory entry is an 81-character slice, with the type number at its start and
			// the directory number at offset 65.
			for(; i < absolut; i+=81)
			{
				substr = str.Substring(i, 4);

				if (substr.Equals("210,"))
				{
					dirname = str.Substring(i+65,7);

					cpar210 = StdMethoden.Zeile_auslesen(dirname, str);
					// Field 2 of the parameter line is NL, the number of leaders.
					NL = StdMethoden.Zahl_auslesen(cpar210,2);

					I210_auslesen(str2, cpar210, dirname, NL);
					
				}
			}
		}

		/// <summary>
		/// General Label 210: DENOTE, NL, dann NL Leader-Zeiger. NArray hält die Note, LArray die
		/// Leader in den Spalten 0 bis NL-1, PArray die Darstellungswerte aus dem Directory:
		/// 0 Farbe, 1 Linienart, 2 Linienstärke, 3 Sichtbarkeit, 4 Form, 5 View, 6 Transformation.
		/// </summary>
		private void I210_auslesen(string str2, string Zeile, string Nummer, int NL)
		{
			string d = "";
			string Note = "";
			string[] Leader = new string[NL];

			int DRP = 0;

			int210++;

			for(int k = 0; k < NL; k++)
			{
				Leader[k] = "";
			}

			for(int i = 0; i < Zeile.Length; i++)
			{
				d = Zeile.Substring(i, 1);

				if(d.Equals(StdMethoden.ParDel))
				{
					// DRP counts the delimiters seen so far, so it is the index of the field being
					// read; field 1 is DENOTE.
					DRP++;
				}
				else
				{
					if(!d.Equals(StdMethoden.RecDel))
					{
						if(DRP == 1)
						{
							Note = Note + d;
						}
						// Feld 2 ist NL, die Leader folgen ab Feld 3.
						if(DRP >= 3 && DRP < 3 + NL)
						{
							Leader[DRP - 3] = Leader[DRP - 3] + d;
						}
					}
				}
			}

			NArray[int210] = StdMethoden.to_int(Note);

			for(int k = 0; k < NL; k++)
			{
				LArray.SetValue(StdMethoden.to_int(Leader[k]), int210, k);
			}

			int[] intArray1 = StdMethoden.Darstellungsparameter(Nummer, str2);

			PArray.SetValue(intArray1[0], int210, 0);
			PArray.SetValue(intArray1[1], int210, 1);
			PArray.SetValue(intArray1[2], int210, 2);
			PArray.SetValue(intArray1[7], int210, 3);
			PArray.SetValue(intArray1[5], int210, 4);
			PArray.SetValue(intArray1[3], int210, 5);
			PArray.SetValue(intArray1[4], int210, 6);
		}
	}
}
