using System.Drawing;
using Xunit;

namespace IgesViewer.Tests
{
    public class KurvenTests
    {
        [Fact]
        public void Kurven_werden_an_ihren_Koordinaten_gezeichnet()
        {
            using (var z = new Zeichner("kurven.igs"))
            {
                // Die weisse Linie (0,0)-(100,100) legt den Massstab fest; 104 und 126 sind um
                // (50, 80) verschoben. Ellipsenbogen (104) mit Halbachsen 20 und 10 von 0 bis 90
                // Grad; der Viertelbogen links oben wird nicht gezeichnet.
                Assert.True(z.HatFarbe(50 + 20 * 0.7071, 80 + 10 * 0.7071, Color.Green));
                Assert.False(z.HatFarbe(50 - 20 * 0.7071, 80 + 10 * 0.7071, Color.Green));
                // Gelber Ellipsenbogen von 270 Grad (auf der negativen y-Achse) bis 315 Grad; oben
                // bei 90 Grad wird nichts gezeichnet.
                Assert.True(z.HatFarbe(50 + 20 * 0.3827, 80 - 10 * 0.9239, Color.Yellow));
                Assert.False(z.HatFarbe(50, 90, Color.Yellow));
                // Polylinie (106 Form 11).
                Assert.True(z.HatFarbe(20, 62, Color.Magenta));
                Assert.True(z.HatFarbe(30, 67, Color.Magenta));
                // Spline (112), Mitte des ersten und des zweiten Segments.
                Assert.True(z.HatFarbe(20, 87, Color.Blue));
                Assert.True(z.HatFarbe(35, 94, Color.Blue));
                // Rationaler B-Spline (126), verschoben: Anfang und Mitte.
                Assert.True(z.HatFarbe(75, 62, Color.Cyan));
                Assert.True(z.HatFarbe(85, 72.67, Color.Cyan));
            }
        }

        [Fact]
        public void BSpline_wird_ueber_seinen_Parameterbereich_gezeichnet()
        {
            // Knoten 1 1 2 2 und V(0) = 1, V(1) = 2: die Kurve ist die Strecke (60,65)-(90,95).
            using (var z = new Zeichner("kurven_bereich.igs"))
            {
                Assert.True(z.HatFarbe(75, 80, Color.Cyan));
                // Knoten 0 1 2 3 4 ohne Wiederholung, Grad 1: der gelbe Zug (10,40)-(20,50)-(30,40).
                Assert.True(z.HatFarbe(15, 45, Color.Yellow));
            }
        }
    }
}
