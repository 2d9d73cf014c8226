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

		private int int210 = 0;

		private int Anzahl = 0;
		private int Groesse = 0;

		public I210(string str, string str2, int anz, int Groesse)
		{
			Anzahl = anz;
			NArray = new int[Anzahl + 1];
			LArray = Array.CreateInstance(typeof(int), Anzahl + 1, Groesse + 1);
			PArray = Array.CreateInstance(typeof(int), Anzahl + 1, 7);

			I210_suchen(str, str2);
		}

		/// <summary>
		/// Linear search of NArray for c. If there is no match, or Anzahl is 0, the result is {0,
		/// 0}; otherwise columns 5 and 6 of the matching row are returned.
		/// </summary>
		protected internal int[] getParameter212(int c)
		{
			int[] temp;
			int j;
			int[] i = {0, 0};
			temp = i;
			j = 1;
			if(Anzahl> 0)
			{
				// The first matching row wins.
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

		/// <summary>
		/// The break only leaves the inner loop, so when c appears in several rows, the last
		/// matching row's columns 5 and 6 are returned.
		/// </summary>
		protected internal int[] getParameter214(int c)
		{	
			int[] temp; 
			int j,i,k;
			int[] t = {0,0};
			temp = t;
			j = 0;
			if(Anzahl > 0)
			{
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

			int parentry = 0;
			int i = 0;

			int absolut = str.Length;

			// This uses the same 81-character directory stride and pointer offset as the other
			// entity scanners.
			for(; i < absolut; i+=81)
			{
				substr = str.Substring(i, 4);

				if (substr.Equals("210,"))
				{
					dirname = str.Substring(i+65,7);

					cpar210 = StdMethoden.Zeile_auslesen(dirname, str);
					parentry = StdMethoden.Zahl_auslesen(cpar210,2);

					I210_auslesen(str2, cpar210, dirname, parentry);
					
				}
			}
		}
	}
}
