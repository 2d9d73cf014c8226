using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Xunit;

// StdMethoden keeps the delimiters, the multiplier and the offsets in static fields, so the tests
// must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IgesViewer.Tests
{
    /// <summary>
    /// Opens a file of Daten/ the way Datei > Öffnen does (a new IgesDatei in Startmaske, then
    /// Malen) and renders it through panel1_Paint, so Bild is the picture the panel shows.
    /// </summary>
    internal sealed class Zeichner : IDisposable
    {
        private const BindingFlags Privat = BindingFlags.Instance | BindingFlags.NonPublic;
        public readonly Startmaske Maske = new Startmaske();
        public readonly IgesDatei Datei;
        public readonly Bitmap Bild;

        public Zeichner(string name)
        {
            Datei = new IgesDatei(Path.Combine(AppContext.BaseDirectory, "Daten", name));
            Feld("IDatei").SetValue(Maske, Datei);
            Maske.Malen();
            typeof(Startmaske).GetMethod("panel1_Paint", Privat).Invoke(Maske, new object[] { null, null });
            Bild = (Bitmap)Feld("neuBild").GetValue(Maske);
        }

        /// <summary>Renders the panel once more after a view change, as a pan or zoom step does.</summary>
        public void NeuZeichnen()
        {
            Maske.reset();
            typeof(Startmaske).GetMethod("panel1_Paint", Privat).Invoke(Maske, new object[] { null, null });
        }

        private static FieldInfo Feld(string name)
        {
            return typeof(Startmaske).GetField(name, Privat);
        }

        /// <summary>The picture pixel of a model point, unzoomed and unpanned as after opening.</summary>
        public Point Bildpunkt(double x, double y)
        {
            float faktor = (float)Feld("faktor").GetValue(Maske);
            return new Point((int)Math.Round((x - StdMethoden.XC) * StdMethoden.MULTI * faktor),
                             (int)Math.Round((StdMethoden.YC - y) * StdMethoden.MULTI * faktor));
        }

        /// <summary>True when a pixel of colour c lies within r pixels of the model point (x, y).</summary>
        public bool HatFarbe(double x, double y, Color c, int r = 3)
        {
            Point p = Bildpunkt(x, y);
            for (int i = Math.Max(0, p.X - r); i <= Math.Min(Bild.Width - 1, p.X + r); i++)
                for (int j = Math.Max(0, p.Y - r); j <= Math.Min(Bild.Height - 1, p.Y + r); j++)
                    if (Bild.GetPixel(i, j).ToArgb() == c.ToArgb())
                        return true;
            return false;
        }

        public void Dispose()
        {
            Maske.Dispose();
        }
    }
}
