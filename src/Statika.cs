/*
 * Vazba and Sila each hold a Typ, a position r, a direction smer, an oznacena flag, a reference
 * point index refBod and a name, and Sila adds a magnitude hodnota, a kolma flag and a float
 * tParam. Each has a parameterless constructor, a copying one, and a constructor that places the
 * object at a point and builds a StDelka from refBod and a float; Sila also has a constructor that
 * takes name as its own parameter.
 */
namespace ClassLibraryStatika
{
    /// <summary>
    /// Holds a point index and a float; Vazba and Sila fill it from their refBod and delka or
    /// tParam.
    /// </summary>
    public class StDelka
    {
        private int indexA;
        private float delka;

        public StDelka()
        {
            indexA = 0;
            delka = 0.0f;
        }
        public StDelka(int inIndex, float inDelka)
        {
            this.indexA = inIndex;
            this.delka = inDelka;
        }
    }
    public class Vazba
    {

        /// <summary>
        /// Starts at 1, so the parameterless constructor leaves typ at 0, which matches no member.
        /// </summary>
        public enum Typ { Podpora = 1, Rotacni, Posuvna, PosuvnaRotacni, Vetknuti };
        public Typ typ;
        private Vec3D r;
        private Vec3D smer;
        public StDelka stDelka;
        private bool oznacena;
        public int refBod;
        public float delka;
        private string name = "";  // natvrdo jmeno silove vazby

        public Vazba()
        {
        }
        /// <summary>
        /// Copies all fields including oznacena, assigning r, smer and stDelka directly rather than
        /// through new Vec3D or new StDelka.
        /// </summary>
        public Vazba(Vazba vaz)
        {
            this.typ = vaz.typ;
            this.r = vaz.r;
            this.smer = vaz.smer;
            this.stDelka = vaz.stDelka;
            this.oznacena = vaz.oznacena;
            this.refBod = vaz.refBod;
            this.delka = vaz.delka;
            this.name = vaz.name;
        }
        /// <summary>
        /// Builds r and smer through new Vec3D, clears oznacena, and pairs refBod with delka in a
        /// new StDelka; name keeps its empty default.
        /// </summary>
        public Vazba(Typ inTyp, Vec3D inR, int i, float inDelka, Vec3D inSmer)
        {                             // zadefinovana ve trednici!!!!!
            this.typ = inTyp;
            this.r = new Vec3D(inR);
            this.smer = new Vec3D(inSmer);
            this.oznacena = false;
            this.refBod = i;
            this.delka = inDelka;
            this.stDelka = new StDelka(i, this.delka);
        }
        public void PrepocetPolohy()
        {
        }

        public Typ GetTyp
        {
            get { return typ; }
        }
        public Vec3D R
        {
            get { return r; }
            set { r = value; }
        }
        public Vec3D Smer
        {
            get { return smer; }
            set { smer = value; }
        }
        public bool Oznacena
        {
            get { return oznacena; }
            set { oznacena = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

    public class Sila
    {
        /// <summary>
        /// NA is 0, so a Sila made with the parameterless constructor has typ NA.
        /// </summary>
        public enum Typ { NA, F, Mo, Mk };
        public Typ typ;
        private float hodnota;
        private Vec3D r;
        private Vec3D smer;
        private bool kolma;
        private StDelka stDelka;
        private bool oznacena;
        public int refBod;
        public float tParam;
        private string name = "";  // natvrdo pro reakce, jinak se nepouziva.
        
        public Sila() { }
        /// <summary>
        /// Unlike the Kota copy constructor, this keeps oznacena and name from the source.
        /// </summary>
        public Sila(Sila sil)
        { 
            typ = sil.typ;
            hodnota = sil.hodnota;
            r = sil.r;
            smer = sil.smer;
            kolma = sil.kolma;
            stDelka = sil.stDelka;
            oznacena = sil.oznacena;
            refBod = sil.refBod;
            tParam = sil.tParam;
            name = sil.name;
        }

        /// <summary>
        /// Leaves r, smer, stDelka and refBod unset; the positioned constructor below takes typ,
        /// hodnota and kolma from such a Sila.
        /// </summary>
        public Sila(Typ inTyp, float inHodnota, bool inKolma)
        {     // vytvoreni sily v blanku, pak se to srovna.
            typ = inTyp;
            hodnota = inHodnota;
            kolma = inKolma;
        } 
        /// <summary>
        /// Takes typ, hodnota and kolma from inSila but not its name, so name stays empty, and
        /// builds stDelka from inRefBod and inTParam; for example refBod 3 and tParam 0.5 give
        /// StDelka(3, 0.5).
        /// </summary>
        public Sila(Sila inSila, Vec3D inR, int inRefBod, float inTParam, Vec3D inSmer )
        {     // vytvoreni sily v trednici, kopie
            this.typ = inSila.typ;
            this.hodnota = inSila.Hodnota;
            this.r = new Vec3D(inR);
            this.smer = new Vec3D(inSmer);
            this.oznacena = false;
            this.kolma = inSila.Kolma;
            this.refBod = inRefBod;
            this.tParam = inTParam;
            this.stDelka = new StDelka(inRefBod, this.tParam);
        }
        /// <summary>
        /// Sets kolma false, clears oznacena and stores inName, but leaves stDelka null.
        /// </summary>
        public Sila(Typ inTyp, Vec3D inR, Vec3D inSmer, float inHodnota, int inRefBod, float inTParam, string inName )
        {   // pro reakce
            typ = inTyp;
            r = new Vec3D(inR);
            smer = new Vec3D(inSmer);
            hodnota = inHodnota;
            refBod = inRefBod;
            tParam = inTParam;
            name = inName;
            oznacena = false;
            kolma = false;
        }

        public Typ GetTyp
        {
            get { return typ; }
        }
        public Vec3D R
        {
            get { return r; }
            set { r = value; }
        }
        public bool Oznacena
        {
            get { return oznacena; }
            set { oznacena = value; }
        }

        public Vec3D Smer
        {
            get { return smer; }
            set { smer = value; }
        }
        public float Hodnota
        {
            get { return hodnota; }
            set { hodnota = value; }
        }
        public bool Kolma
        {
            get { return kolma; }
            set { kolma = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

} // namespace
