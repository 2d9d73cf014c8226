using System;
using System.Drawing;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I126.
	/// </summary>
	public partial class I126
	{
		/// <summary>
		/// The rows of every per-curve array start at index 1 and run to Anzahl. Row 0 is allocated
		/// but never filled.
		/// </summary>
		private I124 W124;
		private I410 W410;
		private I102 W102;
		private I228 W228;
		private I230 W230;

		private Array PArray;
		private Array PCX;
		private Array PCY;
		private Array PCZ;
		private Punkt [] PN;
		private double [] V0;
		private double [] V1;

		private Array T;
		private Array W;

		private Array PROP;

		private int [] K1;
		private int [] M1;

		private int int126 = 0;

		private Pen anyPen;

		private int Anzahl = 0;
		private int absolut = 0;

		public I126(string str, string str2, int anz, int K, int M, I124 B124,
			I410 B410, I102 B102, I228 B228, I230 B230)
		{
			W124 = B124;
			W410 = B410;
			W102 = B102;
			W228 = B228;
			W230 = B230;
			
			Anzahl = anz;

			// Each PArray row holds colour, pattern, weight, a visibility flag, two more display
			// values, the directory pointer and one further parameter, in columns 0 to 7.
			PArray = Array.CreateInstance(typeof(int), Anzahl +1, 8);
			PCX = Array.CreateInstance(typeof(double), Anzahl +1,K +1);
			PCY = Array.CreateInstance(typeof(double), Anzahl +1,K +1);
			PCZ = Array.CreateInstance(typeof(double), Anzahl +1, K +1);
			PN = new Punkt[Anzahl +1];
			V0 = new double[Anzahl +1];
			V1 = new double[Anzahl +1];
			T = Array.CreateInstance(typeof(double), Anzahl +1, M+K+3);
			W = Array.CreateInstance(typeof(double), Anzahl +1, K+1);
			PROP = Array.CreateInstance(typeof(int), Anzahl +1, 4);
			K1 = new int [Anzahl +1];
			M1 = new int [Anzahl +1];

			I126_suchen(str, str2);
		}

		protected internal void draw126(Graphics g, I304 W304, I314 W314)
		{
			if(Anzahl!=0)
			{
				for(int i=1; i<=int126; i++)
				{
					// Only curves whose column 3 flag is 0 are drawn.
					if((int)PArray.GetValue(i,3)==0)
					{
						anyPen = StdMethoden.setPattern((int)PArray.GetValue(i,1),
							(float)((int)PArray.GetValue(i,2) * StdMethoden.LWF), W304);

						anyPen.Color = StdMethoden.setFarbe((int)PArray.GetValue(i,0),W314);

						bspline(g, i, anyPen);
						
					}
				}
				
			}
			
		}

		/// <summary>
		/// Directory records are taken to be 81 characters apart. The entity type is in the first
		/// four characters and the 7-character directory pointer is at offset 65.
		/// </summary>
		private void I126_suchen(string str, string str2)
		{
			string substr;
			string cpar126 = "";
			string dirname = "";

			int K = 0;
			int M = 0;
			int i = 0;

			absolut = str.Length;

			for(; i < absolut; i+=81)
			{
				substr = str.Substring(i, 4);

				if (substr.Equals("126,"))
				{
					dirname = str.Substring(i+65,7);

					int[] para = StdMethoden.Darstellungsparameter(dirname, str2);

					PArray.SetValue(para[0], int126+1, 0);
					PArray.SetValue(para[1], int126+1, 1);
					PArray.SetValue(para[2], int126+1, 2);
					// Column 3 gets para[7], the value that draw126 tests before drawing.
					PArray.SetValue(para[7],int126+1,3);
					PArray.SetValue(para[3], int126+1, 4);
					PArray.SetValue(para[4], int126+1, 5);
					PArray.SetValue(StdMethoden.to_int(dirname), int126+1, 6);
					PArray.SetValue(para[8],int126+1,7);

					// The parameter line is only read when para[5] is 0. Other curves keep their
					// display settings but get no control points.
					if(para[5]==0)
					{
						cpar126 = StdMethoden.Zeile_auslesen(dirname, str);
						K = StdMethoden.Zahl_auslesen(cpar126,1);
						M = StdMethoden.Zahl_auslesen(cpar126,2);

						linie(cpar126,dirname,K,M);
					}
				}
			}
		}

		/// <summary>
		/// Fields: 1 K, 2 M, 3 to 6 PROP1-4, then the K+M+2 knots T(-M)..T(N+M) with N = K-M+1,
		/// the K+1 weights, the K+1 control points as X, Y, Z, then V(0), V(1) and the normal.
		/// bspline draws PCX and PCY as they are, so the control points are stored after the
		/// transform and the view of the row and in screen units.
		/// </summary>
		private void linie(string Zeile, string Nummer, int K, int M)
		{
			int i = 0;
			string zahl = "";
			// One text per field; field 0 is the type number.
			string[] Feld = new string[5*K + M + 18];
			for(int a = 0; a < Feld.Length; a++) Feld[a] = "";

			// Pre-increment: the row is int126+1, whose display values I126_suchen has just set.
			int126++;

			for(int j = 0; j < Zeile.Length; j++)
			{
				zahl = Zeile.Substring(j, 1);
				if(zahl.Equals(StdMethoden.ParDel)) i++;
				else if(!(zahl.Equals(StdMethoden.RecDel)) && i < Feld.Length) Feld[i] = Feld[i] + zahl;
			}

			K1[int126] = K;
			M1[int126] = M;

			for(int a = 0; a < 4; a++)
				PROP.SetValue(StdMethoden.to_int(Feld[3+a]), int126, a);

			// T column 0 holds T(-M), as bspline starts at the first knot.
			int knoten = 7;
			int gewichte = knoten + K + M + 2;
			int punkte = gewichte + K + 1;
			int rest = punkte + 3*(K + 1);

			for(int a = 0; a < K + M + 2; a++)
				T.SetValue(StdMethoden.Zahlberechnen(Feld[knoten+a]), int126, a);
			for(int a = 0; a <= K; a++)
				W.SetValue(StdMethoden.Zahlberechnen(Feld[gewichte+a]), int126, a);

			V0[int126] = StdMethoden.Zahlberechnen(Feld[rest]);
			V1[int126] = StdMethoden.Zahlberechnen(Feld[rest+1]);
			PN[int126] = new Punkt(StdMethoden.Zahlberechnen(Feld[rest+2]), StdMethoden.Zahlberechnen(Feld[rest+3]), StdMethoden.Zahlberechnen(Feld[rest+4]));

			//Auffinden der Transformationsmatrix und des Views ueber die Directory-Nummer (Spalte 6)
			int ND = 0;
			int NU = 0;
			bool Abbruch = false;
			int[] TMA;

			if((int)PArray.GetValue(int126, 7) == 1 || (int)PArray.GetValue(int126, 7) == 3)
			{
				if(!Abbruch)
				{
					TMA = W228.getParameterGE((int)PArray.GetValue(int126, 6));
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
					if(TMA[0] > 0 || TMA[1] > 0) Abbruch = true;
				}

				if(!Abbruch)
				{
					TMA = W102.getParameterDE102((int)PArray.GetValue(int126, 6));
					if(TMA[0] > 0) ND = TMA[0];
					if(TMA[1] > 0) NU = TMA[1];
				}
			}

			for(int a = 0; a <= K; a++)
			{
				Punkt P = new Punkt(StdMethoden.Zahlberechnen(Feld[punkte+3*a]), StdMethoden.Zahlberechnen(Feld[punkte+3*a+1]), StdMethoden.Zahlberechnen(Feld[punkte+3*a+2]));

				// Own transform (column 5), then own view (column 4) unless it is ND, then NU and
				// ND, in the order used for lines.
				if((int)PArray.GetValue(int126, 4) != 0 || (int)PArray.GetValue(int126, 5) != 0)
				{
					if((int)PArray.GetValue(int126, 5) != 0)
						P = W124.transform((int)PArray.GetValue(int126, 5), P);
					if((int)PArray.GetValue(int126, 4) != 0 && (int)PArray.GetValue(int126, 4) != ND)
						P = W410.clip((int)PArray.GetValue(int126, 4), P);
				}
				if(ND != 0 || NU != 0)
				{
					if(NU != 0) P = W124.transform(NU, P);
					if(ND != 0) P = W410.clip(ND, P);
				}

				// Screen units: x' = (x - XC) * MULTI, y' = (YC - y) * MULTI.
				PCX.SetValue((P.x - StdMethoden.XC) * StdMethoden.MULTI, int126, a);
				PCY.SetValue((StdMethoden.YC - P.y) * StdMethoden.MULTI, int126, a);
				PCZ.SetValue(P.z, int126, a);
			}
		}

		/// <summary>
		/// Evaluates the curve at 21 evenly spaced parameter samples and joins them with 20
		/// straight segments.
		/// </summary>
		private void bspline(System.Drawing.Graphics g, int nr, System.Drawing.Pen anyPen)
		{		
			// N[m, l] holds basis function m of order l. Each column l is built only from column
			// l-1, rows m and m+1, so column l runs to row K+M-l.
			Array N= System.Array.CreateInstance(typeof(double), K1[nr]+M1[nr]+1, M1[nr] +1);
			double v, S_xk, S_yk;
			double Nx = 0;
			double Np = 0;
			double xq = 0;
			
			bool noch_nicht=true;

			int N_n=20;

			for(int k=0; k<=N_n; k++)
			{
				// v runs from V(0) to V(1). Example: with N_n = 20, V(0) = 1 and V(1) = 3, k = 5 gives
				// v = 1.5.
				v = V0[nr] + (double) k /(double) N_n * (V1[nr] -V0[nr]);

				// Keep the previous sample's screen point so that a segment can run from it to the
				// new one.
				S_xk = Nx;
				S_yk = Np;

				for(int l=0; l<=M1[nr]; l++)
				{
					for(int m=0; m<=K1[nr]+M1[nr]-l; m++)
					{
						if(l==0)
						{
							// Order 0 is 1 on the knot interval containing v and 0 elsewhere. The
							// bounds are inclusive, so a v that sits on a knot counts for both
							// neighbouring intervals.
							if (((double)T.GetValue(nr,m) <= v) && (v <= (double)T.GetValue(nr,m+1)))
							{
								N.SetValue(1.0, m, l);
							}
							else
							{
								N.SetValue(0.0, m, l);
							}
						}
						else if ((double)T.GetValue(nr,m+l) == (double)T.GetValue(nr,m)) 
						{
							if ((double)T.GetValue(nr,m+l+1) == (double)T.GetValue(nr,m+1))
							{
								N.SetValue(0.0, m, l);
							}
							else
							{
								N.SetValue(((double)T.GetValue(nr,m+l+1) - v) / ((double)T.GetValue(nr,m+l+1) - (double)T.GetValue(nr,m+1)) * (double)N.GetValue(m+1,l-1), m, l);
							}
						}
						else if ((double)T.GetValue(nr,m+l+1) == (double)T.GetValue(nr,m+1))
						{
							N.SetValue(((v-(double)T.GetValue(nr,m)) / ((double)T.GetValue(nr,m+l) - (double)T.GetValue(nr,m)) * (double)N.GetValue(m,l-1)), m, l);
						}
						else 
						{
							N.SetValue(((v-(double)T.GetValue(nr,m)) / ((double)T.GetValue(nr,m+l) - (double)T.GetValue(nr,m)) * (double)N.GetValue(m,l-1)
								+ ((double)T.GetValue(nr,m+l+1) - v) / ((double)T.GetValue(nr,m+l+1) - (double)T.GetValue(nr,m+1)) * (double)N.GetValue(m+1,l-1)), m, l);
						}
					}

				
				}

				Nx=0;
				Np=0;
				xq=0;

				for(int n=0; n<=K1[nr]; n++)
				{
					Nx = Nx + (double)W.GetValue(nr,n) * (double)PCX.GetValue(nr,n) * (double)N.GetValue(n,M1[nr]);
					Np = Np + (double)W.GetValue(nr,n) * (double)PCY.GetValue(nr,n) * (double)N.GetValue(n,M1[nr]);
					// xq is the weighted basis sum. Dividing by it turns the weighted
					// control-point sum into the rational curve point.
					xq = xq + (double)W.GetValue(nr,n) * (double)N.GetValue(n,M1[nr]);
					
				}

				// Falls noetig Normalisierung des B-Splines-Polyons:
				if(xq != 0.0)
				{
					Nx = Nx/xq;
					Np = Np/xq;
				}

				// The first sample only seeds the start point and draws nothing.
				if(noch_nicht)
				{
					noch_nicht = false;
				}
				else
				{ 
					g.DrawLine(anyPen, (int)S_xk, (int)S_yk, (int)Nx, (int)Np);
				}
			}
		}//bspline
		
	}
}
