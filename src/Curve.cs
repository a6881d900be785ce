/*
 * Keeps a polyline of Segment vertices, in 2D or 3D, together with lists of Vazba, Sila and Kota
 * objects that refer back to it by vertex index (refBod, A, B). Mouse positions arrive as 2D
 * points in a plane chosen by rovina and scaled by osy. The Oznac* methods toggle selection flags
 * and keep per-kind counters, and the editing methods (AddSegment, Rozdel, UmistiVazbu,
 * UmistiSilu, UmistiKotu, Delete) read those flags to decide where to act. Edits that insert or
 * remove a vertex also shift the stored indices, and vazby and sily positions are rebuilt from
 * refBod by the PrepocetPolohy* methods. Each vertex carries a skupina group number per axis 1-3;
 * Osa koty tie vertices into groups that Propojit moves together and PrerozdelitSkupinyPodleKot
 * rebuilds, while Save and the file-name constructor share one line-per-value text layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ClassLibraryStatika
{
    /// <summary>
    /// Most methods assume segments holds at least one element: First(), Last() and segments[0]
    /// throw on an empty list, which only the file constructor can produce, from a vertex count
    /// line of 0.
    /// </summary>
    public class Curve
    {
        /// <summary>
        /// Cache of the vertex count; the Length getter reassigns it from segments on every read.
        /// </summary>
        private int length;
        /// <summary>
        /// Passed to each Segment created here. It also decides how many Osa koty a vertex pair
        /// needs before a D kota is allowed (UmistiKotu) and how far kota removal spreads (Delete):
        /// one in 2D, two in 3D.
        /// </summary>
        private bool soucastJe2D;

        /// <summary>
        /// Ordered vertices. The segment flags on segments[i] (JeOznacenaUsecka, TVnitrnihoBodu)
        /// describe the piece from vertex i-1 to vertex i, so index 0 never carries a segment
        /// selection.
        /// </summary>
        List<Segment> segments;
        /// <summary>
        /// Each entry locates itself by refBod, the start vertex of its segment, plus delka, a
        /// distance measured from that vertex along the segment.
        /// </summary>
        List<Vazba> vazby;
        /// <summary>
        /// Each entry locates itself by refBod plus tParam, a fraction from 0 to 1 of the segment
        /// running from refBod to refBod+1.
        /// </summary>
        List<Sila> sily;
        /// <summary>
        /// Each entry ties vertex indices A and B; Osa entries also name an axis IOsy from 1 to 3,
        /// on which the two vertices share a skupina group.
        /// </summary>
        List<Kota> koty;

        /// <summary>
        /// Selection counters, kept in step with the item flags by the Oznac* methods and zeroed by
        /// Odznac. AddSegment, Rozdel and the profile and sila editors read these counters instead
        /// of rescanning the lists.
        /// </summary>
        private int oznacenychBodu;
        private int oznacenychUsecek;
        private int oznacenychKot;
        private int oznacenychVazeb;
        private int oznacenychSil;

        /// <summary>
        /// Only ever set to false here, and exposed through JeOznac.
        /// </summary>
        private bool jeOznac;

        /// <summary>
        /// Gates for the Oznac* pickers. While a gate is false, the matching picker returns false
        /// without touching the selection. Oznacovat sets every gate except oznacovatKotu.
        /// </summary>
        private bool oznacovatBod;
        private bool oznacovatUsecku;
        private bool oznacovatKotu;
        private bool oznacovatVazbu;
        private bool oznacovatSilu;

        /// <summary>
        /// Origin used for the first vertex of a new curve.
        /// </summary>
        Vec3D zero;

        //Constructors:
        public Curve(bool inSoucastJe2D)
        {
            soucastJe2D = inSoucastJe2D;
            zero = new Vec3D(0.0f, 0.0f, 0.0f);
            segments = new List<Segment>();
            // The curve starts with one vertex at the origin, so segments is not empty after this
            // constructor.
            segments.Add(new Segment(zero, soucastJe2D));
            segments.First().JeOznacenaUsecka = false;
            segments.First().JeOznacenBod = false;
            // Non-zero groups on axes 1-3 make the first vertex the anchor of an Osa kota. When
            // Propojit joins it with an ungrouped vertex, the other vertex takes group 1 and is
            // the one that moves.
            segments.First().skupina = new int[] { 1, 1, 1, 1 };    //skupiny Segmentů pro kóty - první Segment je počátek
            vazby = new List<Vazba>();
            sily = new List<Sila>();
            koty = new List<Kota>();
            // Left at 0 even though segments already holds one vertex; Length recounts before
            // returning.
            length = 0;
            jeOznac = false;

            oznacovatBod = true;
            oznacovatUsecku = true;
            oznacovatKotu = true;
            oznacovatVazbu = true;
            oznacovatSilu = true;

            oznacenychBodu = 0;
            oznacenychUsecek = 0;
            oznacenychVazeb = 0;
            oznacenychSil = 0;
        }

        /// <summary>
        /// Reads a file in the exact line order Save writes: a 2D flag, then four sections
        /// (vertices, vazby, sily, koty), each a count line followed by records that end with a
        /// blank line. A line out of place makes the next Parse throw. Values go through
        /// float.Parse and Boolean.Parse in the current culture, matching Save's WriteLine, so a
        /// file must be read under the same number format it was written with. Groups are not
        /// stored and are rebuilt from the koty at the end.
        /// </summary>
        public Curve(String fName)      //string constructor
        {
            // The whole file is read at once and then consumed line by line from memory.
            TextReader streamReader = new StringReader(File.ReadAllText(fName));
            soucastJe2D = Boolean.Parse(streamReader.ReadLine());
            segments = new List<Segment>();
            // Vertex record: x, y, z, shape name, a1, b1, a2, b2, r, Rovnost, NeurcitaRovnost,
            // then a blank line.
            length = Int32.Parse(streamReader.ReadLine());
            for (int i = 0; i < length; i++)
            {
                Vec3D vec3D = new Vec3D(float.Parse(streamReader.ReadLine()),
                                        float.Parse(streamReader.ReadLine()),
                                        float.Parse(streamReader.ReadLine()));
                Profile.Tvar tvar;
                // Shape names must match the strings Save writes; any other text becomes NA.
                switch (streamReader.ReadLine())
                {
                    case "kruh":
                        {tvar = Profile.Tvar.kruh; break; }
                    case "ctverec":
                        {tvar = Profile.Tvar.ctverec; break; }
                    case "obdelnik":
                        {tvar = Profile.Tvar.obdelnik; break; }
                    default:
                        {tvar = Profile.Tvar.NA; break; }
                }
                float a1 = float.Parse(streamReader.ReadLine());
                float b1 = float.Parse(streamReader.ReadLine());
                float a2 = float.Parse(streamReader.ReadLine());
                float b2 = float.Parse(streamReader.ReadLine());
                float r = float.Parse(streamReader.ReadLine());
                bool rovnost = Boolean.Parse(streamReader.ReadLine());
                bool neurcitaRovnost = Boolean.Parse(streamReader.ReadLine());
                Profile profil = new Profile(tvar, a1, b1, rovnost, neurcitaRovnost, a2, b2, r);
                // Appends directly, without the end-vertex selection check that AddSegment
                // applies.
                AddSegmentCopy(vec3D, profil);
                // Skips the blank line that closes each record.
                streamReader.ReadLine();
            }
            // Skips the extra blank line that Save writes after the whole section.
            streamReader.ReadLine();
            
            vazby = new List<Vazba>();
            // Vazba record: type name, R x/y/z, refBod, delka, Smer x/y/z, then a blank line.
            int pocVazeb = Int32.Parse(streamReader.ReadLine());
            for (int i = 0; i < pocVazeb; i++)
            {
                Vazba.Typ typ;
                switch (streamReader.ReadLine())
                {
                    case "Podpora":
                        {typ = Vazba.Typ.Podpora; break; }
                    case "Posuvna":
                        {typ = Vazba.Typ.Posuvna; break; }
                    case "PosuvnaRotacni":
                        {typ = Vazba.Typ.PosuvnaRotacni; break; }
                    case "Rotacni":
                        {typ = Vazba.Typ.Rotacni; break; }
                    case "Vetknuti":
                        {typ = Vazba.Typ.Vetknuti; break; }
                    // Unknown type text falls back to Podpora, the same default that Save writes.
                    default:
                        {typ = Vazba.Typ.Podpora; break; }
                }
                Vec3D R = new Vec3D(float.Parse(streamReader.ReadLine()),
                                    float.Parse(streamReader.ReadLine()),
                                    float.Parse(streamReader.ReadLine()));
                int refBod = Int32.Parse(streamReader.ReadLine());
                float delka = float.Parse(streamReader.ReadLine());
                Vec3D smer = new Vec3D(float.Parse(streamReader.ReadLine()),
                                       float.Parse(streamReader.ReadLine()),
                                       float.Parse(streamReader.ReadLine()));
                Vazba vazba = new Vazba(typ, R, refBod, delka, smer);
                // AddVazbaCopy renames every vazba, so names follow list position rather than
                // anything in the file.
                AddVazbaCopy(vazba);
                streamReader.ReadLine();
            }
            streamReader.ReadLine();

            sily = new List<Sila>();
            // The vazby count variable is reused for the sily section. Sila record: type, R, Smer,
            // Hodnota, refBod, tParam, then a blank line.
            pocVazeb = Int32.Parse(streamReader.ReadLine());
            // Running per-type counters give the names F1, Mo1, Mk1 and so on in load order.
            // AddSilaCopy then runs SilyRename, which numbers the whole list the same way.
            int Fid = 0, Moid = 0, Mkid = 0;
            String name = "";
            for (int i = 0; i < pocVazeb; i++)
            {
                Sila.Typ typ;
                switch (streamReader.ReadLine())
                {
                    case "F":
                        {typ = Sila.Typ.F;
                        Fid++;
                        name = "F" + Fid;
                        break; }
                    case "Mo":
                        {typ = Sila.Typ.Mo;
                        Moid++;
                        name = "Mo" + Moid;
                        break; }
                    case "Mk":
                        {typ = Sila.Typ.Mk;
                        Mkid++;
                        name = "Mk" + Mkid;
                        break; }
                    default:
                        {typ = Sila.Typ.NA; break; }
                }
                Vec3D R = new Vec3D(float.Parse(streamReader.ReadLine()),
                                    float.Parse(streamReader.ReadLine()),
                                    float.Parse(streamReader.ReadLine()));
                Vec3D smer = new Vec3D(float.Parse(streamReader.ReadLine()),
                                       float.Parse(streamReader.ReadLine()),
                                       float.Parse(streamReader.ReadLine()));
                // Hodnota is taken as stored. For Mo and Mk it is already the value multiplied by
                // 1000 at placement, because Save writes the stored value as is.
                float hodnota = float.Parse(streamReader.ReadLine());
                int refBod = Int32.Parse(streamReader.ReadLine());
                float tParam = float.Parse(streamReader.ReadLine());
                Sila sila = new Sila(typ, R, smer, hodnota, refBod, tParam, name);
                AddSilaCopy(sila);
                streamReader.ReadLine();
            }
            streamReader.ReadLine();

            koty = new List<Kota>();
            // Kota record: type, IOsy, A, B, Hodnota, Posun, then a blank line. No closing section
            // line is read after this last section.
            pocVazeb = Int32.Parse(streamReader.ReadLine());
            for (int i = 0; i < pocVazeb; i++)
            {
                Kota.Typ typ;
                switch (streamReader.ReadLine())
                {
                    case "Osa":
                        {typ = Kota.Typ.Osa; break; }
                    case "D":
                        {typ = Kota.Typ.D; break; }
                    case "Uhel":
                        {typ = Kota.Typ.Uhel; break; }
                    default:
                        {typ = Kota.Typ.Osa; break; }
                }
                int IOsy = Int32.Parse(streamReader.ReadLine());
                int a = Int32.Parse(streamReader.ReadLine());
                int b = Int32.Parse(streamReader.ReadLine());
                float hodnota = float.Parse(streamReader.ReadLine());
                float posun = float.Parse(streamReader.ReadLine());
                Kota kota = new Kota(typ, IOsy, a, b, hodnota, posun);
                // Adds the copy without touching vertex groups; the groups are built after
                // loading.
                AddKotaCopy(kota);
                streamReader.ReadLine();
            }

            //konec souboru
            streamReader.Close();

            jeOznac = false;

            oznacovatBod = true;
            oznacovatUsecku = true;
            oznacovatKotu = true;
            oznacovatVazbu = true;
            oznacovatSilu = true;

            oznacenychBodu = 0;
            oznacenychUsecek = 0;
            oznacenychVazeb = 0;
            oznacenychSil = 0;

            // Groups are not part of the file, so they are rebuilt here for axes 1-3 from the
            // loaded Osa koty. Without this step, PosunZkotCelku would not carry tied vertices
            // along.
            for (int i = 1; i < 4; i++)
            { PrerozdelitSkupinyPodleKot(i); }
        }

        //Metody:
        //Input/Output methods
        public void Save(String fName)
        {
            // Text is built in a StringWriter and written with a single File.WriteAllText at the
            // end, so the file is replaced only after every record has been formatted.
            TextWriter tw = null;
            tw = new StringWriter();
            tw.WriteLine(soucastJe2D.ToString());

            // Length also refreshes the cached length field.
            int pocSegmentu = Length;
            tw.WriteLine(pocSegmentu.ToString());
            for (int i = 0; i < pocSegmentu; i++)
            {
                tw.WriteLine(segments[i].Dot.x);
                tw.WriteLine(segments[i].Dot.y);
                tw.WriteLine(segments[i].Dot.z);
                // The shape and type names written here must stay identical to the case strings in
                // the file constructor.
                switch (segments[i].Profil.tvar)
                {
                    case Profile.Tvar.kruh:
                        {
                            tw.WriteLine("kruh");
                            break;
                        }
                    case Profile.Tvar.ctverec:
                        {
                            tw.WriteLine("ctverec");
                            break;
                        }
                    case Profile.Tvar.obdelnik:
                        {
                            tw.WriteLine("obdelnik");
                            break;
                        }
                    default:
                        {
                            tw.WriteLine("NA");
                            break;
                        }
                }
                tw.WriteLine(segments[i].Profil.a1);
                tw.WriteLine(segments[i].Profil.b1);
                tw.WriteLine(segments[i].Profil.a2);
                tw.WriteLine(segments[i].Profil.b2);
                tw.WriteLine(segments[i].Profil.r);
                tw.WriteLine(segments[i].Profil.Rovnost);
                tw.WriteLine(segments[i].Profil.NeurcitaRovnost);
                // Blank line ending a record. The reader skips it with a bare ReadLine, so
                // removing it here would shift every later value.
                tw.WriteLine();
            }
            // Section separator, skipped by the reader before the next count.
            tw.WriteLine();

            int pocVazeb = vazby.Count();
            tw.WriteLine(pocVazeb.ToString());
            for (int i = 0; i < pocVazeb; i++)
            {
                switch (vazby[i].typ)
                {
                    case Vazba.Typ.Podpora:
                        {
                            tw.WriteLine("Podpora");
                            break;
                        }
                    case Vazba.Typ.Posuvna:
                        {
                            tw.WriteLine("Posuvna");
                            break;
                        }
                    case Vazba.Typ.PosuvnaRotacni:
                        {
                            tw.WriteLine("PosuvnaRotacni");
                            break;
                        }
                    case Vazba.Typ.Rotacni:
                        {
                            tw.WriteLine("Rotacni");
                            break;
                        }
                    case Vazba.Typ.Vetknuti:
                        {
                            tw.WriteLine("Vetknuti");
                            break;
                        }
                    default:
                        {
                            // Unknown types are written as Podpora, which the reader also uses as
                            // its default.
                            tw.WriteLine("Podpora");
                            break;
                        }
                }
                tw.WriteLine(vazby[i].R.x);
                tw.WriteLine(vazby[i].R.y);
                tw.WriteLine(vazby[i].R.z);
                tw.WriteLine(vazby[i].refBod);
                tw.WriteLine(vazby[i].delka);
                tw.WriteLine(vazby[i].Smer.x);
                tw.WriteLine(vazby[i].Smer.y);
                tw.WriteLine(vazby[i].Smer.z);
                tw.WriteLine();
            }
            tw.WriteLine();

            pocVazeb = sily.Count();
            tw.WriteLine(pocVazeb.ToString());
            for (int i = 0; i < pocVazeb; i++)
            {
                switch (sily[i].typ)
                {
                    case Sila.Typ.F:
                        {
                            tw.WriteLine("F");
                            break;
                        }
                    case Sila.Typ.Mo:
                        {
                            tw.WriteLine("Mo");
                            break;
                        }
                    case Sila.Typ.Mk:
                        {
                            tw.WriteLine("Mk");
                            break;
                        }
                    default:
                        {
                            tw.WriteLine("NA");
                            break;
                        }
                }
                tw.WriteLine(sily[i].R.x);
                tw.WriteLine(sily[i].R.y);
                tw.WriteLine(sily[i].R.z);
                tw.WriteLine(sily[i].Smer.x);
                tw.WriteLine(sily[i].Smer.y);
                tw.WriteLine(sily[i].Smer.z);
                // Writes the stored value, including the factor of 1000 applied to Mo and Mk at
                // placement.
                tw.WriteLine(sily[i].Hodnota);
                tw.WriteLine(sily[i].refBod);
                tw.WriteLine(sily[i].tParam);
                tw.WriteLine();
            }
            tw.WriteLine();

            pocVazeb = koty.Count();
            tw.WriteLine(pocVazeb.ToString());
            for (int i = 0; i < pocVazeb; i++)
            {
                switch (koty[i].typ)
                {
                    case Kota.Typ.Osa:
                        {
                            tw.WriteLine("Osa");
                            break;
                        }
                    case Kota.Typ.D:
                        {
                            tw.WriteLine("D");
                            break;
                        }
                    case Kota.Typ.Uhel:
                        {
                            tw.WriteLine("Uhel");
                            break;
                        }
                }
                tw.WriteLine(koty[i].IOsy);
                tw.WriteLine(koty[i].A);
                tw.WriteLine(koty[i].B);
                tw.WriteLine(koty[i].Hodnota);
                tw.WriteLine(koty[i].Posun);
                tw.WriteLine();
            }
            // Float values are formatted in the current culture by WriteLine, the same culture the
            // reader parses with.
            File.WriteAllText(fName, tw.ToString());
            tw.Close();
        }

        //Selection via mouse methods

        //Bod:
        public bool OznacBod(Vec2D mouse, Vec2D osy, int rovina)
        {
            // True when a vertex lay within the pick range and its selection was toggled; false
            // when nothing was near or picking is switched off.
            bool vybrano = false;
            if (oznacovatBod)
            {
                float pomD;
                // Starting at 2 means only vertices with a scaled squared distance below 2 become
                // candidates. The final test below still requires a value below 1.
                float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže
                Vec2D pomVec1;
                for (int i = 0; i < segments.Count; i++)
                {
                    pomVec1 = new Vec2D(segments[i].Dot.ToVec2D(rovina));
                    // Squared distance with each screen axis divided by its osy component, so a
                    // vertex is in range when the mouse lies inside an ellipse with semi-axes
                    // osy.x and osy.y. Example: mouse (10, 5), vertex (9, 5.5), osy (2, 1) gives
                    // (1/2)^2 + (0.5/1)^2 = 0.5, which selects it.
                    pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                    if (pomD < vsD)
                    {
                        vsD = pomD;
                        skIndx = i;
                    }
                }
                // Clicking a vertex that is already selected deselects it, and the counter moves
                // by one in either direction.
                if (vsD < 1.0f)
                {
                    vybrano = true;
                    if (segments[skIndx].JeOznacenBod)
                    {
                        segments[skIndx].JeOznacenBod = false;
                        oznacenychBodu--;

                    }
                    else
                    {
                        segments[skIndx].JeOznacenBod = true;
                        oznacenychBodu++;
                    }
                }
            }
            return vybrano;
        }
        //Úsečka:
        public bool OznacUsecku(Vec2D mouse, Vec2D osy, int rovina)
        {
            bool vybrano = false;
            // Needs at least one segment, that is, two vertices.
            if (oznacovatUsecku && segments.Count() > 1)
            {
                float tBodu = 0.0f;
                float pomD;
                float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže

                // Segment i runs from vertex i-1 to vertex i, so the loop starts at 1 and the
                // result is stored on the end vertex.
                for (int i = 1; i < segments.Count; i++)
                {
                    Vec2D ABvec, ACvec;
                    float vsT;
                    ABvec = new Vec2D(segments[i - 1].Dot.ToVec2D(rovina), mouse);
                    ACvec = new Vec2D(segments[i - 1].Dot.ToVec2D(rovina), segments[i].Dot.ToVec2D(rovina));
                    ABvec.x = ABvec.x / osy.x; ABvec.y = ABvec.y / osy.y;
                    ACvec.x = ACvec.x / osy.x; ACvec.y = ACvec.y / osy.y;
                    // Projection parameter of the mouse onto the segment in scaled coordinates: 0
                    // at vertex i-1 and 1 at vertex i. Example: ends (0,0) and (4,0), mouse (1,
                    // 0.5), osy (1,1) give AB (1, 0.5), AC (4, 0) and t = 4/16 = 0.25.
                    vsT = (ACvec.x * ABvec.x + ACvec.y * ABvec.y) / (ACvec.x * ACvec.x + ACvec.y * ACvec.y);
                    // Only strictly interior projections count. A click beyond either end, or
                    // exactly on a vertex, selects no segment and leaves vertices to OznacBod.
                    if (vsT > 0 && vsT < 1)
                    {
                        // Perpendicular distance |t*AC - AB| in scaled units, which is 0.5 in the
                        // example above. Unlike vertex picking, this distance is not squared.
                        pomD = new Vec2D(vsT * ACvec, ABvec).Norm();
                        if (pomD < vsD)
                        {
                            vsD = pomD;
                            tBodu = vsT;
                            skIndx = i;
                        }
                    }
                }

                if (vsD<1.0f)
                {
                    vybrano = true;
                    if (segments[skIndx].JeOznacenaUsecka)
                    {
                        segments[skIndx].JeOznacenaUsecka = false;
                        // Deselecting also resets the stored fraction.
                        segments[skIndx].TVnitrnihoBodu = 0.0f;
                        oznacenychUsecek--;

                    }
                    else
                    {
                        segments[skIndx].JeOznacenaUsecka = true;
                        // Remembers where on the segment the click landed. Rozdel, UmistiVazbu and
                        // UmistiSilu later place their new vertex, vazba or sila at this fraction.
                        segments[skIndx].TVnitrnihoBodu = tBodu;
                        oznacenychUsecek++;
                    }
                }
            }
            return vybrano;
        }
        //Kota:
        public bool OznacKotu(Vec2D mouse, Vec2D osy, int rovina)
        {
            bool vybrano = false;
            // Kota picking needs at least one kota; its gate is set only by the constructors.
            if(oznacovatKotu && koty.Count()>0)
            {
                float pomD;
                float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže

                for (int i = 0; i < koty.Count; i++)
                {
                    Vec3D stred, smer, normala;
                    float delka = 0.0f;
                    Vec2D A, B, ABvec, AOvec;
                    float vsT;
                    // Midpoint of the two tied vertices. The two-point Vec3D constructor is used
                    // throughout as the vector from the first point to the second.
                    stred = 0.5f * new Vec3D(segments[koty[i].A].Dot, segments[koty[i].B].Dot) + segments[koty[i].A].Dot;
                    smer = new Vec3D(0.0f, 0.0f, 0.0f);
                    normala = new Vec3D(0.0f, 0.0f, 0.0f);
                    switch (koty[i].typ)
                    {
                        case Kota.Typ.Osa:
                            {
                                // Unit vector along axis IOsy, built by copying that component
                                // from (1,1,1).
                                smer[koty[i].IOsy] = new Vec3D(1.0f, 1.0f, 1.0f)[koty[i].IOsy];
                                // Offset direction in the view plane, flipped so its components
                                // sum to a positive value. This gives Posun the same meaning on
                                // either side of the line.
                                normala = new Vec3D(smer.Kolmy(rovina));
                                if (normala.x + normala.y + normala.z < 0) { normala = -1.0f * normala; }
                                // Signed coordinate difference along the axis. When delka is
                                // negative, A and B below swap ends without changing the drawn
                                // line.
                                delka = new Vec3D(segments[koty[i].A].Dot, segments[koty[i].B].Dot)[koty[i].IOsy];
                                break;
                            }
                        case Kota.Typ.D:
                            {
                                // D koty use the full 3D distance between the vertices as their
                                // length.
                                smer = new Vec3D(segments[koty[i].A].Dot, segments[koty[i].B].Dot);
                                delka = smer.Norm();
                                // The component on axis rovina is set to zero and the rest is
                                // normalised, giving the in-plane direction of the drawn line.
                                smer[rovina] = 0.0f;
                                smer = smer / smer.Norm();
                                // Offset direction taken from the product of the unit vector on
                                // axis rovina with smer, normalised to length 1.
                                normala = 1.0f * (new Vec3D(0.0f, 0.0f, 0.0f) {[rovina] = 1.0f}) * smer;
                                normala = normala / normala.Norm();
                                break;
                            }
                        case Kota.Typ.Uhel:
                            break;
                    }
                    // Ends of the line as drawn: centred on the midpoint, delka long along smer,
                    // shifted by Posun along normala, then projected to 2D.
                    A = new Vec2D((stred - (delka / 2.0f) * smer + koty[i].Posun * normala).ToVec2D(rovina));
                    B = new Vec2D((stred + (delka / 2.0f) * smer + koty[i].Posun * normala).ToVec2D(rovina));
                    ABvec = new Vec2D(A, B);
                    AOvec = new Vec2D(A, mouse);
                    ABvec.x = ABvec.x / osy.x; ABvec.y = ABvec.y / osy.y;
                    AOvec.x = AOvec.x / osy.x; AOvec.y = AOvec.y / osy.y;
                    // A zero-length drawn line would divide by zero, so the mouse is measured to A
                    // instead.
                    if(ABvec.x==0 && ABvec.y==0)
                    { vsT = 0; }
                    else
                    { vsT = (ABvec.x * AOvec.x + ABvec.y * AOvec.y) / (ABvec.x * ABvec.x + ABvec.y * ABvec.y); }
                    // Clamped to the ends, so the distance is to the nearest point of the drawn
                    // line, end points included. Segment picking in OznacUsecku rejects such
                    // clicks instead.
                    if (vsT<0)
                    { vsT = 0; }
                    if (vsT > 1)
                    { vsT = 1; }

                    pomD = new Vec2D(vsT * ABvec, AOvec).Norm();

                    if (pomD < vsD)
                    {
                        vsD = pomD;
                        skIndx = i;
                    }
                }
                if (vsD < 1.0f)
                {
                    vybrano = true;
                    if (koty[skIndx].Oznacena)
                    {
                        koty[skIndx].Oznacena = false;
                        oznacenychKot--;

                    }
                    else
                    {
                        // Only one kota can be selected: choosing a new one clears every other
                        // flag and sets the counter to 1. Delete removes just one selected kota.
                        foreach(Kota kota in koty)
                        { kota.Oznacena = false; }

                        koty[skIndx].Oznacena = true;
                        oznacenychKot = 1;
                    }
                }
            }
            return vybrano;
        }
        //Vazba:
        public bool OznacVazbu(Vec2D mouse, Vec2D osy, int rovina)
        {
            bool vybrano = false;
            // Vazby are picked by their position R, using the same ellipse test as vertices.
            if (oznacovatVazbu)
            {
                float pomD;
                float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže
                Vec2D pomVec1;
                for (int i = 0; i < vazby.Count; i++)
                {
                    pomVec1 = new Vec2D(vazby[i].R.ToVec2D(rovina));
                    pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                    if (pomD < vsD)
                    {
                        vsD = pomD;
                        skIndx = i;
                    }
                }
                if (vsD < 1.0f)
                {
                    vybrano = true;
                    if (vazby[skIndx].Oznacena)
                    {
                        vazby[skIndx].Oznacena = false;
                        oznacenychVazeb--;

                    }
                    else
                    {
                        vazby[skIndx].Oznacena = true;
                        oznacenychVazeb++;
                    }
                }
            }
            return vybrano;
        }
        //Síla:
        public bool OznacSilu(Vec2D mouse, Vec2D osy, int rovina)
        {
            bool vybrano = false;
            // Sily are picked at their application point R.
            if (oznacovatSilu)
            {
                float pomD;
                float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže
                Vec2D pomVec1;
                for (int i = 0; i < sily.Count; i++)
                {
                    pomVec1 = new Vec2D(sily[i].R.ToVec2D(rovina));
                    pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                    if (pomD < vsD)
                    {
                        vsD = pomD;
                        skIndx = i;
                    }
                }
                if (vsD < 1.0f)
                {
                    vybrano = true;
                    if (sily[skIndx].Oznacena)
                    {
                        sily[skIndx].Oznacena = false;
                        oznacenychSil--;

                    }
                    else
                    {
                        sily[skIndx].Oznacena = true;
                        oznacenychSil++;
                    }
                }
            }
            return vybrano;
        }
        /// <summary>
        /// Picks a sila by its arrow tail rather than by R: the point R - zvSil*Hodnota*Smer, where
        /// zvSil is the drawing scale. Example: R (0,0,0), Smer (0,-1,0), Hodnota 10 and zvSil 0.1
        /// give the tail (0,1,0).
        /// </summary>
        public bool OznacSiluSmer(Vec2D mouse, Vec2D osy, int rovina, float zvSil)
        {
            bool vybrano = false;
            if (oznacovatSilu)
            {
                float pomD;
                float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže
                Vec2D pomVec1;
                for (int i = 0; i < sily.Count; i++)
                {
                    pomVec1 = new Vec2D((sily[i].R - (zvSil * sily[i].Hodnota)*sily[i].Smer).ToVec2D(rovina));
                    pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                    if (pomD < vsD)
                    {
                        vsD = pomD;
                        skIndx = i;
                    }
                }
                if (vsD < 1.0f)
                {
                    vybrano = true;
                    if (sily[skIndx].Oznacena)
                    {
                        sily[skIndx].Oznacena = false;
                        oznacenychSil--;

                    }
                    else
                    {
                        sily[skIndx].Oznacena = true;
                        oznacenychSil++;
                    }
                }
            }
            return vybrano;
        }

        /// <summary>
        /// Same nearest-vertex search as OznacBod, but with no gate, threshold or toggle. The
        /// result is 0 both when vertex 0 is nearest and when no vertex has a scaled squared
        /// distance under 2.
        /// </summary>
        public int GetIndexOznacBod(Vec2D mouse, Vec2D osy, int rovina)
        {
            float pomD;
            float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
            int skIndx = 0;           //index bodu, který je mouse nejblíže
            Vec2D pomVec1;
            for (int i = 0; i < segments.Count; i++)
            {
                pomVec1 = new Vec2D(segments[i].Dot.ToVec2D(rovina));
                pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                if (pomD < vsD)
                {
                    vsD = pomD;
                    skIndx = i;
                }
            }
            return skIndx;
        }
        /// <summary>
        /// Nearest kota by the same drawn-line geometry as OznacKotu. Returns 0 when koty is empty
        /// or when nothing lies closer than 2.
        /// </summary>
        public int GetIndexOznacKotu(Vec2D mouse, Vec2D osy, int rovina)
        {
            float pomD;
            float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
            int skIndx = 0;           //index bodu, který je mouse nejblíže
            for (int i = 0; i < koty.Count; i++)
            {
                Vec3D stred, smer, normala;
                float delka = 0.0f;
                Vec2D A, B, ABvec, AOvec;
                float vsT;
                stred = 0.5f * new Vec3D(segments[koty[i].A].Dot, segments[koty[i].B].Dot) + segments[koty[i].A].Dot;
                smer = new Vec3D(0.0f, 0.0f, 0.0f);
                normala = new Vec3D(0.0f, 0.0f, 0.0f);
                switch (koty[i].typ)
                {
                    case Kota.Typ.Osa:
                        {
                            smer[koty[i].IOsy] = new Vec3D(1.0f, 1.0f, 1.0f)[koty[i].IOsy];
                            normala = new Vec3D(smer.Kolmy(rovina));
                            if (normala.x + normala.y + normala.z < 0) { normala = -1.0f * normala; }

                            delka = new Vec3D(segments[koty[i].A].Dot, segments[koty[i].B].Dot)[koty[i].IOsy];
                            break;
                        }
                    case Kota.Typ.D:
                        {
                            smer = new Vec3D(segments[koty[i].A].Dot, segments[koty[i].B].Dot);
                            delka = smer.Norm();
                            smer[rovina] = 0.0f;
                            smer = smer / smer.Norm();
                            normala = 1.0f * (new Vec3D(0.0f, 0.0f, 0.0f) {[rovina] = 1.0f}) * smer;
                            normala = normala / normala.Norm();
                            break;
                        }
                    case Kota.Typ.Uhel:
                        break;
                }
                A = new Vec2D((stred - (delka / 2.0f) * smer + koty[i].Posun * normala).ToVec2D(rovina));
                B = new Vec2D((stred + (delka / 2.0f) * smer + koty[i].Posun * normala).ToVec2D(rovina));
                ABvec = new Vec2D(A, B);
                AOvec = new Vec2D(A, mouse);
                ABvec.x = ABvec.x / osy.x; ABvec.y = ABvec.y / osy.y;
                AOvec.x = AOvec.x / osy.x; AOvec.y = AOvec.y / osy.y;
                if (ABvec.x == 0 && ABvec.y == 0)
                { vsT = 0; }
                else
                { vsT = (ABvec.x * AOvec.x + ABvec.y * AOvec.y) / (ABvec.x * ABvec.x + ABvec.y * ABvec.y); }
                if (vsT < 0)
                { vsT = 0; }
                if (vsT > 1)
                { vsT = 1; }

                pomD = new Vec2D(vsT * ABvec, AOvec).Norm();

                if (pomD < vsD)
                {
                    vsD = pomD;
                    skIndx = i;
                }
            }
            return skIndx;
        }
        /// <summary>
        /// Nearest vazba by R. Returns 0 when none is closer than the starting bound.
        /// </summary>
        public int GetIndexOznacVazba(Vec2D mouse, Vec2D osy, int rovina)
        {
            float pomD;
            float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
            int skIndx = 0;           //index bodu, který je mouse nejblíže
            Vec2D pomVec1;
            for (int i = 0; i < vazby.Count; i++)
            {
                pomVec1 = new Vec2D(vazby[i].R.ToVec2D(rovina));
                pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                if (pomD < vsD)
                {
                    vsD = pomD;
                    skIndx = i;
                }
            }
            return skIndx;
        }
        /// <summary>
        /// Nearest sila by R, with the same 0 result when none is in range.
        /// </summary>
        public int GetIndexOznacSila(Vec2D mouse, Vec2D osy, int rovina)
        {
            float pomD;
            float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
            int skIndx = 0;           //index bodu, který je mouse nejblíže
            Vec2D pomVec1;
            for (int i = 0; i < sily.Count; i++)
            {
                pomVec1 = new Vec2D(sily[i].R.ToVec2D(rovina));
                pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                if (pomD < vsD)
                {
                    vsD = pomD;
                    skIndx = i;
                }
            }
            return skIndx;
        }
        /// <summary>
        /// Nearest sila by arrow tail, computed as in OznacSiluSmer.
        /// </summary>
        public int GetIndexOznacSilaSmer(Vec2D mouse, Vec2D osy, int rovina, float zvSil)
        {
            float pomD;
            float vsD = 2.0f;           //vsD je vzdalenost v se hledá nejmenší
            int skIndx = 0;           //index bodu, který je mouse nejblíže
            Vec2D pomVec1;
            for (int i = 0; i < sily.Count; i++)
            {
                pomVec1 = new Vec2D((sily[i].R - (zvSil * sily[i].Hodnota) * sily[i].Smer).ToVec2D(rovina));
                pomD = (float)Math.Pow((mouse.x - pomVec1.x) / osy.x, 2) + (float)Math.Pow((mouse.y - pomVec1.y) / osy.y, 2);
                if (pomD < vsD)
                {
                    vsD = pomD;
                    skIndx = i;
                }
            }
            return skIndx;
        }

        //PosunBod
        public void PosunBod(int tIndex, Vec3D vec3D)
        {
            // Moves a single vertex and nothing else. Groups, vazby and sily keep their stored
            // values until PrepocetPolohyVazeb and PrepocetPolohySil rebuild positions from
            // refBod.
            segments[tIndex].Dot = segments[tIndex].Dot + vec3D;
        }

        /// <summary>
        /// Moves vertex ind axis by axis while keeping Osa koty satisfied. On each axis, every
        /// vertex sharing ind's group there moves by that component, and an ungrouped vertex moves
        /// alone. Example: vec3D (1, 2, 0), with ind in group 3 on axis 1 and group 0 on axis 2:
        /// all group-3 vertices gain x+1, and only ind gains y+2.
        /// </summary>
        public void PosunZkotCelku(int ind, Vec3D vec3D)
        {
            int skupina;
            for (int s = 1; s < 4; s++)
            {
                skupina = segments[ind].skupina[s];
                Vec3D pomVec = new Vec3D(0.0f, 0.0f, 0.0f);
                pomVec[s] = vec3D.Sour(s);
                if (skupina > 0)
                {
                    foreach (Segment segment in segments)
                    {
                        if (segment.skupina[s] == skupina)
                        { segment.Dot = segment.Dot + pomVec;}
                    }
                }
                else
                {
                    segments[ind].Dot = segments[ind].Dot + pomVec; 
                }
            }
        }

        //PosunKota
        public void PosunKotu(int tIndex, Vec2D mouse, int rovina)
        {
            Vec2D AB, stred, SO;
            Vec3D pomVec;
            // AB and the midpoint are taken in the projected plane, so Posun is measured from the
            // kota midpoint as it appears on screen.
            AB = new Vec2D(segments[koty[tIndex].A].Dot.ToVec2D(rovina),
                                segments[koty[tIndex].B].Dot.ToVec2D(rovina));
            stred = new Vec2D(segments[koty[tIndex].A].Dot.ToVec2D(rovina) + 0.5f * AB);
            SO = new Vec2D(stred, mouse);
            switch (koty[tIndex].typ)
            {
                case Kota.Typ.Osa:
                    {
                        // Osa koty keep, as their distance from the line, the largest component of
                        // the mouse offset lifted back to 3D.
                        koty[tIndex].Posun = (SO.ToVec3D(rovina))[SO.ToVec3D(rovina).MaxOsa()];
                        break;
                    }
                case Kota.Typ.D:
                    {
                        // D koty take the magnitude of the product of AB and the mouse offset,
                        // divided by |AB|. The sign comes from the sum of its components, so the
                        // line can sit on either side.
                        pomVec = new Vec3D(AB.ToVec3D(rovina) * SO.ToVec3D(rovina));
                        if (pomVec.x + pomVec.y + pomVec.z > 0)
                        {
                            koty[tIndex].Posun = pomVec.Norm() / AB.Norm();
                        }
                        else
                        {
                            koty[tIndex].Posun = -pomVec.Norm() / AB.Norm();
                        }
                        break;
                    }
                case Kota.Typ.Uhel:
                    break;
            }
        }

        /// <summary>
        /// Snaps a vazba to the nearest point of the whole curve, clamping the projection to each
        /// segment's ends so that vertices can be reached too. The starting bound of 1e7 means some
        /// segment is always chosen when two or more vertices exist.
        /// </summary>
        public void PosunVazba(int tIndex, Vec2D mouse, Vec2D osy, int rovina)
        {
            if (segments.Count() > 1)
            {
                float tBodu = 0.0f;
                float pomD;
                float vsD = 1e7f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže

                for (int i = 1; i < segments.Count; i++)
                {
                    Vec2D ABvec, ACvec;
                    float vsT;
                    ABvec = new Vec2D(segments[i - 1].Dot.ToVec2D(rovina), mouse);
                    ACvec = new Vec2D(segments[i - 1].Dot.ToVec2D(rovina), segments[i].Dot.ToVec2D(rovina));
                    ABvec.x = ABvec.x / osy.x; ABvec.y = ABvec.y / osy.y;
                    ACvec.x = ACvec.x / osy.x; ACvec.y = ACvec.y / osy.y;
                    vsT = (ACvec.x * ABvec.x + ACvec.y * ABvec.y) / (ACvec.x * ACvec.x + ACvec.y * ACvec.y);
                    if (vsT < 0)
                    { vsT = 0; }
                    if (vsT > 1)
                    { vsT = 1; }
                    pomD = new Vec2D(vsT * ACvec, ABvec).Norm();
                    if (pomD < vsD)
                    {
                        vsD = pomD;
                        tBodu = vsT;
                        skIndx = i;
                    }
                }
                // refBod is the start vertex of the chosen segment and delka the distance from it.
                // Example: a segment of length 4 with t = 0.25 gives delka 1.
                vazby[tIndex].refBod = skIndx -1;
                vazby[tIndex].delka = tBodu * Delka(skIndx);
                PrepocetPolohyVazeb(tIndex);
            }
        }

        public void PosunSila(int tIndex, Vec2D mouse, Vec2D osy, int rovina)
        {
            if (segments.Count() > 1)
            {
                float tBodu = 0.0f;
                float pomD;
                float vsD = 1e7f;           //vsD je vzdalenost v se hledá nejmenší
                int skIndx = 0;           //index bodu, který je mouse nejblíže

                for (int i = 1; i < segments.Count; i++)
                {
                    Vec2D ABvec, ACvec;
                    float vsT;
                    ABvec = new Vec2D(segments[i - 1].Dot.ToVec2D(rovina), mouse);
                    ACvec = new Vec2D(segments[i - 1].Dot.ToVec2D(rovina), segments[i].Dot.ToVec2D(rovina));
                    ABvec.x = ABvec.x / osy.x; ABvec.y = ABvec.y / osy.y;
                    ACvec.x = ACvec.x / osy.x; ACvec.y = ACvec.y / osy.y;
                    vsT = (ACvec.x * ABvec.x + ACvec.y * ABvec.y) / (ACvec.x * ACvec.x + ACvec.y * ACvec.y);
                    if (vsT < 0)
                    { vsT = 0; }
                    if (vsT > 1)
                    { vsT = 1; }
                    pomD = new Vec2D(vsT * ACvec, ABvec).Norm();
                    if (pomD < vsD)
                    {
                        vsD = pomD;
                        tBodu = vsT;
                        skIndx = i;
                    }
                }
                sily[tIndex].refBod = skIndx - 1;
                // Sily keep the fraction t itself, whereas vazby convert it to a distance.
                sily[tIndex].tParam = tBodu;
                PrepocetPolohySil(tIndex);
            }
        }

        /// <summary>
        /// Turns a sila so its arrow points from the mouse towards R, keeping the in-plane length
        /// of the old Smer. The result is then refit by PrepocetPolohySil, which may reproject it
        /// for Kolma or Mk sily.
        /// </summary>
        public void PosunSilaSmer(int tIndex, Vec2D mouse, Vec2D osy, int rovina, float zvSil)
        {
            Vec2D OSvec, SOvec;
            Vec3D SilaVec;
            SilaVec = sily[tIndex].R;
            // Vector from R to the mouse in the view plane.
            OSvec = new Vec2D(SilaVec.ToVec2D(rovina), mouse);
            SOvec = new Vec2D(sily[tIndex].Smer.ToVec2D(rovina));
            // Rescaled to the length of the projected current direction.
            OSvec = (SOvec.Norm() / OSvec.Norm()) * OSvec;
            // Negated, so Smer points from the mouse to R and the tail drawn at R - k*Smer lands
            // under the mouse.
            sily[tIndex].Smer = -1.0f * new Vec3D(OSvec.ToVec3D(rovina));
            PrepocetPolohySil(tIndex);
        }

        //přepočet vazby po změně polohy segmentu

        //PrepocetPolohyVazeb
        public void PrepocetPolohyVazeb(int tIndex)
        {
            // Position is rebuilt from the start vertex along the unit direction to the next
            // vertex, and Smer is reset to that direction. Example: vertex (0,0,0), next (3,4,0)
            // and delka 2.5 give direction (0.6, 0.8, 0) and R (1.5, 2, 0).
            int a = vazby[tIndex].refBod;
            // When refBod is the last vertex, or the segment has zero length, R and Smer keep
            // their previous values.
            if (vazby[tIndex].refBod + 1 < segments.Count)
            {
                Vec3D smerVazby = new Vec3D(segments[a].Dot, segments[a + 1].Dot);
                if (smerVazby.Norm() != 0)
                {
                    smerVazby = (1.0f/smerVazby.Norm()) * smerVazby;
                    vazby[tIndex].R = (vazby[tIndex].delka)*smerVazby + segments[a].Dot;
                    vazby[tIndex].Smer = smerVazby;
                }
            }
        }
        /// <summary>
        /// Same rebuild for every vazba; Delete calls it after shifting indices.
        /// </summary>
        public void PrepocetPolohyVazeb()
        {
            foreach(Vazba vazba in vazby)
            {
                int a = vazba.refBod;
                if (vazba.refBod + 1 < segments.Count)
                {
                    Vec3D smerVazby = new Vec3D(segments[a].Dot, segments[a + 1].Dot);
                    if (smerVazby.Norm() != 0)
                    {
                        smerVazby = (1.0f / smerVazby.Norm()) * smerVazby;
                        vazba.R = (vazba.delka) * smerVazby + segments[a].Dot;
                        vazba.Smer = smerVazby;
                    }
                }
            }
        }

        //přepočet poloh sil po změně polohy segmentu

        //PrepocetPolohySil
        public void PrepocetPolohySil()
        {
            foreach (Sila sila in sily)
            {
                Vec3D smerUsecky;
                int a = sila.refBod;
                // A sila on the last vertex gets a zero direction, so R falls exactly on that
                // vertex.
                if (a + 1 < segments.Count)
                {
                    smerUsecky = new Vec3D(segments[a].Dot, segments[a + 1].Dot);
                }
                else
                {
                    smerUsecky = new Vec3D(0.0f, 0.0f, 0.0f);
                }
                // R is vertex refBod plus tParam times the segment vector.
                sila.R = sila.tParam * smerUsecky + segments[a].Dot;
                // For Kolma sily, the component along the segment is removed and the rest is
                // normalised, so the sila stays perpendicular after vertices move.
                if(sila.Kolma && smerUsecky.Norm()>0)
                {
                    float skalarniSoucin;
                    skalarniSoucin = sila.Smer.Scalar(smerUsecky / smerUsecky.Norm());
                    // Dividing by |d| here and multiplying by d below gives (Smer·u)u, where u is
                    // the unit segment direction. Example: d (2,0,0) and Smer (0.6, 0.8, 0) give
                    // Smer·u = 0.6, then 0.6/2 = 0.3 and 0.3*d = (0.6,0,0). That leaves (0, 0.8,
                    // 0), normalised to (0,1,0).
                    skalarniSoucin = skalarniSoucin / smerUsecky.Norm();
                    sila.Smer = sila.Smer - skalarniSoucin * smerUsecky;
                    if(sila.Smer.Norm()>0)
                    {
                        sila.Smer = sila.Smer / sila.Smer.Norm();
                    }
                    else
                    {
                        sila.Smer = sila.Smer - skalarniSoucin * smerUsecky;
                        sila.Smer = sila.Smer / sila.Smer.Norm();
                    }
                }
                // Whenever the segment has length, Mk sily point along it, overriding any earlier
                // direction.
                if(sila.typ == Sila.Typ.Mk && smerUsecky.Norm() > 0)
                {
                    sila.Smer = smerUsecky / smerUsecky.Norm();
                }
            }
        }
        /// <summary>
        /// Single-sila version of the rebuild above, used after one sila is moved or turned.
        /// </summary>
        public void PrepocetPolohySil(int tIndex)
        {
            Vec3D smerUsecky;
            int a = sily[tIndex].refBod;
            if (a + 1 < segments.Count)
            {
                smerUsecky = new Vec3D(segments[a].Dot, segments[a + 1].Dot);
            }
            else
            {
                smerUsecky = new Vec3D(0.0f, 0.0f, 0.0f);
            }
            sily[tIndex].R = sily[tIndex].tParam * smerUsecky + segments[a].Dot;
            if (sily[tIndex].Kolma && smerUsecky.Norm() > 0)
            {
                float skalarniSoucin;
                skalarniSoucin = sily[tIndex].Smer.Scalar(smerUsecky / smerUsecky.Norm());
                skalarniSoucin = skalarniSoucin / smerUsecky.Norm();
                sily[tIndex].Smer = sily[tIndex].Smer - skalarniSoucin * smerUsecky;
                if (sily[tIndex].Smer.Norm() > 0)
                {
                    sily[tIndex].Smer = sily[tIndex].Smer / sily[tIndex].Smer.Norm();
                }
                else
                {
                    sily[tIndex].Smer = sily[tIndex].Smer - skalarniSoucin * smerUsecky;
                    sily[tIndex].Smer = sily[tIndex].Smer / sily[tIndex].Smer.Norm();
                }
            }
            if(sily[tIndex].typ == Sila.Typ.Mk && smerUsecky.Norm() > 0)
            {
                sily[tIndex].Smer = smerUsecky / smerUsecky.Norm();
            }
        }

        //UmistiObjekt
        //AddSegment
        public void AddSegment(Vec3D vec3D, Profile profil)
        {
            // Extends the curve only when exactly one vertex is selected and it is an end vertex;
            // otherwise nothing happens.
            if (oznacenychBodu == 1 && JeOznacenKoncovy())
            {
                // On a single-vertex curve, First and Last are the same vertex, so this append
                // branch runs.
                if (segments.Last().JeOznacenBod)
                {
                    segments.Add(new Segment(vec3D, soucastJe2D));
                    segments.Last().JeOznacenBod = false;
                    segments.Last().JeOznacenaUsecka = false;
                    segments.Last().Profil = profil;
                }
                else
                {
                    // The profile stored on a vertex belongs to the segment ending there. The old
                    // first vertex now ends the new first segment, so it receives profil,
                    // mirroring the append case where the new last vertex carries it.
                    segments.First().JeOznacenBod = false;
                    segments.First().JeOznacenaUsecka = false;
                    segments.First().Profil = profil;
                    segments.Insert(0, new Segment(vec3D, soucastJe2D));
                    // Inserting at index 0 shifts every vertex by one, so every stored index moves
                    // with it.
                    foreach (Vazba vazba in vazby)
                    { vazba.refBod++; }
                    foreach (Sila sila in sily)
                    { sila.refBod++; }
                    foreach (Kota kota in koty)
                    { kota.A++; kota.B++; }
                }
            }
        }
        //AddSegmentCopy
        public void AddSegmentCopy(Vec3D vec3D, Profile profil)
        {
            // Loader helper: appends at the end with no selection check and no index shifting.
            segments.Add(new Segment(vec3D, soucastJe2D));
            segments.Last().Profil = profil;
        }
        public void AddSilaCopy(Sila sila)
        {
            // Stores a copy, then renumbers all sila names.
            sily.Add(new Sila(sila));
            SilyRename();
        }
        public void AddVazbaCopy(Vazba vazba)
        {
            // Stores a copy, then reassigns letters to all vazby.
            vazby.Add(new Vazba(vazba));
            VazbyRename();
        }
        public void AddKotaCopy(Kota kota)
        {
            // Stores a copy without changing any group.
            koty.Add(new Kota(kota));
        }
        //Rozdel
        public void Rozdel()
        {
            // Splits a segment only when no vertex and exactly one segment are selected.
            if (oznacenychBodu == 0 && oznacenychUsecek == 1)
            {
                int i = 1;
                // Finds the first vertex whose incoming segment is selected.
                while (i < segments.Count && !segments[i].JeOznacenaUsecka)
                { i++; }
                if (i < segments.Count)
                {
                    Vec3D vec3D;
                    float tNoveho = segments[i].TVnitrnihoBodu;
                    // The new vertex lies at the stored click fraction between vertices i-1 and i.
                    // It is inserted at index i, so it becomes the end of the first half.
                    vec3D = new Vec3D(segments[i].BodNaStrednici(segments[i - 1].Dot, tNoveho));
                    segments.Insert(i, new Segment(vec3D, soucastJe2D));
                    segments[i].ProfilLeft(segments[i + 1].Profil);
                    segments[i+1].ProfilReight(segments[i + 1].Profil);
                    // Sily on later segments shift by one first. Because they then reference i+1
                    // or higher, the next test only sees sily on the split segment itself.
                    for (int j = 0; j < sily.Count; j++)
                    {
                        if (sily[j].refBod > i - 1)
                        { sily[j].refBod = sily[j].refBod + 1; }
                        if (sily[j].refBod == i - 1)
                        {
                            // A sila before the split point stays on the first half with its
                            // fraction stretched; a sila after it moves to the new second half.
                            // Example: with t = 0.4, tParam 0.7 becomes refBod i with (0.7 -
                            // 0.4)/0.6 = 0.5, and tParam 0.2 becomes 0.2/0.4 = 0.5.
                            if (sily[j].tParam < tNoveho)
                            { 
                                sily[j].tParam = sily[j].tParam / tNoveho; 
                            }
                            else
                            { 
                                sily[j].refBod = i; 
                                sily[j].tParam = (sily[j].tParam - tNoveho) / (1.0f - tNoveho);
                            }
                        }
                    }
                    for (int j = 0; j < vazby.Count; j++)
                    {
                        if (vazby[j].refBod > i - 1)
                        { vazby[j].refBod = vazby[j].refBod + 1; }
                        // Vazby store a distance, so they move to the second half only when they
                        // lie beyond the first half's length, and that length is subtracted.
                        // Example: first half 3 long and delka 5 give refBod i and delka 2.
                        if (vazby[j].refBod == i - 1)
                        {
                            Vec3D delkaD = new Vec3D(segments[i - 1].Dot, segments[i].Dot);
                            if (vazby[j].delka > delkaD.Norm())
                            { 
                                vazby[j].refBod = i;
                                vazby[j].delka = vazby[j].delka - delkaD.Norm();
                            }
                        }
                    }
                    // Kota indices at or after the new vertex shift by one.
                    for (int j = 0; j < koty.Count; j++)
                    {
                        if (koty[j].A > i - 1)
                        { koty[j].A= koty[j].A+1; }
                        if (koty[j].B > i - 1)
                        { koty[j].B= koty[j].B+1; }
                    }
                }
            }
        }
        //UmistiVazbu
        public void UmistiVazbu(Vazba.Typ typ)
        {
            // pomInt ends as the target vertex and pomVec as the position; vzdalenost is the
            // distance along the segment when a segment is selected.
            float vzdalenost = 0.0f;
            Vec3D pomVec = new Vec3D();
            int pomInt = 0;
            // A selected first vertex wins. Otherwise the scan takes the first later vertex
            // flagged as a point or segment, stopping at the last vertex even if that vertex is
            // unflagged.
            if (segments[0].JeOznacenBod)
            { pomVec = new Vec3D(segments[pomInt].Dot); }
            else
            {
                pomInt = 1;
                while (!segments[pomInt].JeOznacenaUsecka && !segments[pomInt].JeOznacenBod && pomInt < segments.Count - 1)
                { pomInt++; }
                if (segments[pomInt].JeOznacenaUsecka)
                {
                    // Distance from vertex pomInt-1 at the stored click fraction.
                    vzdalenost = segments[pomInt].TVnitrnihoBodu * Delka(pomInt);
                    pomVec = new Vec3D(segments[pomInt].BodNaStrednici(segments[pomInt - 1].Dot, segments[pomInt].TVnitrnihoBodu));
                }
                if (segments[pomInt].JeOznacenBod)
                { pomVec = new Vec3D(segments[pomInt].Dot); }
            }
            switch (typ)
            {
                case Vazba.Typ.Podpora:
                    {
                        // A vertex carrying both flags adds two vazby, one for each branch.
                        if (segments[pomInt].JeOznacenBod)
                        { vazby.Add(new Vazba(typ, segments[pomInt].Dot, pomInt, 0.0f, new Vec3D(0.0f, 1.0f, 0.0f))); }
                        // Placements on a segment reference the start vertex pomInt-1 with the
                        // distance, so PrepocetPolohyVazeb rebuilds R from that same distance.
                        // Podpora, Posuvna and Vetknuti take the segment vector as their
                        // direction; placements on a vertex use (0,1,0).
                        if (segments[pomInt].JeOznacenaUsecka)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt - 1, vzdalenost, new Vec3D(segments[pomInt - 1].Dot, segments[pomInt].Dot))); }
                        break;
                    }
                case Vazba.Typ.Rotacni:
                    {
                        if (segments[pomInt].JeOznacenBod)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt, 0.0f, new Vec3D(0.0f, 1.0f, 0.0f))); }
                        if (segments[pomInt].JeOznacenaUsecka)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt - 1, vzdalenost, new Vec3D(0.0f, 1.0f, 0.0f))); }
                        break;
                    }
                // Posuvna can only be placed on a segment.
                case Vazba.Typ.Posuvna:
                    {
                        if (segments[pomInt].JeOznacenaUsecka)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt - 1, vzdalenost, new Vec3D(segments[pomInt - 1].Dot, segments[pomInt].Dot))); }
                        break;
                    }
                case Vazba.Typ.PosuvnaRotacni:
                    {
                        if (segments[pomInt].JeOznacenBod)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt, 0.0f, new Vec3D(0.0f, 1.0f, 0.0f))); }
                        if (segments[pomInt].JeOznacenaUsecka)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt - 1, vzdalenost, new Vec3D(0.0f, 1.0f, 0.0f))); }
                        break;
                    }
                case Vazba.Typ.Vetknuti:
                    {
                        if (segments[pomInt].JeOznacenBod)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt, 0.0f, new Vec3D(0.0f, 1.0f, 0.0f))); }
                        if (segments[pomInt].JeOznacenaUsecka)
                        { vazby.Add(new Vazba(typ, pomVec, pomInt - 1, vzdalenost, new Vec3D(segments[pomInt - 1].Dot, segments[pomInt].Dot))); }
                        break;
                    }
            }
            // Renaming after the add keeps the letters in list order.
            VazbyRename();
        }
        
        //UmistiKotu
        public void UmistiKotu(Kota.Typ typ, float hodnota, Vec2D mouse, Vec2D osy, int rovina)
        {
            // Takes the first selected vertex as jedenSeg and the last as druhSeg. With fewer than
            // two selected, the missing index stays 0.
            int jedenSeg = 0, druhSeg = 0;
            bool prvni = true;
            for (int i = 0; i < segments.Count; i++)
            {
                if (segments[i].JeOznacenBod)
                {
                    if (prvni)
                    {
                        jedenSeg = i;
                        prvni = false;
                    }
                    else
                    {
                        druhSeg = i;
                    }
                }
            }

            // The same midpoint and offset construction as PosunKotu gives the initial Posun.
            Vec2D AB, stred, SO;
            AB = new Vec2D(segments[jedenSeg].Dot.ToVec2D(rovina), segments[druhSeg].Dot.ToVec2D(rovina));
            stred = new Vec2D(segments[jedenSeg].Dot.ToVec2D(rovina) + 0.5f * AB);
            SO = new Vec2D(stred, mouse);

            float Posun = 0.0f;
            int iOsy = 0;
            switch (typ)
            {
                case Kota.Typ.Osa:
                    {
                        Posun = SO.ToVec3D(rovina)[SO.ToVec3D(rovina).MaxOsa()];
                        // In plane 1, a drag whose scaled horizontal part is larger chooses axis
                        // 3, otherwise axis 2. Planes 2 and 3 below choose between axes 3/1 and
                        // 2/1 in the same way.
                        if (rovina == 1)
                        {
                            if (Math.Abs(SO.x / osy.x) > Math.Abs(SO.y / osy.y))
                            {
                                iOsy = 3;
                            }
                            else
                            {
                                iOsy = 2;
                            }
                        }
                        if (rovina == 2)
                        {
                            if (Math.Abs(SO.x / osy.x) > Math.Abs(SO.y / osy.y))
                            {
                                iOsy = 3;
                            }
                            else
                            {
                                iOsy = 1;
                            }
                        }
                        if (rovina == 3)
                        {
                            if (Math.Abs(SO.x / osy.x) > Math.Abs(SO.y / osy.y))
                            {
                                iOsy = 2;
                            }
                            else
                            {
                                iOsy = 1;
                            }
                        }
                        break;
                    }
                case Kota.Typ.D:
                    {
                        Vec3D pomVec = new Vec3D(AB.ToVec3D(rovina) * SO.ToVec3D(rovina));
                        if (pomVec.x + pomVec.y + pomVec.z > 0)
                        {
                            Posun = pomVec.Norm() / AB.Norm();
                        }
                        else
                        {
                            Posun = -pomVec.Norm() / AB.Norm();
                        }
                        // D koty record the plane number as IOsy.
                        iOsy = rovina;
                        break;
                    }
                case Kota.Typ.Uhel:
                    break;
            }

            //určení, kolikrát se vyskytují osy choosed kotami

            int pocitadloPrvku = 0;
            // Counts the axes on which the pair is not yet tied: different groups, or both
            // ungrouped. Example: groups (1,2,0) and (1,3,0) give 2, for axes 2 and 3.
            for (int i = 1; i < 4; i++)
            {
                if (segments[jedenSeg].skupina[i] != segments[druhSeg].skupina[i] ||
                    segments[jedenSeg].skupina[i] + segments[druhSeg].skupina[i] == 0)
                { pocitadloPrvku++; }
            }

            // Counts the Osa and D koty that already join the same pair, in either order.
            int pocitadloosy = 0, pocitadloD = 0;
            for (int i = 0; i < koty.Count; i++)
            {
                if ((koty[i].A == jedenSeg && koty[i].B == druhSeg) ||
                    (koty[i].A == druhSeg && koty[i].B == jedenSeg))
                {
                    if (koty[i].typ == Kota.Typ.Osa)
                    { pocitadloosy++; }
                    if (koty[i].typ == Kota.Typ.D)
                    { pocitadloD++; }
                }
            }

            switch (typ)
            {
                case Kota.Typ.Osa:
                    {
                        int skupina1 = segments[jedenSeg].skupina[iOsy];
                        int skupina2 = segments[druhSeg].skupina[iOsy];
                        // An Osa kota is refused when both vertices already share a non-zero group
                        // on that axis.
                        if (!(skupina1 == skupina2 && skupina1 + skupina2 > 0))
                        {
                            koty.Add(new Kota(typ, iOsy, jedenSeg, druhSeg, hodnota, Posun));

                            // Propojit adds hodnota to A's coordinate, so the value takes the sign
                            // of B's current offset from A along the axis.
                            if (AB.ToVec3D(rovina).Sour(iOsy) < 0)
                            {
                                hodnota = -hodnota;
                            }
                            Propojit(jedenSeg, druhSeg, iOsy, hodnota, rovina);

                            //napoměr:
                            if (pocitadloD == 1 && pocitadloPrvku == 2)
                            {
                                // When a D kota exists and two axes were untied before this kota,
                                // this loop leaves iOsy on the highest axis still untied after
                                // Propojit. That coordinate is then derived from the D length.
                                for (int i = 1; i < 4; i++)
                                {
                                    if (segments[jedenSeg].skupina[i] != segments[druhSeg].skupina[i] ||
                                    segments[jedenSeg].skupina[i] + segments[druhSeg].skupina[i] == 0)
                                    { iOsy = i; }
                                }
                                for (int i = 0; i < koty.Count; i++)
                                {
                                    if ((koty[i].A == jedenSeg && koty[i].B == druhSeg) ||
                                        (koty[i].A == druhSeg && koty[i].B == jedenSeg))
                                    {
                                        if (koty[i].typ == Kota.Typ.D)
                                        { hodnota = koty[i].Hodnota; }
                                    }
                                }
                                Vec3D pomVec2 = new Vec3D(segments[jedenSeg].Dot, segments[druhSeg].Dot);
                                pomVec2[iOsy] =0;
                                // The free component is solved from the D length as sqrt(D^2 -
                                // |other components|^2), or 0 when the D value is too short.
                                // Example: D 5 with remaining components of length 3 gives 4.
                                hodnota = (float)(Math.Pow(hodnota,2) - Math.Pow(pomVec2.Norm(),2));
                                if (hodnota > 0)
                                { hodnota = (float)Math.Sqrt(hodnota); }
                                else
                                { hodnota = 0; }

                                if (AB.ToVec3D(rovina).Sour(iOsy) < 0)
                                {
                                    hodnota = -hodnota;
                                }
                                Propojit(jedenSeg, druhSeg, iOsy, hodnota, rovina);
                            }
                        }
                        break;
                    }
                case Kota.Typ.D:
                    {
                        // At most one D kota per pair is allowed.
                        if (pocitadloD == 0)
                        {
                            switch (pocitadloPrvku)
                            {
                                // With one free axis, the D kota is accepted once the other axes
                                // are tied (two Osa koty in 3D, one in 2D). It then fixes the last
                                // axis in the same way as above.
                                case 1:
                                    {
                                        if ((!soucastJe2D && pocitadloosy == 2) ||
                                            (soucastJe2D && pocitadloosy == 1))
                                        {
                                            koty.Add(new Kota(typ, iOsy, jedenSeg, druhSeg, hodnota, Posun));

                                            for (int i = 1; i < 4; i++)
                                            {
                                                if (segments[jedenSeg].skupina[i] != segments[druhSeg].skupina[i] ||
                                        segments[jedenSeg].skupina[i] + segments[druhSeg].skupina[i] == 0)
                                                { iOsy = i; }
                                            }

                                            Vec3D pomVec = new Vec3D(segments[jedenSeg].Dot, segments[druhSeg].Dot);
                                            pomVec[iOsy] = 0;
                                            hodnota = (float)(Math.Pow(hodnota, 2) - Math.Pow(pomVec.Norm(), 2));
                                            if (hodnota > 0)
                                            { hodnota = (float)Math.Sqrt(hodnota); }
                                            else
                                            { hodnota = 0; }

                                            if (AB.ToVec3D(rovina).Sour(iOsy) < 0)
                                            {
                                                hodnota = -hodnota;
                                            }
                                            Propojit(jedenSeg, druhSeg, iOsy, hodnota, rovina);
                                        }
                                        break;
                                    }
                                // With two free axes, the D kota is only stored and moves nothing.
                                case 2:
                                    {
                                        if ((!soucastJe2D && pocitadloosy == 1) ||
                                            (soucastJe2D && pocitadloosy == 0))
                                        {
                                            koty.Add(new Kota(typ, iOsy, jedenSeg, druhSeg, hodnota, Posun));
                                        }
                                        break;
                                    }
                                // Three free axes are accepted only in 3D, and only with no Osa
                                // kota.
                                case 3:
                                    {
                                        if (!soucastJe2D && pocitadloosy == 0)
                                        {
                                            koty.Add(new Kota(typ, iOsy, jedenSeg, druhSeg, hodnota, Posun));
                                        }
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                // Uhel koty are not placed.
                case Kota.Typ.Uhel:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Ties coordinate sourOsa of vertex B to A's coordinate plus hodnota, and merges the two
        /// vertices' groups on that axis, moving geometry so the tie holds. The callers in this
        /// file skip pairs already in the same non-zero group.
        /// </summary>
        private void Propojit(int A, int B, int sourOsa, float hodnota, int rovina)
        {
            Vec2D ABvec;
            int pomD1, pomD2;
            ABvec = new Vec2D(segments[A].Dot.ToVec2D(rovina), segments[B].Dot.ToVec2D(rovina));
            pomD1 = segments[A].skupina[sourOsa];
            pomD2 = segments[B].skupina[sourOsa];
            switch (Math.Sign(pomD1) + Math.Sign(pomD2))
            {
                // Both vertices ungrouped: both get a group one higher than any in use, and only B
                // moves.
                case 0:          //nulová skupina, přiřadí se společná nová skupina
                    {
                        int sk = 0;
                        foreach(Segment seg in segments)
                        {
                            if (seg.skupina[sourOsa] > sk)
                            { sk = seg.skupina[sourOsa]; };
                        }
                        segments[A].skupina[sourOsa] = sk + 1;
                        segments[B].skupina[sourOsa] = sk + 1;
                        Vec3D pomVec;
                        pomVec = new Vec3D(segments[B].Dot);
                        pomVec[sourOsa] = segments[A].Dot[sourOsa] + hodnota;
                        segments[B].Dot = new Vec3D(pomVec);
                        break;
                    }
                // Exactly one vertex grouped: the ungrouped vertex joins the other's group and is
                // the one moved, so the grouped side stays put.
                case 1:        //jedna skupina je rovna nule, přiřadi se druhé Segmentu skupina Segmentu co jí nemá nenulovou
                    {
                        if (pomD1 == 0)
                        {
                            segments[A].skupina[sourOsa] = pomD2;
                            Vec3D pomVec;
                            pomVec = new Vec3D(segments[A].Dot);
                            pomVec[sourOsa] = segments[B].Dot[sourOsa] - hodnota;
                            segments[A].Dot = new Vec3D(pomVec);
                        }
                        else
                        {
                            segments[B].skupina[sourOsa] = pomD1;
                            Vec3D pomVec;
                            pomVec = new Vec3D(segments[B].Dot);
                            pomVec[sourOsa] = segments[A].Dot[sourOsa] + hodnota;
                            segments[B].Dot = new Vec3D(pomVec);
                        }
                        break;
                    }
                // Both grouped: the higher-numbered group is shifted as a whole and renumbered
                // into the lower one.
                default:        //Obě skupiny jsou jiné
                    {
                        Vec3D pomVec;
                        if (pomD1 > pomD2)
                        {
                            pomVec = new Vec3D(0.0f, 0.0f, 0.0f);
                            // The shift is the current projected difference minus hodnota.
                            // Example: A.x 0, B.x 7 and hodnota 5 give 7 - 5 = 2; when B's group
                            // is the higher one it moves by -2, and B.x becomes 5.
                            pomVec[sourOsa] = ABvec.ToVec3D(rovina)[sourOsa] - hodnota;
                            foreach(Segment seg in segments)
                            {
                                if (seg.skupina[sourOsa] == pomD1)
                                {
                                    seg.Dot = new Vec3D(seg.Dot + pomVec);
                                    seg.skupina[sourOsa] = pomD2;
                                }
                            }
                        }
                        else
                        {
                            pomVec = new Vec3D(0.0f, 0.0f, 0.0f);
                            pomVec[sourOsa] = ABvec.ToVec3D(rovina)[sourOsa] - hodnota;
                            foreach (Segment seg in segments)
                            {
                                if (seg.skupina[sourOsa] == pomD2)
                                {
                                    seg.Dot = new Vec3D(seg.Dot - pomVec);
                                    seg.skupina[sourOsa] = pomD1;
                                }
                            }
                        }
                        break;
                    }
            }
        }

        //UmistiSilu
        public void UmistiSilu(Sila inSila, int rovina)
        {
            // pomInt, firstBod and smerUsecky are found as in UmistiVazbu: a selected first
            // vertex, otherwise the first later flagged vertex.
            float tBodu = 0;
            Vec3D firstBod = new Vec3D();
            Vec3D smerUsecky = new Vec3D(0, 0, 0);
            int pomInt = 0;

            if (!segments[pomInt].JeOznacenBod)
            {
                pomInt = 1;
                while (!segments[pomInt].JeOznacenaUsecka && !segments[pomInt].JeOznacenBod && pomInt + 1 < segments.Count)
                { pomInt++; }
            }

            if(segments[pomInt].JeOznacenBod)
            { firstBod = new Vec3D(segments[pomInt].Dot); }

            // For pomInt above 0, the segment vector from pomInt-1 is computed, because Mk and
            // perpendicular F sily need it.
            if(pomInt>0)
            {
                if (segments[pomInt].JeOznacenaUsecka)
                {
                    tBodu = segments[pomInt].TVnitrnihoBodu;
                    firstBod = new Vec3D(segments[pomInt].BodNaStrednici(segments[pomInt - 1].Dot, segments[pomInt].TVnitrnihoBodu));
                }
                smerUsecky = new Vec3D(segments[pomInt - 1].Dot, segments[pomInt].Dot);
            }
            // Unit vector on the axis numbered rovina. It serves as the Mo direction and helps
            // build F directions perpendicular to a segment.
            Vec3D smerKolmosti = new Vec3D(1.0f, 0.0f, 0.0f);
            if (rovina == 2) { smerKolmosti = new Vec3D(0.0f, 1.0f, 0.0f); }
            if (rovina == 3) { smerKolmosti = new Vec3D(0.0f, 0.0f, 1.0f); }
            switch (inSila.typ)
            {
                case Sila.Typ.F:
                    {
                        if (segments[pomInt].JeOznacenBod)
                        {
                            if (rovina == 3 || rovina == 1)
                            {
                                // A sila on a vertex starts out pointing in the negative y
                                // direction for planes 1 and 3, and in the negative z direction
                                // for plane 2.
                                sily.Add(new Sila(inSila, segments[pomInt].Dot, pomInt, 1.0f, new Vec3D(0.0f, (-1.0f), 0.0f)));
                            }
                            else
                            {
                                sily.Add(new Sila(inSila, segments[pomInt].Dot, pomInt, 1.0f, new Vec3D(0.0f, 0.0f, (-1.0f))));
                            }
                        }
                        
                        if (segments[pomInt].JeOznacenaUsecka)
                        {
                            // On a segment, the F direction is the product of the segment vector
                            // and the plane axis, normalised.
                            Vec3D pomVec = new Vec3D(smerUsecky * smerKolmosti);
                            pomVec = (1.0f / pomVec.Norm()) * pomVec;
                            sily.Add(new Sila(inSila, firstBod, pomInt - 1, tBodu, pomVec));
                        }
                        break;
                    }
                case Sila.Typ.Mo:
                    {
                        // Mo and Mk values are stored multiplied by 1000, and GetSily and SetSila
                        // apply the same factor. The division after adding puts inSila.Hodnota
                        // back for the caller, but Kolma stays false on inSila.
                        inSila.Hodnota = inSila.Hodnota * 1000;
                        if (segments[pomInt].JeOznacenBod)
                        {
                            inSila.Kolma = false;
                            sily.Add(new Sila(inSila, firstBod, pomInt, 0.0f, smerKolmosti));
                        }
                        if (segments[pomInt].JeOznacenaUsecka)
                        {
                            inSila.Kolma = false;
                            sily.Add(new Sila(inSila, firstBod, pomInt - 1, tBodu, smerKolmosti));
                        }
                        inSila.Hodnota = inSila.Hodnota / 1000;
                        break;
                    }
                case Sila.Typ.Mk:
                    {
                        inSila.Hodnota = inSila.Hodnota * 1000;
                        if (segments[pomInt].JeOznacenaUsecka)
                        {
                            inSila.Kolma = false;
                            // Mk sily go only on a segment, directed along it.
                            sily.Add(new Sila(inSila, firstBod, pomInt - 1, tBodu, smerUsecky / smerUsecky.Norm()));
                        }
                        inSila.Hodnota = inSila.Hodnota / 1000;
                        break;
                    }
            }
            // Names are renumbered after every placement.
            SilyRename();
        }

        //Delete
        public void Delete()
        {
            // Selected vazby and sily are removed first; i-- re-examines the same index after each
            // RemoveAt.
            for (int i = 0; i < vazby.Count; i++)
            {
                if (vazby[i].Oznacena == true)
                {
                    vazby.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < sily.Count; i++)
            {
                if (sily[i].Oznacena == true)
                {
                    sily.RemoveAt(i);
                    i--;
                }
            }

            //nalezení označené kóty
            int kota = -1;
            // Finds the last flagged kota; OznacKotu keeps at most one flagged.
            for (int i = 0; i < koty.Count; i++)
            {
                if (koty[i].Oznacena)
                { kota = i; }
            }

            //jednotlivé speciální postupy pro rušení kót
            if (kota > -1)
            {
                // Vertex A of the kota supplies the group numbers that are cleared.
                int jSegm = koty[kota].A;
                int pocitadloOsa = 0, pocitadloD = 0;
                for (int i = 0; i < koty.Count; i++)
                {
                    if ((koty[i].A == koty[kota].A && koty[i].B == koty[kota].B) ||
                        (koty[i].A == koty[kota].B && koty[i].B == koty[kota].A))
                    {
                        if (koty[i].typ == Kota.Typ.Osa)
                        { pocitadloOsa++; }
                        if (koty[i].typ == Kota.Typ.D)
                        { pocitadloD++; }
                    }
                }
                // PrerozdelitSkupinyPodleKot runs after this clearing and relinks every tie still
                // backed by an Osa kota. As a result, only links that depended on the removed kota
                // disappear.
                if (pocitadloD == 1)      //jen jedna D kota - bylo by nutné aktualizovat ostaní kóty
                {
                    // A D kota with all axis koty present fixed the whole pair, so groups on every
                    // axis are cleared (axis 3 only in 3D).
                    if ((!soucastJe2D && pocitadloOsa == 2) || (soucastJe2D && pocitadloOsa == 1))  //dojde k narušení celé nečí konstrukce, nutno zjistit skupinu všech Segmentů u této konstrukce, které jsou na ní navázaný
                    {
                        // Group numbers are read before RemoveAt, while the index kota is still
                        // valid.
                        int skU = segments[jSegm].skupina[1];
                        int skV = segments[jSegm].skupina[2];
                        int skW = segments[jSegm].skupina[3];
                        koty.RemoveAt(kota);
                        DeletePomKoty(1, skU);
                        DeletePomKoty(2, skV);
                        if (!soucastJe2D)
                        { DeletePomKoty(3, skW); }
                    }
                    else
                    {
                        // Otherwise, an Osa kota clears only its own axis group, and a D kota is
                        // simply removed.
                        if (koty[kota].typ == Kota.Typ.Osa)
                        {
                            int iOsa = koty[kota].IOsy;
                            int skU = segments[jSegm].skupina[iOsa];
                            koty.RemoveAt(kota);
                            DeletePomKoty(iOsa, skU);
                        }
                        else
                        {
                            koty.RemoveAt(kota);
                        }
                    }
                }
                else
                {
                    // With no D kota, or more than one, the group on the kota's IOsy axis is
                    // cleared.
                    int iOsa = koty[kota].IOsy;
                    int skupina = segments[jSegm].skupina[iOsa];
                    koty.RemoveAt(kota);
                    DeletePomKoty(iOsa, skupina);
                }
            }

            for (int i = 0; i < segments.Count; i++)
            {
                // Selected vertices are removed one at a time while more than one vertex remains.
                // Each removal adjusts indices before the list changes, so Delka still sees the
                // old geometry.
                if (segments[i].JeOznacenBod && segments.Count>1)
                {
                    foreach (Vazba vazba in vazby)
                    {
                        // A vazba on vertex i is handed to vertex i-1, with the length of segment
                        // i-1..i added to keep its distance along the curve. Example: a segment 3
                        // long and delka 1 give delka 4 from i-1. Removing vertex 0 instead resets
                        // delka to 0 on the new first vertex.
                        if (vazba.refBod == i)
                        { vazba.delka = i > 0 ? vazba.delka + Delka(i) : 0.0f; }
                        if (vazba.refBod >= i && vazba.refBod > 0)
                        { vazba.refBod--; }
                    }
                    for (int j = 0; j < sily.Count; j++)
                    {
                        // Removing the last vertex drops the final segment and every sila on it or
                        // beyond.
                        if (i + 1 == segments.Count)
                        {
                            if (sily[j].refBod >= i - 1)
                            { sily.Remove(sily[j]); j--; }
                        }
                        else
                        {
                            // Sily on either segment touching i move onto the merged segment
                            // i-1..i+1, with fractions rescaled by the two old lengths. Example:
                            // with lengths 3 and 4, tParam 0.5 on the first becomes 1.5/7 ≈ 0.21,
                            // and tParam 0.5 on the second becomes (3 + 2)/7 ≈ 0.71.
                            if (sily[j].refBod == i - 1)
                            { sily[j].tParam = sily[j].tParam * Delka(i) / (Delka(i) + Delka(i + 1)); }
                            if (sily[j].refBod == i && i > 0)
                            {
                                sily[j].tParam = (Delka(i) + sily[j].tParam * Delka(i + 1)) /
                                                    (Delka(i) + Delka(i + 1));
                                sily[j].refBod--;
                            }
                            // Sily after the merged segment shift down by one; a sila just moved
                            // from i to i-1 is not caught by this test.
                            if (sily[j].refBod > i)
                            { sily[j].refBod--; }
                        }
                    }

                    // Removal comes after the sila and vazba updates, which still read lengths on
                    // both sides of i.
                    segments.RemoveAt(i);

                    for (int j = 0; j < koty.Count; j++)
                    {
                        if (koty[j].A == i || koty[j].B == i)
                        {
                            // The sum minus i gives the kota's other vertex in the old numbering;
                            // indices above i have already shifted by one after RemoveAt.
                            int druhyBod = koty[j].A + koty[j].B - i;     //zbyvajici bod koty (body za bodem i se posunuly)
                            int skupina = segments[druhyBod > i ? druhyBod - 1 : druhyBod].skupina[koty[j].IOsy];
                            // For an Osa kota, the surviving vertex's group on that axis is
                            // cleared across all vertices. The final rebuild restores ties that
                            // other koty still back.
                            for (int k = 0; k < segments.Count; k++)
                            {
                                if (koty[j].typ == Kota.Typ.Osa && segments[k].skupina[koty[j].IOsy] == skupina)
                                { segments[k].skupina[koty[j].IOsy] = 0; }
                            }
                            // Koty touching the removed vertex are removed; the others shift their
                            // indices down.
                            koty.RemoveAt(j);
                            j--;
                        }
                        else
                        {
                            if (koty[j].A > i)
                            { koty[j].A = koty[j].A - 1; }
                            if (koty[j].B > i)
                            { koty[j].B = koty[j].B - 1; }
                        }
                    }
                    i--;
                }
            }

            // Groups, positions and names are rebuilt once, after all removals.
            for (int i = 1; i < 4; i++)
            { PrerozdelitSkupinyPodleKot(i); }
            PrepocetPolohyVazeb();
            PrepocetPolohySil();
            SilyRename();
            VazbyRename();
        }
        //metoda, která se používá při rušení kóty => v případě, že je kóta vymazána a skupina přiřazená na osu
        //kóty, zruší se skupina u Segmentů, které byly předtím svázaný. Slouží v Delete
        private void DeletePomKoty(int iOsa, int sk)
        {
            // Clears group sk on one axis for every vertex; an sk of 0 leaves everything
            // unchanged.
            for (int i = 0; i < segments.Count; i++)
            {
                if (segments[i].skupina[iOsa] == sk)
                {
                    segments[i].skupina[iOsa] = 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds groups on one axis from its Osa koty without moving any vertex, using the same
        /// three cases as Propojit. Both ungrouped get a new group, one ungrouped joins the other,
        /// and two groups merge into the lower number. Example: koty 0-1 and 1-2, with vertex 0 in
        /// group 1 and the others in 0: vertex 1 joins group 1, then vertex 2 does.
        /// </summary>
        private void PrerozdelitSkupinyPodleKot(int iOsa)
        {
            int A, B, sk1, sk2;
            for (int i = 0; i < koty.Count; i++)
            {
                switch (koty[i].typ)
                {
                    case Kota.Typ.Osa:
                        {
                            if (koty[i].IOsy == iOsa)
                            {
                                A = koty[i].A;
                                B = koty[i].B;
                                sk1 = segments[A].skupina[iOsa];
                                sk2 = segments[B].skupina[iOsa];
                                // Pairs already in the same non-zero group are skipped.
                                if (!(sk1 == sk2 && sk1 + sk2 > 0))
                                {
                                    switch (Math.Sign(sk1) + Math.Sign(sk2))
                                    {
                                        case 0:
                                            {
                                                int sk = 0;
                                                foreach(Segment seg in segments)
                                                {
                                                    if (seg.skupina[iOsa] > sk)
                                                    { sk = seg.skupina[iOsa]; }
                                                }
                                                sk++;
                                                segments[A].skupina[iOsa] = sk;
                                                segments[B].skupina[iOsa] = sk;
                                                break;
                                            }
                                        case 1:
                                            {
                                                if (sk1 == 0)
                                                {
                                                    segments[A].skupina[iOsa] = sk2;
                                                }
                                                else
                                                {
                                                    segments[B].skupina[iOsa] = sk1;
                                                }
                                                break;
                                            }
                                        default:
                                            {
                                                if (sk1 > sk2)
                                                {
                                                    foreach(Segment seg in segments)
                                                    {
                                                        if (seg.skupina[iOsa] == sk1)
                                                        {
                                                            seg.skupina[iOsa] = sk2;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    foreach (Segment seg in segments)
                                                    {
                                                        if (seg.skupina[iOsa] == sk2)
                                                        {
                                                            seg.skupina[iOsa] = sk1;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }

        //Edit
        public Profile GetProfil(Profile prof)
        {
            // Merges the profiles of all selected items into prof: r comes from selected vertices,
            // shape and sizes from selected segments. A value that differs between items is set to
            // -1 (the shape via SetTvar(-1)), which SetProfil reads as leave unchanged. With
            // nothing selected, prof is returned as passed in.
            if (oznacenychBodu > 0 || oznacenychUsecek > 0)
            {
                int i = 0;
                bool prvni1 = false;
                bool prvni2 = false;
                for (i = 0; i < segments.Count; i++)
                {
                    if (segments[i].JeOznacenBod)
                    {
                        if (!prvni1)
                        {
                            prof.r = segments[i].Profil.r;
                            prvni1 = true;
                        }
                        else
                        {
                            // Differing radii mark r as mixed.
                            if (prof.r != segments[i].Profil.r)
                            { prof.r = -1.0f; }
                        }
                    }
                    if (segments[i].JeOznacenaUsecka)
                    {
                        if (!prvni2)
                        {
                            // SetProfile copies the whole segment profile, so r is saved and put
                            // back to keep the value gathered from vertices.
                            float pomR = prof.r;
                            prof.SetProfile(segments[i].Profil);
                            prof.r = pomR;
                            prvni2 = true;
                        }
                        else
                        {
                            if (prof.tvar != segments[i].Profil.tvar)
                            { prof.SetTvar(-1); }
                            else
                            {
                                // If any compared profile has Rovnost false, NeurcitaRovnost is
                                // set.
                                if (!prof.Rovnost || !segments[i].Profil.Rovnost)
                                { prof.NeurcitaRovnost = true; }
                                switch (prof.tvar)
                                {
                                    case Profile.Tvar.kruh:
                                        {
                                            if (prof.a1 != segments[i].Profil.a1)
                                            { prof.a1 = -1.0f; }
                                            break;
                                        }
                                    case Profile.Tvar.ctverec:
                                        {
                                            if (prof.a1 != segments[i].Profil.a1)
                                            { prof.a1 = -1.0f; }
                                            break;
                                        }
                                    case Profile.Tvar.obdelnik:
                                        {
                                            if (prof.a1 != segments[i].Profil.a1)
                                            { prof.a1 = -1f; }
                                            if (prof.b1 != segments[i].Profil.b1)
                                            { prof.b1 = -1f; }
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
            return prof;
        }
        /// <summary>
        /// Returns segments[i].Profil; an i outside the list throws.
        /// </summary>
        public Profile GetProfil(int i)
        {
            return segments[i].Profil;
        }
        /// <summary>
        /// Writes prof back to the selection, skipping every field that holds a mixed marker from
        /// GetProfil: r of -1, shape NA, a1/b1/a2/b2 of -1, and Rovnost when NeurcitaRovnost is
        /// set.
        /// </summary>
        public void SetProfil(Profile prof)
        {
            for (int i = 0; i < segments.Count; i++)
            {
                if (segments[i].JeOznacenBod)
                {
                    // Only r is applied to selected vertices.
                    if (prof.r != -1)
                    { segments[i].Profil.r = prof.r; }
                }
                if (segments[i].JeOznacenaUsecka)
                {
                    if (prof.tvar != Profile.Tvar.NA)
                    { segments[i].Profil.tvar = prof.tvar; }
                    if (!prof.NeurcitaRovnost)
                    { segments[i].Profil.Rovnost = prof.Rovnost; }
                    if (prof.a1 != -1)
                    { segments[i].Profil.a1 = prof.a1; }
                    if (prof.b1 != -1)
                    { segments[i].Profil.b1 = prof.b1; }
                    if (prof.a2 != -1)
                    { segments[i].Profil.a2 = prof.a2; }
                    if (prof.b2 != -1)
                    { segments[i].Profil.b2 = prof.b2; }
                }
            }
        }

        /// <summary>
        /// Applies to all selected sily. A negative inhodnota flips Smer, its absolute value
        /// becomes Hodnota (times 1000 for types other than F), and 0 leaves Hodnota unchanged.
        /// Example: -2 on an Mo sila reverses it and stores 2000.
        /// </summary>
        public void SetSila(float inhodnota, bool inKolme, bool urcKolmost)
        {
            foreach(Sila sila in sily)
            {
                if (sila.Oznacena)
                {
                    // urcKolmost decides whether the Kolma setting is applied at all.
                    if (urcKolmost)
                        sila.Kolma = inKolme;
                    if (inhodnota < 0)
                    {
                        sila.Smer = -1.0f * sila.Smer;
                    }
                    if (inhodnota != 0)
                    {
                        if (sila.typ == Sila.Typ.F)
                            sila.Hodnota = Math.Abs(inhodnota);
                        else
                            sila.Hodnota = Math.Abs(inhodnota) * 1000;
                    }
                }
            }
            // The rebuild applies the new Kolma state to every sila.
            PrepocetPolohySil();
        }

        /// <summary>
        /// Returns the editor's view of the selection: type, value and Kolma of the first selected
        /// sila, with Mo and Mk values divided back by 1000. Later selected sily that differ turn
        /// the type to NA, the value to 0 and Kolma to false. With none selected, it returns a new
        /// Sila built from inSila's type, value and Kolma.
        /// </summary>
        public Sila GetSily(Sila inSila)
        {
            Sila silaOut = new Sila(inSila.typ, inSila.Hodnota, inSila.Kolma);

            if (OznacenychSil > 0)
            {
                bool prvni1 = false;
                for (int i = 0; i < sily.Count; i++)
                {
                    if (sily[i].Oznacena)
                    {
                        if (!prvni1)
                        {
                            if (sily[i].typ == Sila.Typ.F)
                            {
                                silaOut = new Sila
                                    (sily[i].typ, sily[i].Hodnota, sily[i].Kolma);
                            }
                            else
                            {
                                silaOut = new Sila
                                    (sily[i].typ, sily[i].Hodnota / 1000, sily[i].Kolma);
                            }
                            prvni1 = true;
                        }
                        else
                        {
                            if (silaOut.typ != sily[i].typ)
                            { silaOut.typ = Sila.Typ.NA; }
                            if (sily[i].typ == Sila.Typ.F)
                            {
                                if (silaOut.Hodnota != sily[i].Hodnota)
                                { silaOut.Hodnota = 0; }
                            }
                            else
                            {
                                if (silaOut.Hodnota != sily[i].Hodnota / 1000)
                                { silaOut.Hodnota = 0; }
                            }
                            if (silaOut.Kolma != sily[i].Kolma)
                            {
                                silaOut.Kolma = false;
                                // The mixed Kolma case also clears Oznacena on the returned
                                // object.
                                silaOut.Oznacena = false;
                            }
                        }
                    }
                }
                return silaOut;
            }
            else
            {
                return silaOut;
            }
        }

        //Gets and sets
        public int Length
        {
            // Recounts segments on each read and updates the cached length field.
            get
            {
                length = segments.Count();
                return length;
            }
        }
        
        public int PocVazeb
        {
            get 
            {
                return vazby.Count;
            }
        }
        public int PocSil
        {
            get
            {
                return sily.Count;
            }
        }
        public int PocKot
        {
            get
            {
                return koty.Count;
            }
        }
        /// <summary>
        /// ElementAt on a List indexes directly and throws ArgumentOutOfRangeException for a bad i,
        /// as do the getters below.
        /// </summary>
        public Vec3D GetDot(int i)
        {
            return segments.ElementAt(i).Dot;
        }
        public Vazba GetVazba(int i)
        {
            return vazby.ElementAt(i);
        }
        public Sila GetSila(int i)
        {
            return sily.ElementAt(i);
        }
        public Kota GetKota(int i)
        {
            return koty.ElementAt(i);
        }
        public bool GetJeOznacenBod(int i)
        {
            return segments.ElementAt(i).JeOznacenBod;
        }
        public bool GetJeOznacenaUsecka(int i)
        {
            return segments.ElementAt(i).JeOznacenaUsecka;
        }

        //ostatní metody
        //Odznac()
        public void Odznac()
        {
            // Clears every selection flag and counter, including those for koty.
            jeOznac = false;

            oznacenychBodu = 0;
            oznacenychUsecek = 0;
            oznacenychVazeb = 0;
            oznacenychSil = 0;

            foreach(Segment segment in segments)
            {
                segment.JeOznacenBod = false;
                segment.JeOznacenaUsecka = false;
            }

            foreach(Vazba vazba in vazby)
            { vazba.Oznacena = false; }

            foreach(Sila sila in sily)
            { sila.Oznacena = false; }

            foreach(Kota kota in koty)
            { kota.Oznacena = false; }
            oznacenychKot = 0;
        }
        //SilyRename
        public void SilyRename()
        {
            int F, Mo, Mk;
            F = 0;
            Mo = 0;
            Mk = 0;
            string pom = "";

            // Names are numbered per type in list order; for example F, Mo, F become F1, Mo1, F2.
            // A sila of any other type gets the name built last, or an empty string when it comes
            // first.
            foreach(Sila sila in sily)
            {
                switch(sila.typ)
                {
                    case Sila.Typ.F:
                    {
                        F++;
                        pom = "F" + F;
                        break;
                    }
                    case Sila.Typ.Mo:
                    {
                        Mo++;
                        pom = "Mo" + Mo;
                        break;
                    }
                    case Sila.Typ.Mk:
                    {
                        Mk++;
                        pom = "Mk" + Mk;
                        break;
                    }
                }
                sila.Name = pom;
            }
        }
        //VazbyRename
        public void VazbyRename()
        {
            // Letters are handed out from A in list order by character arithmetic, so entries
            // after the 26th take the characters that follow Z.
            int pom = (int)'A';
            string retezec = "A";

            foreach (Vazba vazba in vazby)
            {
                retezec = "" + (char)pom;
                vazba.Name = retezec;
                pom++;
            }
        }
        /// <summary>
        /// oznacovatKotu has no parameter here and keeps its value.
        /// </summary>
        public void Oznacovat(bool ozBod, bool ozUsecka, bool ozVazbu, bool ozSilu)
        {
            oznacovatBod = ozBod;
            oznacovatUsecku = ozUsecka;
            oznacovatVazbu = ozVazbu;
            oznacovatSilu = ozSilu;
        }
        public bool JeOznac
        { get { return jeOznac; } }
        public int OznacenychBodu { get { return oznacenychBodu; } }
        public int OznacenychUsecek { get { return oznacenychUsecek; } }
        public int OznacenychSil { get { return oznacenychSil; } }
        /// <summary>
        /// True when the first or last vertex is selected; First and Last throw when segments is
        /// empty.
        /// </summary>
        public bool JeOznacenKoncovy ()
        {
            bool jeOznacenKoncov = false;
            if (segments.First().JeOznacenBod)
            {
                jeOznacenKoncov = true;
            }
            if (segments.Last().JeOznacenBod)
            {
                jeOznacenKoncov = true;
            }
            return jeOznacenKoncov;
        }

        /// <summary>
        /// Length of the segment ending at vertex i, or 0 for i of 0 or below. Example: (0,0,0) to
        /// (3,4,0) gives 5.
        /// </summary>
        public float Delka (int i)
        {
            if (i > 0)
            {
                Vec3D pomVec = new Vec3D(segments[i-1].Dot, segments[i].Dot);
                return pomVec.Norm();
            }
            else { return 0; }
        }
        /// <summary>
        /// The setter changes only this field; vertices that already exist are not revisited.
        /// </summary>
        public bool SoucastJe2D 
        {
            get { return soucastJe2D; }
            set { soucastJe2D = value; }
        }
    }
}
