using System.Drawing;
using Xunit;

namespace ClassLibraryStatika.Tests
{
    public class RozborTests
    {
        static Graphics Platno() { return Graphics.FromImage(new Bitmap(1000, 500)); }

        [Fact]
        public void ReakceRovinneKonzoly()
        {
            Stavba s = new Stavba().Cara(0, 0, 100, 0, 100, 50)
                .Vazba(Vazba.Typ.Vetknuti, 0, 0).Sila(Sila.Typ.F, 200, 100, 50).Sila(Sila.Typ.F, 100, 25, 0);
            Rozbor rozbor = s.Rozbor(Platno());

            Assert.True(rozbor.StatickyUrcite());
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
            Rozbor rozbor = s.Rozbor(Platno());

            Assert.True(rozbor.StatickyUrcite());
            float[,] soustava = rozbor.VazboveReakce();
            float[] ocekavane = { 0, 0, 100, -3000, -10000, 0 };
            for (int i = 0; i < 6; i++)
                Assert.Equal(ocekavane[i], soustava[i, 6], 1);
        }

        [Fact]
        public void StatickaUrcitostPocitaNezname()
        {
            Stavba malo = new Stavba().Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Rotacni, 0, 0);
            Assert.False(malo.Rozbor(Platno()).StatickyUrcite());

            Stavba moc = new Stavba().Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Vetknuti, 0, 0).Vazba(Vazba.Typ.Podpora, 100, 0);
            Assert.False(moc.Rozbor(Platno()).StatickyUrcite());

            Stavba prostor = new Stavba(false, 2).Cara(0, 0, 100, 0).Vazba(Vazba.Typ.Rotacni, 0, 0);
            Assert.False(prostor.Rozbor(Platno()).StatickyUrcite());
        }

        [Fact]
        public void GemProhodiRadekSNulovymPivotem()
        {
            Rozbor rozbor = new Stavba().Cara(0, 0, 100, 0).Rozbor(Platno());
            float[,] a = { { 0, 2, 1 }, { 1, 1, 1 }, { 2, 1, 3 } };
            float[] x = rozbor.GEM(a, new float[] { 7, 6, 13 }, 3);
            Assert.Equal(1f, x[0], 4);
            Assert.Equal(2f, x[1], 4);
            Assert.Equal(3f, x[2], 4);
        }
    }
}
