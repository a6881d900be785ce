using System.Drawing;
using Xunit;

// libgdiplus pod Mono neni bezpecne kreslit z vice vlaken najednou
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClassLibraryStatika.Tests
{
    // kresli soucast v Graf2D stejne jako okno programu: SetStav a Click v logickych souradnicich
    class Stavba
    {
        public Bitmap Obraz = new Bitmap(1000, 500);
        public Graf2D Graf;

        public Stavba(bool soucastJe2D = true, int rovina = 3)
        {
            // Bitmap and graph both use 1000×500 with origin 200,100.
            Graf = new Graf2D(new Vec2D(1000, 500), new Vec2D(200, 100), Graphics.FromImage(Obraz), soucastJe2D);
            Graf.Rovina = rovina;
        }
        public Curve Krivka { get { return Graf.GetCurve(); } }
        public Point Bod(float x, float y) { return Graf.Vec2DToPoint(new Vec2D(x, y)); }
        public void Klik(float x, float y) { Graf.Click(Bod(x, y)); }

        // lomena cara z pocatku (0,0) pres dvojice souradnic
        public Stavba Cara(params float[] xy)
        {
            for (int i = 2; i < xy.Length; i += 2)
            {
                // Each pair is a separate two-click line; the first click lands on the previous
                // end, so the lines chain.
                Graf.SetStav = 2;
                Klik(xy[i - 2], xy[i - 1]);
                Klik(xy[i], xy[i + 1]);
            }
            return this;
        }
        public Stavba Vazba(Vazba.Typ typ, float x, float y)
        {
            // The support type is set before entering state 5 and clicking.
            Graf.SetStavVazby(typ);
            Graf.SetStav = 5;
            Klik(x, y);
            return this;
        }
        public Stavba Sila(Sila.Typ typ, float hodnota, float x, float y)
        {
            // Type and value must both be set before the click in state 6 places the force.
            Graf.SetStavSily(typ);
            Graf.SetStavSily(hodnota);
            Graf.SetStav = 6;
            Klik(x, y);
            return this;
        }
        // kota mezi dvema body; hodnotu dava dialog okna, dalsi klik ji umisti
        public Stavba Kota(int stav, float hodnota, float ax, float ay, float bx, float by, float mx, float my)
        {
            Graf.SetStav = stav;
            Klik(ax, ay);
            Klik(bx, by);
            // The second click must request a value; it is supplied and the request cleared before
            // the third click places the dimension.
            Assert.True(Graf.NactiHodnotuKoty);
            Graf.HodnotaKoty = hodnota;
            Graf.NactiHodnotuKoty = false;
            Klik(mx, my);
            return this;
        }
        // pocet cernych pixelu vlevo (strana -1) nebo vpravo (1) nad bodem p, kam symbol momentu kresli hacek sipky
        public static int NadBodem(Bitmap obraz, Point p, int strana)
        {
            int pocet = 0;
            // Scans x 3–20 and y 10–28 above p on the chosen side.
            for (int x = 3; x <= 20; x++)
                for (int y = 10; y <= 28; y++)
                    if (obraz.GetPixel(p.X + strana * x, p.Y - y).ToArgb() == Color.Black.ToArgb()) pocet++;
            return pocet;
        }
        // rozbor kresli nObr pasu vysokych 100 pixelu
        public Rozbor Rozbor(Bitmap obraz, int nObr)
        {
            // Uses the drawing's current plane so the analysis matches what was drawn.
            return new Rozbor(new Vec2D(obraz.Width, obraz.Height), new Vec2D(200, 100), Graphics.FromImage(obraz),
                Krivka, Krivka.SoucastJe2D, Graf.Rovina, nObr);
        }
    }
}
