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
		private System.Array AArray, PArray;
	/// <summary> Konstruktor
		/// </summary>
	public I408(string str, string str2, int anz)
	{
		// anz must be at least the number of 408 entities, since the readers fill rows 1 to anz.
		Anzahl = anz;
		NArray = new int[Anzahl + 1];
		AArray = System.Array.CreateInstance(typeof(double), Anzahl + 1, 4);
		PArray = System.Array.CreateInstance(typeof(int), Anzahl + 1, 7);
		I408_suchen(str, str2);
	}
	protected internal double[] getTransDE408(int c)
	{
		// The default result for an unknown c is zeros with a scale of 1 in index 5, which leaves
		// geometry unchanged.
		double[] returnValue = new double[6];
		returnValue[5] = 1d;
		int i;
		if(Anzahl > 0)
		{
			for(i = 1; i <= Anzahl; i++)
			{
				if((int) NArray[i] == c)
				{
					// Result layout: two display parameters from PArray columns 6 and 5, then the
					// x, y, z offsets and the scale from AArray columns 0 to 3.
					returnValue[0] = (int) ((System.Int32) PArray.GetValue(i, 6));
					returnValue[1] = (int) ((System.Int32) PArray.GetValue(i, 5));
					returnValue[2] = (double) ((System.Double) AArray.GetValue(i, 0));
					returnValue[3] = (double) ((System.Double) AArray.GetValue(i, 1));
					returnValue[4] = (double) ((System.Double) AArray.GetValue(i, 2));
					returnValue[5] = (double) ((System.Double) AArray.GetValue(i, 3));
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
		// Each 408 entity is parsed as it is found; the row chosen depends on how I408_auslesen
		// counts.
		for (int c = 0, length = str.Length; c < length; c+=81) {
			string x98 = str.Substring(c, 4);
			if (x98.Equals("408,")) {
				Nummer = str.Substring(c + 65, 7);
				Zeile = StdMethoden.Zeile_auslesen(Nummer, str);
				I408_auslesen(str2, Zeile, Nummer);
			}
		}
	}
	}
}
