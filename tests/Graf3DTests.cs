/*
 * Renders Graf3D from curves built in Graf2D and measures the result by counting shaded pixels. It
 * also checks that Baze gives orthonormal axes for a very short segment.
 */
using System.Drawing;
using Xunit;

namespace ClassLibraryStatika.Tests
{
    public class Graf3DTests
    {
        // pocet pixelu obarvenych plochami profilu (cervene nebo zelene stinovani)
        static int Plocha(Stavba s, Baze pohled)
        {
            Bitmap obraz = new Bitmap(1000, 500);
            new Graf3D(new Vec2D(1000, 500), new Vec2D(200, 100), pohled, Graphics.FromImage(obraz), s.Krivka, s.Krivka.SoucastJe2D).Paint();
            int pocet = 0;
            for (int x = 0; x < obraz.Width; x += 2)
                for (int y = 0; y < obraz.Height; y += 2)
                {
                    Color c = obraz.GetPixel(x, y);
                    if (c.B == 0 && (c.R > 0 || c.G > 0)) pocet++;
                }
            return pocet;
        }

        [Fact]
        public void KresliTycSProfilyVOtocenemPohledu()
        {
            Baze pohled = new Baze(new Vec3D(1, 0, 0), new Vec3D(0, 1, 0), new Vec3D(0, 0, 1));
            pohled.Rotace(1, 0.5f);
            pohled.Rotace(2, 0.3f);
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50);
            int tenka = Plocha(s, pohled);

            // Clicking (50,0) selects the first segment, which gets the thicker profile of 30
            // before the second count.
            s.Klik(50, 0);
            s.Graf.Profil.a1 = 30;
            s.Graf.Profil.a2 = 30;
            s.Graf.AplikujProfil();
            int silna = Plocha(s, pohled);

            Assert.True(tenka > 500, "plocha " + tenka);
            Assert.True(silna > tenka + 500, tenka + " < " + silna);
        }

        [Fact]
        public void BazeKratkehoUsekuJeOrtonormalni()
        {
            // usek kratsi nez 0.01, ktery nelezi v ose Y
            Vec3D usek = new Vec3D(0.003f, 0, 0.004f);
            Baze pohled = new Baze(new Vec3D(1, 0, 0), new Vec3D(0, 1, 0), new Vec3D(0, 0, 1));
            // Both constructors, from the segment alone and with the view basis, must give eX
            // perpendicular to eY and eZ and a unit eY. This must hold for a segment only
            // sqrt(0.003² + 0.004²) = 0.005 long.
            foreach (Baze b in new[] { new Baze(usek), new Baze(usek, pohled) })
            {
                Assert.Equal(0f, b.eX.Scalar(b.eZ), 4);
                Assert.Equal(0f, b.eX.Scalar(b.eY), 4);
                Assert.Equal(1f, b.eY.Norm(), 4);
            }
        }
    }
}
