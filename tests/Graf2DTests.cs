/*
 * Drives Graf2D through the Stavba helper with clicks, drags and state changes in logical
 * coordinates, then checks the resulting Curve and pixels of the painted bitmap. The Curve checks
 * cover dots, profiles, forces, supports and dimensions. Each test builds a fresh Stavba, so no
 * drawing state carries from one test to the next. Many checks rely on selection: a click in
 * cursor state selects what lies under it, Escape clears the selection, and SetStavSily and Delete
 * act on what is selected.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace ClassLibraryStatika.Tests
{
    public class Graf2DTests
    {
        /// <summary>
        /// Compares dot i with the expected point, each coordinate to three decimal places; z
        /// defaults to 0 for the planar parts that most tests build.
        /// </summary>
        static void BodJe(Curve krivka, int i, float x, float y, float z = 0)
        {
            Assert.Equal(x, krivka.GetDot(i).x, 3);
            Assert.Equal(y, krivka.GetDot(i).y, 3);
            Assert.Equal(z, krivka.GetDot(i).z, 3);
        }

        [Fact]
        public void KresliLomenouCaruARozdeliUsek()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50);
            s.Graf.SetStav = 1;
            s.Klik(50, 0);
            s.Graf.Paint();

            Assert.Equal(4, s.Krivka.Length);
            BodJe(s.Krivka, 1, 50, 0);
            BodJe(s.Krivka, 2, 100, 0);
            BodJe(s.Krivka, 3, 100, 50);
            for (int i = 1; i < 4; i++)
            {
                Assert.Equal(Profile.Tvar.kruh, s.Krivka.GetProfil(i).tvar);
                Assert.Equal(15f, s.Krivka.GetProfil(i).a2);
            }
            // Black pixels at (75,0) and (100,30), inside both segments, show that both were
            // painted after the split.
            Assert.Equal(Color.Black.ToArgb(), s.Obraz.GetPixel(s.Bod(75, 0).X, s.Bod(75, 0).Y).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), s.Obraz.GetPixel(s.Bod(100, 30).X, s.Bod(100, 30).Y).ToArgb());
            // drobne dilky svisle osy po 2 jednotkach nahore i dole az do 48
            foreach (int y in new[] { 48, -48 })
                Assert.Equal(Color.Black.ToArgb(), s.Obraz.GetPixel(s.Bod(0, 0).X + 3, s.Bod(0, y).Y).ToArgb());
        }

        [Fact]
        public void PridavaSiluMomentAKrouticiMomentAMeniOznacene()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50)
                .Sila(Sila.Typ.F, 200, 100, 50).Sila(Sila.Typ.Mo, 2, 100, 0).Sila(Sila.Typ.Mk, 3, 50, 0);

            // Names count up per type. The force keeps its value 200 and points down in y. Moment
            // values are stored times 1000, so 2 becomes 2000 about z and 3 becomes 3000 along x.
            // The twisting moment sits at tParam 0.5, halfway along (0,0)-(100,0).
            Sila f = s.Krivka.GetSila(0), mo = s.Krivka.GetSila(1), mk = s.Krivka.GetSila(2);
            Assert.Equal(new[] { "F1", "Mo1", "Mk1" }, new[] { f.Name, mo.Name, mk.Name });
            Assert.Equal(200f, f.Hodnota);
            Assert.Equal(-1f, f.Smer.y);
            Assert.Equal(2000f, mo.Hodnota);
            Assert.Equal(1f, mo.Smer.z);
            Assert.Equal(3000f, mk.Hodnota);
            Assert.Equal(1f, mk.Smer.x);
            Assert.Equal(0.5f, mk.tParam);

            // Clicking the force selects it alone, so 300 and Kolma false apply only to it and the
            // moment keeps 2000.
            s.Klik(100, 50);
            Assert.True(f.Oznacena);
            s.Graf.SetStavSily(300f);
            s.Graf.SetStavSily(false);
            Assert.Equal(300f, f.Hodnota);
            Assert.False(f.Kolma);
            Assert.Equal(2000f, mo.Hodnota);

            // Escape clears the selection, so the next click selects only the moment and 5 is
            // stored as 5000.
            s.Graf.Escape();
            s.Klik(100, 0);
            s.Graf.SetStavSily(5f);
            Assert.Equal(5000f, mo.Hodnota);

            // zaporna hodnota otoci smer vsech oznacenych
            s.Klik(100, 50);
            // The moment is still selected when the force is clicked, so -4 flips both: force y
            // goes from -1 to 1 and moment z from 1 to -1. The stored moment is the magnitude, 4
            // times 1000.
            s.Graf.SetStavSily(-4f);
            Assert.Equal(1f, f.Smer.y);
            Assert.Equal(-1f, mo.Smer.z);
            Assert.Equal(4000f, mo.Hodnota);
        }

        [Fact]
        public void ZapornyMomentSeKresliOpacne()
        {
            // Both moments sit on the horizontal segment at y = 20. NadBodem counts black pixels
            // right (+1) and left (-1) above each point, and the negative values must draw only on
            // the right.
            Stavba s = new Stavba().Cara(0, 0, 0, 20, 100, 20).Sila(Sila.Typ.Mo, -2, 55, 20).Sila(Sila.Typ.Mk, -3, 25, 20);
            s.Graf.Paint();
            // kladny moment ma hacek vlevo nahore, zaporny vpravo
            foreach (float x in new float[] { 55, 25 })
            {
                Assert.True(Stavba.NadBodem(s.Obraz, s.Bod(x, 20), 1) > 0);
                Assert.Equal(0, Stavba.NadBodem(s.Obraz, s.Bod(x, 20), -1));
            }
        }

        [Fact]
        public void KotaVOsePosouvaBodAKotovaCaraSeTaha()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50);
            // The axis dimension of value 120 between dots 1 and 2, placed at (50,-20), moves dot
            // 1 to (120,0) while dot 2 stays. Posun records the placement y of -20, and the tool
            // returns to cursor state.
            s.Kota(7, 120, 0, 0, 100, 0, 50, -20);

            Assert.Equal(1, s.Krivka.PocKot);
            Kota kota = s.Krivka.GetKota(0);
            Assert.Equal(Kota.Typ.Osa, kota.typ);
            Assert.Equal(1, kota.IOsy);
            Assert.Equal(-20f, kota.Posun);
            BodJe(s.Krivka, 1, 120, 0);
            BodJe(s.Krivka, 2, 100, 50);
            Assert.Equal(Graf2D.Stav.kurzor, s.Graf.GetStav);

            // Dragging the dimension line down by 10 pixels' worth of logical units changes its
            // Posun from -20 to -30.
            s.Graf.MouseDown(s.Bod(60, -20));
            s.Graf.MouseMove(s.Bod(60, -30));
            s.Graf.MouseUp(s.Bod(60, -30));
            Assert.Equal(-30f, kota.Posun);

            // oznacena kota neni oznaceny usek, ktery by se rozdelil, a zrusi se s vyberem
            Assert.True(kota.Oznacena);
            s.Graf.SetStav = 1;
            Assert.Equal(3, s.Krivka.Length);
            s.Graf.Escape();
            s.Graf.Delete();
            Assert.Equal(1, s.Krivka.PocKot);
        }

        [Fact]
        public void KotaVOseSeZapornymSmeremPosouvaBodZpet()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 50, 50);
            s.Kota(7, 30, 100, 0, 50, 50, 75, 70);
            // Dot 2 starts 50 left of dot 1 in x; with value 30 it is moved to 100 - 30 = 70, so
            // the sign of the offset is kept and only its size changes.
            BodJe(s.Krivka, 2, 70, 50);
        }

        [Fact]
        public void KotaDelkyKolmaNaRovinuPohleduSeKresliVBode()
        {
            // Stavba(false, 2) builds a spatial part in view plane 2, where logical y becomes z,
            // so this segment runs along z from (0,0,0) to (0,0,40).
            Stavba s = new Stavba(false, 2).Cara(0, 0, 0, 40);
            s.Kota(8, 40, 0, 0, 0, 40, 30, 20);
            // In plane 3 the segment is seen end-on. At least one magenta pixel of the length
            // dimension must exist, and every one must lie within 40 pixels of the projected
            // point.
            s.Graf.Rovina = 3;
            s.Graf.Paint();
            Point p = s.Bod(0, 0);
            int blizko = 0, daleko = 0;
            for (int x = 0; x < 1000; x++)
                for (int y = 0; y < 500; y++)
                    if (s.Obraz.GetPixel(x, y).ToArgb() == Color.Magenta.ToArgb())
                    {
                        if (System.Math.Abs(x - p.X) < 40 && System.Math.Abs(y - p.Y) < 40) blizko++;
                        else daleko++;
                    }
            Assert.True(blizko > 0);
            Assert.Equal(0, daleko);
        }

        [Fact]
        public void KotaDelkyAKotaVOseDopocitajiDruhouSouradnici()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 40);
            // A length dimension of 50 on a segment 40 long is stored as type D but does not move
            // dot 2 by itself.
            s.Kota(8, 50, 100, 0, 100, 40, 60, 20);
            Assert.Equal(Kota.Typ.D, s.Krivka.GetKota(0).typ);
            BodJe(s.Krivka, 2, 100, 40);

            // The axis dimension of 40 on axis 2 fixes dy, and with length 50 the other coordinate
            // follows: dx = sqrt(50² - 40²) = 30, so dot 2 goes to (130,40).
            s.Kota(7, 40, 100, 0, 100, 40, 140, 20);
            Assert.Equal(2, s.Krivka.GetKota(1).IOsy);
            BodJe(s.Krivka, 2, 130, 40);
        }

        [Fact]
        public void TahaBodSeSkupinouKoty()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 150, 50);
            s.Kota(7, 50, 100, 0, 150, 50, 125, 80);

            // The dimension of 50 ties dots 1 and 2. Dragging dot 2 by (10,10) moves dot 1 by the
            // same 10 in x only, from (100,0) to (110,0).
            s.Graf.MouseDown(s.Bod(150, 50));
            s.Graf.MouseMove(s.Bod(160, 60));
            s.Graf.MouseUp(s.Bod(160, 60));
            BodJe(s.Krivka, 1, 110, 0);
            BodJe(s.Krivka, 2, 160, 60);
        }

        /// <summary>
        /// Presses, moves and releases the mouse at the pixels of two logical points, dragging
        /// whatever lies at the first one.
        /// </summary>
        static void Tah(Stavba s, float x, float y, float nx, float ny)
        {
            s.Graf.MouseDown(s.Bod(x, y));
            s.Graf.MouseMove(s.Bod(nx, ny));
            s.Graf.MouseUp(s.Bod(nx, ny));
        }

        [Fact]
        public void RetezKotDrziSkupinuAZanikneSeSmazanymBodem()
        {
            Stavba s = new Stavba().Cara(0, 0, 20, 0, 40, 30, 60, 0, 80, 30, 100, 0)
                .Kota(7, 20, 80, 30, 100, 0, 90, -20).Kota(7, 20, 20, 0, 40, 30, 30, -20).Kota(7, 20, 40, 30, 60, 0, 50, -20);
            // The dimensions 1-2 and 2-3 share dot 2, so dragging dot 1 by 5 in x moves dots 2 and
            // 3 by 5 too. The separate 4-5 dimension leaves dot 4 at (80,30).
            Tah(s, 20, 0, 25, 0);
            BodJe(s.Krivka, 2, 45, 30);
            BodJe(s.Krivka, 3, 65, 0);
            BodJe(s.Krivka, 4, 80, 30);

            // The saved file keeps the state with all three dimensions for the reload at the end.
            string soubor = Path.GetTempFileName();
            s.Graf.Save(soubor);

            // se smazanym bodem 2 zaniknou obe jeho koty i jejich skupina
            s.Graf.Escape();
            s.Klik(45, 30);
            s.Graf.Delete();
            Assert.Equal(1, s.Krivka.PocKot);
            // After the delete the dots are (0,0), (25,0), (65,0), (80,30), (100,0). Dragging dot
            // 1 back to x = 20 no longer pulls the old dot 3, which is now index 2 and stays at
            // 65.
            Tah(s, 25, 0, 20, 0);
            BodJe(s.Krivka, 1, 20, 0);
            BodJe(s.Krivka, 2, 65, 0);

            // nactena soucast slozi skupinu znovu z kot
            s.Graf.Load(soubor);
            File.Delete(soubor);
            // The reload restores dot 2 and both its dimensions, so the same drag back by 5 again
            // moves the chain and dot 3 returns to 60.
            Tah(s, 25, 0, 20, 0);
            BodJe(s.Krivka, 3, 60, 0);
        }

        [Fact]
        public void OdkazyNaBodySledujiPridaniAOdebraniBodu()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50).Vazba(Vazba.Typ.Podpora, 75, 0)
                .Sila(Sila.Typ.F, 100, 50, 0).Sila(Sila.Typ.F, 100, 100, 25).Kota(7, 50, 100, 0, 100, 50, 130, 25);
            Vazba vazba = s.Krivka.GetVazba(0);
            Sila f1 = s.Krivka.GetSila(0), f2 = s.Krivka.GetSila(1);
            Kota kota = s.Krivka.GetKota(0);
            // The new dot (-50,0) becomes dot 0. The asserted indices are therefore one higher
            // than before: support and first force at 1, second force and dimension start at 2,
            // dimension end at 3.
            s.Cara(0, 0, -50, 0);
            Assert.Equal(new[] { 1, 1, 2, 2, 3 }, new[] { vazba.refBod, f1.refBod, f2.refBod, kota.A, kota.B });

            // vnitrni bod: podpora na nasledujicim useku zustane na miste
            s.Klik(0, 0);
            // After deleting (0,0) the first force also keeps its place at x = 50.
            s.Graf.Delete();
            Assert.Equal(75f, vazba.R.x, 3);
            Assert.Equal(50f, f1.R.x, 3);

            // prvni bod: podpora z odebraneho useku prejde na novy prvni bod
            s.Klik(-50, 0);
            // Deleting (-50,0) leaves the dots (100,0) and (100,50). The support lands on (100,0),
            // and the second force stays at y = 25 on the remaining segment.
            s.Graf.Delete();
            Assert.Equal(2, s.Krivka.Length);
            Assert.Equal(100f, vazba.R.x, 3);
            Assert.Equal(0f, vazba.R.y, 3);
            Assert.Equal(25f, f2.R.y, 3);
        }

        [Fact]
        public void VybiraTahaMazeAZrusiVyber()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50)
                .Vazba(Vazba.Typ.Vetknuti, 0, 0).Sila(Sila.Typ.F, 200, 100, 50).Sila(Sila.Typ.F, 100, 25, 0);
            Vazba vazba = s.Krivka.GetVazba(0);
            Sila f1 = s.Krivka.GetSila(0), f2 = s.Krivka.GetSila(1);

            // Dragging the clamp from (0,0) to (40,5) keeps it on the horizontal segment: the y
            // offset is dropped and it sits at (40,0).
            s.Graf.MouseDown(s.Bod(0, 0));
            s.Graf.MouseMove(s.Bod(40, 5));
            s.Graf.MouseUp(s.Bod(40, 5));
            Assert.Equal(40f, vazba.R.x, 3);
            Assert.Equal(0f, vazba.R.y, 3);

            // Dragging the second force to (95,20) moves it onto the vertical segment, refBod 1,
            // at the nearest point (100,20).
            s.Graf.MouseDown(s.Bod(25, 0));
            s.Graf.MouseMove(s.Bod(95, 20));
            s.Graf.MouseUp(s.Bod(95, 20));
            Assert.Equal(1, f2.refBod);
            Assert.Equal(100f, f2.R.x, 3);
            Assert.Equal(20f, f2.R.y, 3);

            // The drag grabs at (100,66), above the downward force at (100,50), and releases at
            // (84,50). This turns the force to direction (1,0), the unit vector from the release
            // point toward its point of application.
            s.Graf.MouseDown(s.Bod(100, 66));
            s.Graf.MouseMove(s.Bod(84, 50));
            s.Graf.MouseUp(s.Bod(84, 50));
            Assert.Equal(1f, f1.Smer.x, 3);
            Assert.Equal(0f, f1.Smer.y, 3);

            s.Graf.Escape();
            s.Klik(100, 50);
            Assert.True(f1.Oznacena);
            s.Graf.Escape();
            Assert.False(f1.Oznacena);

            // Clicking the clamp and then the force selects both. Delete removes them, and the
            // second force moves up to index 0.
            s.Klik(40, 0);
            s.Klik(100, 50);
            s.Graf.Delete();
            Assert.Equal(0, s.Krivka.PocVazeb);
            Assert.Equal(1, s.Krivka.PocSil);
            Assert.Same(f2, s.Krivka.GetSila(0));
        }

        [Fact]
        public void RovinaPohleduAMeritko()
        {
            Stavba s = new Stavba(false, 2).Cara(0, 0, 100, 0, 100, 40);
            // In plane 2 the clicked point (100,40) becomes (100,0,40).
            BodJe(s.Krivka, 2, 100, 0, 40);

            s.Graf.Rovina = 1;
            // In plane 1 the new dot is (0,30,40): logical x 30 goes to y and logical y 40 to z.
            s.Cara(0, 40, 30, 40);
            BodJe(s.Krivka, 3, 0, 30, 40);

            s.Graf.Rovina = 3;
            // Plane 3 shows x and y, so dot 3 projects to the same pixel as the logical point
            // (0,30).
            Assert.Equal(s.Bod(0, 30), s.Graf.Vec3DToPoint(s.Krivka.GetDot(3)));
            // After resizing the drawing to 400 x 200, the same dot maps to pixel (60,175).
            s.Graf.Size = new Vec2D(400, 200);
            Assert.Equal(new System.Drawing.Point(60, 175), s.Graf.Vec3DToPoint(s.Krivka.GetDot(3)));
            // Drawn in plane 3, the new dot gets z = 0, not the 40 of dot 3.
            s.Cara(0, 30, 50, 30);
            BodJe(s.Krivka, 4, 50, 30, 0);
        }

        // pocet pixelu barvy symbolu vazby v ctverci 40x40 kolem bodu
        static int Symbol(Stavba s, float x, float y)
        {
            Point p = s.Bod(x, y);
            int pocet = 0;
            // The scan spans 20 pixels each way from the point, 1600 pixels in all.
            for (int i = p.X - 20; i < p.X + 20; i++)
                for (int j = p.Y - 20; j < p.Y + 20; j++)
                    if (s.Obraz.GetPixel(i, j).ToArgb() == Color.FromArgb(200, 200, 200).ToArgb()) pocet++;
            return pocet;
        }

        [Theory]
        [InlineData(Vazba.Typ.Podpora)]
        [InlineData(Vazba.Typ.Rotacni)]
        [InlineData(Vazba.Typ.Posuvna)]
        [InlineData(Vazba.Typ.PosuvnaRotacni)]
        [InlineData(Vazba.Typ.Vetknuti)]
        public void UmistiVazbuNaBodINaUsekAVykresliJi(Vazba.Typ typ)
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 40).Vazba(typ, 100, 40).Vazba(typ, 50, 0);
            s.Graf.Paint();

            // Posuvna placed on the end dot (100,40) is not added, so only the one on the segment
            // exists and it is named A. Every other type gets two supports, and the one on the
            // segment is the second, named B.
            bool naBodu = typ != Vazba.Typ.Posuvna;
            Assert.Equal(naBodu ? 2 : 1, s.Krivka.PocVazeb);
            Vazba naUseku = s.Krivka.GetVazba(s.Krivka.PocVazeb - 1);
            Assert.Equal(naBodu ? "B" : "A", naUseku.Name);
            Assert.Equal(typ, naUseku.typ);
            // On the segment the support refers to dot 0 and stores delka 50, its distance from
            // (0,0) along (0,0)-(100,0).
            Assert.Equal(0, naUseku.refBod);
            Assert.Equal(50f, naUseku.delka, 3);
            // More than 20 pixels of the symbol color near each placed support show that it was
            // painted.
            Assert.True(Symbol(s, 50, 0) > 20);
            if (naBodu) Assert.True(Symbol(s, 100, 40) > 20);
        }
    }
}
