/*
 * Holds the form 0 type 410 entities and maps points of a view into drawing coordinates.
 * I410_suchen and I410_auslesen store each view's number, scale, six plane pointers and own DE
 * number in 1-based rows. They turn the planes into per-axis bounds Pmin and Pmax through the 108
 * object. Each query first finds the row whose column 8 equals c. The mapping queries then combine
 * the 124 transformation, the scale and the drawing origin from the 404 object; when c is not
 * found, transformation and scale are left out.
 */
using StdMethoden = IgesViewer.StdMethoden;
#pragma warning disable 108 // new keyword hiding

namespace IgesViewer
{
	/// <summary> Typ410: Viev-Entity (Klasse 410):
	/// - 410.01.View Number
	/// - 410.02.Scale Factor
	/// - 410.03.Visible Clipping Planes or Nulls
	/// - 410.04.Clipping Plances or Nulls
	/// - 410.05.Clipping Plances or Nulls
	/// - 410.06.Clipping Plances or Nulls
	/// - 410.07.Clipping Plances or Nulls
	/// - 410.08.Clipping Plances or Null
	/// - 410.09.Associated Transformation Matrix Null Pointer=0 orDE of 124
	/// </summary>
	public class I410
	{
		private int int410 = 0, Anzahl = 0;
		private double[] SArray;
		/// <summary>
		/// PArray columns are 0 the view number, 1 to 6 the plane pointers, 7 the transformation
		/// pointer and 8 the entity's own DE number, which is the lookup key.
		/// </summary>
		private System.Array PArray;
		/// <summary>
		/// An axis with no plane stays at minus and plus infinity, so it never clamps.
		/// </summary>
		private Punkt[] Pmin, Pmax;
		private I404 W404;
		private I124 W124;
		private I108 W108;
	/// <summary> Konstruktor:
		/// - anz: Anzahl der Views
		/// - B404: Klasse 404
		/// - B124: Klasse 124
		/// - B108: Klasse 108
		/// </summary>
	public I410(string str, string str2, int anz, I404 B404, I124 B124, I108 B108)
	{
		W404 = B404;
		W124 = B124;
		W108 = B108;
		Anzahl = anz;
		// anz must be at least the number of form-0 410 entities, or I410_auslesen writes past the
		// arrays.
		PArray = System.Array.CreateInstance(typeof(int), Anzahl + 1, 9);
		SArray = new double[Anzahl + 1];
		Pmin = new Punkt[Anzahl + 1];
		Pmax = new Punkt[Anzahl + 1];
		I410_suchen(str, str2);
	}
	
	/// <summary> Zeiger auf clipping plances
	/// </summary>
	protected internal int[] getZeiger(int c)
	{
		int[] returnValue = new int[6];
		int i = 1;
		// Returns the six plane pointers of the view, or six zeros when c is not a stored view.
		while(i <= Anzahl && c != (int) PArray.GetValue(i, 8))
		{
			i++;
		}
		if(i <= Anzahl)
		{
			returnValue[0] = (int) PArray.GetValue(i, 1);
			returnValue[1] = (int) PArray.GetValue(i, 2);
			returnValue[2] = (int) PArray.GetValue(i, 3);
			returnValue[3] = (int) PArray.GetValue(i, 4);
			returnValue[4] = (int) PArray.GetValue(i, 5);
			returnValue[5] = (int) PArray.GetValue(i, 6);
		}
		return returnValue;
	}

	/// <summary> View-Clip
	/// </summary>
	protected internal Punkt clip(int c, Punkt P)
	{
		Punkt A = new Punkt();
		// With no views at all, P comes back as it is, without the origin that the other paths
		// add.
		if(Anzahl == 0)
		{
			return P;
		}
		int i = 1;
		while(i <= Anzahl && c != (int) PArray.GetValue(i, 8))
		{
			i++;
		}
		if(i <= Anzahl)
		{
			if((int) PArray.GetValue(i, 7) != 0)
			{
				P = W124.transform((int) PArray.GetValue(i, 7), P);
			}
			// Clamping happens after the transformation. For example, with Pmax.x 4 a transformed
			// x of 7 becomes 4, and with scale 2 and origin x 10 it ends as 2 * 4 + 10 = 18.
			if(P.x < Pmin[i].x)
			{
				P.x = Pmin[i].x;
			}
			if(P.y < Pmin[i].y)
			{
				P.y = Pmin[i].y;
			}
			if(P.z < Pmin[i].z)
			{
				P.z = Pmin[i].z;
			}
			if(P.x > Pmax[i].x)
			{
				P.x = Pmax[i].x;
			}
			if(P.y > Pmax[i].y)
			{
				P.y = Pmax[i].y;
			}
			if(P.z > Pmax[i].z)
			{
				P.z = Pmax[i].z;
			}
			A.set1(SArray[i] * P.x + W404.getOrigin(c).x, SArray[i] * P.y + W404.getOrigin(c).y, 1);
		}
		else
		{
			// When c is not a stored view there is no clamping and no scaling, only the origin.
			A.set1(P.x + W404.getOrigin(c).x, P.y + W404.getOrigin(c).y, 1);
		}
		return A;
	}

