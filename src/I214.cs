/*
 * Reads the leader records (those starting "214,") from the 81-character records of the text str,
 * turns each leader into line segments plus one arrowhead, and draws them with System.Drawing. The
 * constructor runs three steps whose order matters: I214_anzahl counts and sizes the 1-based
 * arrays, I214_suchen parses every leader through linie into model-space points, and
 * I214_koord_umw converts those points to integer screen coordinates. A leader named in field 7 or
 * 8 of a "202," record in B has its first segment replaced by a circular arc around that record's
 * vertex. draw214 reads only the integer tables, and Aendern_Farbe recolours their rows in place
 * by entity number.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IgesViewer
{
	public partial class I214
	{
		/// <summary>
		/// Applies a transformation by number to a point; used for segment ends and for the angular
		/// vertex.
		/// </summary>
		private I124 		W124;
		/// <summary>
		/// Supplies clip by view number and, for the angular radius, getScale.
		/// </summary>
		private I410		W410;
		/// <summary>
		/// Consulted through getParameter214 with the entity number, only after neither the
		/// dimension table nor W210 gave a positive value.
		/// </summary>
		private I228		W228;
		/// <summary>
		/// Consulted before W228 when no dimension-table row names the leader.
		/// </summary>
		private I210		W210;
		
		/// <summary>
		/// Segment rows 1..Anzahl: columns 0–3 screen x,y of PA0 and PA1, 4 colour, 5 arc flag, 6
		/// pattern, 7 weight, 8 must be 0 to draw, 9 entity number.
		/// </summary>
		private Array 		KoordArray;
		/// <summary>
		/// Arrowhead rows 1..AnzahlF: columns 0–7 screen x,y of PAF0–PAF3, 8 colour, 9 form, 10
		/// pattern, 11 weight, 12 must be 0 to draw, 13 entity number.
		/// </summary>
		private Array 		KoordFArray;
		/// <summary>
		/// Arc rows 1..AnzahlD: columns 0,1 screen top-left, 2 diameter, 3 start angle, 4 sweep, 5
		/// colour, 6 pattern, 7 weight, 8 draw gate, 9 entity number.
		/// </summary>
		private Array		KoordDArray;
		/// <summary>
		/// Model-space start and end of each segment, indexed by int214.
		/// </summary>
		private Punkt[] 	PA0;
		private Punkt[] 	PA1;
		/// <summary>
		/// Model-space arrowhead points per leader, indexed by int214F; for forms 5, 6 and 12 PAF1
		/// holds a width and height instead of a point.
		/// </summary>
		private Punkt[] 	PAF0;
		private Punkt[] 	PAF1;
		private Punkt[] 	PAF2;
		private Punkt[] 	PAF3;
		/// <summary>
		/// PAD1 is the angular vertex and PAD0 the top-left of the square around the arc, indexed
		/// by int214D.
		/// </summary>
		private Punkt[] 	PAD0;
		private Punkt[] 	PAD1;
		
		private double[]	DArray;
		
		/// <summary>
		/// Rows 1..Arrayanzahl; columns 6 and 7 hold leader numbers as strings, column 10 yields
		/// ZNr for W410.clip and column 11 ANr for W124.transform.
		/// </summary>
		private Array		DimenArray;
		
		/// <summary>
		/// Reassigned for every drawn row.
		/// </summary>
		private Pen			anyPen;

		/// <summary>
		/// Length of str; record loops step through it 81 characters at a time.
		/// </summary>
		private int 		absolut=0;
		/// <summary>
		/// Write cursors for the three tables; each is incremented before use, so row 0 is never
		/// written.
		/// </summary>
		private int 		int214=0;
		private int			int214F=0;
		private int			int214D=0;
		
		/// <summary>
		/// Set by I214_anzahl: Anzahl sums segment counts, AnzahlF counts leaders, AnzahlD counts
		/// leaders some 202 record references.
		/// </summary>
		private int			Anzahl=0;
		private int			AnzahlF=0;
		private int			AnzahlD=0;
		
		private int			Arrayanzahl=0;
		
		public I214(string str, string str2, string B, string BA, I124 B124, I410 B410, I210 B210, I228 B228, Array array, int anzahl)
		{
			W124=B124;
			W410=B410;
			W210=B210;
			W228=B228;
			// Bounds the row loops over DimenArray; with 0 none of the dimension-table lookups can
			// match.
			Arrayanzahl=anzahl;
			
			DimenArray=array;
			
			I214_anzahl(str, B);
			I214_suchen(str, str2, B, BA);
			I214_koord_umw();
		}
		
		/// <summary>
		/// Matches on each table's number column (9, 9, 13) and overwrites its colour column (4, 5,
		/// 8), so every segment, the arc and the arrowhead of one leader change together; the new
		/// colour shows at the next draw214.
		/// </summary>
		protected internal void Aendern_Farbe(int PNr, int PN2, int FarbNummer)
		{
			for(int q=1; q<=Anzahl; q++)
			{
				if((int)KoordArray.GetValue(q, 9)==PNr || (int)KoordArray.GetValue(q, 9)==PN2)
				{
					KoordArray.SetValue(FarbNummer, q, 4);
				}
			}
			for(int s=1; s<=AnzahlD; s++)
			{
				if((int)KoordDArray.GetValue(s, 9)==PNr || (int)KoordDArray.GetValue(s, 9)==PN2)
				{
					KoordDArray.SetValue(FarbNummer, s, 5);
				}
			}
			for(int r=1; r<=AnzahlF; r++)
			{
				if((int)KoordFArray.GetValue(r, 13)==PNr || (int)KoordFArray.GetValue(r, 13)==PN2)
				{
					KoordFArray.SetValue(FarbNummer, r, 8);
				}
			}
		}
		
		/// <summary>
		/// Corners PAF0..PAF3 from columns 0–7 of row c, in the order linie lays them out so
		/// DrawPolygon gives a rectangle for forms 7 and 8.
		/// </summary>
		private Point[] getpArray(int c)
		{
			Point p0=new Point((int)KoordFArray.GetValue(c, 0), (int)KoordFArray.GetValue(c, 1));
			Point p1=new Point((int)KoordFArray.GetValue(c, 2), (int)KoordFArray.GetValue(c, 3));
			Point p2=new Point((int)KoordFArray.GetValue(c, 4), (int)KoordFArray.GetValue(c, 5));
			Point p3=new Point((int)KoordFArray.GetValue(c, 6), (int)KoordFArray.GetValue(c, 7));
			
			Point[] pArray={p0, p1, p2, p3};
			
			return pArray;

		}
		
		/// <summary>
		/// PAF0, the tip PAF1 and PAF2 of the triangle forms; DrawLines on these gives an open V
		/// through the tip.
		/// </summary>
		private Point[] getp3Array(int c)
		{
			Point p0=new Point((int)KoordFArray.GetValue(c, 0), (int)KoordFArray.GetValue(c, 1));
			Point p1=new Point((int)KoordFArray.GetValue(c, 2), (int)KoordFArray.GetValue(c, 3));
			Point p2=new Point((int)KoordFArray.GetValue(c, 4), (int)KoordFArray.GetValue(c, 5));
		
			Point[] pArray={p0, p1, p2};
			
			return pArray;

		}
		
		/// <summary>
		/// The two ends of the slash drawn for form 9.
		/// </summary>
		private Point[] getp2Array(int c)
		{
			Point p0=new Point((int)KoordFArray.GetValue(c, 0), (int)KoordFArray.GetValue(c, 1));
			Point p1=new Point((int)KoordFArray.GetValue(c, 2), (int)KoordFArray.GetValue(c, 3));
		
			Point[] pArray={p0, p1};
			
			return pArray;

		}
		
		/// <summary>
		/// Draws three passes over the integer tables, segments, then arcs, then arrowheads, so
		/// arrowheads lie on top; each row gets a pen from its pattern column with width = weight
		/// column times StdMethoden.LWF, and its colour through setFarbe.
		/// </summary>
		protected internal void draw214(Graphics g, I304 W304, I314 W314)
		{
			if(Anzahl!=0)
			{
				for(int c=1; c<=Anzahl; c++)
				{
					// Column 5 is 1 only on the first segment of a leader tied to an angular
					// dimension, which the arc pass draws instead; later segments of such a leader
					// keep 0 and are drawn here as lines.
					if((int)KoordArray.GetValue(c, 8)==0 && (int)KoordArray.GetValue(c, 5)==0)
					{
						anyPen=StdMethoden.setPattern((int)KoordArray.GetValue(c, 6), (float)((int)KoordArray.GetValue(c, 7)*StdMethoden.LWF), W304);
						anyPen.Color=StdMethoden.setFarbe((int)KoordArray.GetValue(c, 4), W314);

						g.DrawLine(anyPen, (int)KoordArray.GetValue(c, 0), (int)KoordArray.GetValue(c, 1), (int)KoordArray.GetValue(c, 2), (int)KoordArray.GetValue(c, 3));
					}
				}
			}
			
			if(AnzahlD!=0)
			{
				for(int c=1; c<=AnzahlD; c++)
				{
					if((int)KoordDArray.GetValue(c, 8)==0)
					{
						anyPen=StdMethoden.setPattern((int)KoordDArray.GetValue(c, 6), (float)((int)KoordDArray.GetValue(c, 7)*StdMethoden.LWF), W304);
						anyPen.Color=StdMethoden.setFarbe((int)KoordDArray.GetValue(c, 5), W314);
						
						// Column 2, the diameter, is passed as both width and height, so the arc
						// is always circular; columns 3 and 4 are start and sweep in whole
						// degrees.
						g.DrawArc(anyPen, (int)KoordDArray.GetValue(c, 0), (int)KoordDArray.GetValue(c, 1), (int)KoordDArray.GetValue(c, 2), (int)KoordDArray.GetValue(c, 2), (int)KoordDArray.GetValue(c, 3), (int)KoordDArray.GetValue(c, 4));
					}
				}
			}
			
			if(AnzahlF!=0)
			{
				for(int c=1; c<=AnzahlF; c++)
				{
					if((int)KoordFArray.GetValue(c, 12)==0)
					{
						anyPen=StdMethoden.setPattern((int)KoordFArray.GetValue(c, 10), (float)((int)KoordFArray.GetValue(c, 11)*StdMethoden.LWF), W304);
						anyPen.Color=StdMethoden.setFarbe((int)KoordFArray.GetValue(c, 8), W314);
						// A new brush per row in the arrowhead's colour, disposed after the
						// switch.
						SolidBrush myBrush=new SolidBrush(StdMethoden.setFarbe((int)KoordFArray.GetValue(c, 8), W314));
		
						// Column 9 is the arrowhead form chosen in linie; a form with no case,
						// such as 4, draws nothing.
						switch((int)KoordFArray.GetValue(c, 9))
						{
							case 0:
								g.DrawPolygon(anyPen, getp3Array(c));
								break;
							case 1:
								g.DrawLines(anyPen, getp3Array(c));
								break;
							case 2:
								g.DrawPolygon(anyPen, getp3Array(c));
								break;
							case 3:
								g.FillPolygon(myBrush, getp3Array(c));
								break;
							// For forms 5, 6 and 12 PAF1 holds width and height in model units, so
							// they are scaled by MULTI here rather than read from columns 2 and 3;
							// columns 0 and 1 are the box's top-left.
							case 5:
								g.DrawArc(anyPen, (int)KoordFArray.GetValue(c, 0), (int)KoordFArray.GetValue(c, 1), (int)(PAF1[c].x*StdMethoden.MULTI), (int)(PAF1[c].y*StdMethoden.MULTI), 0, 360);
								break;
							case 6:
								g.FillPie(myBrush, (int)KoordFArray.GetValue(c, 0), (int)KoordFArray.GetValue(c, 1), (int)(PAF1[c].x*StdMethoden.MULTI), (int)(PAF1[c].y*StdMethoden.MULTI), 0, 360);
								break;
							case 7:
								g.DrawPolygon(anyPen, getpArray(c));
								break;
							case 8:
								g.FillPolygon(myBrush, getpArray(c));
								break;
							case 9:
								g.DrawLines(anyPen, getp2Array(c));
								break;
							// Form 10 bends the slash into two curves through the tip stored in
							// PAF2.
							case 10:
								drawSline(g, c, anyPen);
								break;
							case 11:
								g.DrawPolygon(anyPen, getp3Array(c));
								break;
							case 12:
								g.DrawArc(anyPen, (int)KoordFArray.GetValue(c, 0), (int)KoordFArray.GetValue(c, 1), (int)(PAF1[c].x*StdMethoden.MULTI), (int)(PAF1[c].y*StdMethoden.MULTI), 0, 360);
								break;
							default:
								break;
						}
						myBrush.Dispose();
					}
				}
			}
			
		}
		
		/// <summary>
		/// Draws two mirrored curves from PAF2 toward PAF0 and toward PAF1. Each bulges at right
		/// angles to the line by max/2*sin(pi*t), which is zero at both ends. With anzahl=10,
		/// eleven samples give ten short lines per curve. The first sample only seeds the previous
		/// point.
		/// </summary>
		private void drawSline(Graphics g, int c, Pen anyPen)
		{
			double ax=0.0;
			double ay=0.0;
			double ex=0.0;
			double ey=0.0;
			
			double t;
			
			int ax1=0, ay1=0;
			int ex1=0, ey1=0;
			int ax1o=0, ay1o=0;
			int ex1o=0, ey1o=0;
				
				
			int anzahl=10;
			bool first=true;
			// The bulge peaks at max/2 when t is 0.5; max is the distance from the tip PAF2 to
			// PAF0.
			double max=Math.Sqrt((PAF2[c].x-PAF0[c].x)*(PAF2[c].x-PAF0[c].x)+(PAF2[c].y-PAF0[c].y)*(PAF2[c].y-PAF0[c].y));
			double alpha;
			
			// A vertical line would divide by zero, so alpha is fixed at π/2; otherwise the slope
			// toward PAF1 is used, which for form 10 lies on the same line as PAF0 because linie
			// places PAF0 and PAF1 symmetric about the tip.
			if(PAF2[c].x==PAF0[c].x)
			{
				alpha=Math.PI/2.0;
			}
			else
			{
				alpha=Math.Atan((PAF1[c].y-PAF2[c].y)/(PAF1[c].x-PAF2[c].x));
			}
			
			for(int i=0; i<=anzahl; i++)
			{
				// t runs 0, 0.1, …, 1.0; sin(πt) is 0 at both ends, so each curve starts at the
				// tip and ends exactly at PAF0 or PAF1.
				t=(double)i/(double)anzahl;
				
				// Keep the previous screen point before computing the new one, so the line drawn
				// below joins them.
				ax1o=ax1;
				ay1o=ay1;
				ex1o=ex1;
				ey1o=ey1;
				
				// The curves bulge to opposite sides: the a-curve adds (−sin α, cos α) times the
				// offset, the e-curve subtracts it.
				ax=t*(PAF0[c].x-PAF2[c].x)+PAF2[c].x-max/2*Math.Sin(t*Math.PI)*Math.Sin(alpha);
				ay=t*(PAF0[c].y-PAF2[c].y)+PAF2[c].y+max/2*Math.Sin(t*Math.PI)*Math.Cos(alpha);
				
				ex=t*(PAF1[c].x-PAF2[c].x)+PAF2[c].x+max/2*Math.Sin(t*Math.PI)*Math.Sin(alpha);
				ey=t*(PAF1[c].y-PAF2[c].y)+PAF2[c].y-max/2*Math.Sin(t*Math.PI)*Math.Cos(alpha);
				
				// Same mapping as I214_koord_umw: shift by XC and YC, scale by MULTI, flip y,
				// truncate to int.
				ax1=(int)((ax-StdMethoden.XC)*StdMethoden.MULTI);
				ay1=(int)((StdMethoden.YC-ay)*StdMethoden.MULTI);

				ex1=(int)((ex-StdMethoden.XC)*StdMethoden.MULTI);
				ey1=(int)((StdMethoden.YC-ey)*StdMethoden.MULTI);

				
				
				if(first!=true)
				{
					g.DrawLine(anyPen, ax1o, ay1o, ax1, ay1);
					g.DrawLine(anyPen, ex1o, ey1o, ex1, ey1);
				}
				else
				{
					first=false;
				}
			}
		}
		
		/// <summary>
		/// Each "214," record start must leave at least 72 characters, since Substring reads up to
		/// offset 71 past it; a shorter last record throws ArgumentOutOfRangeException.
		/// </summary>
		private void I214_anzahl(string str, string B)
		{
			
			string strR;
			string str214;
			string ZNummer="";
			
			absolut=str.Length;
			
			for(int i1=0; i1<absolut; i1=i1+81)
			{
				strR=str.Substring(i1, 4);
				
				if(strR.Equals("214,"))
				{
					// Example: two leaders with 3 and 1 segments, one referenced by a 202, give
					// AnzahlF 2, AnzahlD 1 and Anzahl 4; the segment count is field 1 of the first
					// 64 characters.
					AnzahlF++;

					str214=str.Substring(i1,64);
					ZNummer=str.Substring((i1+65),7);

					if(!AD_pruefen(B, ZNummer).Equals(""))
					{
						AnzahlD++;
					}

					Anzahl=Anzahl+StdMethoden.Zahl_auslesen(str214, 1);
				}
			}
			
			// Every table is 1-based, so each gets one more row than entries and row 0 stays zero.
			KoordArray=System.Array.CreateInstance(typeof(int), Anzahl+1, 10);
			
			PA0=new Punkt[Anzahl+1];
			PA1=new Punkt[Anzahl+1];
			
			KoordFArray=System.Array.CreateInstance(typeof(int), Anzahl+1, 14);
			
			PAF0=new Punkt[Anzahl+1];
			PAF1=new Punkt[Anzahl+1];
			PAF2=new Punkt[Anzahl+1];
			PAF3=new Punkt[Anzahl+1];
			
			DArray=new double[AnzahlD+1];
			
			PAD0=new Punkt[AnzahlD+1];
			PAD1=new Punkt[AnzahlD+1];
			
			// Allocated with Anzahl+1 rows, though only rows 1..AnzahlD are filled and read.
			KoordDArray=System.Array.CreateInstance(typeof(int), Anzahl+1, 10);
		}
		
		/// <summary>
		/// Returns the number (seven characters at offset 65) of the first "202," record in str
		/// whose field 7 or 8 equals the trimmed ZNummer, or the empty string when none does;
		/// callers treat empty as "no angular dimension". It rescans all of str on every call.
		/// </summary>
		private string AD_pruefen(string str, string ZNummer)
		{
			string str202="";
			string strF="";
			string strA="";
			
			for(int i5=0, q=str.Length; i5<q; i5=i5+81)
			{
				strF=str.Substring(i5, 4);
				
				if(strF.Equals("202,"))
				{
					int c=0;
					string str2="";
					string ZNummer2="";
					string ZNummer3="";
					string ZNummer4="";
					
					ZNummer4=str.Substring(i5+65, 7);
					
					str202=StdMethoden.Zeile_auslesen(ZNummer4, str);
					
					// c counts parameter delimiters seen, so characters after the seventh form
					// field 7 and after the eighth field 8; the record delimiter is kept out of
					// field 8.
					for(int i7=0; i7<str202.Length; i7++)
					{
						str2=str202.Substring(i7, 1);
						if(str2.Equals(StdMethoden.ParDel))
						{
							c++;
						}
						else
						{
							if(c==7)
							{
								ZNummer2=ZNummer2+str2;
							}
							if(c==8 && !str2.Equals(StdMethoden.RecDel))
							{
								ZNummer3=ZNummer3+str2;
							}
						}
					}
					
					// Only ZNummer is trimmed; the field text is compared as read.
					if(ZNummer.Trim().Equals(ZNummer2) || ZNummer.Trim().Equals(ZNummer3))
					{
						strA=ZNummer4;
						// Leaves the outer record loop, so the first matching 202 wins.
						break;
					}
				}
			}
			return strA;
		}
		
		/// <summary>
		/// Walks the same records in the same order as I214_anzahl, so linie's row counters advance
		/// exactly as the counts assumed.
		/// </summary>
		private void I214_suchen(string str, string str2, string B, string BA)
		{
			string str214;
			string ZNummer="";
			string Zeile="";
			string Anzeige="";
			
			int zahl214=0;
			
			for(int i6=0; i6<absolut; i6=i6+81)
			{
				str214=str.Substring(i6, 4);
				if(str214.Equals("214,"))
				{
					ZNummer=str.Substring((i6+65), 7);
					Anzeige=AD_pruefen(B, ZNummer);
					// The leader's whole parameter line is fetched by its number; field 1 of it is
					// the segment count passed to linie.
					Zeile=StdMethoden.Zeile_auslesen(ZNummer, str);
					zahl214=StdMethoden.Zahl_auslesen(Zeile, 1);

					linie(zahl214, Zeile, ZNummer, str2, B, BA, Anzeige);
				}
			}
		}
		
		/// <summary>
		/// Fills one leader: first segment into PA0/PA1 and KoordArray row int214, arrowhead into
		/// PAF0–PAF3 and KoordFArray row int214F, an arc when Anzeige is not empty, then further
		/// segments. Fields are counted by ParDel: field 2 is the arrow length min, field 3 its
		/// width (halved to B3).
		/// </summary>
		private void linie(int zahl, string Zeile, string Nummer, string str, string B, string BA, string Anzeige)
		{
			int DRP=0;
			
			string d="";
			string X1="";
			string Y1="";
			string X2="";
			string Hoehe="";
			string Y2="";
			
			string strFG="";
			string strFH="";
			
			double min=0.0;
			double B3=0.0;
			double alpha=0.0;
			double ma=0.0;
			double mb=0.0;
			
			
			// int214F advances once per leader, int214 once per segment, both before use.
			int214++;
			int214F++;
			
			for(int i8=0; i8<Zeile.Length; i8++)
			{
				d=Zeile.Substring(i8, 1);
					
				if(d.Equals(StdMethoden.ParDel))
				{
					DRP++;
				}
				else
				{
					switch(DRP)
					{
						case 2:
							Hoehe=Hoehe+d;
							break;
						case 3:
							strFG=strFG+d;
							break;
						case 4:
							strFH=strFH+d;
							break;
						case 5:
							X1=X1+d;
							break;
						case 6:
							Y1=Y1+d;
							break;
						case 7:
							X2=X2+d;
							break;
						case 8:
							if(!d.Equals(StdMethoden.RecDel))
							{
								Y2=Y2+d;
							}
							break;
						default:
							break;
					}
				}
			}
			PA0[int214]=new Punkt(StdMethoden.Zahlberechnen(X1), StdMethoden.Zahlberechnen(Y1), StdMethoden.Zahlberechnen(strFH));
			PA1[int214]=new Punkt(StdMethoden.Zahlberechnen(X2), StdMethoden.Zahlberechnen(Y2), StdMethoden.Zahlberechnen(strFH));
			
			// The display values used below: index 0 colour, 1 pattern, 2 weight, 7 the draw gate,
			// 3 view, 4 transformation, 5 arrowhead form; index 8 decides whether the dimension
			// lookups run.
			int[] intArray1=StdMethoden.Darstellungsparameter(Nummer, str);
			
			KoordArray.SetValue(intArray1[0], int214, 4);
			KoordArray.SetValue(intArray1[1], int214, 6);
			KoordArray.SetValue(intArray1[2], int214, 7);
			KoordArray.SetValue(intArray1[7], int214, 8);
			KoordArray.SetValue(StdMethoden.to_int(Nummer), int214, 9);
			
			int ZNr=0;
			int ANr=0;
			bool ZeBe=false;
			
			// Only when index 8 is 1 or 3 does the leader take an extra ZNr and ANr: from the
			// dimension table, where the last row naming it in column 6 or 7 wins; failing that
			// from W210, then W228, keeping positive values only.
			if(intArray1[8]==1 || intArray1[8]==3)
			{
				for(int q=1; q<=Arrayanzahl; q++)
				{
					if(DimenArray.GetValue(q, 6).Equals(Nummer) || DimenArray.GetValue(q, 7).Equals(Nummer))
					{
						ZNr=StdMethoden.to_int((string)DimenArray.GetValue(q, 10));
						ANr=StdMethoden.to_int((string)DimenArray.GetValue(q, 11));
						ZeBe=true;
					}
				}
			
				if(!ZeBe)
				{
					int[] intArray2=W210.getParameter214(((int)KoordArray.GetValue(int214, 9)));
	
					if(intArray2[0]>0)
					{
						ZNr=intArray2[0];
					}
					if(intArray2[1]>0)
					{
						ANr=intArray2[1];
					}
					if(intArray2[0]>0 || intArray2[1]>0)
					{
						ZeBe=true;
					}
				}
			
				if(!ZeBe)
				{
					int[] intArray3=W228.getParameter214(((int)KoordArray.GetValue(int214, 9)));
	
					if(intArray3[0]>0)
					{
						ZNr=intArray3[0];
					}
					if(intArray3[1]>0)
					{
						ANr=intArray3[1];
					}
				}
			}
			// The leader's own transformation goes before its own view, and that view is skipped
			// when it equals ZNr, so the block below does not clip with the same number twice.
			if(intArray1[3]!=0 || intArray1[4]!=0)
			{
				if(intArray1[4]!=0)
				{
					PA0[int214]=W124.transform(intArray1[4], PA0[int214]);
					PA1[int214]=W124.transform(intArray1[4], PA1[int214]);
				}
				if(intArray1[3]!=0 && intArray1[3]!=ZNr)
				{
					PA0[int214]=W410.clip(intArray1[3], PA0[int214]);
					PA1[int214]=W410.clip(intArray1[3], PA1[int214]);
				}
			}
			// Then the extra transformation and view, again transformation first.
			if(ZNr!=0 || ANr!=0)
			{
				if(ANr!=0)
				{
					PA0[int214]=W124.transform(ANr, PA0[int214]);
					PA1[int214]=W124.transform(ANr, PA1[int214]);
				}
				if(ZNr!=0)
				{
					PA0[int214]=W410.clip(ZNr, PA0[int214]);
					PA1[int214]=W410.clip(ZNr, PA1[int214]);
				}
			}

			// xd, yd keep the tip after transforms but before any form moves PA0 back along the
			// line; the arc and its arrowhead use this tip.
			double xd=PA0[int214].x;
			double yd=PA0[int214].y;
			
			// The arrowhead row copies colour, pattern, weight, gate and number from the first
			// segment's row, so draw214 and Aendern_Farbe treat it alike.
			KoordFArray.SetValue((int)KoordArray.GetValue(int214, 4), int214F, 8);
			KoordFArray.SetValue((int)KoordArray.GetValue(int214, 6), int214F, 10);
			KoordFArray.SetValue((int)KoordArray.GetValue(int214, 7), int214F, 11);
			KoordFArray.SetValue((int)KoordArray.GetValue(int214, 8), int214F, 12);
			KoordFArray.SetValue((int)KoordArray.GetValue(int214, 9), int214F, 13);
			
			// DRP is reused: from here it holds the arrowhead form (index 5), no longer a
			// delimiter count.
			DRP=intArray1[5];
			
			KoordFArray.SetValue(DRP, int214F, 9);
			
			min=StdMethoden.Zahlberechnen(Hoehe);
			B3=StdMethoden.Zahlberechnen(strFG)/2.0;
			
			// New points per leader; a form no branch below handles keeps them as constructed.
			PAF0[int214F]=new Punkt();
			PAF1[int214F]=new Punkt();
			PAF2[int214F]=new Punkt();
			PAF3[int214F]=new Punkt();
			
			// Triangle forms: PAF1 is the tip, PAF0 and PAF2 the base corners, min along the line
			// toward PA1 and ±B3 across it. The sloped tests exclude equal y so a horizontal line
			// takes only its own branch. Form 11 also moves PA0 to the base.
			if(DRP==1 || DRP==2 || DRP==3 || DRP==11)
			{
				PAF1[int214F].set2(PA0[int214].x, PA0[int214].y);
				
				if(PA0[int214].x==PA1[int214].x)
				{
					if(PA1[int214].y>PA0[int214].y)
					{
						PAF0[int214F].y=PAF1[int214F].y+min;
						PAF2[int214F].y=PAF0[int214F].y;
						if(DRP==11)
						{
							PA0[int214].y=PA0[int214].y+min;
						}
					}
					else
					{
						PAF0[int214F].y=PAF1[int214F].y-min;
						PAF2[int214F].y=PAF0[int214F].y;
						if(DRP==11)
						{
							PA0[int214].y=PA0[int214].y-min;
						}
					}
					PAF0[int214F].x=PAF1[int214F].x+B3;
					PAF2[int214F].x=PAF1[int214F].x-B3;
				}
				if(PA0[int214].y==PA1[int214].y)
				{
					if(PA1[int214].x>PA0[int214].x)
					{
						PAF0[int214F].x=PAF1[int214F].x+min;
						PAF2[int214F].x=PAF0[int214F].x;
						if(DRP==11)
						{
							PA0[int214].x=PA0[int214].x+min;
						}
					}
					else
					{
						PAF0[int214F].x=PAF1[int214F].x-min;
						PAF2[int214F].x=PAF0[int214F].x;
						if(DRP==11)
						{
							PA0[int214].x=PA0[int214].x-min;
						}
					}
					PAF0[int214F].y=PAF1[int214F].y+B3;
					PAF2[int214F].y=PAF1[int214F].y-B3;
				}
				// Example: tip (0,0), PA1 (4,3), min 5, B3 1: sin 0.6, cos 0.8, base centre (4,3),
				// PAF0 (4.6,2.2), PAF2 (3.4,3.8).
				if(PA0[int214].x<PA1[int214].x && PA0[int214].y!=PA1[int214].y)
				{
					alpha=Math.Atan((PA1[int214].y-PA0[int214].y)/(PA1[int214].x-PA0[int214].x));

					ma=Math.Sin(alpha);
					mb=Math.Cos(alpha);
					PAF0[int214F].set2((PAF1[int214F].x+mb*min+ma*B3), (PAF1[int214F].y+ma*min-mb*B3));
					PAF2[int214F].set2((PAF1[int214F].x+mb*min-ma*B3), (PAF1[int214F].y+ma*min+mb*B3));
					if(DRP==11)
					{
						PA0[int214].add((mb*min), (ma*min));
					}
				}
				if(PA0[int214].x>PA1[int214].x && PA0[int214].y!=PA1[int214].y)
				{
					// For a leftward line alpha uses |dx|, so the x offsets below change sign
					// while the y formulas stay.
					alpha=Math.Atan((PA1[int214].y-PA0[int214].y)/(PA0[int214].x-PA1[int214].x));

					ma=Math.Sin(alpha);
					mb=Math.Cos(alpha);	
					PAF0[int214F].set2((PAF1[int214F].x-mb*min-ma*B3), (PAF1[int214F].y+ma*min-mb*B3));
					PAF2[int214F].set2((PAF1[int214F].x-mb*min+ma*B3), (PAF1[int214F].y+ma*min+mb*B3));
					if(DRP==11)
					{
						PA0[int214].add((-mb*min), (ma*min));
					}
				}
			}
			// Rectangle forms: two corners at the tip and two min along the line, each ±B3 across
			// it, in the corner order getpArray passes to DrawPolygon; both forms move PA0 by min
			// so the segment starts at the far side.
			if(DRP==7 || DRP==8)
			{
				if(PA0[int214].x==PA1[int214].x)
				{
					if(PA1[int214].y>PA0[int214].y)
					{
						PAF0[int214F].y=PA0[int214].y+min;
						PAF1[int214F].y=PA0[int214].y+min;
						PAF2[int214F].y=PA0[int214].y;
						PAF3[int214F].y=PA0[int214].y;
							
						PA0[int214].y=PA0[int214].y+min;
					}
					else
					{
						PAF0[int214F].y=PA0[int214].y-min;
						PAF1[int214F].y=PA0[int214].y-min;
						PAF2[int214F].y=PA0[int214].y;
						PAF3[int214F].y=PA0[int214].y;

						PA0[int214].y=PA0[int214].y-min;
					}
					PAF1[int214F].x=PA0[int214].x+B3;
					PAF0[int214F].x=PA0[int214].x-B3;
					PAF2[int214F].x=PA0[int214].x+B3;
					PAF3[int214F].x=PA0[int214].x-B3;
				}
				if(PA0[int214].y==PA1[int214].y)
				{
					if(PA1[int214].x>PA0[int214].x)
					{
						PAF0[int214F].x=PA0[int214].x+min;
						PAF1[int214F].x=PA0[int214].x+min;
						PAF2[int214F].x=PA0[int214].x;
						PAF3[int214F].x=PA0[int214].x;

						PA0[int214].x=PA0[int214].x+min;
					}
					else
					{
						PAF0[int214F].x=PA0[int214].x-min;
						PAF1[int214F].x=PA0[int214].x-min;
						PAF2[int214F].x=PA0[int214].x;
						PAF3[int214F].x=PA0[int214].x;

						PA0[int214].x=PA0[int214].x-min;
					}
					PAF1[int214F].y=PA0[int214].y+B3;
					PAF0[int214F].y=PA0[int214].y-B3;
					
					PAF2[int214F].y=PA0[int214].y+B3;
					PAF3[int214F].y=PA0[int214].y-B3;
				}
				if(PA0[int214].x<PA1[int214].x && PA0[int214].y!=PA1[int214].y)
				{
					alpha=Math.Atan((PA1[int214].y-PA0[int214].y)/(PA1[int214].x-PA0[int214].x));
					
					ma=Math.Sin(alpha);
					mb=Math.Cos(alpha);
					
					PAF1[int214F].set2((PA0[int214].x+ma*B3), (PA0[int214].y-mb*B3));
					PAF0[int214F].set2((PA0[int214].x-ma*B3), (PA0[int214].y+mb*B3));

					PAF2[int214F].set2((PA0[int214].x+mb*min+ma*B3), (PA0[int214].y+ma*min-mb*B3));
					PAF3[int214F].set2((PA0[int214].x+mb*min-ma*B3), (PA0[int214].y+ma*min+mb*B3));

					PA0[int214].add((mb*min), (ma*min));
				}
				if(PA0[int214].x>PA1[int214].x && PA0[int214].y!=PA1[int214].y)
				{
					alpha=Math.Atan((PA1[int214].y-PA0[int214].y)/(PA0[int214].x-PA1[int214].x));
					
					ma=Math.Sin(alpha);
					mb=Math.Cos(alpha);
					
					PAF1[int214F].set2((PA0[int214].x-ma*B3), (PA0[int214].y-mb*B3));
					PAF0[int214F].set2((PA0[int214].x+ma*B3), (PA0[int214].y+mb*B3));
					
					PAF2[int214F].set2((PA0[int214].x-mb*min-ma*B3), (PA0[int214].y+ma*min-mb*B3));
					PAF3[int214F].set2((PA0[int214].x-mb*min+ma*B3), (PA0[int214].y+ma*min+mb*B3));
					
					PA0[int214].add((-mb*min), (ma*min));
				}
			}
			// Slash forms: PAF0 and PAF1 lie symmetric about the tip, min/2 along and B3 across
			// the line; form 10 also stores the tip in PAF2 for drawSline.
			if(DRP==9 || DRP==10)
			{
				if(PA0[int214].x==PA1[int214].x)
				{
					PAF0[int214F].set2((PA0[int214].x+B3), (PA0[int214].y+min/2.0));
					PAF1[int214F].set2((PA0[int214].x-B3), (PA0[int214].y-min/2.0));
				}
				if(PA0[int214].y==PA1[int214].y)
				{
					if(PA1[int214].x>PA0[int214].x)
					{
						PAF0[int214F].x=PA0[int214].x+min/2.0;
						PAF1[int214F].x=PA0[int214].x-min/2.0;
					}
					else
					{
						PAF0[int214F].x=PA0[int214].x-min/2.0;
						PAF1[int214F].x=PA0[int214].x+min/2.0;
					}
					PAF0[int214F].y=PA0[int214].y+B3;
					PAF1[int214F].y=PA0[int214].y-B3;
				}
				// Runs for every direction; with equal x the quotient is infinite and Atan gives
				// ±π/2. Example, rightward horizontal line, tip (0,0), min 4, B3 1: quotient −0,
				// alpha −0, PAF0 (−2,−1), PAF1 (2,1).
				alpha=Math.Atan((PA1[int214].y-PA0[int214].y)/(PA0[int214].x-PA1[int214].x));
					
				ma=Math.Sin(alpha);
				mb=Math.Cos(alpha);	

				PAF0[int214F].set2((PA0[int214].x-mb*min/2.0-ma*B3), (PA0[int214].y+ma*min/2.0-mb*B3));
				PAF1[int214F].set2((PA0[int214].x+mb*min/2.0+ma*B3), (PA0[int214].y-ma*min/2.0+mb*B3));
				if(DRP==10)
				{
					PAF2[int214F].set2(PA0[int214].x, PA0[int214].y);
				}
			}
			// Form 12 is an ellipse centred on the tip: PAF0 is the top-left of its min by 2·B3
			// box in model space, where y grows upward, and PAF1 stores that size.
			if(DRP==12)
			{
				PAF0[int214F].set2((PA0[int214].x-min/2.0), (PA0[int214].y+B3));
				PAF1[int214F].set2(min, (B3*2.0));
			}
			
			// Circle forms: PAF1 holds the size and PAF0 the top-left of a box placed from the tip
			// toward PA1; form 5 also moves PA0 past the box, form 6 does not.
			if(DRP==5 || DRP==6)
			{
				PAF1[int214F].set2(min, (B3*2.0));

				if(PA0[int214].x==PA1[int214].x)
				{
					if(PA1[int214].y>PA0[int214].y)
					{
						PAF0[int214F].y=(PA0[int214].y+B3*2.0);
						if(DRP==5)
						{
							PA0[int214].y=PA0[int214].y+B3*2.0;
						}
					}
					else
					{
						PAF0[int214F].y=PA0[int214].y;
						if(DRP==5)
						{
							PA0[int214].y=PA0[int214].y-B3*2.0;
						}
					}
					PAF0[int214F].x=PA0[int214].x-min/2.0;
				}
				if(PA0[int214].y==PA1[int214].y)
				{
					if(PA1[int214].x>PA0[int214].x)
					{
						PAF0[int214F].x=PA0[int214].x;
						if(DRP==5)
						{
							PA0[int214].x=PA0[int214].x+min;
						}
					}
					else
					{
						PAF0[int214F].x=PA0[int214].x-min;
						if(DRP==5)
						{
							PA0[int214].x=PA0[int214].x-min;
						}
					}
					PAF0[int214F].y=PA0[int214].y+B3;
				}
				if(PA0[int214].x<PA1[int214].x && PA0[int214].y!=PA1[int214].y)
				{
					alpha=Math.Atan((PA1[int214].y-PA0[int214].y)/(PA1[int214].x-PA0[int214].x));
					
					ma=Math.Sin(alpha);
					mb=Math.Cos(alpha);	

					PAF0[int214F].set2((PA0[int214].x+mb*min/2.0-min/2.0), (PA0[int214].y+ma*min/2.0+B3));
					if(DRP==5)
					{
						PA0[int214].add((mb*min), (ma*min));
					}
				}
				if(PA0[int214].x>PA1[int214].x && PA0[int214].y!=PA1[int214].y)
				{
					alpha=Math.Atan((PA1[int214].y-PA0[int214].y)/(PA0[int214].x-PA1[int214].x));
					
					ma=Math.Sin(alpha);
					mb=Math.Cos(alpha);	

					PAF0[int214F].set2((PA0[int214].x-mb*min/2.0-min/2.0), (PA0[int214].y+ma*min/2.0+B3));
					if(DRP==5)
					{
						PA0[int214].add((-mb*min), (ma*min));
					}
				}
			}
			
			// Empty Anzeige leaves column 5 at 0 and the first segment draws as a line; otherwise
			// the segment is flagged 1 and gets an arc row sharing its display values.
			if(Anzeige.Equals(""))
			{
				KoordArray.SetValue(0, int214, 5);
			}
			else
			{
				KoordArray.SetValue(1, int214, 5);
						
				int214D++;
	
				KoordDArray.SetValue((int)KoordArray.GetValue(int214, 4), int214D, 5);
				KoordDArray.SetValue((int)KoordArray.GetValue(int214, 6), int214D, 6);
				KoordDArray.SetValue((int)KoordArray.GetValue(int214, 7), int214D, 7);
				KoordDArray.SetValue((int)KoordArray.GetValue(int214, 8), int214D, 8);
				KoordDArray.SetValue((int)KoordArray.GetValue(int214, 9), int214D, 9);	
					
				// ANr is reused as a direction flag: 1 when Nummer is in column 7 of some table
				// row, else 2. With an empty table the loop does not run and ANr keeps the
				// transformation number from above.
				for(int t=1; t<=Arrayanzahl; t++)
				{
					if(Nummer.Equals(DimenArray.GetValue(t, 7)))
					{
						ANr=1;
						break;		
					}
					ANr=2;
				}
						
				// Passes the tip and the segment's end; angular_berechnen fills PAD0, PAD1, DArray
				// and the angle columns of row int214D.
				angular_berechnen(xd, yd, PA1[int214].x, PA1[int214].y, Anzeige, str, B, BA, min, DRP, ANr);
						
				// The arrowhead is rebuilt along the arc: its length min runs perpendicular to the
				// radius from vertex PAD1 to the tip, its width ±B3 along that radius, and ANr
				// picks which way round it points.
				if(DRP==1 || DRP==2 || DRP==3 || DRP==11)
				{
					if(yd==PAD1[int214D].y)
					{
						if(xd>PAD1[int214D].x)
						{
							if(ANr==2)
							{
								PAF0[int214F].y=yd+min;
								PAF2[int214F].y=PAF0[int214F].y;
							}
							else
							{
								PAF0[int214F].y=yd-min;
								PAF2[int214F].y=PAF0[int214F].y;
							}
						}
						else
						{
							if(ANr==1)
							{
								PAF0[int214F].y=yd+min;
								PAF2[int214F].y=PAF0[int214F].y;
							}
							else
							{
								PAF0[int214F].y=yd-min;
								PAF2[int214F].y=PAF0[int214F].y;
							}
						}
						PAF0[int214F].x=xd+B3;
						PAF2[int214F].x=xd-B3;
					}
					if(xd==PAD1[int214D].x)
					{
						if(yd>PAD1[int214D].y)
						{
							if(ANr==1)
							{
								PAF0[int214F].x=xd+min;
								PAF2[int214F].x=PAF0[int214F].x;
							}
							else
							{
								PAF0[int214F].x=xd-min;
								PAF2[int214F].x=PAF0[int214F].x;
							}	
						}
						else
						{
							if(ANr==2)
							{
								PAF0[int214F].x=xd+min;
								PAF2[int214F].x=PAF0[int214F].x;
							}
							else
							{
								PAF0[int214F].x=xd-min;
								PAF2[int214F].x=PAF0[int214F].x;
							}	
						}
						PAF0[int214F].y=yd+B3;
						PAF2[int214F].y=yd-B3;
					}
					if(yd<PAD1[int214D].y && xd!=PAD1[int214D].x)
					{
						// alpha is measured from the y axis, so (sin, cos) is the unit vector from
						// tip to vertex and (cos, −sin) the tangent. Example: vertex (0,0), tip
						// (−6,−8), ANr 2, min 5, B3 1: base centre (−2,−11), PAF0 (−1.4,−10.2),
						// PAF2 (−2.6,−11.8).
						alpha=Math.Atan((PAD1[int214D].x-xd)/(PAD1[int214D].y-yd));

						ma=Math.Sin(alpha);
						mb=Math.Cos(alpha);

						if(ANr==2)
						{
							PAF0[int214F].set2((xd+mb*min+ma*B3), (yd-ma*min+mb*B3));
							PAF2[int214F].set2((xd+mb*min-ma*B3), (yd-ma*min-mb*B3));
						}
						else
						{
							PAF0[int214F].set2((xd-mb*min-ma*B3), (yd+ma*min-mb*B3));
							PAF2[int214F].set2((xd-mb*min+ma*B3), (yd+ma*min+mb*B3));
						}
					}
					if(yd>PAD1[int214D].y && xd!=PAD1[int214D].x)
					{
						// With the tip above the vertex both differences flip sign, so alpha and
						// the formulas are the same and the ANr roles swap.
						alpha=Math.Atan((xd-PAD1[int214D].x)/(yd-PAD1[int214D].y));

						ma=Math.Sin(alpha);
						mb=Math.Cos(alpha);
						
						if(ANr==1)
						{
							PAF0[int214F].set2((xd+mb*min+ma*B3), (yd-ma*min+mb*B3));
							PAF2[int214F].set2((xd+mb*min-ma*B3), (yd-ma*min-mb*B3));
						}
						else
						{
							PAF0[int214F].set2((xd-mb*min-ma*B3), (yd+ma*min-mb*B3));
							PAF2[int214F].set2((xd-mb*min+ma*B3), (yd+ma*min+mb*B3));
						}
					}
				}
				// As in the first pass, with PAD1 standing in for PA1, so the slash turns with the
				// radius instead of the segment.
				if(DRP==9 || DRP==10)
				{
					if(xd==PAD1[int214D].x)
					{
						PAF0[int214F].set2((xd+B3), (yd+min/2.0));
						PAF1[int214F].set2((xd-B3), (yd-min/2.0));
					}
					if(yd==PAD1[int214D].y)
					{
						if(xd>PAD1[int214D].x)
						{
							PAF0[int214F].x=xd+min/2.0;
							PAF1[int214F].x=xd-min/2.0;
						}
						else
						{
							PAF0[int214F].x=xd-min/2.0;
							PAF1[int214F].x=xd+min/2.0;
						}
						PAF0[int214F].y=yd+B3;
						PAF1[int214F].y=yd-B3;
					}
					alpha=Math.Atan((PAD1[int214D].y-yd)/(xd-PAD1[int214D].x));
					
					ma=Math.Sin(alpha);
					mb=Math.Cos(alpha);	

					PAF0[int214F].set2((xd-mb*min/2.0-ma*B3), (yd+ma*min/2.0-mb*B3));
					PAF1[int214F].set2((xd+mb*min/2.0+ma*B3), (yd-ma*min/2.0+mb*B3));
				}
				// Replaces the rectangle corners: two at the tip and two min along the tangent,
				// ±B3 along the radius.
				if(DRP==7 || DRP==8)
				{
					if(yd==PAD1[int214D].y)
					{
						if(xd>PAD1[int214D].x)
						{
							if(ANr==2)
							{
								PAF0[int214F].y=yd+min;
								PAF1[int214F].y=yd+min;
								PAF2[int214F].y=yd;
								PAF3[int214F].y=yd;
							}
							else
							{
								PAF0[int214F].y=yd-min;
								PAF1[int214F].y=yd-min;
								PAF2[int214F].y=yd;
								PAF3[int214F].y=yd;
							}
						}
						else
						{
							if(ANr==1)
							{
								PAF0[int214F].y=yd+min;
								PAF1[int214F].y=yd+min;
								PAF2[int214F].y=yd;
								PAF3[int214F].y=yd;

							}
							else
							{
								PAF0[int214F].y=yd-min;
								PAF1[int214F].y=yd-min;
								PAF2[int214F].y=yd;
								PAF3[int214F].y=yd;
							}
						}
						PAF1[int214F].x=xd+B3;
						PAF0[int214F].x=xd-B3;
						PAF2[int214F].x=xd+B3;
						PAF3[int214F].x=xd-B3;
					}
					if(xd==PAD1[int214D].x)
					{
						if(yd>PAD1[int214D].y)
						{
							if(ANr==1)
							{
								PAF0[int214F].x=xd+min;
								PAF1[int214F].x=xd+min;
								PAF2[int214F].x=xd;
								PAF3[int214F].x=xd;
							}
							else
							{
								PAF0[int214F].x=xd-min;
								PAF1[int214F].x=xd-min;
								PAF2[int214F].x=xd;
								PAF3[int214F].x=xd;
							}
						}
						else
						{
							if(ANr==2)
							{
								PAF0[int214F].x=xd+min;
								PAF1[int214F].x=xd+min;
								PAF2[int214F].x=xd;
								PAF3[int214F].x=xd;
							}
							else
							{
								PAF0[int214F].x=xd-min;
								PAF1[int214F].x=xd-min;
								PAF2[int214F].x=xd;
								PAF3[int214F].x=xd;
							}
						}

						PAF1[int214F].y=yd+B3;
						PAF0[int214F].y=yd-B3;
						PAF2[int214F].y=yd+B3;
						PAF3[int214F].y=yd-B3;
					}
					if(yd<PAD1[int214D].y && xd!=PAD1[int214D].x)
					{
						alpha=Math.Atan((PAD1[int214D].x-xd)/(PAD1[int214D].y-yd));

						ma=Math.Sin(alpha);
						mb=Math.Cos(alpha);

						if(ANr==2)
						{
							PAF1[int214F].set2((xd-ma*B3), (yd-mb*B3));
							PAF0[int214F].set2((xd+ma*B3), (yd+mb*B3));
							
							PAF3[int214F].set2((xd+mb*min+ma*B3), (yd-ma*min+mb*B3));
							PAF2[int214F].set2((xd+mb*min-ma*B3), (yd-ma*min-mb*B3));
						}
						else
						{
							PAF1[int214F].set2((xd-ma*B3), (yd-mb*B3));
							PAF0[int214F].set2((xd+ma*B3), (yd+mb*B3));
							
							PAF2[int214F].set2((xd-mb*min-ma*B3), (yd+ma*min-mb*B3));
							PAF3[int214F].set2((xd-mb*min+ma*B3), (yd+ma*min+mb*B3));
						}
					}
					if(yd>PAD1[int214D].y && xd!=PAD1[int214D].x)
					{
						alpha=Math.Atan((xd-PAD1[int214D].x)/(yd-PAD1[int214D].y));

						ma=Math.Sin(alpha);
						mb=Math.Cos(alpha);
						
						if(ANr==1)
						{
							PAF1[int214F].set2((xd-ma*B3), (yd-mb*B3));
							PAF0[int214F].set2((xd+ma*B3), (yd+mb*B3));
							
							PAF2[int214F].set2((xd+mb*min-ma*B3), (yd-ma*min-mb*B3));
							PAF3[int214F].set2((xd+mb*min+ma*B3), (yd-ma*min+mb*B3));
						}
						else
						{
							PAF1[int214F].set2((xd-ma*B3), (yd-mb*B3));
							PAF0[int214F].set2((xd+ma*B3), (yd+mb*B3));
							
							PAF2[int214F].set2((xd-mb*min-ma*B3), (yd+ma*min-mb*B3));
							PAF3[int214F].set2((xd-mb*min+ma*B3), (yd+ma*min+mb*B3));
						}
					}
				}
				// Only the box corner PAF0 moves; the size in PAF1 stays from the first pass.
				if(DRP==5 || DRP==6)
				{
					if(xd==PAD1[int214D].x)
					{
						PAF0[int214F].y=yd+B3;
						if(ANr==2)
						{
							if(PAD1[int214D].y>yd)
							{
								PAF0[int214F].x=xd-min;
							}
							else
							{
								PAF0[int214F].x=xd;
							}
						}
						else
						{
							if(PAD1[int214D].y>yd)
							{
								PAF0[int214F].x=xd;
							}
							else
							{
								PAF0[int214F].x=xd-min;
							}
						}
					}
					if(yd==PAD1[int214D].y)
					{
						PAF0[int214F].x=xd-min/2.0;
						
						if(ANr==2)
						{
							if(PAD1[int214D].x>xd)
							{
								PAF0[int214F].y=yd;
							}
							else
							{
								PAF0[int214F].y=yd-B3*2.0;
							}
						}
						else
						{
							if(PAD1[int214D].x>xd)
							{
								PAF0[int214F].y=yd-B3*2.0;
							}
							else
							{
								PAF0[int214F].y=yd;
							}
						}
					}
					if(yd<PAD1[int214D].y && xd!=PAD1[int214D].x)
					{
						alpha=Math.Atan((PAD1[int214D].x-xd)/(PAD1[int214D].y-yd));

						ma=Math.Sin(alpha);
						mb=Math.Cos(alpha);
						
						if(ANr==2)
						{
							PAF0[int214F].set2((xd+mb*min/2.0-min/2.0), (yd-ma*B3+B3));
						}
						else
						{
							PAF0[int214F].set2((xd-mb*min/2.0-min/2.0), (yd+ma*B3+B3));
						}
					}
					if(yd>PAD1[int214D].y && xd!=PAD1[int214D].x)
					{
						alpha=Math.Atan((PAD1[int214D].x-xd)/(yd-PAD1[int214D].y));

						ma=Math.Sin(alpha);
						mb=Math.Cos(alpha);
						
						if(ANr==2)
						{
							PAF0[int214F].set2((xd-mb*min/2.0-min/2.0), (yd-ma*B3+B3));
						}
						else
						{
							PAF0[int214F].set2((xd+mb*min/2.0-min/2.0), (yd+ma*B3+B3));
						}
					}
				}
			}

			// Segment q reads fields 2q+3 to 2q+6, so it starts where the previous one ends: for
			// q=2 fields 7–10, sharing 7 and 8 with the first segment.
			if(zahl>1)
			{
				for(int q=2; q<=zahl; q++)
				{
					// DRP counts delimiters again; Hoehe, strFG and strFH keep their values and
					// only the coordinate strings are cleared.
					DRP=0;
					d="";
					X1="";
					Y1="";
					X2="";
					Y2="";
					
					int214++;
					
					for(int q1=0; q1<Zeile.Length; q1++)
					{
						d=Zeile.Substring(q1, 1);
		
						if(d.Equals(StdMethoden.ParDel))
						{
							DRP++;
						}
						else
						{
							if(DRP==2*q+3)
							{
								X1=X1+d;
							}
							if(DRP==2*q+4)
							{
								Y1=Y1+d;
							}
							if(DRP==2*q+5)
							{
								X2=X2+d;
							}
							if(DRP==2*q+6)
							{
								if(!d.Equals(StdMethoden.RecDel))
								{
									Y2=Y2+d;
								}
							}

						}
					}
					
					// Later segments keep the common Z of field 4 like the first. They get no
					// arrowhead and are never passed to the angular code.
					PA0[int214]=new Punkt(StdMethoden.Zahlberechnen(X1), StdMethoden.Zahlberechnen(Y1), StdMethoden.Zahlberechnen(strFH)); 
					PA1[int214]=new Punkt(StdMethoden.Zahlberechnen(X2), StdMethoden.Zahlberechnen(Y2), StdMethoden.Zahlberechnen(strFH));

					int[] intArray2=StdMethoden.Darstellungsparameter(Nummer, str);
					
					KoordArray.SetValue(intArray2[0], int214, 4);
					KoordArray.SetValue(intArray2[1], int214, 6);
					KoordArray.SetValue(intArray2[2], int214, 7);
					KoordArray.SetValue(intArray2[7], int214, 8);
					KoordArray.SetValue(StdMethoden.to_int(Nummer), int214, 9);
					
					// Reset so the previous segment's lookup results do not carry over.
					ZNr=0;
					ANr=0;
					ZeBe=false;
			
					if(intArray2[8]==1 || intArray2[8]==3)
					{
						for(int r=1; r<=Arrayanzahl; r++)
						{
							if(DimenArray.GetValue(r, 6).Equals(Nummer) || DimenArray.GetValue(r, 7).Equals(Nummer))
							{
								ZNr=StdMethoden.to_int((string)DimenArray.GetValue(r, 10));
								ANr=StdMethoden.to_int((string)DimenArray.GetValue(r, 11));
								ZeBe=true;
							}
						}
			
						if(!ZeBe)
						{
							int[] intArray3=W210.getParameter214(((int)KoordArray.GetValue(int214, 9)));
	
							if(intArray3[0]>0)
							{
								ZNr=intArray3[0];
							}
							if(intArray3[1]>0)
							{
								ANr=intArray3[1];
							}
							if(intArray3[0]>0 || intArray3[1]>0)
							{
								ZeBe=true;
							}
						}
			
						if(!ZeBe)
						{
							int[] intArray4=W228.getParameter214(((int)KoordArray.GetValue(int214, 9)));
	
							if(intArray4[0]>0)
							{
								ZNr=intArray4[0];
							}
							if(intArray4[1]>0)
							{
								ANr=intArray4[1];
							}
						}
					}
					if(intArray2[3]!=0 || intArray2[4]!=0)
					{
						if(intArray2[4]!=0)
						{
							PA0[int214]=W124.transform(intArray2[4], PA0[int214]);
							PA1[int214]=W124.transform(intArray2[4], PA1[int214]);
						}
						if(intArray2[3]!=0 && intArray2[3]!=ZNr)
						{
							PA0[int214]=W410.clip(intArray2[3], PA0[int214]);
							PA1[int214]=W410.clip(intArray2[3], PA1[int214]);
						}
					}
					if(ZNr!=0 || ANr!=0)
					{
						if(ANr!=0)
						{
							PA0[int214]=W124.transform(ANr, PA0[int214]);
							PA1[int214]=W124.transform(ANr, PA1[int214]);
						}
						if(ZNr!=0)
						{
							PA0[int214]=W410.clip(ZNr, PA0[int214]);
							PA1[int214]=W410.clip(ZNr, PA1[int214]);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Kreisbogen für einen Leader der Winkelbemaßung Anzeige (202). Aus deren Parametern in B
		/// kommen der Scheitel XV, YV (Felder 4, 5) und der Radius R (Feld 6); der Scheitel erhält
		/// die Transformation und View aus dem Directory-Eintrag der 202 in BA, wie die Leader sie
		/// über die Bemaßungstabelle erhalten. PAD1 ist der Scheitel, PAD0 die linke obere Ecke des
		/// Quadrats um den Kreis, DArray seine Seite 2R. KoordDArray Spalte 3 ist der Startwinkel
		/// bei der Spitze (xd, yd), Spalte 4 der kürzere Bogen bis zum Segmentende (x1, y1), beide in
		/// ganzen Grad für DrawArc, das im Uhrzeigersinn misst, weil die Bildschirm-y nach unten
		/// zeigt.
		/// </summary>
		private void angular_berechnen(double xd, double yd, double x1, double y1, string Anzeige, string str, string B, string BA, double min, int DRP, int ANr)
		{
			string d="";
			string XV="";
			string YV="";
			string R="";
			
			int DP=0;
			
			// The 202 record is read from B by the number AD_pruefen returned.
			string str202=StdMethoden.Zeile_auslesen(Anzeige, B);
			
			for(int i9=0; i9<str202.Length; i9++)
			{
				d=str202.Substring(i9, 1);
				
				if(d.Equals(StdMethoden.ParDel))
				{
					DP++;
				}
				else
				{
					switch(DP)
					{
						case 4:
							XV=XV+d;
							break;
						case 5:
							YV=YV+d;
							break;
						case 6:
							R=R+d;
							break;
						default:
							break;
					}
				}
			}
			
			PAD1[int214D]=new Punkt(StdMethoden.Zahlberechnen(XV), StdMethoden.Zahlberechnen(YV), 0.0);
			double Radius=StdMethoden.Zahlberechnen(R);
			
			// Looked up in BA by the 202's own number.
			int[] intArray1=StdMethoden.Darstellungsparameter(Anzeige, BA);
			
			if(intArray1[4]!=0)
			{
				PAD1[int214D]=W124.transform(intArray1[4], PAD1[int214D]);
			}
			if(intArray1[3]!=0)
			{
				PAD1[int214D]=W410.clip(intArray1[3], PAD1[int214D]);
				// The radius is scaled only when a view applies; a transformation moves the vertex
				// but leaves R as read.
				Radius=Radius*W410.getScale(intArray1[3]);
			}
			
			// y + Radius because model y grows upward; I214_koord_umw turns this into the screen
			// top-left.
			PAD0[int214D]=new Punkt(PAD1[int214D].x-Radius, PAD1[int214D].y+Radius);
			DArray[int214D]=2.0*Radius;
			
			// Winkel im Modell gegen den Uhrzeigersinn; auf dem Bildschirm mit umgekehrtem
			// Vorzeichen.
			double Anfang=Math.Atan2(yd-PAD1[int214D].y, xd-PAD1[int214D].x)*180.0/Math.PI;
			double Ende=Math.Atan2(y1-PAD1[int214D].y, x1-PAD1[int214D].x)*180.0/Math.PI;
			// Reduced into [−180, 180] so the shorter way round is drawn. Example: Anfang 170,
			// Ende −170 gives −340, then 20.
			double Bogen=Ende-Anfang;
			
			if(Bogen>180.0)
			{
				Bogen=Bogen-360.0;
			}
			if(Bogen<-180.0)
			{
				Bogen=Bogen+360.0;
			}
			
			// Example: vertex (0,0), tip (10,0), end (0,10): Anfang 0, Ende 90, stored start 0 and
			// sweep −90, a counter-clockwise quarter on screen from the right point up to the top.
			KoordDArray.SetValue((int)Math.Round(-Anfang), int214D, 3);
			KoordDArray.SetValue((int)Math.Round(-Bogen), int214D, 4);
		}
		
		/// <summary>
		/// Maps x to (x − XC)·MULTI and y to (YC − y)·MULTI, truncated toward zero; example XC 0,
		/// YC 100, MULTI 2, point (10,30) gives (20,140). The tables keep the mapping of
		/// construction time; only the ellipse sizes in draw214 read MULTI when drawing.
		/// </summary>
		private void I214_koord_umw()
		{
			for(int u=1; u<=Anzahl; u++)
			{
				KoordArray.SetValue((int)((PA0[u].x-StdMethoden.XC)*StdMethoden.MULTI), u, 0);
				KoordArray.SetValue((int)((StdMethoden.YC-PA0[u].y)*StdMethoden.MULTI), u, 1);
				KoordArray.SetValue((int)((PA1[u].x-StdMethoden.XC)*StdMethoden.MULTI), u, 2);
				KoordArray.SetValue((int)((StdMethoden.YC-PA1[u].y)*StdMethoden.MULTI), u, 3);
			}
			// For forms 5, 6 and 12 PAF1 is a size, so columns 2 and 3 of those rows hold values
			// draw214 does not read.
			for(int r=1; r<=AnzahlF; r++)
			{
				KoordFArray.SetValue((int)((PAF0[r].x-StdMethoden.XC)*StdMethoden.MULTI), r, 0);
				KoordFArray.SetValue((int)((StdMethoden.YC-PAF0[r].y)*StdMethoden.MULTI), r, 1);
				KoordFArray.SetValue((int)((PAF1[r].x-StdMethoden.XC)*StdMethoden.MULTI), r, 2);
				KoordFArray.SetValue((int)((StdMethoden.YC-PAF1[r].y)*StdMethoden.MULTI), r, 3);
				KoordFArray.SetValue((int)((PAF2[r].x-StdMethoden.XC)*StdMethoden.MULTI), r, 4);
				KoordFArray.SetValue((int)((StdMethoden.YC-PAF2[r].y)*StdMethoden.MULTI), r, 5);
				KoordFArray.SetValue((int)((PAF3[r].x-StdMethoden.XC)*StdMethoden.MULTI), r, 6);
				KoordFArray.SetValue((int)((StdMethoden.YC-PAF3[r].y)*StdMethoden.MULTI), r, 7);
			}
			for(int r=1; r<=AnzahlD; r++)
			{
				KoordDArray.SetValue((int)((PAD0[r].x-StdMethoden.XC)*StdMethoden.MULTI), r, 0);
				KoordDArray.SetValue((int)((StdMethoden.YC-PAD0[r].y)*StdMethoden.MULTI), r, 1);
				// The diameter is a length, so it is only scaled, with no offset.
				KoordDArray.SetValue((int)((DArray[r])*StdMethoden.MULTI), r, 2);
			}
		}
	}
}
