using System;
using System.Drawing;
using Xunit;

namespace IgesViewer.Tests
{
    public class BogenTests
    {
        private static readonly double W = Math.Sqrt(0.5);

        [Fact]
        public void Boegen_werden_an_ihren_Koordinaten_gezeichnet()
        {
            using (var z = new Zeichner("bogen.igs"))
            {
                Assert.Equal(3, z.Datei.Anzahl_100);
                // Viertelbogen um (60, 70) von 0 bis 90 Grad: oben rechts, nicht unten rechts
                // oder oben links.
                Assert.True(z.HatFarbe(60 + 20 * W, 70 + 20 * W, Color.Green));
                Assert.False(z.HatFarbe(60 + 20 * W, 70 - 20 * W, Color.Green, 10));
                Assert.False(z.HatFarbe(60 - 20 * W, 70 + 20 * W, Color.Green, 10));
                // Vollkreis um (25, 80) mit Radius 10
                Assert.True(z.HatFarbe(25, 90, Color.Blue));
                Assert.True(z.HatFarbe(25, 70, Color.Blue));
                Assert.True(z.HatFarbe(15, 80, Color.Blue));
            }
        }

        [Fact]
        public void Gewendeter_Bogen_laeuft_im_Uhrzeigersinn()
        {
            using (var z = new Zeichner("bogen.igs"))
            {
                // Die Matrix dreht um die x-Achse, so liegt der Viertelbogen um (40, 75) unten
                // rechts statt oben rechts.
                Assert.True(z.HatFarbe(40 + 15 * W, 75 - 15 * W, Color.Magenta));
                Assert.False(z.HatFarbe(40 + 15 * W, 75 + 15 * W, Color.Magenta, 8));
            }
        }

        [Fact]
        public void Hinweislinie_mit_gerader_Punktzahl_zeichnet_nur_volle_Paare()
        {
            // 106 Form 40 mit 4 Punkten: (10,50) Luecke (20,50) Linie (60,50), der vierte Punkt
            // (80,20) bleibt ohne Partner.
            using (var z = new Zeichner("bogen_hinweislinie.igs"))
            {
                Assert.True(z.HatFarbe(40, 50, Color.Green));
                Assert.False(z.HatFarbe(40, 10, Color.Green, 5));
            }
        }
    }
}
