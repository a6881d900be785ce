/*
 * Kota stores a Typ, an axis index, a float value, two point indices A and B, a float offset and a
 * marked flag; both constructors start with the flag cleared, and only IOsy stays fixed after
 * construction.
 */
namespace ClassLibraryStatika
{
    public class Kota
    {
        /// <summary>
        /// Members start at 1, so a zero Typ, as in a default value, matches none of Osa, D or
        /// Uhel.
        /// </summary>
        public enum Typ { Osa = 1, D, Uhel };
        public Typ typ;       // osa, d, uhel
        private int iOsy;
        private float hodnota;
        private int iA;            // reference na bod A
        private int iB;            // reference na bod B 
        private bool oznacena;
        private float posun;

        /// <summary>
        /// Copies every field but oznacena, which is reset so the new Kota starts unmarked even if
        /// the source was marked.
        /// </summary>
        public Kota(Kota kota)
        {
            this.typ = kota.typ;
            this.iOsy = kota.iOsy;
            this.iA = kota.iA;
            this.iB = kota.iB;
            this.hodnota = kota.hodnota;
            this.posun = kota.posun;
            this.oznacena = false;
        }
        public Kota(Typ inTyp, int inIOsy, int inA, int inB, float inHodnota, float inPosun)
        {
            this.typ = inTyp;
            this.iOsy = inIOsy;
            this.iA = inA;
            this.iB = inB;
            this.hodnota = inHodnota;
            this.posun = inPosun;
            this.oznacena = false;
        }
        /// <summary>
        /// Read-only, unlike A, B, Hodnota, Posun and Oznacena, which callers may reassign.
        /// </summary>
        public int IOsy
        {
            get { return iOsy; }
        }
        public int A
        {
            get { return iA; }
            set { iA = value; }
        }
        public int B
        {
            get { return iB; }
            set { iB = value; }
        }
        public float Hodnota
        {
            get { return hodnota; }
            set { hodnota = value; }
        }
        public float Posun
        {
            get { return posun; }
            set { posun = value; }
        }
        public bool Oznacena
        {
            get { return oznacena; }
            set { oznacena = value; }
        }
    }
}
