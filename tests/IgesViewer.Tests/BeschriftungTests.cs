using System.Drawing;
using Xunit;

namespace IgesViewer.Tests
{
    public class BeschriftungTests
    {
        [Fact]
        public void Lineare_Bemassung_und_Note_werden_an_ihren_Punkten_gezeichnet()
        {
            // Die 216 verschiebt um (10, 0); Note, Leader und Witness Lines hängen von ihr ab.
            using (var z = new Zeichner("beschriftung_linear.igs"))
            {
                Assert.True(z.HatFarbe(57, 88, Color.Blue, 8));
                Assert.True(z.HatFarbe(45, 80, Color.Green, 2));
                Assert.False(z.HatFarbe(25, 80, Color.Green));
                Assert.True(z.HatFarbe(30, 75, Color.Magenta, 2));
                Assert.False(z.HatFarbe(20, 75, Color.Magenta));
                // Der erste Text der freien Note enthält Delimiter, der zweite String steht trotzdem
                // an seinem Startpunkt.
                Assert.True(z.HatFarbe(7, 96, Color.Cyan, 8));
                Assert.True(z.HatFarbe(7, 68, Color.Cyan, 8));
            }
        }

        [Fact]
        public void Leader_der_Winkelbemassung_wird_als_Bogen_gezeichnet()
        {
            // Scheitel (50, 60), Radius 30, Leader von 0 Grad bis 60 Grad: Bogenpunkt bei 30 Grad,
            // nicht die Sehnenmitte.
            using (var z = new Zeichner("beschriftung_winkel.igs"))
            {
                Assert.True(z.HatFarbe(75.98, 75.0, Color.Green, 2));
                Assert.False(z.HatFarbe(72.5, 72.99, Color.Green, 2));
            }
        }

        [Fact]
        public void Leader_der_Radius_und_Ordinatenbemassung_Form_1_werden_verschoben()
        {
            // 222 und 218, Form 1, verschieben um (10, 0): der zweite Leader der 222 bei y = 60
            // und der Leader der 218 bei y = 40 laufen von x = 30 bis x = 50.
            using (var z = new Zeichner("beschriftung_radius.igs"))
            {
                Assert.True(z.HatFarbe(45, 80, Color.Green, 2));
                foreach (double y in new[] { 60.0, 40.0 })
                {
                    Assert.True(z.HatFarbe(45, y, Color.Green, 2));
                    Assert.False(z.HatFarbe(25, y, Color.Green));
                }
            }
        }

        [Fact]
        public void Leader_des_Labels_erhaelt_dessen_View()
        {
            // Die View des Labels hat den Maßstab 0.5: der Leader (100, 160)-(160, 160) landet bei
            // (50, 80)-(80, 80), die Note (100, 176) bei (50, 88).
            using (var z = new Zeichner("beschriftung_label.igs"))
            {
                Assert.True(z.HatFarbe(65, 80, Color.Green, 2));
                Assert.True(z.HatFarbe(52, 86, Color.Blue, 8));
            }
        }
    }
}
