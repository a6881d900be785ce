/*
 * Checks Profile section values for each shape and how Graf2D applies its profile to the selected
 * segment. This includes tapered profiles, whose size at parameter t lies between the start values
 * a1, b1 and the end values a2, b2.
 */
using System;
using Xunit;

namespace ClassLibraryStatika.Tests
{
    public class ProfilTests
    {
        [Fact]
        public void ProfilOznacenehoUsekuSeZmeniAplikaci()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50);
            s.Klik(50, 0);
            Profile profil = s.Graf.Profil;
            profil.tvar = Profile.Tvar.obdelnik;
            profil.a1 = 10; profil.b1 = 20; profil.a2 = 30; profil.b2 = 40;
            profil.Rovnost = false;
            s.Graf.AplikujProfil();

            Profile usek = s.Krivka.GetProfil(1);
            Assert.Equal(Profile.Tvar.obdelnik, usek.tvar);
            Assert.False(usek.Rovnost);
            // At t = 0.5 the tapered rectangle has a = (10+30)/2 = 20 and b = (20+40)/2 = 30, so
            // the area is 600. The unselected second segment stays round.
            Assert.Equal(20f * 30f, usek.CalcS(0.5f));
            Assert.Equal(Profile.Tvar.kruh, s.Krivka.GetProfil(2).tvar);
        }

        [Fact]
        public void PrurezoveHodnotyKazdehoTvaru()
        {
            // With a = 10 as radius: S = π·10² = 100π, the shear area is 3/4 of S, Wo = π·10³/4
            // and Wk = π·10³/2.
            Profile kruh = new Profile(Profile.Tvar.kruh, 10, 0, true, false, 10, 0);
            Assert.Equal(100 * Math.PI, kruh.CalcS(0.3f), 3);
            Assert.Equal(75 * Math.PI, kruh.CalcSmik(0.3f, 2), 3);
            Assert.Equal(1000 * Math.PI / 4, kruh.CalcWo(0.3f, 2), 3);
            Assert.Equal(1000 * Math.PI / 2, kruh.CalcWk(0.3f, 1), 3);

            // The square tapers from 10 to 30, so at t = 0.5 a = 20. That gives S = 400, a shear
            // area of 2/3 of S, Wo = 20³/6 and Wk = √2·20³/6.
            Profile ctverec = new Profile(Profile.Tvar.ctverec, 10, 0, false, false, 30, 0);
            Assert.Equal(400f, ctverec.CalcS(0.5f), 3);
            Assert.Equal(800f / 3, ctverec.CalcSmik(0.5f, 2), 3);
            Assert.Equal(8000f / 6, ctverec.CalcWo(0.5f, 2), 3);
            Assert.Equal(Math.Sqrt(2) * 8000 / 6, ctverec.CalcWk(0.5f, 1), 2);

            // For the constant 10 x 20 rectangle: S = 200 and the shear area is 2/3 of S. Wo about
            // axis 2 is 10·20²/6, and about axis 3 it is 10²·20/6. Wk = 10·20·√(10² + 20²)/6.
            Profile obdelnik = new Profile(Profile.Tvar.obdelnik, 10, 20, true, false, 10, 20);
            Assert.Equal(200f, obdelnik.CalcS(0.7f));
            Assert.Equal(400f / 3, obdelnik.CalcSmik(0.7f, 3), 3);
            Assert.Equal(4000f / 6, obdelnik.CalcWo(0.7f, 2), 3);
            Assert.Equal(2000f / 6, obdelnik.CalcWo(0.7f, 3), 3);
            Assert.Equal(200 * Math.Sqrt(500) / 6, obdelnik.CalcWk(0.7f, 1), 2);

            // Shape NA ignores the sizes and returns the area 1000.
            Profile nic = new Profile(Profile.Tvar.NA, 10, 20, true, false, 10, 20);
            Assert.Equal(1000f, nic.CalcS(0));
        }

        [Fact]
        public void RozdelenyZuzenyUsekDrziRozmerZacatkuAKonce()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0);
            s.Klik(50, 0);
            s.Graf.Profil.a1 = 10;
            s.Graf.Profil.a2 = 30;
            s.Graf.Profil.Rovnost = false;
            s.Graf.AplikujProfil();
            s.Graf.Escape();
            s.Graf.SetStav = 1;
            // Splitting the tapered segment gives two constant halves. They hold the start size 10
            // and the end size 30, not the 20 found at the split point.
            s.Klik(50, 0);

            Assert.Equal(3, s.Krivka.Length);
            Assert.Equal(10f, s.Krivka.GetProfil(1).a1);
            Assert.Equal(10f, s.Krivka.GetProfil(1).a2);
            Assert.Equal(30f, s.Krivka.GetProfil(2).a1);
            Assert.Equal(30f, s.Krivka.GetProfil(2).a2);
        }
    }
}
