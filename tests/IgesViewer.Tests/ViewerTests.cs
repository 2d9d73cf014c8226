using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IgesViewer.Tests
{
    public class ViewerTests
    {
        [Fact]
        public void Hauptfenster_hat_Datei_und_Hilfe_Menue()
        {
            using (var maske = new Startmaske())
            {
                Menu.MenuItemCollection menue = maske.Menu.MenuItems;
                Assert.Equal(new[] { "&Datei", "&Hilfe" }, menue.Cast<MenuItem>().Select(m => m.Text));
                Assert.Equal(new[] { "Ö&ffnen", "&Hintergrund", "&Beenden" },
                             menue[0].MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Equal(new[] { "&Bedienung", "&Info" },
                             menue[1].MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.NotNull(maske.Icon);
            }
        }

        [Fact]
        public void Bedienung_und_Info_lassen_sich_oeffnen()
        {
            using (var bedienung = new Bedienung())
            using (var fenster = new info())
            {
                Assert.Contains("rechte Taste", string.Concat(bedienung.Controls.Cast<Control>().Select(c => c.Text)));
                Assert.NotNull(fenster.Icon);
                Assert.NotNull(fenster.Controls.OfType<PictureBox>().Single().Image);
            }
        }

        [Fact]
        public void Linien_werden_an_ihren_Koordinaten_gezeichnet()
        {
            using (var z = new Zeichner("linien.igs"))
            {
                Assert.Equal(3, z.Datei.Anzahl_110);
                Assert.True(z.HatFarbe(25, 0, Color.Green));
                Assert.True(z.HatFarbe(0, 25, Color.Blue));
                Assert.True(z.HatFarbe(30, 40, Color.Cyan));
                Assert.False(z.HatFarbe(25, 25, Color.Green, 10));
            }
        }

        [Theory]
        [InlineData("linien_leerzeile.igs")]   // Leerzeile am Dateiende
        [InlineData("linien_kommas.igs")]      // Global Section beginnt mit ",,"
        [InlineData("linien_aufloesung.igs")]  // feine Aufloesung, gestrichelte Linie
        public void Abweichende_Dateien_werden_gezeichnet(string name)
        {
            using (var z = new Zeichner(name))
                Assert.True(z.HatFarbe(25, 0, Color.Green));
        }

        [Fact]
        public void Neues_Bild_gibt_das_alte_frei()
        {
            using (var z = new Zeichner("linien.igs"))
            {
                z.NeuZeichnen();
                Assert.Throws<ArgumentException>(() => z.Bild.Width);
            }
        }

        [Fact]
        public void Dezimalpunkt_wird_unabhaengig_von_der_Kultur_gelesen()
        {
            CultureInfo alt = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                Assert.Equal(0.5, StdMethoden.Zahlberechnen("0.5"));
                Assert.Equal(-1250.0, StdMethoden.Zahlberechnen("-1.25D3"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = alt;
            }
        }
    }
}
