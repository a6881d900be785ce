/*
 * Draws a curve as a shaded solid with GDI+. The segment between each pair of consecutive curve
 * points is swept with its profile, cut at the joints, and closed by a bend or a flat cap, all
 * broken into four-corner Element patches. Paint collects the patches for the whole curve, sorts
 * them by depth with ElementComparer, then fills and outlines them, so hiding depends only on that
 * drawing order. The constructor turns the curve into view coordinates once; Paint works in those
 * coordinates and projects by dropping z.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ClassLibraryStatika
{
    public class Graf3D : IDisposable
    {
        /// <summary>
        /// winSize is the drawing area in pixels and size the extent in curve units it shows; zero
        /// shifts the origin and rovina picks the two coordinates Vec3DToPoint keeps.
        /// </summary>
        Vec2D winSize;
        Vec2D size;
        /// <summary>
        /// Copy of the frame the curve is turned into; Paint also passes it to Baze for the
        /// fallback axis.
        /// </summary>
        Baze view;
        Vec2D zero;
        int rovina;

        /// <summary>
        /// Private copy of the input curve in view coordinates, built by the constructor.
        /// </summary>
        Curve curve;
        bool soucastJe2D;

        Graphics graphic;
        Pen pen = new Pen(Color.Empty);
        Font font = new Font("Arial", 16);
        SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// Places the origin at 6% of the width and half the height of size. The first curve point
        /// stays where it is, and each later point is turned about it. GetDot(i) − GetDot(0) is
        /// taken into view coordinates with / view, then GetDot(0) is added back.
        /// </summary>
        public Graf3D(Vec2D inWinSize, Vec2D inSize, Baze inView, Graphics ingraphic,Curve inCurve,bool inSoucastJe2D)
        {
            winSize = inWinSize;
            rovina = 3;
            size = inSize;
            zero = new Vec2D(0.06F * size.x, size.y / 2);
            graphic = ingraphic;
            view = new Baze(inView);
            soucastJe2D = inSoucastJe2D;
            curve = new Curve(soucastJe2D);

            // posuv is minus the first point, so adding it makes a point relative to the first.
            Vec3D posuv = new Vec3D(-1 * inCurve.GetDot(0));
            curve.PosunBod(0, -1 * posuv);
            for (int i = 1; i < inCurve.Length; i++)
            {
                Vec3D vec = inCurve.GetDot(i)+ posuv;
                // Profiles are carried over with their points.
                curve.AddSegmentCopy(vec / view - posuv, inCurve.GetProfil(i));
            }
        }

        /// <summary>
        /// Rebuilds the whole patch list on every call, keeping nothing between calls. For each
        /// segment it makes body quads clipped at the two joint planes, then a start and an end
        /// closure (a bend sweep or a flat cap). Finally it paints every patch from back to front.
        /// </summary>
        public void Paint()
        {
            int i;
            Point sour = new Point(0, 0);
            Point cil = new Point(0, 0);
            graphic.Clear(SystemColors.ControlLightLight);

            pen.Color = Color.FromArgb(0, 0, 0);
            // Reference lines from the origin along x and y, 50 units long.
            sour = Vec3DToPoint(new Vec3D(0, 0, 0));
            cil = Vec3DToPoint(new Vec3D(50, 0, 0));
            graphic.DrawLine(pen, sour, cil);
            cil = Vec3DToPoint(new Vec3D(0, 50, 0));
            graphic.DrawLine(pen, sour, cil);
            cil = Vec3DToPoint(new Vec3D(50, 0, 0));
            graphic.DrawLine(pen, sour, cil);

            if(curve.Length > 0)
            {
                List<Element> elements = new List<Element>();
                // sumB is the start of the current segment and B its end; sumB moves on to B at
                // the end of each pass.
                Vec3D sumB = curve.GetDot(0);

                for (i = 1; i < curve.Length; i++)
                {
                    Vec3D B = curve.GetDot(i);
                    Profile prf = new Profile(curve.GetProfil(i));
                    // bazeVek has its x axis along the segment, so in its coordinates the segment
                    // runs from the origin to vb = (segDelka,0,0). Profile points are carried to
                    // the curve by bazeVek * v + sumB.
                    Vec3D seg = new Vec3D(sumB, B);
                    float segDelka = seg.Norm();
                    Baze bazeVek = new Baze(seg,view);
                    Vec3D vb = new Vec3D(segDelka,0,0);
                    Vec3D ebk, ebk0;
                    // ebk is the normal of the cutting plane through the segment start, pointing
                    // away from the segment. It is −x on the first segment. Otherwise it is the
                    // normalised sum of −x and the unit direction to the previous point: a
                    // straight joint gives ebk0 = (−1,0,0), so ebk stays −x, while a bend tilts it
                    // halfway towards the previous segment.
                    if (i == 1)
                    {
                        ebk = new Vec3D(-1, 0, 0);
                        ebk0 = new Vec3D(-1, 0, 0);
                    }
                    else
                    {
                        ebk0 = new Vec3D(sumB, curve.GetDot(i - 2)) / bazeVek;
                        ebk0 /= ebk0.Norm();
                        ebk = new Vec3D(-1/vb.Norm()*vb + ebk0);
                        ebk /= ebk.Norm();
                    }
                    Vec3D  ekb,ekbv; 
                    // ekbv is the matching normal for the plane through B: +x on the last segment,
                    // otherwise the normalised sum of +x and the unit direction to the next point.
                    if (i + 1 == curve.Length)
                    {
                        
                        ekbv = new Vec3D(1, 0, 0);
                        ekb = new Vec3D(1, 0, 0);
                    }
                    else
                    {   
                        ekb = new Vec3D(B, curve.GetDot(i + 1)) / bazeVek;
                        ekb /= ekb.Norm();
                        ekbv = new Vec3D(vb/vb.Norm() + ekb);
                        ekbv /= ekbv.Norm();
                    }

                    // One body step per 10 units plus one, so a segment of 25 units gets 3 steps.
                    int O = (int) (segDelka / 10) + 1;
                    for (int j = 0; j < O; j++)
                    {
                        int p = prf.GetDeleni(3);
                        for (int k = 0; k < p; k++)
                        {
                            // V1 and V4 lie on ring j, V2 and V3 on ring j+1, at profile steps k
                            // and k+1; the code below treats their x as the position along the
                            // segment.
                            Vec3D V1 = new Vec3D(prf.GetBod(j,O,segDelka,k,p));
                            Vec3D V2 = new Vec3D(prf.GetBod(j+1, O, segDelka, k, p));
                            Vec3D V3 = new Vec3D(prf.GetBod(j + 1, O, segDelka, k + 1, p));
                            Vec3D V4 = new Vec3D(prf.GetBod(j, O, segDelka, k + 1, p));

                            // Once koncove is set, the body quad is not added.
                            bool koncove = false;
                            float zz;
                            // Start cut: the quad is kept only while its far edge V2–V3 is on the
                            // segment side of the start plane. If the near edge V1–V4 lies behind
                            // the plane, those points slide along x onto it, because subtracting
                            // (V·ebk)/ebk.x from x makes V·ebk zero.
                            if(V2.Scalar(ebk) < 0.001f && V3.Scalar(ebk) < 0.001f)
                            {

                                if (V1.Scalar(ebk) > 0 || V4.Scalar(ebk) > 0)
                                {
                                    V1.x = V1.x - V1.Scalar(ebk) / ebk.x;
                                    V4.x = V4.x - V4.Scalar(ebk) / ebk.x;
                                    // On a tilted plane the slide can push x below 0. Vreza is
                                    // then the point on V1–V4 with x = 0; the weights
                                    // V4.x/(V4.x−V1.x) and V1.x/(V1.x−V4.x) add to 1 and give x =
                                    // 0. The negative x is clamped to 0, an extra patch (Vreza,
                                    // V3, V3, V4) is added, and V4 becomes Vreza.
                                    if (V1.x < 0 || V4.x < 0)
                                    {
                                        Vec3D Vreza = new Vec3D(V4.x / (V4.x - V1.x) * V1 + V1.x / (V1.x - V4.x) * V4); 
                                        if (V1.x < 0)
                                        {
                                            V1.x = 0;
                                        }
                                        if (V4.x < 0)
                                        {
                                            V4.x = 0;
                                        }
                                        zz = -((bazeVek * Vreza).z + (bazeVek * V3).z) / 2 - sumB.z;
                                        elements.Add(new Element(bazeVek * Vreza + sumB, bazeVek * V3 + sumB, bazeVek * V3 + sumB, bazeVek * V4 + sumB, zz));
                                        V4 = Vreza;
                                    }
                                    // Triangle, written with a repeated corner, from the clipped
                                    // near edge to sumB; it fills the cut face at the start.
                                    zz = -sumB.z;
                                    elements.Add(new Element(bazeVek * V4 + sumB, sumB, sumB, bazeVek * V1 + sumB, zz));
                                }
                            }
                            else
                            {
                                koncove = true;
                            }
                            // End cut mirrors the start cut, using ekbv and the point vb. The quad
                            // is kept only while V1 and V4 are not beyond the end plane. V2 and V3
                            // beyond it slide onto it, x past segDelka is clamped after Vreza is
                            // taken at x = segDelka, and a triangle to B fills the cut face.
                            if (new Vec3D(V1-vb).Scalar(ekbv) < 0.001f)
                            {
                                if (new Vec3D(V4 - vb).Scalar(ekbv) < 0.001f)
                                {
                                    if(new Vec3D(V2 - vb).Scalar(ekbv) > 0 || new Vec3D(V3 - vb).Scalar(ekbv) > 0)
                                    {
                                        V2.x = V2.x - new Vec3D(V2 - vb).Scalar(ekbv) / ekbv.x;
                                        V3.x = V3.x - new Vec3D(V3 - vb).Scalar(ekbv) / ekbv.x;
                                        if (V2.x > segDelka || V3.x > segDelka)
                                        {
                                            Vec3D Vreza = new Vec3D((V3.x - segDelka) / (V3.x - V2.x) * V2 + (segDelka - V2.x) / (V3.x - V2.x) * V3);
                                            if (V2.x > segDelka)
                                            {
                                                V2.x = segDelka;
                                            }
                                            if (V3.x > segDelka)
                                            {
                                                V3.x = segDelka;
                                            }
                                            zz = -((bazeVek * Vreza).z + (bazeVek * V4).z) / 2 - sumB.z;
                                            elements.Add(new Element(bazeVek * Vreza + sumB, bazeVek * V3 + sumB, bazeVek * V3 + sumB, bazeVek * V4 + sumB, zz));
                                            V3 = Vreza;
                                        }
                                        zz = -B.z;
                                        elements.Add(new Element(bazeVek * V2 + sumB, B, B, bazeVek * V3 + sumB, zz));
                                    }
                                }
                                else
                                {
                                    koncove = true;
                                }
                            }
                            else
                            {
                                koncove = true;
                            }
                            // Surviving quads go from bazeVek coordinates to curve coordinates;
                            // their sort key is minus the mean z of the diagonal V1–V3.
                            if (!koncove)
                            {
                                V1 = bazeVek * V1 + sumB;
                                V2 = bazeVek * V2 + sumB;
                                V3 = bazeVek * V3 + sumB;
                                V4 = bazeVek * V4 + sumB;
                                float z = -(V1.z + V3.z) / 2;

                                elements.Add(new Element(V1, V2, V3, V4, z));
                            }
                        }
                    }
                   
                    // Start closure. kolmo is perpendicular to the segment and to the direction to
                    // the previous point, i.e. normal to the plane of the bend. It is near zero on
                    // the first segment (ebk0 = −x) and whenever the previous segment is in line,
                    // and then the flat cap below is used instead.
                    Vec3D kolmo = new Vec3D(-1*vb * ebk0);
                    if (kolmo.Norm() > 0.001f)
                    {
                        kolmo /= kolmo.Norm();

                        // Uhelp is the angle between −x and the direction to the previous point: 0
                        // for a straight joint, π/2 for a right-angle bend. The previous segment's
                        // end closure computes the same angle at this joint, and each side sweeps
                        // half of it.
                        float Uhelp = (float)System.Math.Acos(-vb.Scalar(ebk0) / vb.Norm());
                        int pL = prf.GetDeleniKoleno(10, Uhelp, true);
                        // bazeku has x along the segment and y along the bend normal in curve
                        // coordinates. koncovaBaze is the same frame in bazeVek coordinates; its z
                        // tells on which side of the plane through the axis and kolmo a profile
                        // point lies.
                        Baze bazeku = new Baze(bazeVek.eX, bazeVek * kolmo);
                        Baze bazeku0 = new Baze(bazeku);

                        Baze koncovaBaze = new Baze(new Vec3D(1, 0, 0), kolmo);
                        // Each step turns a copy of bazeku about its y axis by U =
                        // (j+1)·Uhelp/(2·pL), so after pL steps the sweep reaches Uhelp/2. bazeku0
                        // trails one step behind, and each strip joins the profile at the previous
                        // and current angle. With Uhelp = π/2 and pL = 3, the angles are π/12, π/6
                        // and π/4.
                        for (int j = 0; j < pL; j++)
                        {
                            float U = (j + 1) * Uhelp / (2 * pL);
                            Baze bazekuO = new Baze(bazeku);
                            bazekuO.Rotace(2, U);
                            int p = prf.GetDeleni(3);
                            for (int k = 0; k < p; k++)
                            {
                                bool koncove = false;
                                Vec3D V1 = new Vec3D(prf.GetBod(0, 1, 1, k, p));
                                Vec3D V2 = new Vec3D(prf.GetBod(0, 1, 1, k + 1, p));
                                V1 /= koncovaBaze;
                                V2 /= koncovaBaze;
                                // Only the part of the profile with negative z in that frame is
                                // swept. An edge with both ends at z ≥ 0 is skipped, and an edge
                                // crossing z = 0 has its positive end put on z = 0.
                                if (V1.z >= 0 && V2.z >= 0)
                                {
                                    koncove = true;
                                }
                                if (V1.z > 0 && V2.z < 0)
                                {
                                    V1.z = 0;
                                }
                                if (V1.z < 0 && V2.z > 0)
                                {
                                    V2.z = 0;
                                }
                                Vec3D V3 = new Vec3D(bazekuO * V1);
                                Vec3D V4 = new Vec3D(bazekuO * V2);
                                V1 = bazeku0 * V1;
                                V2 = bazeku0 * V2;
                                V3 += sumB;
                                V1 += sumB;
                                V2 += sumB;
                                V4 += sumB;
                                if (!koncove)
                                {
                                    float z = -(V3.z + V2.z) / 2;
                                    elements.Add(new Element(V3, V1, V2, V4, z));
                                    // After the last step, a triangle to sumB fills the swept end
                                    // face.
                                    if (j + 1 == pL)
                                    {
                                         z = -sumB.z;
                                        elements.Add(new Element(V4, sumB, sumB, V3,  z));
                                    }
                                }
                            }
                            // The next strip starts where this one ended.
                            bazeku0 = new Baze(bazekuO);
                        }

                    }
                    else
                    {
                        // Flat start cap: a fan of triangles from the ring at j = 0 to sumB.
                        int p = prf.GetDeleni(3);
                        for (int k = 0; k < p; k++)
                        {
                            Vec3D V1 = new Vec3D(prf.GetBod(0, 1, segDelka, k, p));
                            Vec3D V2 = new Vec3D(prf.GetBod(0, 1, segDelka, k + 1, p));
                            V1 = bazeVek * V1 + sumB;
                            V2 = bazeVek * V2 + sumB;
                            float z = -sumB.z;
                            elements.Add(new Element(V2, sumB, sumB, V1, z));
                        }
                    }

                    // End closure, mirroring the start about B. ekru is the bend normal, Uhelp the
                    // angle between +x and the direction to the next point, and only profile
                    // points with positive z in koncovaBaze are swept. The last segment (ekb = +x)
                    // and an in-line next segment get the flat cap instead.
                    Vec3D ekru = new Vec3D(vb * ekb);
                    if (ekru.Norm() > 0.001f)
                    {
                        ekru /= ekru.Norm();

                        float Uhelp = (float)System.Math.Acos(vb.Scalar(ekb) / vb.Norm());
                        int pL = prf.GetDeleniKoleno(10, Uhelp, false);
                        Baze bazeku = new Baze(bazeVek.eX, bazeVek * ekru);
                        Baze bazeku0 = new Baze(bazeku);

                        Baze koncovaBaze = new Baze(new Vec3D(1, 0, 0), ekru);
                        for (int j = 0; j < pL; j++)
                        {
                            float U = (j + 1) * Uhelp / (2 * pL);
                            Baze bazekuO = new Baze(bazeku);
                            bazekuO.Rotace(2, U);
                            int p = prf.GetDeleni(3);
                            for (int k = 0; k < p; k++)
                            {
                                bool koncove = false;
                                Vec3D V1 = new Vec3D(prf.GetBod(1, 1, 0, k, p));
                                Vec3D V2 = new Vec3D(prf.GetBod(1, 1, 0, k + 1, p));
                                V1 /= koncovaBaze;
                                V2 /= koncovaBaze;
                                if (V1.z <= 0 && V2.z <= 0)
                                {
                                    koncove = true;
                                }
                                if (V1.z < 0 && V2.z > 0)
                                {
                                    V1.z = 0;
                                }
                                if (V1.z > 0 && V2.z < 0)
                                {
                                    V2.z = 0;
                                }
                                Vec3D V3 = new Vec3D(bazekuO * V1);
                                Vec3D V4 = new Vec3D(bazekuO * V2);
                                V1 = bazeku0 * V1;
                                V2 = bazeku0 * V2;
                                V1 += B;
                                V3 += B;
                                V4 += B;
                                V2 += B;
                                if (!koncove)
                                {
                                    float z = -(V1.z + V4.z) / 2;
                                    elements.Add(new Element( V1, V3, V4,V2,  z));
                                    if (j + 1 == pL)
                                    {
                                       z = -B.z;
                                         elements.Add(new Element( V3, B, B, V4, z));
                                    }
                                }
                            }
                            bazeku0 = new Baze(bazekuO);
                        }

                    }
                    else
                    {
                        // Flat end cap: a fan from the ring at j = 1 to B.
                        int p = prf.GetDeleni(3);
                        for (int k = 0; k < p; k++)
                        {
                            Vec3D V1 = new Vec3D(prf.GetBod(1, 1, segDelka, k, p));
                            Vec3D V2 = new Vec3D(prf.GetBod(1, 1, segDelka, k + 1, p));
                            V1 = bazeVek * V1 + sumB;
                            V2 = bazeVek * V2 + sumB;
                            float z = -B.z;
                            elements.Add(new Element( V1, B, B, V2, z));
                        }
                    }
                    sumB = B;
                }
                // Patches with larger dist, that is lower z, come first, so higher patches are
                // painted over them.
                elements.Sort(new ElementComparer());
                foreach (Element e in elements)
                {
                    // The normal is the cross product of the two diagonals. Its z share ii, in
                    // [−1, 1], sets the shade: red for patches facing +z, green for the others,
                    // brighter the more directly they face along z.
                    Vec3D cross = new Vec3D( new Vec3D(e.V1, e.V3) * new Vec3D(e.V2, e.V4));
                    float ii = cross.z/ cross.Norm() ;
                    if (ii > 0)
                    {
                        
                        brush.Color = Color.FromArgb((byte)(255 * ii), 0, 0);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(0, (byte)(255 * -ii), 0);
                    }
                    // Projects the corners, fills the quad and outlines it in black; a repeated
                    // corner draws a triangle.
                    Point p1 = Vec3DToPoint(e.V1);
                    Point p2 = Vec3DToPoint(e.V2);
                    Point p3 = Vec3DToPoint(e.V3);
                    Point p4 = Vec3DToPoint(e.V4);
                    graphic.FillPolygon(brush, new Point[] { p1, p2, p3, p4 });
                    pen.Color = Color.FromArgb(0, 0, 0);
                    graphic.DrawLine(pen, p1, p2);
                    graphic.DrawLine(pen, p2, p3);
                    graphic.DrawLine(pen, p3, p4);
                    graphic.DrawLine(pen, p4, p1);
                }
            }
        }

        /// <summary>
        /// Maps curve units to pixels. x is shifted by zero.x and scaled by winSize.x/size.x; y is
        /// handled the same way but measured from the bottom edge, since pixel rows grow downwards.
        /// With winSize = (500,400), size = (100,100) and zero = (6,50), the point (0,0) lands at
        /// pixel (30,200).
        /// </summary>
        public Point Vec2DToPoint(int x, int y)
        {
            Point p = new Point((int)(winSize.x * (x + zero.x) / size.x),
                            (int)(winSize.y - winSize.y * (y + zero.y) / size.y));
            return p;
        }
        /// <summary>
        /// Same mapping after picking two coordinates: rovina 1 keeps (y,z), 2 keeps (x,z), any
        /// other value keeps (x,y). The constructor sets rovina to 3, so Paint projects along z,
        /// and z serves only for sorting and shading.
        /// </summary>
        public Point Vec3DToPoint(Vec3D vec)
        {
            switch (rovina)
            {
                case 1:
                    Point l = new Point((int)(winSize.x * (vec.y + zero.x) / size.x),
                                    (int)(winSize.y - winSize.y * (vec.z + zero.y) / size.y));
                    return l;
                case 2:
                    Point k = new Point((int)(winSize.x * (vec.x + zero.x) / size.x),
                                    (int)(winSize.y - winSize.y * (vec.z + zero.y) / size.y));
                    return k;
                default:
                    Point p = new Point((int)(winSize.x * (vec.x + zero.x) / size.x),
                                    (int)(winSize.y - winSize.y * (vec.y + zero.y) / size.y));
                    return p;
            }
        }
        /// <summary>
        /// Releases the pen, font and brush this object created; the Graphics came from the caller
        /// and is left alone.
        /// </summary>
        public void Dispose()
        {
            pen.Dispose();
            font.Dispose();
            brush.Dispose();
        }
    }
    /// <summary>
    /// Orders by dist from largest to smallest; every case other than x.dist &gt; y.dist, equal
    /// dist included, returns 1.
    /// </summary>
    public class ElementComparer : System.Collections.Generic.IComparer<Element>
    {
        public int Compare(Element x, Element y)
        {
            if (x.dist > y.dist)
            {
                return -1;
            }
            return 1;
            
        }
    }
    /// <summary>
    /// One painted patch: four corners in outline order (a triangle repeats a corner) and dist, the
    /// sort key, which Paint sets to minus a representative z.
    /// </summary>
    public struct Element
    {
        public Vec3D V1;
        public Vec3D V2;
        public Vec3D V3;
        public Vec3D V4;
        public float dist;
        public Element(Vec3D inV1, Vec3D inV2, Vec3D inV3, Vec3D inV4, float d)
        {
            V1 = new Vec3D(inV1);
            V2 = new Vec3D(inV2);
            V3 = new Vec3D(inV3);
            V4 = new Vec3D(inV4);
            dist = d;
        }
    }
}
