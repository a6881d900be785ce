/*
 * Checks that Graf2D.Save and Load round-trip a part: dots, profiles, supports, forces and
 * dimensions come back equal. It also checks that a failed Load of a malformed file still lets the
 * same path be saved and loaded again.
 */
using System.IO;
using Xunit;

namespace ClassLibraryStatika.Tests
{
    public class UlozeniTests
    {
        [Fact]
        public void UlozenaSoucastSeNacteStejna()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50)
                .Vazba(Vazba.Typ.Vetknuti, 0, 0).Sila(Sila.Typ.F, 200, 100, 50).Sila(Sila.Typ.Mo, 2, 50, 0);
            // The axis dimension of 60 puts the last dot at y = 60, a value the load must keep.
            s.Kota(7, 60, 100, 0, 100, 50, 130, 25);
            s.Graf.SetStav = 1;
            s.Klik(50, 0);
            // After the split the dots are (0,0), (50,0), (100,0), (100,60), and the dimension
            // indices become 2 and 3. The click at (25,0) picks the first segment, whose profile
            // at index 1 then gets a1 = 12.5.
            s.Klik(25, 0);
            s.Graf.Profil.a1 = 12.5f;
            s.Graf.AplikujProfil();
            string soubor = Path.GetTempFileName();
            s.Graf.Save(soubor);

            Stavba n = new Stavba();
            n.Graf.Load(soubor);
            File.Delete(soubor);
            Curve a = s.Krivka, b = n.Krivka;
            Assert.Equal(4, b.Length);
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(a.GetDot(i).x, b.GetDot(i).x);
                Assert.Equal(a.GetDot(i).y, b.GetDot(i).y);
                Assert.Equal(a.GetProfil(i).a1, b.GetProfil(i).a1);
            }
            Assert.Equal(60f, b.GetDot(3).y);
            Assert.Equal(12.5f, b.GetProfil(1).a1);
            Assert.Equal(Vazba.Typ.Vetknuti, b.GetVazba(0).typ);
            Assert.Equal("A", b.GetVazba(0).Name);
            Assert.Equal(2, b.PocSil);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(a.GetSila(i).typ, b.GetSila(i).typ);
                Assert.Equal(a.GetSila(i).Hodnota, b.GetSila(i).Hodnota);
                Assert.Equal(a.GetSila(i).R.x, b.GetSila(i).R.x);
                Assert.Equal(a.GetSila(i).refBod, b.GetSila(i).refBod);
                Assert.Equal(a.GetSila(i).Name, b.GetSila(i).Name);
            }
            Assert.Equal(1, b.PocKot);
            Assert.Equal(2, b.GetKota(0).A);
            Assert.Equal(3, b.GetKota(0).B);
            Assert.Equal(60f, b.GetKota(0).Hodnota);
        }

        [Fact]
        public void PoChybnemNacteniLzeSouborPrepsat()
        {
            string soubor = Path.GetTempFileName();
            // The second line is not a number, so Load throws FormatException.
            File.WriteAllText(soubor, "True\nxx\n");
            Stavba s = new Stavba().Cara(0, 0, 100, 0);
            Assert.Throws<System.FormatException>(() => s.Graf.Load(soubor));
            // Saving straight after the failed Load writes the same path again, and reloading it
            // gives back the two dots.
            s.Graf.Save(soubor);
            s.Graf.Load(soubor);
            File.Delete(soubor);
            Assert.Equal(2, s.Krivka.Length);
        }
    }
}