	/// <summary>
	/// P is a two-point segment. Both points are transformed first, then cut by each non-zero plane
	/// pointer through W108.Schnittpunkt, which also receives the plane index 0 to 5, and finally
	/// scaled and shifted by the origin.
	/// </summary>
	protected internal Punkt[] clipping(int c, Punkt[] P)
	{
		int i = 1;
		while(i <= Anzahl && c != (int) PArray.GetValue(i, 8))
		{
			i++;
		}
		if(i <= Anzahl && (int) PArray.GetValue(i, 7) != 0)
		{
			P[0] = W124.transform((int) PArray.GetValue(i, 7), P[0]);
			P[1] = W124.transform((int) PArray.GetValue(i, 7), P[1]);
		}
		// getZeiger repeats the search for c; an unknown c gives six zeros, so no plane cuts the
		// segment.
		int[] X = getZeiger(c);

		for(int A = 0; A < 6; A++)
		{
			if(X[A] > 0)
			{
				P = W108.Schnittpunkt(P, X[A], A);
			}
		}
		if(i <= Anzahl)
		{
			P[0].set1(SArray[i] * P[0].x + W404.getOrigin(c).x, SArray[i] * P[0].y + W404.getOrigin(c).y, 1);
			P[1].set1(SArray[i] * P[1].x + W404.getOrigin(c).x, SArray[i] * P[1].y + W404.getOrigin(c).y, 1);
		}
		else
		{
			P[0].set1(P[0].x + W404.getOrigin(c).x, P[0].y + W404.getOrigin(c).y, 1);
			P[1].set1(P[1].x + W404.getOrigin(c).x, P[1].y + W404.getOrigin(c).y, 1);
		}
		return(P);
	}

	protected internal double getScale(int c)
	{
		// The scale is 1 when c is not a stored view.
		double returnValue = 1d;
		int i = 1;
		while(i <= Anzahl && c != (int) PArray.GetValue(i, 8))
		{
			i++;
		}
		if(i <= Anzahl)
		{
			returnValue = SArray[i];
		}
		return(returnValue);
	}

	/// <summary> View-Transformation
		/// </summary>
	protected internal Punkt transview(int c, Punkt P)
	{
		// Does the same as clip without the bounds: transformation, then scale, then origin.
		Punkt returnValue = new Punkt();
		int i = 1;
		while(i <= Anzahl && c != (int) PArray.GetValue(i, 8))
		{
			i++;
		}
		if(i <= Anzahl)
		{
			if((int) PArray.GetValue(i, 7) != 0)
			{
				P = W124.transform((int) PArray.GetValue(i, 7), P);
			}
			returnValue.set1(SArray[i] * P.x + W404.getOrigin(c).x, SArray[i] * P.y + W404.getOrigin(c).y, 1);
		}
		else
		{
			returnValue.set1(P.x + W404.getOrigin(c).x, P.y + W404.getOrigin(c).y, 1);
		}
		return returnValue;
	}

	/// <summary> Rotation
		/// </summary>
	protected internal Punkt rotview(int c, Punkt P)
	{
		int i = 1;
		while(i <= Anzahl && c != (int) PArray.GetValue(i, 8))
		{
			i++;
		}
		// Applies only the transformation; an unknown c or a zero pointer returns P unchanged.
		if(i <= Anzahl && (int) PArray.GetValue(i, 7) != 0)
		{
			P = W124.transform((int) PArray.GetValue(i, 7), P);
		}
		return P;
	}
	/// <summary> Viev-Entity suchen
		/// </summary>
	private void  I410_suchen(string str, string str2)
	{
		string Nummer = "";
		for (int c = 0, length = str.Length; c < length; c+=81) {
			string s1 = str.Substring(c, 4);
			if (s1.Equals("410,")) {
				Nummer = str.Substring(c + 65, 7);
				int[] A = StdMethoden.Darstellungsparameter(Nummer, str2);
				// The transformation pointer is stored in row int410 + 1 before I410_auslesen
				// increments int410, so it lands on the row the parameters fill. For a non-zero
				// form the next form-0 entity overwrites it.
				PArray.SetValue(A[4], int410 + 1, 7);
				if (A[5] == 0) {
					I410_auslesen(StdMethoden.Zeile_auslesen(Nummer, str), Nummer);
				}
			}
		}
	}

