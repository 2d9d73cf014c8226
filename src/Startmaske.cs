/*
 * A window that lets the user pick a file, builds drawing objects from the parsed IgesDatei and
 * renders them on a docked panel, with pan and zoom by mouse and keyboard. Malen builds the
 * objects in dependency order, sets the shared scaling values in StdMethoden, resets zoom and
 * offset and calls updateView. updateView marks the view as changed and refreshes the panel;
 * panel1_Paint then renders into an off-screen bitmap, scaled by sizeFaktor times zoomFaktor and
 * shifted by tx and ty, and copies it onto the panel. Paints without a change only copy the cached
 * bitmap again. The mouse, key and zoom handlers change tx, ty or zoomFaktor and then call
 * updateView.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für Startmaske.
	///		Beschreibung von Startmaske
	/// </summary>
	public class Startmaske : System.Windows.Forms.Form
	{
	    private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem menuItem14;
        /// <summary>
        /// Fits drawing units to the panel; each paint recomputes it as the smaller panel side
        /// divided by StdMethoden.Punkte.
        /// </summary>
        private float sizeFaktor = 1.0F;
        /// <summary>
        /// The user's zoom multiplier. It is set back to 1 by Malen and reset, and zoomen keeps it
        /// at 0.25 or more.
        /// </summary>
        private float zoomFaktor = 1.0F;
        /// <summary>
        /// sizeFaktor times zoomFaktor as last used. Panning and recentring divide pixel distances
        /// by it to get drawing units.
        /// </summary>
        private float faktor = 1.0F;
        /// <summary>
        /// The offset in drawing units, applied before scaling, so a point x lands at (x + tx) *
        /// faktor on screen.
        /// </summary>
        private float tx = 0;
        private float ty = 0;
        /// <summary>
        /// Set to true only at the end of Malen. Until then paint draws nothing and mouse pan and
        /// zoom do nothing.
        /// </summary>
        private bool canPaint = false;
        private IgesDatei IDatei;
        /// <summary>
        /// Drawing objects created in Malen. Several are passed to the constructors of others, so
        /// the order they are built in matters.
        /// </summary>
        private I100 W100;
        private I102 W102;
        private I104 W104;
        private I106 W106;
        private I108 W108;
        private I110 W110;
        private I112 W112;
        private I116 W116;
        private I124 W124;
        private I126 W126;
        private I210 W210;
        private I212 W212;
        private I214 W214;
        private I228 W228;
        private I230 W230;
        private I304 W304;
        private I308 W308;
        private I314 W314;
        private I402 W402;
        private I404 W404;
        private I406 W406;
        private I408 W408;
        private I410 W410;
        
        /// <summary>
        /// The last mouse position in pixels. -1 means no press is being tracked; mouse up sets it
        /// back, and right-drag zoom checks for it.
        /// </summary>
        private int XP = -1;
        private int YP = -1;
        /// <summary>
        /// A shared Graphics. It draws the loading text on the panel, and during a render it is the
        /// bitmap's Graphics that d_text also draws into.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// The panel size at the last paint. A different size forces a new render, and its centre
        /// is the pivot for zooming and recentring.
        /// </summary>
        private Size lastSize;
 
        /// <summary>
        /// When true, the next paint renders the bitmap again instead of reusing neuBild.
        /// </summary>
        private bool viewChanged = false;
        
        private string ladeText = "Bild wird geladen";
        /// <summary>
        /// The cached render, copied to the panel on every paint.
        /// </summary>
        private Bitmap neuBild;
        /// <summary>
        /// Counts left and right presses since the last file was opened; mouse moves pan or zoom
        /// only once it is at least 1.
        /// </summary>
        private int mp = 0;
        private System.ComponentModel.Container components = null;


		public Startmaske()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Nicht mehr verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Startmaske));
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(752, 373);
            this.panel1.TabIndex = 0;
            this.panel1.Resize += new System.EventHandler(this.panel1_resize);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseWheel);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem7,
            this.menuItem3});
            this.menuItem1.Text = "&Datei";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "Ö&ffnen";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 1;
            this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8,
            this.menuItem9,
            this.menuItem10,
            this.menuItem11,
            this.menuItem12,
            this.menuItem13,
            this.menuItem14});
            this.menuItem7.Text = "&Hintergrund";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 0;
            this.menuItem8.Text = "&Schwarz";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "&Rot";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 2;
            this.menuItem10.Text = "&Blau";
            this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 3;
            this.menuItem11.Text = "&Grau";
            this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 4;
            this.menuItem12.Text = "G&elb";
            this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 5;
            this.menuItem13.Text = "&Weiss";
            this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 6;
            this.menuItem14.Text = "G&rün";
            this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "&Beenden";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem4});
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5,
            this.menuItem6});
            this.menuItem4.Text = "&Hilfe";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 0;
            this.menuItem5.Text = "&Bedienung";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.Text = "&Info";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // Startmaske
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(752, 373);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "Startmaske";
            this.Text = "IGES-Viewer von A.Beispiel";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Startmaske_KeyPress);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Startmaske());
		}
        /// <summary>
        /// Opens the chosen file, shows a loading message and then either draws the result or
        /// clears the view.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            Stream myStream;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "IGES files (*.igs)|*.igs|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects "All files".
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if ((myStream = openFileDialog1.OpenFile()) != null)
                {
                    // The loading text is drawn straight onto the panel, outside the paint cycle,
                    // before IgesDatei is built from the file name.
                    g = this.panel1.CreateGraphics();
                    g.Clear(Color.Black);
                    Font drawFont = new Font("Arial", 20);
                    SolidBrush drawBrush = new SolidBrush(Color.Red);

                    g.DrawString(ladeText, drawFont, drawBrush,
                     50, (float)(panel1.Size.Height / 2));
                    g.Dispose();
                    drawFont.Dispose();
                    drawBrush.Dispose();
                    // The stream only confirms the file opens; IgesDatei is given the path, not
                    // the stream.
                    myStream.Close();
                    // Resets the press count so that a new file needs a fresh press before
                    // dragging pans or zooms.
                    mp = 0;
                    IDatei = new IgesDatei(openFileDialog1.FileName);
                }
                // A file that is not in the format leaves G unset after the error box. The panel
                // is then cleared and stays empty until a file is opened that can be drawn.
                if (IDatei.G != null)
                    Malen();
                else
                {
                    canPaint = false;
                    updateView();
                }
            }

        }
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Builds every drawing object from the sections of IDatei. W406 comes first because its
        /// multiplier and y size are needed below, and W408 before W308, which takes it. W124,
        /// W410, W102 and W228 must exist before W110, W100 and the later objects that receive
        /// them.
        /// </summary>
        public void Malen()
        {
            // The window is set from the G section before any object is built.
            StdMethoden.Window_festlegen(IDatei.G.ToString());

            W406 = new I406(IDatei.E406.ToString(), IDatei.E406A.ToString());
            W402 = new I402(IDatei.E402.ToString(), IDatei.E402A.ToString());
            W314 = new I314(IDatei.E314.ToString(), IDatei.E314A.ToString(),
                            IDatei.Anzahl_314);
            W404 = IDatei.W404;
            W124 = IDatei.W124;
            W108 = IDatei.W108;
            W228 = new I228(IDatei.E228.ToString(), IDatei.E228A.ToString());
            W210 = new I210(IDatei.E210.ToString(), IDatei.E210A.ToString(),
                            IDatei.Anzahl_210, IDatei.Groes_210);
            W230 = new I230(IDatei.E230.ToString(),
                            IDatei.Anzahl_230, IDatei.Groes_230);
            W408 = new I408(IDatei.E408.ToString(), IDatei.E408A.ToString(),
                            IDatei.Anzahl_408);
            W308 = new I308(IDatei.E308.ToString(), IDatei.E308A.ToString(), W408);
            W102 = new I102(IDatei.E102.ToString(), IDatei.E102A.ToString(),
                IDatei.Anzahl_102, IDatei.Groes_102);
            W410 = IDatei.W410;
            // With objects counted under Anzahl_110, the global multiplier and x/y corrections
            // come from W110. Otherwise the multiplier comes from W406, x correction is 0 and y
            // correction is W406's y size.
            if (IDatei.Anzahl_110 > 0)
            {
                W110 = new I110(IDatei.E110.ToString(), IDatei.E110A.ToString(),
                                IDatei.Anzahl_110, W406.getmultiplikator(), W406.getysize(),
                                W124, W410, W102, W228, W402, W308);

                StdMethoden.Multiplikator_init(W110.getmultiplikator());
                StdMethoden.XC_init(W110.getxcorrection());
                StdMethoden.YC_init(W110.getycorrection());
            }
            else
            {
                StdMethoden.Multiplikator_init(W406.getmultiplikator());
                StdMethoden.XC_init(0);
                StdMethoden.YC_init(W406.getysize());
            }
            W304 = new I304(IDatei.E304.ToString(), IDatei.E304A.ToString(),
                            IDatei.Anzahl_304, IDatei.Groes_304);
            W100 = new I100(IDatei.E100.ToString(), IDatei.E100A.ToString(),
                            IDatei.Anzahl_100, W124, W410, W102,
                            W228, W230, W308);

            W104 = new I104(IDatei.E104.ToString(), IDatei.E104A.ToString(),
                          IDatei.Anzahl_104, W124, W410, W102, W228, W230);
            W106 = new I106(IDatei.E106.ToString(), IDatei.E106A.ToString(), W124, W410,
                            W230, W102, W228,
                            IDatei.DimenArray, IDatei.Anzahl);
            W112 = new I112(IDatei.E112.ToString(), IDatei.E112A.ToString(),
                            IDatei.Anzahl_112, IDatei.Groes_112,
                            W124, W410, W102, W228, W230);
            W116 = new I116(IDatei.E116.ToString(), IDatei.E116A.ToString(),
                            IDatei.Anzahl_116, W124, W410, W102, W228);
            W126 = new I126(IDatei.E126.ToString(), IDatei.E126A.ToString(),
                            IDatei.Anzahl_126, IDatei.Groes_126,IDatei.Groes_126B,
                            W124, W410, W102, W228, W230);
            W214 = new I214(IDatei.E214.ToString(), IDatei.E214A.ToString(),
                            IDatei.B.ToString(),IDatei.BA.ToString(), W124, W410, W210,
                            W228,
                            IDatei.DimenArray, IDatei.Anzahl);
            W212 = new I212(IDatei.E212.ToString(), IDatei.E212A.ToString(),
                            IDatei.Anzahl_212, W124,W410,W210,W228,
                            IDatei.DimenArray, IDatei.Anzahl);
            // Each newly loaded file starts unzoomed and unshifted, fitted by sizeFaktor alone.
            zoomFaktor = 1.0F;
            tx = 0;
            ty = 0;
            canPaint = true;
            updateView();
        }
        /// <summary>
        /// Refresh invalidates the panel and repaints it at once, so the new view is rendered
        /// before this returns.
        /// </summary>
        public void updateView()
        {
            viewChanged = true;
            this.panel1.Refresh();
        }

        /// <summary>
        /// Draws through its own CreateGraphics rather than e.Graphics, and disposes it on every
        /// path.
        /// </summary>
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics panelGraphics = panel1.CreateGraphics();
            if (canPaint)
            {
                if (!lastSize.Equals(panel1.Size))
                    viewChanged = true;
                lastSize = panel1.Size;
                double breite = lastSize.Width;
                double hoehe = lastSize.Height;

                
                // Example: a 752 x 373 panel uses the smaller side, so sizeFaktor = 373 /
                // StdMethoden.Punkte.
                if (breite > hoehe)
                    sizeFaktor = (float)(hoehe / StdMethoden.Punkte);
                else
                    sizeFaktor = (float)(breite / StdMethoden.Punkte);

                // Nothing changed since the last render, so the cached bitmap is copied unchanged.
                if (!viewChanged)
                {
                    if (neuBild != null)
                        panelGraphics.DrawImage(neuBild, 0, 0, lastSize.Width, lastSize.Width);
                    panelGraphics.Dispose();
                    return;
                }
                viewChanged = false;
                // The bitmap is square with the panel width as its side, and it is drawn at that
                // size too. The bitmap of the previous render is released first.
                if (neuBild != null)
                    neuBild.Dispose();
                // A new 32bpp ARGB bitmap starts fully transparent, so the panel's BackColor shows
                // wherever nothing is drawn.
                neuBild = new Bitmap(lastSize.Width, lastSize.Width,
                        PixelFormat.Format32bppArgb);
                g = Graphics.FromImage(neuBild);
                // The letters are drawn before the transforms are set, so they sit at pixel
                // positions and do not pan or zoom.
                d_text();

                faktor = sizeFaktor * zoomFaktor;
                // TranslateTransform is prepended after ScaleTransform, so points are shifted by
                // tx, ty in drawing units first and then scaled.
                g.ScaleTransform(faktor, faktor);
                g.TranslateTransform(tx, ty);
                // Some kinds are drawn only when their count is above zero. W106, W212, W214 and
                // W230 are always drawn, and W230 also receives W106 and W100.
                if (IDatei.Anzahl_110 > 0)
                    W110.draw110(g, W304, W314);

                if (IDatei.Anzahl_100 > 0)
                    W100.draw100(g, W304, W314);

                if (IDatei.Anzahl_104 > 0)
                    W104.draw104(g, W304, W314);
                W106.draw106(g, W304, W314);
                if (IDatei.Anzahl_112 > 0)
                    W112.draw112(g, W304, W314);
                if (IDatei.Anzahl_116 > 0)
                    W116.draw116(g, W304, W314);
                if (IDatei.Anzahl_126 > 0)
                    W126.draw126(g, W304, W314);
                W212.draw212(g, W304, W314);
                W214.draw214(g, W304, W314);
                W230.draw230(g, W304, W314, W106, W100);
                g.Dispose();
                panelGraphics.DrawImage(neuBild, 0, 0, lastSize.Width, lastSize.Width);
            }
            panelGraphics.Dispose();
        }
        /// <summary>
        /// Draws the four letters at 1/5 to 4/5 of the panel width, at half its height, using the
        /// current g.
        /// </summary>
        private void d_text()
        {
            Font drawFont = new Font("Arial", 30);
            SolidBrush drawBrush = new SolidBrush(Color.Red);

            g.DrawString("D", drawFont, drawBrush,
                  panel1.Size.Width / 5, (float)(panel1.Size.Height / 2));

            g.DrawString("E", drawFont, drawBrush,
                panel1.Size.Width * 2 / 5, (float)(panel1.Size.Height / 2));

            g.DrawString("M", drawFont, drawBrush,
                    panel1.Size.Width * 3 / 5, (float)(panel1.Size.Height / 2));

            g.DrawString("O", drawFont, drawBrush,
                    panel1.Size.Width * 4 / 5, (float)(panel1.Size.Height / 2));
            drawFont.Dispose();
            drawBrush.Dispose();

        }
        /// <summary>
        /// The position is stored only once a file is drawn. Left and right presses always raise
        /// mp.
        /// </summary>
        private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (canPaint)
            {
                XP = e.X;
                YP = e.Y;

            }
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                mp++;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                mp++;
            // A middle click moves the clicked point to the panel centre.
            if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                Mittelpunkt_aendern(XP, YP);
            }
        }

        private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            XP = -1;
            YP = -1;
        }

        private void panel1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Left drag pans by the pixel distance moved. Right drag zooms in when moving right and
        /// out when moving left, by 5 * sizeFaktor per move event whatever the distance.
        /// </summary>
        private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (canPaint && mp >= 1)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Example: faktor 2 and the mouse moves 10 px right: XP - e.X = -10, so tx
                    // grows by 5 units and the drawing moves 10 px with the cursor.
                    tx -= ((XP - e.X) / faktor);
                    ty -= ((YP - e.Y) / faktor);
                    XP = e.X;
                    YP = e.Y;
                    updateView();
                }

                if (e.Button == MouseButtons.Right)
                {
                    if (e.X > XP && XP > -1)
                        zoomen(sizeFaktor * 5);
                    if (e.X < XP && XP > -1)
                        zoomen(-sizeFaktor * 5);
                    XP = e.X;
                    YP = e.Y;
                }
            }
        }

        /// <summary>
        /// 'r' resets the view, '+' and '-' step the zoom by 50 * sizeFaktor, '*' and '/' by 250 *
        /// sizeFaktor, and 's' toggles the background.
        /// </summary>
        private void Startmaske_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs ex)
        {
            switch (ex.KeyChar)
            {
                case 'r':
                    {
                        reset();
                        break;
                    }
                case '+':
                    {
                        zoomen(sizeFaktor * 50.0F);
                        break;
                    }
                case '-':
                    {
                        zoomen(-sizeFaktor * 50.0F);
                        break;
                    }
                case '*':
                    {
                        zoomen(sizeFaktor * 250.0F);
                        break;
                    }
                case '/':
                    {
                        zoomen(-sizeFaktor * 250.0F);
                        break;
                    }
                case 's':
                    {
                        swapBlackAndWhite();
                        break;
                    }
            }

        }

        /// <summary>
        /// The parameters hide the fields of the same name, so this.tx and this.ty are the offsets.
        /// Example: width 752, click at x 476, faktor 2: tx drops by (476 - 376) / 2 = 50, and the
        /// clicked point lands at 376.
        /// </summary>
        public void Mittelpunkt_aendern(float tx, float ty)
        {
            this.tx = (float)(this.tx - (tx - lastSize.Width / 2.0) / faktor);
            this.ty = (float)(this.ty - (ty - lastSize.Height / 2.0) / faktor);
            updateView();
        }

        /// <summary>
        /// Toggles between black and light gray; any other colour becomes black.
        /// </summary>
        public void swapBlackAndWhite()
        {
            if (this.panel1.BackColor.Equals(Color.Black))
                this.panel1.BackColor = Color.LightGray;
            else
                this.panel1.BackColor = Color.Black;
            updateView();
        }

        public void reset()
        {
            zoomFaktor = 1.0F;
            tx = 0;
            ty = 0;
            updateView();
            
        }
        /// <summary>
        /// The parameter is added to zoomFaktor, not multiplied, and it hides the field faktor. tx
        /// and ty are adjusted so the drawing point at the panel centre stays put.
        /// </summary>
        public void zoomen(float faktor)
        {
            float altFaktor = zoomFaktor * sizeFaktor;
            zoomFaktor += faktor;
            float hWX = lastSize.Width / 2.0F;
            float hWY = lastSize.Height / 2.0F;


            // The clamp runs after the step is added, so a large negative step stops at 0.25.
            if (zoomFaktor < 0.25F) zoomFaktor = 0.25F;
            this.faktor = sizeFaktor * zoomFaktor;
            // Example: centre 376, old faktor 2, new faktor 4: tx drops by 376/2 - 376/4 = 94, and
            // the point that was at 376 is at 376 again.
            tx -= hWX / altFaktor - hWX / this.faktor;
            ty -= hWY / altFaktor - hWY / this.faktor;

            updateView();
        }

        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            Bedienung form = new Bedienung();
            form.ShowDialog();            
        }

        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            info form = new info();
            form.ShowDialog();            
        }

        /// <summary>
        /// Changing BackColor repaints the panel; the cached bitmap is copied over the new colour
        /// without being rendered again.
        /// </summary>
        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            panel1.BackColor = Color.Black;
        }

        private void menuItem13_Click(object sender, System.EventArgs e)
        {
            panel1.BackColor = Color.White;
        }

        private void menuItem9_Click(object sender, System.EventArgs e)
        {
            panel1.BackColor = Color.Tomato;
        }

        private void menuItem10_Click(object sender, System.EventArgs e)
        {
            panel1.BackColor = Color.Blue;
        }

        private void menuItem11_Click(object sender, System.EventArgs e)
        {
            panel1.BackColor = Color.Gray;
        }

        private void menuItem12_Click(object sender, System.EventArgs e)
        {
            panel1.BackColor = Color.Yellow;
        }

        private void menuItem14_Click(object sender, System.EventArgs e)
        {
            panel1.BackColor = Color.Green;
        }

        /// <summary>
        /// Marks the view changed so the next paint renders at the new size and sizeFaktor.
        /// </summary>
        private void panel1_resize(object sender, System.EventArgs e)
        {
            updateView();
        }
	}
}
