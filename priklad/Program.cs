using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ClassLibraryStatika;

namespace Priklad
{
    // Hraje roli okna programu: kresli konzolu v Graf2D, ulozi ji a nacte,
    // vykresli 2D pohled, 3D pohled a prubehy Rozboru do PNG a vypise reakce.
    class Program
    {
        static Bitmap obraz = new Bitmap(1000, 500);
        static Graf2D graf = new Graf2D(new Vec2D(1000, 500), new Vec2D(200, 100), Graphics.FromImage(obraz), true);

        // kliknuti mysi na bod v souradnicich soucasti
        static void Klik(float x, float y)
        {
            graf.Click(graf.Vec2DToPoint(new Vec2D(x, y)));
        }

        static void Main(string[] args)
        {
            string slozka = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
            Directory.CreateDirectory(slozka);
            // okno bezi ve sve slozce, odkud Graf2D nacita obrazky vazeb
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            // lomena cara (0,0) - (100,0) - (100,50)
            graf.SetStav = 2;
            Klik(0, 0);
            Klik(100, 0);
            graf.SetStav = 2;
            Klik(100, 0);
            Klik(100, 50);
            // rozdeleni prvniho useku v (50,0)
            graf.SetStav = 1;
            Klik(50, 0);
            // vetknuti v pocatku
            graf.SetStavVazby(Vazba.Typ.Vetknuti);
            graf.SetStav = 5;
            Klik(0, 0);
            // sila 200 na konci a sila 100 na prvnim useku
            graf.SetStavSily(Sila.Typ.F);
            graf.SetStavSily(200f);
            graf.SetStav = 6;
            Klik(100, 50);
            graf.SetStavSily(100f);
            graf.SetStav = 6;
            Klik(25, 0);
            // kota v ose y mezi (100,0) a (100,50) s hodnotou 40 z dialogu
            graf.SetStav = 7;
            Klik(100, 0);
            Klik(100, 50);
            if (graf.NactiHodnotuKoty)
            {
                graf.HodnotaKoty = 40;
                graf.NactiHodnotuKoty = false;
            }
            Klik(130, 25);

            string soubor = Path.Combine(slozka, "soucast.txt");
            graf.Save(soubor);
            graf.Load(soubor);
            graf.Paint();
            obraz.Save(Path.Combine(slozka, "graf2d.png"), ImageFormat.Png);

            Curve curve = graf.GetCurve();
            Baze pohled = new Baze(new Vec3D(1, 0, 0), new Vec3D(0, 1, 0), new Vec3D(0, 0, 1));
            pohled.Rotace(1, 0.5f);
            pohled.Rotace(2, 0.4f);
            Bitmap obraz3D = new Bitmap(1000, 500);
            using (Graf3D graf3D = new Graf3D(new Vec2D(1000, 500), new Vec2D(200, 100), pohled, Graphics.FromImage(obraz3D), curve, curve.SoucastJe2D))
                graf3D.Paint();
            obraz3D.Save(Path.Combine(slozka, "graf3d.png"), ImageFormat.Png);

            // sest pasu prubehu rovinne soucasti: N, napeti N, T, napeti T, M, napeti M
            Bitmap obrazRozboru = new Bitmap(1000, 900);
            Rozbor rozbor = new Rozbor(new Vec2D(1000, 900), new Vec2D(200, 100), Graphics.FromImage(obrazRozboru), curve, curve.SoucastJe2D, graf.Rovina, 6);
            bool urcite = rozbor.StatickyUrcite();
            Console.WriteLine("Staticky urcita: " + (urcite ? "ano" : "ne"));
            if (urcite)
            {
                float[,] soustava = rozbor.VazboveReakce();
                // vetknuti v rovine ma nezname Fx, Fy a Mo
                string[] slozky = { "Fx", "Fy", "Mo" };
                for (int i = 0; i < 3; i++)
                    Console.WriteLine(curve.GetVazba(0).Name + ":" + slozky[i] + " = " + soustava[i, 3]);
                rozbor.VytvorDeleni();
                rozbor.SpoctiPrubehy();
                rozbor.NastavMeritka();
                rozbor.Paint();
                obrazRozboru.Save(Path.Combine(slozka, "rozbor.png"), ImageFormat.Png);
            }
            Console.WriteLine("Zapsano do " + slozka + ": soucast.txt, graf2d.png, graf3d.png, rozbor.png");
        }
    }
}