	/// <summary>
	/// Fields are 1 the view number, 2 the scale and 3 to 8 the plane pointers; field 0 is the type
	/// number and is skipped.
	/// </summary>
	private void  I410_auslesen(string Zeile, string nummer)
	{
		int a = 0;
		string s = "", nr = "", skala = "", v = "", w = "", y = "", s1 = "", s2 = "", s3 = "";
		Punkt V = new Punkt();
		// int410 is advanced first, so every write below goes to the row that already holds this
		// entity's transformation pointer.
		int410 = int410 + 1;
		
		for (int c = 0; c < Zeile.Length; c++) {
			s = Zeile.Substring(c, 1);
			if (s.Equals(StdMethoden.ParDel)) {
				a++;
			} else {
				switch(a) {
					case 1:nr += s;
						break;
					case 2:skala += s;
						break;
					case 3:v += s;
						break;
					case 4:w += s;
						break;
					case 5:y += s;
						break;
					case 6:s1 += s;
						break;
					case 7:s2 += s;
						break;
					case 8:if (!s.Equals(StdMethoden.RecDel))
							s3 += s;
						break;
				}
			}
		}
		SArray[int410] = StdMethoden.Zahlberechnen(skala);
		PArray.SetValue(StdMethoden.to_int(nr), int410, 0);
		PArray.SetValue(StdMethoden.to_int(v), int410, 1);
		PArray.SetValue(StdMethoden.to_int(w), int410, 2);
		PArray.SetValue(StdMethoden.to_int(y), int410, 3);
		PArray.SetValue(StdMethoden.to_int(s1), int410, 4);
		PArray.SetValue(StdMethoden.to_int(s2), int410, 5);
		PArray.SetValue(StdMethoden.to_int(s3), int410, 6);
		PArray.SetValue(StdMethoden.to_int(nummer), int410, 8);
		// Bounds start unlimited, and each plane may tighten one side.
		Pmin[int410] = new Punkt(System.Double.NegativeInfinity, System.Double.NegativeInfinity, System.Double.NegativeInfinity);
		Pmax[int410] = new Punkt(System.Double.PositiveInfinity, System.Double.PositiveInfinity, System.Double.PositiveInfinity);
		// clip
		for (int c = 1; c <= 6; c++) {
			// For each axis, a negative component sets the lower bound, a positive one sets the
			// upper bound, and zero sets nothing. The lower bound keeps the most negative value
			// and the upper bound the smallest positive value. For example, x values -5 then -2
			// leave Pmin.x at -5, and x values 8 then 3 leave Pmax.x at 3.
			if ((int) PArray.GetValue(int410, c) != 0) {
				V = W108.getEbene((int) PArray.GetValue(int410, c));
				if (V.x != 0) {
					if (V.x < 0) {
						if (V.x > Pmin[int410].x) {
							if (Pmin[int410].x == System.Double.NegativeInfinity)
								Pmin[int410].x = V.x;
						} else
							Pmin[int410].x = V.x;
					} else {
						if (V.x < Pmax[int410].x)
							Pmax[int410].x = V.x;
					}
				}
				if (V.y != 0) {
					if (V.y < 0) {
						if (V.y > Pmin[int410].y) {
							if (Pmin[int410].y == System.Double.NegativeInfinity)
								Pmin[int410].y = V.y;
						} else
							Pmin[int410].y = V.y;
					} else {
						if (V.y < Pmax[int410].y)
							Pmax[int410].y = V.y;
					}
				}
				if (V.z != 0) {
					if (V.z < 0) {
						if (V.z > Pmin[int410].z) {
							if (Pmin[int410].z == System.Double.NegativeInfinity)
								Pmin[int410].z = V.z;
						} else
							Pmin[int410].z = V.z;
					} else {
						if (V.z < Pmax[int410].z)
							Pmax[int410].z = V.z;
					}
				}
			}
		}
	}
	}
}
