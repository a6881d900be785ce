/*
 * Analyses a structure given as a polyline of points with segment profiles, applied loads and
 * supports, and draws its internal-force and stress diagrams with System.Drawing. The constructor
 * copies the input curve and sets up the mapping from logical units to pixels. StatickyUrcite must
 * run next, because it builds vazSily, the list of unknown reactions, and checks their count
 * against 3 equations in the plane or 6 in space. VazboveReakce then solves for those unknowns
 * through GEM. VytvorDeleni merges corners, loads and reactions into the ordered list deleni,
 * SpoctiPrubehy fills each entry with force and moment coefficients, NastavMeritka derives drawing
 * scales and Paint draws one vertical strip per diagram. The strip index iObr is shared state that
 * steers every coordinate helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace ClassLibraryStatika
{
    //Třída provádí rozbor přesně zadaného systému
    // vypočítá vazbové reakce a z nich pak určí všechny potřebné průběhy
    //Následně je dokáže vykreslit
    public class Rozbor
    {
        const float zvyrazneniMomentu = 0.005f;

        /// <summary>
        /// Shared drawing tools. Each painting method sets the pen and brush colour, and sometimes
        /// the pen width, before it draws, so a colour set by one call stays in effect until
        /// another call resets it.
        /// </summary>
        private Pen pen = new Pen(Color.Empty);
        private Font font = new Font("Arial", 16);
        private SolidBrush brush = new SolidBrush(Color.Black);

        /// <summary>
        /// True for a plane problem. In that case the constructor forces rovina to 3, the
        /// equilibrium system has 3 equations instead of 6, and Paint draws only the plane
        /// diagrams.
        /// </summary>
        private bool soucastJe2D;
        /// <summary>
        /// winSize is the drawing area in pixels and size is the logical extent. The constructor
        /// multiplies size.y by nObr, so each strip is size.y/nObr logical units high. zero shifts
        /// the logical origin right by 6% of the width and up by half a strip.
        /// </summary>
        private Vec2D winSize;
        private Vec2D size;
        private Vec2D zero;

        /// <summary>
        /// nObr is the number of stacked diagram strips, and iObr is the strip the coordinate
        /// helpers currently map into; Paint advances iObr. rovina picks which two 3D coordinates
        /// reach the screen: 1 uses (y, z), 2 uses (x, z) and any other value uses (x, y).
        /// </summary>
        private int nObr;
        private int iObr;
        private int rovina;

        /// <summary>
        /// Working copy of the input curve, built by the constructor. All later computation reads
        /// this copy rather than the caller's curve.
        /// </summary>
        private Curve curve;

        /// <summary>
        /// zvyrazneniSil is the number of logical units per 0.4 horizontal pixel and sizes the
        /// force and couple symbols. The zv fields are diagram scales for forces, moments, and
        /// normal, shear and bending stress; they are set by NastavMeritka and stay zero until it
        /// runs.
        /// </summary>
        private float zvyrazneniSil;
        private float zvSil;
        private float zvMom;
        private float zvNapN;
        private float zvNapT;
        private float zvNapM;

        private Graphics graphic;

        /// <summary>
        /// Resultant of all applied forces, and of their moments about the first curve point. Both
        /// are recomputed at the start of every VazboveReakce call.
        /// </summary>
        private Vec3D Fv;
        private Vec3D Mv;

        /// <summary>
        /// One Sila per unknown reaction component. StatickyUrcite creates them and VazboveReakce
        /// assigns their values. The list order is the column order of the equation system, and it
        /// is also the Index stored in vazbaF entries of deleni.
        /// </summary>
        private List<Sila> vazSily;

        /// <summary>
        /// Ordered division points along the structure: corners (Zlom), applied loads (zatezF) and
        /// reactions (vazbaF). The constructor creates the list empty and VytvorDeleni fills it.
        /// </summary>
        private List<BodDel> deleni;

        // pomocné funkce pro převody jednotek
        // Z logických na fyzikální souřadnice
        public Point Vec2DToPoint(int x, int y)
        {
            // Horizontal pixel: (x + zero.x) as a fraction of size.x, times the pixel width.
            // Vertical pixel: each strip is winSize.y/nObr pixels high, 1 - (y +
            // zero.y)/stripHeight turns y upward, and iObr moves the point down by whole strips.
            // Example with nObr = 2 and strip height h: zero.y = h/2, so y = 0 lands mid-strip at
            // (0.5 + iObr) strips, and y = h/2 lands on the strip's top edge.
            Point point = new Point((int)((winSize.x * (x + zero.x)) / (size.x)), (int)((winSize.y/nObr) * (1 - (y + zero.y) / (size.y / nObr) + iObr)));
            return point;
        }

        public Point Vec2DToPoint(Vec2D vec)
        {
            // Same strip mapping as the integer overload, applied to a vector that is already
            // projected to the drawing plane.
            Point point = new Point((int)((winSize.x * (vec.x + zero.x)) / (size.x)), (int)((winSize.y / nObr) * (1 - (vec.y + zero.y) / (size.y / nObr) + iObr)));
            return point;
        }
        public Point Vec3DToPoint(Vec3D vec)
        {
            Point point;
            // Projects by dropping one coordinate, then applies the same strip mapping as
            // Vec2DToPoint. A plane structure always takes the default (x, y) case, because the
            // constructor sets rovina to 3.
            switch (rovina)
            {
                case 1: point = new Point((int)((winSize.x * (vec.y + zero.x)) / (size.x)), (int)((winSize.y / nObr) * (1 - (vec.z + zero.y) / (size.y / nObr) + iObr)));
                    break;
                case 2: point = new Point((int)((winSize.x * (vec.x + zero.x)) / (size.x)), (int)((winSize.y / nObr) * (1 - (vec.z + zero.y)/ (size.y / nObr) + iObr)));
                    break;
                default: point = new Point((int)((winSize.x * (vec.x + zero.x))/(size.x)), (int)((winSize.y / nObr) * (1 - (vec.y + zero.y) / (size.y / nObr) + iObr)));
                    break;
            }
            

            return point;
        }
        
        // konstruktor
        // vytvoří si verzi křivky pro vykreslení
        public Rozbor(Vec2D inWinSize, Vec2D inSize, Graphics ingraphic, Curve inCurve, bool inSoucastJe2D, int inRovina, int inNObr)
        {
            // Stores the geometry, scale factors and Graphics target, then rebuilds the caller's
            // curve as a private copy.
            winSize = inWinSize;
            soucastJe2D = inSoucastJe2D;
            // A plane problem is always drawn in the x/y plane, whatever inRovina says.
            if (inSoucastJe2D)
            {
                rovina = 3;
            }
            else
            {
                rovina = inRovina;
            }
            
            nObr = inNObr;
            iObr = 0;

            // inSize.y is the logical height of one strip, so the total height covers all nObr
            // strips.
            size = new Vec2D(inSize.x,nObr * inSize.y);
            // Logical units per pixel, times 0.4. PaintSil therefore draws a force of value F
            // about 0.4·F horizontal pixels long.
            zvyrazneniSil = size.x / winSize.x*0.4f;
            // Leaves 6% of the width to the left of the origin for the vertical axis. The logical
            // origin sits half a strip up, on the first strip's centre line.
            zero = new Vec2D(0.06f * size.x, size.y/(nObr*2));
            

            graphic = ingraphic;

            // Starts empty; only VytvorDeleni adds entries.
            deleni = new List<BodDel>();

            //Přepisování křivky
            curve = new Curve(soucastJe2D);
                     
            Vec3D point;
            // The input's first point is negated here and negated again in the PosunBod call, so
            // PosunBod receives that point unchanged for index 0. Every later point is then added
            // as a segment, together with the profile stored at the same index.
            Vec3D vectemp = new Vec3D(-1 * inCurve.GetDot(0));
            curve.PosunBod(0,-1 * vectemp);
            for (int i = 1; i < inCurve.Length; i++)
            {
                point = inCurve.GetDot(i);

                // Profile i goes with the segment that ends at point i. VytvorDeleni reads it the
                // same way, through GetProfil(i + 1), for the segment that starts at point i.
                curve.AddSegmentCopy(point, inCurve.GetProfil(i));
            }

            Sila sila;

            // Loads and supports are added in input order, so their refBod indices refer to the
            // same points in the copy.
            for (int i = 0; i < inCurve.PocSil; i++)
            {
                sila = inCurve.GetSila(i);
                curve.AddSilaCopy(sila);
            }

            Vazba vazba;
            for (int i = 0; i < inCurve.PocVazeb; i++)
            {
                vazba = inCurve.GetVazba(i);
                curve.AddVazbaCopy(vazba);
            }


        }


        // metoda provede výpočet zda je sustava staticky určitá na základě počtu normových sil v daném typu úlohy 
        public bool StatickyUrcite()
        {
            // Rebuilt on every call, which discards any reaction values found earlier.
            // VazboveReakce has to run again afterwards to fill them in.
            vazSily = new List<Sila>();
            int pocVazeb = curve.PocVazeb;


            int refBod;
            float delka;
            string name="";

            int soucVazbyF = 0;

            // Every support type adds exactly as many Sila entries to vazSily as it adds to
            // soucVazbyF. The final count therefore equals vazSily.Count, which VazboveReakce
            // checks. Unrecognised types add nothing.
            for (int i = 0; i < pocVazeb; i++)
            {

                refBod = curve.GetVazba(i).refBod;
                // delka becomes the support's position as a fraction of its segment: the stored
                // distance divided by the segment length. For example, 2 on a segment 4 long gives
                // 0.5. A support on the last point has no following segment and gets 0.
                if (refBod + 1 < curve.Length)
                {
                    delka = curve.GetVazba(i).delka / (new Vec3D(curve.GetDot(refBod), curve.GetDot(refBod + 1))).Norm();
                }
                else
                {
                    delka = 0;
                }



                // Plane case: three equations, namely forces in x and y and the moment about z.
                if (soucastJe2D)
                {
                    switch (curve.GetVazba(i).typ)
                    {
                        // Podpora adds one unknown force. Inside a segment (delka > 0) its
                        // direction is Kolmy(rovina) of the segment vector; on a point it uses the
                        // support's own Smer.
                        case Vazba.Typ.Podpora:
                            {
                                soucVazbyF++;

                                name = curve.GetVazba(i).Name + ":Fn";
                                if (delka > 0 && (refBod + 1) < curve.Length)
                                {
                                    vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, (new Vec3D(curve.GetDot(refBod), curve.GetDot(refBod + 1)).Kolmy(rovina)), 1.0f, refBod, delka, name));
                                }
                                else
                                {

                                    vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, curve.GetVazba(i).Smer, 1.0f, refBod, delka, name));
                                }
                                break;
                            }
                        // Rotacni adds two unknown forces, along the global x and y axes.
                        case Vazba.Typ.Rotacni:
                            {
                                soucVazbyF += 2;

                                name = curve.GetVazba(i).Name + ":Fx";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(1, 0, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Fy";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(0, 1, 0), 1.0f, refBod, delka, name));

                                break;
                            }
                        // Posuvna adds a force along Smer.Kolmy(rovina) and a moment about z.
                        case Vazba.Typ.Posuvna:
                            {
                                soucVazbyF += 2;

                                name = curve.GetVazba(i).Name + ":Fn";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, curve.GetVazba(i).Smer.Kolmy(rovina), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Mo";
                                vazSily.Add(new Sila(Sila.Typ.Mo, curve.GetVazba(i).R, new Vec3D(0,0,1), 1.0f, refBod, delka, name));

                                break;
                            }
                        // PosuvnaRotacni adds one force along Smer.
                        case Vazba.Typ.PosuvnaRotacni:
                            {
                                soucVazbyF++;

                                name = curve.GetVazba(i).Name + ":Fn";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, curve.GetVazba(i).Smer, 1.0f, refBod, delka, name));

                                break;
                            }

                        // Vetknuti adds all three plane unknowns: forces along x and y and a
                        // moment about z.
                        case Vazba.Typ.Vetknuti:
                            {
                                soucVazbyF += 3;

                                name = curve.GetVazba(i).Name + ":Fx";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(1, 0, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Fy";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(0, 1, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Mo";
                                vazSily.Add(new Sila(Sila.Typ.Mo, curve.GetVazba(i).R, new Vec3D(0, 0, 1), 1.0f, refBod, delka, name));
                                break;
                            }
                        default: break;
                    }
                }
                else
                {
                    // Space case: six equations, for three force components and three moment
                    // components.
                    switch (curve.GetVazba(i).typ)
                    {
                        // In space, Podpora always acts along Smer; the segment rule used in the
                        // plane does not apply here.
                        case Vazba.Typ.Podpora:
                            {
                                soucVazbyF++;

                                name = curve.GetVazba(i).Name + ":Fn";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, curve.GetVazba(i).Smer, 1.0f, refBod, delka, name));

                                break;
                            }
                        // Rotacni adds three force components along the global axes.
                        case Vazba.Typ.Rotacni:
                            {
                                soucVazbyF += 3;

                                name = curve.GetVazba(i).Name + ":Fx";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(1, 0, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Fy";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(0, 1, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Fz";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(0, 0, 1), 1.0f, refBod, delka, name));

                                break;
                            }
                        // Posuvna adds two forces and two moments along eY and eZ of a Baze built
                        // from Smer. It adds no unknown along that Baze's eX.
                        case Vazba.Typ.Posuvna:
                            {
                                soucVazbyF += 4;

                                Baze smerovaBaze = new Baze(curve.GetVazba(i).Smer);

                                name = curve.GetVazba(i).Name + ":Fn1";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, smerovaBaze.eY, 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Fn2";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, smerovaBaze.eZ, 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Mn1";
                                vazSily.Add(new Sila(Sila.Typ.Mo, curve.GetVazba(i).R, smerovaBaze.eY, 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Mn2";
                                vazSily.Add(new Sila(Sila.Typ.Mo, curve.GetVazba(i).R, smerovaBaze.eZ, 1.0f, refBod, delka, name));


                                break;
                            }
                        // PosuvnaRotacni adds one force along Smer.
                        case Vazba.Typ.PosuvnaRotacni:
                            {
                                soucVazbyF++;

                                name = curve.GetVazba(i).Name + ":Fn";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, curve.GetVazba(i).Smer, 1.0f, refBod, delka, name));

                                break;
                            }

                        // Vetknuti adds forces and moments along all three global axes, six
                        // unknowns.
                        case Vazba.Typ.Vetknuti:
                            {
                                soucVazbyF += 6;

                                name = curve.GetVazba(i).Name + ":Fx";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(1, 0, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Fy";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(0, 1, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Fz";
                                vazSily.Add(new Sila(Sila.Typ.F, curve.GetVazba(i).R, new Vec3D(0, 0, 1), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Mx";
                                vazSily.Add(new Sila(Sila.Typ.Mo, curve.GetVazba(i).R, new Vec3D(1, 0, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":My";
                                vazSily.Add(new Sila(Sila.Typ.Mo, curve.GetVazba(i).R, new Vec3D(0, 1, 0), 1.0f, refBod, delka, name));

                                name = curve.GetVazba(i).Name + ":Mz";
                                vazSily.Add(new Sila(Sila.Typ.Mo, curve.GetVazba(i).R, new Vec3D(0, 0, 1), 1.0f, refBod, delka, name));


                                break;
                            }
                        default: break;
                    }
                }
            }
            // Podmínky pro výpočet stat určitosti
            if ((soucastJe2D && (soucVazbyF < 3)) || ((!soucastJe2D) && (soucVazbyF < 6)))
            {
                // Fewer unknowns than equations (3 in the plane, 6 in space): the check fails.
                return false;
            }
            // More unknowns than equations: equilibrium alone cannot fix them, so the check also
            // fails.
            if ((soucastJe2D && (soucVazbyF > 3)) || ((!soucastJe2D) && (soucVazbyF > 6)))
            {
                return false;
            }
            // Only an exact match between unknowns and equations returns true.
            if ((soucastJe2D && (soucVazbyF == 3)) || ((!soucastJe2D) && (soucVazbyF == 6)))
            {
                return true;
            }
            return false;
        }
        // metoda provede výpočet vazbových reakcí za použití Gaussovy eliminační metody
        public float[,] VazboveReakce()
        {
            // Sums the applied loads. Each force adds to Fv, and its arm-by-force product about
            // the first curve point adds to Mv. Mo and Mk couples add their value times direction
            // to Mv directly.
            Fv = new Vec3D(0, 0, 0);
            Mv = new Vec3D(0, 0, 0);

            int pocSil = curve.PocSil;
            for (int i = 0; i < pocSil; i++)
            {

                if (curve.GetSila(i).typ == Sila.Typ.F)
                {
                    Fv = Fv + curve.GetSila(i).Hodnota * curve.GetSila(i).Smer;
                    // The arm is measured from the first curve point. The reaction columns below
                    // use the same reference, so both sides of the moment equation agree.
                    Mv = Mv + (curve.GetSila(i).R - curve.GetDot(0)) * (curve.GetSila(i).Hodnota * curve.GetSila(i).Smer);
                }
                if (curve.GetSila(i).typ == Sila.Typ.Mo || curve.GetSila(i).typ == Sila.Typ.Mk)
                {
                    Mv = Mv + curve.GetSila(i).Hodnota * curve.GetSila(i).Smer;
                }
            }

            float[,] vyslednaSoust;
            float[,] A;
            float[] b;
            float[] hodnotyNorSil;
            if (soucastJe2D)
            {
                // The returned table has n rows and n + 2 columns: the coefficient matrix, then
                // the solved values, then the right-hand side. If the unknown count is wrong it is
                // returned all zero.
                vyslednaSoust = new float[3, 5];
                A = new float[3, 3];
                b = new float[3];
                // Solved only when StatickyUrcite produced exactly three unknowns. Otherwise
                // vazSily keeps whatever values it already had.
                if (vazSily.Count() == 3)
                {
                    for (int i = 0; i < vazSily.Count(); i++)
                    {
                        // Column i holds the unit effect of unknown i. A force contributes its x
                        // and y components plus the z part of its moment about the first point; a
                        // moment unknown contributes only its z component. Example: a force along
                        // y acting 4 units along x from the first point gives the column (0, 1,
                        // 4).
                        if (vazSily[i].typ == Sila.Typ.F)
                        {


                            A[0, i] = vazSily[i].Smer.x;
                            A[1, i] = vazSily[i].Smer.y;
                            A[2, i] = ((vazSily[i].R - curve.GetDot(0)) * vazSily[i].Smer).z;
                        }
                        else
                        {
                            A[0, i] = 0;
                            A[1, i] = 0;
                            A[2, i] = vazSily[i].Smer.z;

                        }

                    }
                    // Reactions and loads must sum to zero, so the loads move to the right-hand
                    // side with a minus sign. Example: a load (0, -10) at x = 2, with unknowns Fx
                    // and Fy at the first point and a y-force at x = 4, gives b = (0, 10, 20). The
                    // solution is Fx = 0, the y-force = 5 and Fy = 5.
                    b[0] = -Fv.x;
                    b[1] = -Fv.y;
                    b[2] = -Mv.z;
                    hodnotyNorSil = new float[3];
                    //volání gaussovy metody
                    float[,] matice = new float[3, 3];
                    // GEM overwrites the matrix and vector it receives. Working on copies keeps A
                    // and b intact for the returned table.
                    float[] pomRes = new float[3];
                    int rozmerM = 3;
                    for (int i = 0; i < rozmerM; i++)
                    {
                        for (int j = 0; j < rozmerM; j++)
                        {
                            matice[i, j] = A[i, j];
                        }
                        pomRes[i] = b[i];
                    }

                    // The results come back in vazSily order, one per column.
                    hodnotyNorSil = GEM(matice, pomRes, 3);



                    // Writes each solution into its reaction. SpoctiPrubehy, NastavMeritka and
                    // Paint later read these values.
                    for (int j = 0; j < vazSily.Count; j++)
                    {
                        vazSily[j].Hodnota = hodnotyNorSil[j];

                    }

                    rozmerM = 3;
                    // Fills the table column by column: columns 0 to 2 copy A, column 3 holds the
                    // solution and column 4 holds b.
                    for (int i = 0; i < rozmerM + 2; i++)
                    {
                        for (int j = 0; j < rozmerM; j++)
                        {
                            if (i < 3)
                            {
                                vyslednaSoust[j, i] = A[j, i];
                            }
                            if (i == 3)
                            {
                                vyslednaSoust[j, i] = hodnotyNorSil[j];
                            }
                            if (i == 4)
                            {
                                vyslednaSoust[j, i] = b[j];
                            }


                        }

                    }


                }

            }
            else
            {

                // Space variant of the same layout: 6 rows by 8 columns. It stays zero unless
                // there are exactly six unknowns.
                vyslednaSoust = new float[6, 8];
                A = new float[6, 6];
                b = new float[6];
                if (vazSily.Count() == 6)
                {
                    for (int i = 0; i < vazSily.Count(); i++)
                    {
                        // A force fills rows 0 to 2 with its components and rows 3 to 5 with its
                        // moment about the first point. A moment unknown fills only rows 3 to 5,
                        // with its direction.
                        if (vazSily[i].typ == Sila.Typ.F)
                        {


                            A[0, i] = vazSily[i].Smer.x;
                            A[1, i] = vazSily[i].Smer.y;
                            A[2, i] = vazSily[i].Smer.z;
                            A[3, i] = ((vazSily[i].R - curve.GetDot(0)) * vazSily[i].Smer).x;
                            A[4, i] = ((vazSily[i].R - curve.GetDot(0)) * vazSily[i].Smer).y;
                            A[5, i] = ((vazSily[i].R - curve.GetDot(0)) * vazSily[i].Smer).z;
                        }
                        else
                        {
                            A[0, i] = 0;
                            A[1, i] = 0;
                            A[2, i] = 0;
                            A[3, i] = vazSily[i].Smer.x;
                            A[4, i] = vazSily[i].Smer.y;
                            A[5, i] = vazSily[i].Smer.z;

                        }

                    }
                    // Right-hand side: the negated load resultant, forces first and then moments,
                    // matching the row order of A.
                    b[0] = -Fv.x;
                    b[1] = -Fv.y;
                    b[2] = -Fv.z;
                    b[3] = -Mv.x;
                    b[4] = -Mv.y;
                    b[5] = -Mv.z;
                    hodnotyNorSil = new float[6];
                    //volání gaussovy metody
                    float[,] matice = new float[6, 6];
                    // Copied again for the same reason: GEM changes its inputs in place.
                    float[] pomRes = new float[6];
                    int rozmerM = 6;
                    for (int i = 0; i < rozmerM; i++)
                    {
                        for (int j = 0; j < rozmerM; j++)
                        {
                            matice[i, j] = A[i, j];
                        }
                        pomRes[i] = b[i];
                    }

                    hodnotyNorSil = GEM(matice, pomRes, 6);

                    // Stores the six results into their reactions, in column order.
                    for (int j = 0; j < vazSily.Count; j++)
                    {
                        vazSily[j].Hodnota = hodnotyNorSil[j];

                    }

                    rozmerM = 6;
                    // Columns 0 to 5 copy A, column 6 holds the solution and column 7 holds b.
                    for (int i = 0; i < rozmerM + 2; i++)
                    {
                        for (int j = 0; j < rozmerM; j++)
                        {
                            if (i < 6)
                            {
                                vyslednaSoust[j, i] = A[j, i];
                            }
                            if (i == 6)
                            {
                                vyslednaSoust[j, i] = hodnotyNorSil[j];
                            }
                            if (i == 7)
                            {
                                vyslednaSoust[j, i] = b[j];
                            }


                        }

                    }


                }
            }
            return vyslednaSoust;
        }

        // metoda vytvoří seznam bodů dělení na základě vznešlých zlomů, zatěžujících sil a vazeb 
        public void VytvorDeleni()
        {
            // One Zlom entry per curve point, in curve order. Each entry except the last takes the
            // profile of the segment that starts at its point. Entries are only appended, so a
            // second call would add a second set.
            for (int i = 0; i < curve.Length; i++)
            {
                BodDel bd = new BodDel(BodDel.Typ.Zlom, i, 0);
                deleni.Add(bd);
                if (i + 1 < curve.Length)
                {
                    deleni.Last().Profil = curve.GetProfil(i + 1);
                }
            }

            // For each applied load: find the Zlom of its reference point and step past it. Then
            // step past the non-corner entries already there whose T is smaller. The load is
            // inserted before the first entry with an equal or greater T, or before the next Zlom.
            for (int i = 0; i < curve.PocSil; i++)
            {
                int pos = 0;
                // refBod must match the Index of some Zlom entry, otherwise this search runs past
                // the end of the list.
                while (deleni[pos].GetTyp != BodDel.Typ.Zlom || deleni[pos].Index != curve.GetSila(i).refBod)
                {
                    pos += 1;
                }
                pos += 1;
                // pos equals Count only when refBod is the last point. The load is then inserted
                // just before that final Zlom, so the list still ends with a corner.
                if (pos < deleni.Count)
                {
                    while (deleni[pos].GetTyp != BodDel.Typ.Zlom && curve.GetSila(i).tParam > deleni[pos].T)
                    {
                        pos += 1;
                    }


                    deleni.Insert(pos, new BodDel(BodDel.Typ.zatezF, i, curve.GetSila(i).tParam));
                }
                else
                {
                    deleni.Insert(deleni.Count - 1 , new BodDel(BodDel.Typ.zatezF, i, curve.GetSila(i).tParam));
                }
            }

            // Reactions are merged the same way. Their BodDel Index is their position in vazSily,
            // not in the curve's load list.
            for (int i = 0; i < vazSily.Count; i++)
            {
                int pos = 0;
                while (deleni[pos].GetTyp != BodDel.Typ.Zlom || deleni[pos].Index != vazSily[i].refBod)
                {
                    pos += 1;
                }
                pos += 1;
                if (pos < deleni.Count)
                {
                    while (deleni[pos].GetTyp != BodDel.Typ.Zlom && vazSily[i].tParam > deleni[pos].T)
                    {
                        pos += 1;
                    }


                    deleni.Insert(pos, new BodDel(BodDel.Typ.vazbaF, i, vazSily[i].tParam));
                }
                else
                {
                    deleni.Insert(deleni.Count - 1, new BodDel(BodDel.Typ.vazbaF, i, vazSily[i].tParam));
                }
            }

            // Second pass: every entry except the last gets a profile that covers only its own
            // interval. The interval runs from the entry's T (0 for a Zlom) to the next entry's T.
            // It runs to 1 instead when the next entry is a Zlom.
            Profile profTemp = deleni[0].Profil;
            float minT = 0;

            for (int i = 0; i < deleni.Count - 1; i++)
            {
                minT = deleni[i].T;
                // A Zlom starts a new segment. Its profile is read into profTemp before it is
                // overwritten below, and later entries of that segment keep using profTemp.
                if (deleni[i].GetTyp == BodDel.Typ.Zlom)
                {
                    profTemp = deleni[i].Profil;
                    minT = 0;
                }

                
                float deltaA = profTemp.a2 - profTemp.a1;
                float deltaB = profTemp.b2 - profTemp.b1;
                float maxT;
                if (deleni[i + 1].GetTyp == BodDel.Typ.Zlom)
                {
                    maxT = 1;
                }
                else
                {
                    maxT = deleni[i + 1].T;
                }
                // If the next T is smaller than the current one, the interval runs to the end of
                // the segment instead.
                if (maxT < minT)
                {
                    maxT = 1;
                }
                // With Rovnost set, the first dimensions are used at both ends. Otherwise a and b
                // are interpolated linearly and truncated to int. Example: a1 = 10 and a2 = 20
                // over t = 0.25 to 0.5 gives 12 at the start (12.5 truncated) and 15 at the end.
                if (profTemp.Rovnost)
                {
                    deleni[i].Profil = new Profile(profTemp.tvar, (int)(profTemp.a1), (int)(profTemp.b1), profTemp.Rovnost, false, (int)(profTemp.a1), (int)(profTemp.b1));
                }
                else
                {
                    deleni[i].Profil = new Profile(profTemp.tvar, (int)(profTemp.a1 + deltaA * minT), (int)(profTemp.b1 + deltaB * minT), profTemp.Rovnost, false, (int)(profTemp.a1 + deltaA * (maxT)), (int)(profTemp.b1 + deltaB * (maxT)));
                }

            }


        }
        // metoda spočte předpis průběhu pro výpočet na základě jejího seznamu bodů
        public void SpoctiPrubehy()
        {
            // Running state while walking deleni from its start. Fts is the sum of all forces
            // passed so far. The moment on the current interval is MpolyB + MpolyA·s, where s is
            // the distance from last, the most recent load, reaction or corner point.
            Vec3D Fts = new Vec3D(0, 0, 0);
            Vec3D MpolyA = new Vec3D(0, 0, 0);
            Vec3D MpolyB = new Vec3D(0, 0, 0);

            Vec3D last = new Vec3D(0, 0, 0);


            // Baze of the first segment's unit direction. It needs at least two curve points.
            Vec3D temp = new Vec3D(curve.GetDot(0), curve.GetDot(1));
            temp /= temp.Norm();
            Baze baze = new Baze(temp);
            int indexPosuv = 0;
            int indexLom = 0;
            // Values stored at entry i are taken before entry i itself is processed, so they
            // describe the interval that ends at entry i. Paint relies on this when it draws that
            // interval with deleni[i].
            for (int i = 1; i < deleni.Count; i++)
            {
                // uložení do
                deleni[i].FTahSmyk = new Vec3D((Fts.Scalar(baze.eX)), (Fts.Scalar(baze.eY)), (Fts.Scalar(baze.eZ)));
                // Global vectors are projected onto eX, eY and eZ of the current Baze. Paint draws
                // the x component of FTahSmyk as normal force and the x component of the moments
                // as Mk.
                deleni[i].MPolyA = new Vec3D(MpolyA.Scalar(baze.eX), MpolyA.Scalar(baze.eY), MpolyA.Scalar(baze.eZ));
                deleni[i].MPolyB = new Vec3D(MpolyB.Scalar(baze.eX), MpolyB.Scalar(baze.eY), MpolyB.Scalar(baze.eZ));

                // First the moment origin moves to the load's own point: B += delka·A evaluates
                // the old linear moment there. Example: A = 3 and delka = 2 adds 6 to B.
                if (deleni[i].GetTyp == BodDel.Typ.zatezF)
                {
                    float delka = (new Vec3D(last, curve.GetSila(deleni[i].Index).R)).Norm();

                    MpolyB = MpolyB + delka * MpolyA;




                    // A force adds to Fts and changes the slope by its product with eX. A couple
                    // only shifts B, by its value times its direction.
                    if (curve.GetSila(deleni[i].Index).typ == Sila.Typ.F)
                    {
                        Fts = Fts + curve.GetSila(deleni[i].Index).Hodnota * curve.GetSila(deleni[i].Index).Smer;
                        MpolyA = MpolyA - curve.GetSila(deleni[i].Index).Hodnota * curve.GetSila(deleni[i].Index).Smer * baze.eX;
                    }
                    else
                    {
                        MpolyB = MpolyB - curve.GetSila(deleni[i].Index).Hodnota * curve.GetSila(deleni[i].Index).Smer;
                    }

                    // Later distances are measured from this load's point.
                    last = curve.GetSila(deleni[i].Index).R;


                }
                // Reactions go through the same steps, reading vazSily by Index instead of the
                // curve's loads.
                if (deleni[i].GetTyp == BodDel.Typ.vazbaF)
                {
                    float delka = (new Vec3D(last, vazSily[deleni[i].Index].R)).Norm();

                    MpolyB = MpolyB + delka * MpolyA;




                    if (vazSily[deleni[i].Index].typ == Sila.Typ.F)
                    {
                        Fts = Fts + vazSily[deleni[i].Index].Hodnota * vazSily[deleni[i].Index].Smer;
                        MpolyA = MpolyA - vazSily[deleni[i].Index].Hodnota * vazSily[deleni[i].Index].Smer * baze.eX;
                    }
                    else
                    {
                        MpolyB = MpolyB - vazSily[deleni[i].Index].Hodnota * vazSily[deleni[i].Index].Smer;
                    }

                    last = vazSily[deleni[i].Index].R;


                }


                // At a corner the Baze turns to follow the next segment. Fts keeps accumulating
                // unchanged, because it is a global vector and is projected only when stored. The
                // moment polynomial, however, is rebuilt from scratch about the corner point.
                if (deleni[i].GetTyp == BodDel.Typ.Zlom)
                {
                    indexLom += 1;
                    // indexLom counts the corners passed. The last point has no following segment,
                    // so nothing is rebuilt there.
                    if ((indexLom + 1) < curve.Length)
                    {
                        last = curve.GetDot(deleni[i].Index);

                        temp = new Vec3D(curve.GetDot(deleni[i].Index), curve.GetDot(deleni[i].Index + 1));
                        temp /= temp.Norm();
                        baze = new Baze(temp);
                        indexPosuv += 1;

                        MpolyA = new Vec3D(0, 0, 0);
                        MpolyB = new Vec3D(0, 0, 0);

                        // Rebuild step: every load and reaction before this corner contributes its
                        // slope in the new Baze. A force also contributes its moment about the
                        // corner, built from the vector between its point and the corner. A couple
                        // contributes its value times direction.
                        for (int j = 1; j < i; j++)
                        {
                            if (deleni[j].GetTyp == BodDel.Typ.zatezF)
                            {
                                if (curve.GetSila(deleni[j].Index).typ == Sila.Typ.F)
                                {

                                    MpolyA = MpolyA - curve.GetSila(deleni[j].Index).Hodnota * curve.GetSila(deleni[j].Index).Smer * baze.eX;
                                    MpolyB = MpolyB - curve.GetSila(deleni[j].Index).Hodnota * curve.GetSila(deleni[j].Index).Smer * new Vec3D(curve.GetSila(deleni[j].Index).R, curve.GetDot(deleni[i].Index));
                                }
                                else
                                {
                                    MpolyB = MpolyB - curve.GetSila(deleni[j].Index).Hodnota * curve.GetSila(deleni[j].Index).Smer;
                                }
                            }

                            if (deleni[j].GetTyp == BodDel.Typ.vazbaF)
                            {
                                if (vazSily[deleni[j].Index].typ == Sila.Typ.F)
                                {

                                    MpolyA = MpolyA - vazSily[deleni[j].Index].Hodnota * vazSily[deleni[j].Index].Smer * baze.eX;
                                    MpolyB = MpolyB - vazSily[deleni[j].Index].Hodnota * vazSily[deleni[j].Index].Smer * new Vec3D(vazSily[deleni[j].Index].R, curve.GetDot(deleni[i].Index));
                                }
                                else
                                {
                                    MpolyB = MpolyB - vazSily[deleni[j].Index].Hodnota * vazSily[deleni[j].Index].Smer;
                                }
                            }
                        }
                    }
                }
            }
        }


        // metoda vypočítá přepočet na délkové jednotky
        public void NastavMeritka()
        {

            Vec3D lastPoint;


            // The starting maxima act as floors: smaller values never enlarge a scale, and no
            // scale divides by zero.
            float maxFtahSmyk = 100;
            float maxMpoly = 1000;
            float maxNapN = 1;
            float maxSmik = 1;
            float maxWo = 1;

            // Interval lengths are measured from the point of the previous entry, starting with
            // the first one.
            lastPoint = curve.GetDot(deleni[0].Index);

            Profile profTemp = deleni[0].Profil;
            Vec3D stredTemp;
            foreach (BodDel del in deleni)
            {
                switch (del.GetTyp)
                {
                    // The spatial point of each entry: the corner, the load point or the reaction
                    // point.
                    case BodDel.Typ.Zlom: stredTemp = new Vec3D(curve.GetDot(del.Index));
                        break;
                    case BodDel.Typ.zatezF: stredTemp = new Vec3D(curve.GetSila(del.Index).R);
                        break;
                    case BodDel.Typ.vazbaF: stredTemp = new Vec3D(vazSily[del.Index].R);
                        break;
                    default: stredTemp = new Vec3D(0, 0, 0);
                        break;
                }


                Vec3D temp = new Vec3D(lastPoint, stredTemp);
                // Zero-length intervals are skipped, such as the first entry or a load lying
                // exactly on a corner. Every other interval is checked using the values stored for
                // it.
                if (temp.Norm() > 0)
                {
                    float tempFy;
                    float tempFz;

                    // The normal force and the combined magnitude of the two shear components
                    // share one maximum, because Paint draws both with zvSil.
                    tempFy = Math.Abs(del.FTahSmyk.x);


                    if (tempFy > maxFtahSmyk)
                    {
                        maxFtahSmyk = tempFy;
                    }

                    tempFz = (float)Math.Sqrt(del.FTahSmyk.y * del.FTahSmyk.y + del.FTahSmyk.z * del.FTahSmyk.z);

                    if (tempFz > maxFtahSmyk)
                    {
                        maxFtahSmyk = tempFz;
                    }

                    float tempMy;
                    float tempMz;

                    // The moment is checked at both ends of the interval: B at the start and L·A +
                    // B at the end, where L is the interval length. A linear line peaks at an end.
                    // Example: B = 2, A = -4 and L = 5 give -18 at the end, so 18 is compared.
                    tempMy = Math.Abs(del.MPolyB.y);
                    tempMz = Math.Abs(del.MPolyB.z);

                    if (tempMy > maxMpoly)
                    {
                        maxMpoly = tempMy;
                    }
                    if (tempMz > maxMpoly)
                    {
                        maxMpoly = tempMz;
                    }

                    float tempMyKonec = Math.Abs(temp.Norm() * del.MPolyA.y + del.MPolyB.y);
                    float tempMzKonec = Math.Abs(temp.Norm() * del.MPolyA.z + del.MPolyB.z);

                    if (tempMyKonec > maxMpoly)
                    {
                        maxMpoly = tempMyKonec;
                    }
                    if (tempMzKonec > maxMpoly)
                    {
                        maxMpoly = tempMzKonec;
                    }

                    // Stresses divide by section values of profTemp, which is the previous entry's
                    // profile and so belongs to this interval. The first argument of the Calc
                    // methods is the position in the interval, 0 at the start and 1 at the end, as
                    // PaintPrubehNapeti uses it.
                    float tempNapN = Math.Abs(tempFy / profTemp.CalcS(0));
                    if (tempNapN > maxNapN)
                    {
                        maxNapN = tempNapN;
                    }
                    tempNapN = Math.Abs(tempFz / profTemp.CalcSmik(0,2));
                    if (tempNapN > maxSmik)
                    {
                        maxSmik = tempNapN;
                    }
                    tempNapN = Math.Abs(tempFz / profTemp.CalcSmik(0, 3));
                    if (tempNapN > maxSmik)
                    {
                        maxSmik = tempNapN;
                    }
                    tempNapN = Math.Abs(tempFz / profTemp.CalcSmik(1,2));
                    if (tempNapN > maxSmik)
                    {
                        maxSmik = tempNapN;
                    }
                    tempNapN = Math.Abs(tempFz / profTemp.CalcSmik(1,3));
                    if (tempNapN > maxSmik)
                    {
                        maxSmik = tempNapN;
                    }

                    tempNapN = Math.Abs(tempMy / profTemp.CalcWo(0,2));
                    if (tempNapN > maxWo)
                    {
                        maxWo = tempNapN;
                    }
                    tempNapN = Math.Abs(tempMz / profTemp.CalcWo(0,3));
                    if (tempNapN > maxWo)
                    {
                        maxWo = tempNapN;
                    }
                    tempNapN = Math.Abs(tempMyKonec / profTemp.CalcWo(1,2));
                    if (tempNapN > maxWo)
                    {
                        maxWo = tempNapN;
                    }
                    tempNapN = Math.Abs(tempMzKonec / profTemp.CalcWo(1, 3));
                    if (tempNapN > maxWo)
                    {
                        maxWo = tempNapN;
                    }
                    tempNapN = Math.Abs(tempMyKonec / profTemp.CalcWo(0,1));
                    if (tempNapN > maxWo)
                    {
                        maxWo = tempNapN;
                    }
                    tempNapN = Math.Abs(tempMzKonec / profTemp.CalcWo(1,1));
                    if (tempNapN > maxWo)
                    {
                        maxWo = tempNapN;
                    }



                }

                // Carried into the next iteration, where it is the profile of the interval that
                // starts at this entry.
                profTemp = del.Profil;

                lastPoint = new Vec3D(stredTemp);
            }

            // Each scale maps its maximum to 0.3 of a strip height, which is 60% of the way from
            // the axis to the strip edge. Example: size.y = 1200 and nObr = 6 give strips 200
            // high; with maxFtahSmyk = 500, zvSil = 720/6000 = 0.12, so 500 is drawn 60 units from
            // the axis.
            zvSil = size.y * (0.6f) / (2.0f * maxFtahSmyk*nObr);
            zvMom = size.y * (0.6f) / (2.0f * maxMpoly*nObr);

            zvNapN = size.y * (0.6f) / (2.0f * maxNapN*nObr);
            zvNapT = size.y * (0.6f) / (2.0f * maxSmik*nObr);
            zvNapM = size.y * (0.6f) / (2.0f * maxWo*nObr);
        }



        public void Paint()
        {
            Vec3D lastPoint;
            lastPoint = new Vec3D(0, 0, 0);
            Vec3D stredTemp;
            Point point1 = new Point(0, 0);
            Point point2 = new Point(0, 0);



            // Redraws everything from scratch. It needs the reaction values, deleni and the scales
            // from the earlier steps.
            graphic.Clear(SystemColors.ControlLightLight);


            Color tempColor = Color.FromName("Black");
            pen.Color = Color.FromName("Black");
            Sila tempSila = new Sila();
            Vec2D left;
            Vec2D temp;
            left = new Vec2D();
            // Nothing is drawn when there are no division points.
            if (deleni.Count > 0)
            {
                iObr = 0;
                // One pass per strip. iObr picks the quantity to draw and also shifts every
                // coordinate helper into that strip.
                while (iObr < nObr)
                {
                    
                    PaintOsy();

                    // The caption sits at logical (0, half a strip), which the strip mapping
                    // places at the strip's top edge just right of the margin.
                    point1 = Vec2DToPoint(0,(int)(size.y/(nObr*2)));
                    // The smallest stress scale is the reference. Each stress caption shows its
                    // own scale relative to it; for example, zvNapN = 0.2 against a smallest scale
                    // of 0.1 prints 2.0 x.
                    float maxZvet = zvNapM;
                    if(zvNapT < maxZvet)
                    {
                        maxZvet = zvNapT;
                    }
                    if (zvNapN < maxZvet)
                    {
                        maxZvet = zvNapN;
                    }
                    if (soucastJe2D)
                    {


                        // Plane strips 0 to 5 alternate a force or moment with its stress. A strip
                        // index without a case gets no caption.
                        switch (iObr)
                        {
                            case 0: graphic.DrawString("Normálová síla:", font, brush, point1);
                                break;
                            case 1: graphic.DrawString("Normálové napětí(zvětšení: " + String.Format("{0,3:0.0}", zvNapN / maxZvet) + " x):", font, brush, point1);
                                break;
                            case 2: graphic.DrawString("Posouvající síla:", font, brush, point1);
                                break;
                            case 3: graphic.DrawString("Smykové napětí(zvětšení: " + String.Format("{0,3:0.0}", zvNapT / maxZvet) + " x):", font, brush, point1);
                                break;
                            case 4: graphic.DrawString("Ohybový moment:", font, brush, point1);
                                break;
                            case 5: graphic.DrawString("Ohybové napětí(zvětšení: " + String.Format("{0,3:0.0}",zvNapM/maxZvet) + " x):", font, brush, point1);
                                break;


                        }
                        
                    }
                    else
                    {
                        // Space strips 0 to 11 cover normal force, shear in y and z, bending about
                        // y and z, and Mk, each followed by its stress.
                        switch (iObr)
                        {
                            case 0: graphic.DrawString("Normálová síla N:", font, brush, point1);
                                break;
                            case 1: graphic.DrawString("Normálové napětí (zvětšení: " + String.Format("{0,3:0.0}", zvNapN / maxZvet) + " x):", font, brush, point1);
                                break;
                            case 2: graphic.DrawString("Posouvající síla Ty:", font, brush, point1);
                                break;
                            case 3: graphic.DrawString("Smykové napětí ve směru y (zvětšení: " + String.Format("{0,3:0.0}", zvNapT / maxZvet) + " x):", font, brush, point1);
                                break;
                            case 4: graphic.DrawString("Posouvající síla Tz:", font, brush, point1);
                                break;
                            case 5: graphic.DrawString("Smykové napětí ve směru z (zvětšení: " + String.Format("{0,3:0.0}", zvNapT / maxZvet) + " x):", font, brush, point1);
                                break;
                            case 6: graphic.DrawString("Ohybový moment My:", font, brush, point1);
                                break;
                            case 7: graphic.DrawString("Ohybové napětí kolem osy y (zvětšení: " + String.Format("{0,3:0.0}", zvNapM / maxZvet) + " x):", font, brush, point1);
                                break;
                            case 8: graphic.DrawString("Ohybový moment Mz:", font, brush, point1);
                                break;
                            case 9: graphic.DrawString("Ohybové napětí kolem osy z (zvětšení: " + String.Format("{0,3:0.0}", zvNapM / maxZvet) + " x):", font, brush, point1);
                                break;
                            case 10: graphic.DrawString("Kroutící moment Mk:", font, brush, point1);
                                break;
                            case 11: graphic.DrawString("Napětí od krutu (zvětšení: " + String.Format("{0,3:0.0}", zvNapM / maxZvet) + " x):", font, brush, point1);
                                break;
                        }
                    }
                    
                    // Each strip starts at the first curve point, which is marked with a circle 10
                    // pixels wide.
                    lastPoint = curve.GetDot(0);
                    pen.Color = Color.FromName("Black");
                    point1 = Vec3DToPoint(lastPoint);
                    graphic.DrawEllipse(pen, point1.X - 5, point1.Y - 5, 10, 10);

                    int index = 0;

                    {
                        // left is the segment direction in the drawing plane turned by 90° as (-y,
                        // x), and diagram ordinates are offset along it. A segment that projects
                        // to a point gets a zero vector, and its diagram then lies on the beam
                        // line.
                        temp = new Vec3D(curve.GetDot(0), curve.GetDot(1)).ToVec2D(rovina);
                        if (temp.Norm() > 0)
                        {
                            temp /= temp.Norm();
                            left.x = -temp.y;
                            left.y = temp.x;
                        }
                        else
                        {
                            left = new Vec2D(0, 0);
                        }
                    }
                    // Draws the interval from the previous entry to entry i. It uses the values
                    // stored at i and the profile of entry i-1, both of which describe this
                    // interval.
                    for (int i = 1; i < deleni.Count; i++)// vykresluje se 
                    {

                        switch (deleni[i].GetTyp)
                        {
                            case BodDel.Typ.Zlom: stredTemp = new Vec3D(curve.GetDot(deleni[i].Index));
                                break;
                            case BodDel.Typ.zatezF: stredTemp = new Vec3D(curve.GetSila(deleni[i].Index).R);
                                break;
                            case BodDel.Typ.vazbaF: stredTemp = new Vec3D(vazSily[deleni[i].Index].R);
                                break;
                            default: stredTemp = new Vec3D(0, 0, 0);
                                break;
                        }
                        point1 = Vec3DToPoint(lastPoint);
                        point2 = Vec3DToPoint(stredTemp);


                        // paintování do image pomocí Graphic
                        pen.Color = Color.FromName("blue");

                        if (soucastJe2D)
                        {
                            switch (iObr)
                            {
                                case 0: // N
                                    // Force diagrams pass one coefficient, constant over the
                                    // interval. Moment diagrams below pass B and then A, so the
                                    // ordinate is B + A·s along the interval. The plane case uses
                                    // the x and y force components and the z moment component.
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvSil * deleni[i].FTahSmyk.x }, 1, left);
                                    break;
                                case 1: // Nt
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapN * deleni[i].FTahSmyk.x },1, left, deleni[i - 1].Profil, 1,1);
                                    break;
                                case 2: // T
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvSil * deleni[i].FTahSmyk.y }, 1, left);
                                    break;
                                case 3: // Tt
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapT * deleni[i].FTahSmyk.y },1, left, deleni[i - 1].Profil, 2,2);
                                    break;
                                case 4: // M
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvMom * deleni[i].MPolyB.z, zvMom * deleni[i].MPolyA.z }, 2, left);
                                    break;
                                case 5: // Mt
                                    // The last two arguments select the section quantity (1
                                    // normal, 2 shear, 3 bending, 4 Mk) and the axis passed on to
                                    // the profile.
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapM*deleni[i].MPolyB.z,zvNapM*deleni[i].MPolyA.z },2, left, deleni[i - 1].Profil, 3,3);
                                    break;
                            }
                        }
                        else
                        {
                            switch (iObr)
                            {
                                case 0: // N
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvSil * deleni[i].FTahSmyk.x }, 1, left);
                                    break;
                                case 1: // Nt
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapN * deleni[i].FTahSmyk.x }, 1, left, deleni[i - 1].Profil, 1,1);
                                    break;
                                case 2: // Ty
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvSil * deleni[i].FTahSmyk.y }, 1, left);
                                    break;
                                case 3: // Tty
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapT * deleni[i].FTahSmyk.y }, 1, left, deleni[i - 1].Profil, 2, 2);
                                    break;
                                case 4: // Tz
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvSil * deleni[i].FTahSmyk.z }, 1, left);
                                    break;
                                case 5: // Ttz
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapT*deleni[i].FTahSmyk.z }, 1, left, deleni[i-1].Profil, 2,3);
                                    break;
                                case 6: // My
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvMom * deleni[i].MPolyB.y, zvMom * deleni[i].MPolyA.y }, 2, left);
                                    break;
                                case 7: // Mty
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapM * deleni[i].MPolyB.y, zvNapM*deleni[i].MPolyA.y }, 2, left, deleni[i - 1].Profil, 3,2);
                                    break;

                                case 8: // Mz
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvMom * deleni[i].MPolyB.z, zvMom*deleni[i].MPolyA.z }, 2, left);
                                    break;
                                case 9: // Mtz
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapM * deleni[i].MPolyB.z, zvNapM*deleni[i].MPolyA.z}, 2, left, deleni[i - 1].Profil, 3,3);
                                    break;
                                case 10: // Mk
                                    PaintPrubeh(lastPoint, stredTemp, new float[] { zvMom * deleni[i].MPolyB.x, zvMom*deleni[i].MPolyA.x }, 2, left);
                                    break;
                                case 11: // Mtk
                                    PaintPrubehNapeti(lastPoint, stredTemp, new float[] { zvNapM * deleni[i].MPolyB.x, zvNapM*deleni[i].MPolyA.x }, 2, left, deleni[i - 1].Profil, 4,1);
                                    break;
                            }
                        }

                        // The beam is drawn over the diagram in black at three times the pen
                        // width. The width is restored afterwards so other lines are not affected.
                        pen.Color = Color.FromName("Black");
                        float ipen = pen.Width;
                        pen.Width = ipen * 3;
                        graphic.DrawLine(pen, point1, point2);
                        pen.Width = ipen;


                        // After a corner the offset direction switches to the next segment's. The
                        // final corner has no next segment.
                        if (deleni[i].GetTyp == BodDel.Typ.Zlom && (i + 1) < deleni.Count)
                        {
                            index += 1;
                            temp = new Vec3D(curve.GetDot(deleni[i].Index), curve.GetDot(deleni[i].Index + 1)).ToVec2D(rovina);
                            if (temp.Norm() > 0)
                            {
                                temp /= temp.Norm();
                                left.x = -temp.y;
                                left.y = temp.x;
                            }
                            else
                            {
                                left = new Vec2D(0, 0);
                            }
                        }





                        // The end of this interval becomes the start of the next.
                        lastPoint = new Vec3D(stredTemp);
                    }

                    pen.Color = Color.FromName("Black");

                    // paintování osových sil
                    for (int i = 1; i < deleni.Count; i++)// vykresluje se 
                    {
                        // A second pass draws the load symbols in black and the reaction symbols
                        // in red, on top of all diagrams. Corners draw nothing.
                        switch (deleni[i].GetTyp)
                        {
                            case BodDel.Typ.Zlom: stredTemp = new Vec3D(curve.GetDot(deleni[i].Index)); 
                                break;
                            case BodDel.Typ.zatezF: stredTemp = new Vec3D(curve.GetSila(deleni[i].Index).R); tempSila = curve.GetSila(deleni[i].Index); tempColor = Color.FromName("Black");
                                break;
                            case BodDel.Typ.vazbaF: stredTemp = new Vec3D(vazSily[deleni[i].Index].R); tempSila = vazSily[deleni[i].Index]; tempColor = Color.FromName("Red");
                                break;
                            default: stredTemp = new Vec3D(0, 0, 0);
                                break;
                        }
                        point1 = Vec3DToPoint(lastPoint);
                        point2 = Vec3DToPoint(stredTemp);
                        if (deleni[i].GetTyp != BodDel.Typ.Zlom)
                        {
                            PaintSil(tempSila, tempColor);
                        }


                        if (deleni[i].GetTyp == BodDel.Typ.Zlom && (i + 1) < deleni.Count)
                        {
                            index += 1;
                            temp = new Vec3D(curve.GetDot(deleni[i].Index), curve.GetDot(deleni[i].Index + 1)).ToVec2D(rovina);
                            if (temp.Norm() > 0)
                            {
                                temp /= temp.Norm();
                                left.x = -temp.y;
                                left.y = temp.x;
                            }
                            else
                            {
                                left = new Vec2D(0, 0);
                            }
                        }





                        lastPoint = new Vec3D(stredTemp);
                    }
                    // Moves on to the next strip, which also moves all later coordinate mapping
                    // down one strip.
                    iObr ++;
                }
            }
        }
        /// <summary>
        /// Draws the axes of strip iObr: a horizontal axis through the strip centre and a vertical
        /// axis through the logical origin. Each has small ticks and larger labelled ticks.
        /// </summary>
        public void PaintOsy()
        {
            int maxX;
            int maxY;
            // This local int hides the field list of the same name for the whole method.
            int deleni;
            Point point1 = new Point(0, 0);
            Point point2 = new Point(0, 0);

            pen.Color = Color.FromName("Black");
            brush.Color = pen.Color;

            // Aims for about size.x/20 logical units per labelled step.
            int celkoveDelenixy = (int)size.x / 20;

            deleni = 1;
            int tempdeleni = deleni;
            // Searches the 1-2-5 series: tempdeleni tries 2 and then 5 times deleni, and deleni
            // grows by tens until tempdeleni reaches the target. Afterwards deleni = tempdeleni/5
            // is the minor step and tempdeleni is the labelled step. Example: size.x = 1000 gives
            // a target of 50; the search ends with tempdeleni = 50 and deleni = 10.
            while (tempdeleni < celkoveDelenixy)
            {
                tempdeleni = 2 * deleni;
                if (tempdeleni < celkoveDelenixy)
                {
                    tempdeleni = 5 * deleni;
                }
                if (tempdeleni < celkoveDelenixy)
                {
                    deleni = 10 * deleni;
                    tempdeleni = deleni;
                }
            }
            if (deleni > 1)
            {
                deleni = tempdeleni / 5;
            }


            // The axis covers the width right of the origin, rounded down to whole minor steps.
            maxX = (int)(size.x - zero.x);
            int pocetdeleni;
            pocetdeleni = maxX / deleni;


            point1 = Vec2DToPoint(0, 0);
            point2 = Vec2DToPoint(pocetdeleni * deleni, 0);
            graphic.DrawLine(pen, point1, point2);
            point1 = Vec2DToPoint(maxX, 0);
            int i;

            // The axis letter follows rovina: the first projected coordinate. It is placed 50
            // pixels left of the axis end.
            switch (rovina)
            {
                case 1:
                    graphic.DrawString("Y", font, brush, point1.X-50, point1.Y);
                    break;
                case 2:
                    graphic.DrawString("X", font, brush, point1.X - 50, point1.Y);
                    break;
                default:
                    graphic.DrawString("X", font, brush, point1.X - 50, point1.Y);
                    break;
            }

            
            // Minor ticks extend 4 pixels on each side.
            for (i = 1; i < pocetdeleni; i++)
            {
                point1 = Vec2DToPoint(i * deleni, 0);
                point2 = point1;
                point1.Y += 4;
                point2.Y -= 4;

                graphic.DrawLine(pen, point1, point2);
            }
            // Labelled ticks use double pen width, extend 8 pixels on each side and print their
            // value. The width is restored afterwards.
            float pomw = pen.Width;
            pen.Width = pomw * 2;
            int pocdeleni10 = maxX / (tempdeleni);
            for (i = 1; i < pocdeleni10; i++)
            {
                point1 = Vec2DToPoint(i  * tempdeleni, 0);
                point2 = point1;
                point1.Y += 8;
                point2.Y -= 8;

                graphic.DrawLine(pen, point1, point2);
                graphic.DrawString((tempdeleni * (i)).ToString(), font, brush, point1.X, point1.Y - 8);

            }
            pen.Width = pomw;


            // 0y 


            celkoveDelenixy = (int)size.y / (10*nObr);

            // The vertical axis uses the same 1-2-5 search with a target of a tenth of a strip
            // height. It spans half a strip above and below the centre line.
            deleni = 1;
            tempdeleni = deleni;
            while (tempdeleni < celkoveDelenixy)
            {
                tempdeleni = 2 * deleni;
                if (tempdeleni < celkoveDelenixy)
                {
                    tempdeleni = 5 * deleni;
                }
                if (tempdeleni < celkoveDelenixy)
                {
                    deleni = 10 * deleni;
                    tempdeleni = deleni;
                }
            }
            if (deleni > 1)
            {
                deleni = tempdeleni / 5;
            }


            // Half a strip in logical units: the distance from the centre line to the strip edge.
            maxY = (int)(size.y/(nObr*2));
            pocetdeleni = maxY / deleni;

            point1 = Vec2DToPoint(0, - pocetdeleni * deleni);
            point2 = Vec2DToPoint(0, pocetdeleni * deleni);
            graphic.DrawLine(pen, point1, point2);
            point1 = Vec2DToPoint(0, maxY);

            switch(rovina)
            {
                case 1:
                    graphic.DrawString("Z", font, brush, point1.X, point1.Y + 40);
                    break;
                case 2:
                    graphic.DrawString("Z", font, brush, point1.X, point1.Y + 40);
                    break;
                default:
                    graphic.DrawString("Y", font, brush, point1.X, point1.Y + 40);
                    break;
            }
            for (i = -pocetdeleni+1; i < pocetdeleni; i++)
            {
                point1 = Vec2DToPoint(0, i * deleni);
                point2 = point1;
                point1.X += 4;
                point2.X -= 4;

                graphic.DrawLine(pen, point1, point2);
            }
            pomw = pen.Width;
            pen.Width = pomw * 2;
            pocdeleni10 = maxY / (tempdeleni);
            for (i = -pocdeleni10+1; i < pocdeleni10; i++)
            {
                point1 = Vec2DToPoint(0, i * tempdeleni);
                point2 = point1;
                point1.X += 8;
                point2.X -= 8;

                // No tick line is drawn at 0, where it would lie on the horizontal axis; the 0
                // label is still printed.
                if (i != 0)
                {
                    graphic.DrawLine(pen, point1, point2);
                }
                graphic.DrawString((tempdeleni * (i)).ToString(), font, brush, point1.X - 50, point1.Y - 10);

            }
            pen.Width = pomw;
        }
        /// <summary>
        /// Draws one load or reaction symbol at its point R in the given colour: an arrow for F and
        /// a hooked stroke for Mo and Mk. Other types draw nothing.
        /// </summary>
        public void PaintSil(Sila sila, Color inColor)
        {
            Point A = new Point(0, 0);
            Point B = new Point(0, 0);
            Point C = new Point(0, 0);
            Point D = new Point(0, 0);

            pen.Color = inColor;
            brush.Color = inColor;
            Vec3D baze;
            Vec3D baze2;
            Vec3D baze3;
            Vec2D smerek, smerek2;
            float delkaA;

            Vec3D baze4;
            Vec2D smerP, kolk;
            float delkaB;


            switch (sila.typ)
            {
                case Sila.Typ.F:
                    A = Vec3DToPoint(sila.R);

                    Vec3D smer = sila.Smer;

                    baze = smer.Kolmy(rovina);

                    // Tail point: the arrow is zvyrazneniSil·Hodnota long, which is 0.4 horizontal
                    // pixels per unit; for example, 100 draws about 40 pixels.
                    B = Vec3DToPoint(sila.R - (zvyrazneniSil * sila.Hodnota) * sila.Smer);

                    // The barbs are placed on the same side as the tail, offset sideways along
                    // Kolmy(rovina) of Smer. The arrow therefore always ends at R, pointing along
                    // Smer for positive values and against it for negative ones.
                    if (sila.Hodnota > 0)
                    {
                        C = Vec3DToPoint(sila.R + 15 * zvyrazneniSil * baze - 25 * zvyrazneniSil * sila.Smer);
                        D = Vec3DToPoint(sila.R - 15 * zvyrazneniSil * baze - 25 * zvyrazneniSil * sila.Smer);
                    }
                    else
                    {
                        C = Vec3DToPoint(sila.R + 15 * zvyrazneniSil * baze + 25 * zvyrazneniSil * sila.Smer);
                        D = Vec3DToPoint(sila.R - 15 * zvyrazneniSil * baze + 25 * zvyrazneniSil * sila.Smer);
                    }
                    graphic.DrawLine(pen, A, B);
                    graphic.DrawLine(pen, A, C);
                    graphic.DrawLine(pen, A, D);
                    graphic.DrawString(sila.Name, font, brush, B.X, B.Y);

                    break;
                case Sila.Typ.Mo: // nástřel normály a kolmice
                    // The symbol is laid out using the segment that starts at refBod. At the last
                    // point, or when that segment projects to a point, the plane's first axis is
                    // used instead.
                    if (sila.refBod + 1 < curve.Length)
                    {
                        baze2 = new Vec3D(curve.GetDot(sila.refBod), curve.GetDot(sila.refBod + 1));
                        Vec2D temp = baze2.ToVec2D(rovina);
                        if (temp.Norm() == 0)
                        {
                            baze2 = new Vec3D(new Vec2D(1, 0).ToVec3D(rovina));
                        }
                        else
                        {
                            baze2 /= baze2.Norm();
                        }
                    }
                    else
                    {
                        baze2 = new Vec3D(new Vec2D(1, 0).ToVec3D(rovina));
                    }

                    // The stroke runs along the product of the couple direction and the segment
                    // direction, projected to the plane. If that projection is zero, nothing is
                    // drawn.
                    baze3 = new Vec3D(sila.Smer * baze2);
                    smerek = new Vec2D(baze3.ToVec2D(rovina));

                    if (smerek.Norm() > 0)
                    {
                        // The sign of the value flips the stroke. Its half length 2·delkaA equals
                        // √|value| times zvyrazneniSil; for example, 100 gives delkaA = 5 and a
                        // half length of 10·zvyrazneniSil.
                        smerek = Math.Sign(sila.Hodnota) * zvyrazneniSil * smerek / smerek.Norm();
                        smerek2 = new Vec2D(baze2.ToVec2D(rovina));
                        smerek2 = zvyrazneniSil * smerek2 / smerek2.Norm();

                           
                        delkaA = (float)Math.Sqrt(Math.Abs(sila.Hodnota)) / 2;
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) + (2 * delkaA) * smerek);
                        B = Vec2DToPoint(sila.R.ToVec2D(rovina) - (2 * delkaA) * smerek);

                        graphic.DrawLine(pen, A, B);
                        graphic.DrawString(sila.Name, font, brush, B.X, B.Y);
                        
                        // Each end gets a hook bent along the segment, in opposite directions at
                        // the two ends, plus two short lines forming a head.
                        C = Vec2DToPoint(sila.R.ToVec2D(rovina) + (2 * delkaA) * smerek - delkaA*smerek2);
                        graphic.DrawLine(pen, A, C);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) + (2 * delkaA + 15) * smerek - (delkaA - 25) * smerek2);
                        graphic.DrawLine(pen, C, A);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) + (2 * delkaA - 15) * smerek - (delkaA - 25) * smerek2);
                        graphic.DrawLine(pen, C, A);
                        
                        C = Vec2DToPoint(sila.R.ToVec2D(rovina) - (2 * delkaA) * smerek + delkaA * smerek2);
                        graphic.DrawLine(pen, B, C);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) - (2 * delkaA - 15) * smerek + (delkaA - 25) * smerek2);
                        graphic.DrawLine(pen, C, A);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) - (2 * delkaA + 15) * smerek + (delkaA - 25) * smerek2);
                        graphic.DrawLine(pen, C, A);
                    }

                    break;
                // For Mk the stroke runs along Smer's projection turned by 90°, with the side
                // chosen by the value's sign. Nothing is drawn if Smer projects to a point.
                case Sila.Typ.Mk: // nástřel kolmice na použití
                    baze4 = new Vec3D(sila.Smer);
                    smerP = new Vec2D(baze4.ToVec2D(rovina));

                    if (smerP.Norm() > 0)
                    {
                        smerP = zvyrazneniSil * smerP / smerP.Norm();
                        kolk = Math.Sign(sila.Hodnota) * new Vec2D(-smerP.y, smerP.x);
                        

                        delkaB = (float)Math.Sqrt(Math.Abs(sila.Hodnota)) / 2 ;
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) + 2* delkaB * kolk);
                        B = Vec2DToPoint(sila.R.ToVec2D(rovina) - 2* delkaB * kolk);

                        graphic.DrawLine(pen, A, B);
                        graphic.DrawString(sila.Name, font, brush, B.X, B.Y);
                        C = Vec2DToPoint(sila.R.ToVec2D(rovina) + delkaB * kolk - delkaB * smerP);
                        graphic.DrawLine(pen, A, C);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) + (delkaB + 27.5f) * kolk - (delkaB - 7.5f) * smerP);
                        graphic.DrawLine(pen, C, A);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) + (delkaB + 7.5f) * kolk - (delkaB - 27.5f) * smerP);
                        graphic.DrawLine(pen, C, A);

                        C = Vec2DToPoint(sila.R.ToVec2D(rovina) - delkaB * kolk + delkaB * smerP);
                        graphic.DrawLine(pen, B, C);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) - (delkaB + 27.5f) * kolk + (delkaB - 7.5f) * smerP);
                        graphic.DrawLine(pen, C, A);
                        A = Vec2DToPoint(sila.R.ToVec2D(rovina) - (delkaB + 7.5f) * kolk + (delkaB - 27.5f) * smerP);
                        graphic.DrawLine(pen, C, A);
                    }
                    break;


            }}

        
        
        /// <summary>
        /// Draws a diagram over the segment from vecA to vecB as hatch lines offset along
        /// kolmiSmer. The ordinate is poly[0] + poly[1]·s + … using st coefficients, where s is the
        /// distance from vecA.
        /// </summary>
        public void PaintPrubeh(Vec3D vecA, Vec3D vecB, float[] poly, int st, Vec2D kolmiSmer)
        {
            float temp;
            float temp2;

            Vec3D baze = new Vec3D(vecA, vecB);

            Point A = Vec3DToPoint(vecA);
            Point B = Vec3DToPoint(vecB);
            Point prevPoint = new Point();

            float delkaLinky = (float)(Math.Sqrt(((A.X - B.X) * (A.X - B.X) + (A.Y - B.Y) * (A.Y - B.Y))));

            // About one hatch line per 5 pixels: pocetV = length/5 + 1 and j runs from 0 to
            // pocetV, so 52 pixels give pocetV = 11 and 12 lines. j is a float, so j/pocetV is a
            // true fraction rather than integer division.
            int pocetV = (int)(delkaLinky / 5) + 1;
            for (float j = 0; j < pocetV + 1; j++)
            {

                temp = poly[0];
                temp2 = 1;

                // temp2 builds successive powers of s, one for each coefficient from 1 to st-1.
                if (st > 1)
                {
                    for (int i = 1; i < st; i++)
                    {
                        
                        temp2 *= j / (pocetV) * baze.Norm();
                        temp = temp + poly[i] * temp2;
                    }
                }

                A = Vec3DToPoint(j / (pocetV) * baze + vecA);
                // The tip is the point on the beam moved by the ordinate along kolmiSmer.
                B = Vec2DToPoint((j / (pocetV) * baze + vecA).ToVec2D(rovina) + temp * kolmiSmer);

                graphic.DrawLine(pen, A, B);
                if (j == 0)
                {
                    // Only the first tip is kept. The closing line joins it to the last tip, which
                    // is exact for the constant and linear diagrams that Paint passes.
                    prevPoint = Vec2DToPoint((j / (pocetV) * baze + vecA).ToVec2D(rovina) + temp * kolmiSmer);
                }
            }
            graphic.DrawLine(pen, prevPoint, B);
            

        }

        /// <summary>
        /// Same sampling as PaintPrubeh, but two polynomials are evaluated together and the
        /// ordinate is their length √(p1² + p2²), so it is never negative.
        /// </summary>
        public void PaintPrubehSd(Vec3D vecA, Vec3D vecB, float[] poly1, float[] poly2, int st, Vec2D kolmiSmer)
        {
            float temp;
            float temp2;
            float temp3;

            Vec3D baze = new Vec3D(vecA, vecB);

            Point A = Vec3DToPoint(vecA);
            Point B = Vec3DToPoint(vecB);
            Point prevPoint = new Point();

            float delkaLinky = (float)(Math.Sqrt(((A.X - B.X) * (A.X - B.X) + (A.Y - B.Y) * (A.Y - B.Y))));

            int pocetV = (int)(delkaLinky / 5) + 1;
            for (float j = 0; j < pocetV + 1; j++)
            {

                temp = poly1[0];
                temp2 = poly2[0];
                temp3 = 1;

                if (st > 1)
                {
                    for (int i = 1; i < st; i++)
                    {
                        temp3 *= j / (pocetV) * baze.Norm();
                        temp = temp + poly1[i] * temp3;
                        temp2 = temp2 + poly2[i] * temp3;
                    }
                }
                temp3 = (float)Math.Sqrt(Math.Pow(temp, 2) + Math.Pow(temp2, 2));

                A = Vec3DToPoint(j / (pocetV) * baze + vecA);
                B = Vec2DToPoint((j / (pocetV) * baze + vecA).ToVec2D(rovina) + temp3 * kolmiSmer);

                graphic.DrawLine(pen, A, B);
                if (j == 0)
                {
                    prevPoint = Vec2DToPoint((j / (pocetV) * baze + vecA).ToVec2D(rovina) + temp3 * kolmiSmer);
                }
            }
            graphic.DrawLine(pen, prevPoint, B);
        }

        /// <summary>
        /// Like PaintPrubeh, but each ordinate is divided by a section value of prof at the
        /// fraction t = j/pocetV of the interval. typNapeti selects the value: 1 CalcS, 2 CalcSmik,
        /// 3 CalcWo, 4 CalcWk, with prubehVOse as the second argument. Any other typNapeti leaves
        /// the ordinate undivided.
        /// </summary>
        public void PaintPrubehNapeti(Vec3D vecA, Vec3D vecB, float[] poly, int st, Vec2D kolmiSmer, Profile prof, int typNapeti, int prubehVOse)
        {
            float temp;
            float temp2;

            Vec3D baze = new Vec3D(vecA, vecB);

            Point A = Vec3DToPoint(vecA);
            Point B = Vec3DToPoint(vecB);
            Point prevPoint = new Point();

            float delkaLinky = (float)(Math.Sqrt(((A.X - B.X) * (A.X - B.X) + (A.Y - B.Y) * (A.Y - B.Y))));

            int pocetV = (int)(delkaLinky / 5) + 1;
            for (float j = 0; j < pocetV + 1; j++)
            {

                temp = poly[0];
                temp2 = 1;

                if (st > 1)
                {
                    for (int i = 1; i < st; i++)
                    {
                        temp2 *= j / (pocetV) * baze.Norm();
                        temp = temp + poly[i] * temp2;
                    }
                }
                switch (typNapeti)
                {
                    case 1://N
                        temp = temp / prof.CalcS(j / pocetV);
                        break;
                    case 2://T
                        temp = temp / prof.CalcSmik(j / pocetV, prubehVOse);
                        break;
                    case 3://Mo
                        temp = temp / prof.CalcWo(j / pocetV, prubehVOse);
                        break;
                    case 4://Mk
                        temp = temp / prof.CalcWk(j / pocetV, prubehVOse);
                        break;
                }

                A = Vec3DToPoint(j / (pocetV) * baze + vecA);
                B = Vec2DToPoint((j / (pocetV) * baze + vecA).ToVec2D(rovina) + temp * kolmiSmer);

                graphic.DrawLine(pen, A, B);
                // A varying section makes the stress curve non-linear, so consecutive tips are
                // joined into a polyline instead of one closing line.
                if (j != 0)
                {
                    graphic.DrawLine(pen, prevPoint, B);
                }
                prevPoint = new Point(B.X, B.Y);
            }
        }
        /// <summary>
        /// Solves A·x = b of size n by Gaussian elimination with partial pivoting, followed by back
        /// substitution. A and b are changed in place. A zero pivot produces Infinity or NaN in
        /// float arithmetic rather than an exception.
        /// </summary>
        public float[] GEM(float[,] A, float[] b, int n) // funkce provádějící Gaussovu eliminační metodu 
        {
            float[] res = new float[n];

            float pomr;
            int index;
            for (int k = 0; k < n - 1; k++)
            {
                pomr = 0;
                index = 0;
                // Pivot: the row from k downward with the largest |A[j,k]|. The k == j test makes
                // row k the first candidate.
                for (int j = k; j < n; j++)
                {
                    if (k == j || pomr < Math.Abs(A[j, k]))
                    {
                        index = j;
                        pomr = Math.Abs(A[j, k]);
                    }
                }
                //prohození řádků
                for (int j = k; j < n; j++)
                {
                    // Both rows are already zero left of column k, so swapping from column k
                    // onward is enough. b is swapped along with them.
                    pomr = A[k, j];
                    A[k, j] = A[index, j];
                    A[index, j] = pomr;
                }
                pomr = b[k];
                b[k] = b[index];
                b[index] = pomr;


                //Úprava postupu

                for (int i = k + 1; i < n; i++)
                {

                    // Eliminates column k below the pivot. The eliminated entry is set to zero
                    // directly instead of being computed.
                    pomr = A[i, k] / A[k, k];

                    for (int j = k + 1; j < n; j++)

                        A[i, j] = A[i, j] - pomr * A[k, j];

                    A[i, k] = 0;

                    b[i] = b[i] - pomr * b[k];
                }

            }

            // Back substitution runs from the last row upward. With n = 1 the elimination loop is
            // skipped and only this division happens.
            res[n - 1] = b[n - 1] / A[n - 1, n - 1];
            for (int m = n - 2; m >= 0; m--)
            {
                res[m] = b[m];

                for (int j = m + 1; j < n; j++)
                {

                    res[m] = res[m] - A[m, j] * res[j];
                }

                res[m] = res[m] / A[m, m];
            }
            return res;
        }
    }

}
