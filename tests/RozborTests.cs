/*
 * Tests Rozbor on parts built in Graf2D: static determinacy, support reactions and the GEM
 * elimination helper. Reactions are read from the last column of the solved system. The painted
 * diagrams are measured as blue pixel extents in bands 100 pixels high. Prubehy runs the analysis
 * steps in the same order the program uses: determinacy, reactions, division, diagrams, scales,
 * paint.
 */
using System.Drawing;
using Xunit;

namespace ClassLibraryStatika.Tests
{
    public class RozborTests
    {
        [Fact]
        public void ReakceRovinneKonzoly()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50)
                .Vazba(Vazba.Typ.Vetknuti, 0, 0).Sila(Sila.Typ.F, 200, 100, 50).Sila(Sila.Typ.F, 100, 25, 0);
            Rozbor rozbor = s.Rozbor(new Bitmap(1000, 200), 2);

            Assert.True(rozbor.StatickyUrcite());
            // With three unknowns the results sit in column 3. Fx is 0, and Fy = 200 + 100 = 300
            // against both downward forces. Mo = 200·100 + 100·25 = 22500 from their lever arms
            // about the clamp at (0,0).
            float[,] soustava = rozbor.VazboveReakce();
            Assert.Equal(0f, soustava[0, 3], 2);
            Assert.Equal(300f, soustava[1, 3], 2);
            Assert.Equal(22500f, soustava[2, 3], 1);
        }

        [Fact]
        public void ReakceProstoroveKonzoly()
        {
            Stavba s = new Stavba(false, 2).Cara(0, 0, 100, 0, 100, 50)
                .Vazba(Vazba.Typ.Vetknuti, 0, 0).Sila(Sila.Typ.F, 100, 100, 50).Sila(Sila.Typ.Mk, 3, 50, 0);
            Rozbor rozbor = s.Rozbor(new Bitmap(1000, 200), 2);

            Assert.True(rozbor.StatickyUrcite());
            // In plane 2 the dots become (100,0,0) and (100,0,50), and six unknowns put the
            // results in column 6. Fz is 100 against the force, and Mx is -3000 against the
            // twisting moment of 3, stored as 3000. My is -10000 from the force's lever arm of 100
            // in x.
            float[,] soustava = rozbor.VazboveReakce();
            float[] ocekavane = { 0, 0, 100, -3000, -10000, 0 };
            for (int i = 0; i < 6; i++)
                Assert.Equal(ocekavane[i], soustava[i, 6], 1);
        }

        [Fact]
        public void StatickaUrcitostPocitaNezname()
        {
            // A single pin is too few for the planar beam, and a clamp plus a support is too many.
            // A pin with a sliding pin at the other end is determinate.
            Stavba malo = new Stavba().Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Rotacni, 0, 0);
            Assert.False(malo.Rozbor(new Bitmap(1000, 200), 2).StatickyUrcite());

            Stavba moc = new Stavba().Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Vetknuti, 0, 0).Vazba(Vazba.Typ.Podpora, 100, 0);
            Assert.False(moc.Rozbor(new Bitmap(1000, 200), 2).StatickyUrcite());

            // The pin alone is not enough for the spatial part either.
            Stavba prostor = new Stavba(false, 2).Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Rotacni, 0, 0);
            Assert.False(prostor.Rozbor(new Bitmap(1000, 200), 2).StatickyUrcite());

            Stavba valecek = new Stavba().Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Rotacni, 0, 0).Vazba(Vazba.Typ.PosuvnaRotacni, 100, 0);
            Assert.True(valecek.Rozbor(new Bitmap(1000, 200), 2).StatickyUrcite());
        }

        [Fact]
        public void GemProhodiRadekSNulovymPivotem()
        {
            // Any Rozbor serves to call GEM. Here a[0,0] is 0, so rows must be swapped before
            // elimination. The solution (1,2,3) checks out as 0+4+3 = 7, 1+2+3 = 6 and 2+2+9 = 13.
            Rozbor rozbor = new Stavba().Cara(0, 0, 100, 0).Rozbor(new Bitmap(1000, 200), 2);
            float[,] a = { { 0, 2, 1 }, { 1, 1, 1 }, { 2, 1, 3 } };
            float[] x = rozbor.GEM(a, new float[] { 7, 6, 13 }, 3);
            Assert.Equal(1f, x[0], 4);
            Assert.Equal(2f, x[1], 4);
            Assert.Equal(3f, x[2], 4);
        }

        // svisly rozsah modre srafy prubehu v pasu obr kolem x (v logickych souradnicich);
        // kladne nad osou pasu, zaporne pod ni (1 pixel = 1 jednotka)
        static int[] Prubeh(Bitmap obraz, int obr, float x)
        {
            // Band obr has its axis at row 100·obr + 50, and logical x maps to column (x + 12)·5.
            // For x = 25 that is column 185, scanned 3 columns either side over 98 rows.
            int osa = 100 * obr + 50, nad = 0, pod = 0;
            int sloupec = (int)((x + 12) * 5);
            for (int i = sloupec - 3; i <= sloupec + 3; i++)
                for (int y = osa - 49; y < osa + 49; y++)
                    if (obraz.GetPixel(i, y).ToArgb() == Color.Blue.ToArgb())
                    {
                        nad = System.Math.Max(nad, osa - y);
                        pod = System.Math.Min(pod, osa - y);
                    }
            return new[] { nad, pod };
        }

        static Bitmap Prubehy(Stavba s)
        {
            Bitmap obraz = new Bitmap(1000, 600);
            Rozbor rozbor = s.Rozbor(obraz, 6);
            Assert.True(rozbor.StatickyUrcite());
            rozbor.VazboveReakce();
            rozbor.VytvorDeleni();
            rozbor.SpoctiPrubehy();
            rozbor.NastavMeritka();
            rozbor.Paint();
            return obraz;
        }

        /// <summary>
        /// Beam of length 100 with a pin at 0, a support at 100 and a force of 100 in the middle.
        /// </summary>
        static Stavba ProstyNosnik()
        {
            return new Stavba().Cara(0, 0, 100, 0)
                .Vazba(Vazba.Typ.Rotacni, 0, 0).Vazba(Vazba.Typ.Podpora, 100, 0).Sila(Sila.Typ.F, 100, 50, 0);
        }

        [Fact]
        public void PrubehySilAMomentuProstehoNosniku()
        {
            Bitmap obraz = Prubehy(ProstyNosnik());
            // posouvajici sila +50 / -50 (meritko 0.3), ohybovy moment 2500 pod silou (meritko 30 / 2500)
            Assert.InRange(Prubeh(obraz, 2, 25)[0], 14, 16);
            Assert.InRange(Prubeh(obraz, 2, 75)[1], -16, -14);
            Assert.Equal(0, Prubeh(obraz, 2, 75)[0]);
            Assert.InRange(Prubeh(obraz, 4, 50)[0], 29, 31);
            Assert.InRange(Prubeh(obraz, 4, 25)[0], 14, 16);
            // drobne dilky svisle osy pasu 0 (osa v pixelu 60) nahore i dole az do 48
            Assert.Equal(Color.Black.ToArgb(), obraz.GetPixel(63, 1).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), obraz.GetPixel(63, 98).ToArgb());
        }

        [Fact]
        public void ZatizeniNaPrvnimUsekuLeziPredDalsimZlomem()
        {
            Bitmap obraz = Prubehy(new Stavba().Cara(0, 0, 100, 0, 100, 50)
                .Vazba(Vazba.Typ.Vetknuti, 0, 0).Sila(Sila.Typ.F, 200, 100, 50).Sila(Sila.Typ.F, 100, 25, 0));
            // posouvajici sila 300 pred silou F2 v (25, 0) a 200 za ni (meritko 0.1)
            Assert.InRange(Prubeh(obraz, 2, 12)[0], 29, 31);
            Assert.InRange(Prubeh(obraz, 2, 60)[0], 19, 21);
        }

        [Fact]
        public void PodporaUvnitrUsekuLeziZaZatizenim()
        {
            Bitmap obraz = Prubehy(new Stavba().Cara(0, 0, 100, 0)
                .Vazba(Vazba.Typ.Rotacni, 0, 0).Sila(Sila.Typ.F, 100, 50, 0).Vazba(Vazba.Typ.Podpora, 80, 0));
            // posouvajici sila 37.5 / -62.5 / 0 (meritko 0.3)
            Assert.InRange(Prubeh(obraz, 2, 25)[0], 10, 12);
            Assert.Equal(0, Prubeh(obraz, 2, 65)[0]);
            Assert.InRange(Prubeh(obraz, 2, 65)[1], -20, -18);
            Assert.Equal(new[] { 0, 0 }, Prubeh(obraz, 2, 90));
        }

        [Fact]
        public void ZapornyMomentSeKresliOpacne()
        {
            Bitmap obraz = Prubehy(new Stavba().Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Vetknuti, 0, 0)
                .Sila(Sila.Typ.Mo, -100, 55, 0).Sila(Sila.Typ.Mk, -100, 25, 0));
            // v pasu 0 ma zaporny moment hacek vpravo nahore, kladny by ho mel vlevo
            foreach (int x in new[] { 55, 25 })
            {
                // Row 50 is the axis of band 0, and column (x + 12)·5 is where logical x lies, so
                // the check looks above each moment's point.
                Assert.True(Stavba.NadBodem(obraz, new Point((x + 12) * 5, 50), 1) > 0);
                Assert.Equal(0, Stavba.NadBodem(obraz, new Point((x + 12) * 5, 50), -1));
            }
        }

        [Fact]
        public void UzsiSeProfilDeleniSlediZuzeniVObouRozmerech()
        {
            Stavba s = ProstyNosnik();
            // Clicking (70,0) selects the only segment, which then tapers from a 10 x 10 to a 30 x
            // 30 rectangle.
            s.Klik(70, 0);
            s.Graf.Profil.tvar = Profile.Tvar.obdelnik;
            s.Graf.Profil.a1 = 10; s.Graf.Profil.b1 = 10; s.Graf.Profil.a2 = 30; s.Graf.Profil.b2 = 30;
            s.Graf.Profil.Rovnost = false;
            s.Graf.AplikujProfil();
            s.Graf.Escape();
            Bitmap obraz = Prubehy(s);
            // smykove napeti 50 / (2/3 a b) s a = b = 15 v x = 25 a 25 v x = 75; meritko 30
            Assert.InRange(Prubeh(obraz, 3, 25)[0], 9, 12);
            Assert.InRange(Prubeh(obraz, 3, 75)[1], -5, -3);
        }
    }
}
