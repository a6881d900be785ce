/*
 * Describes a member's cross-section with start dimensions a1, b1 and end dimensions a2, b2. When
 * rovnost is false these are blended linearly along the member; when it is true only a1 and b1
 * count. The Calc methods take a relative position t from 0 to 1 and return area and section
 * values from the blended size, or 1000 for a shape they do not handle. GetDeleni and
 * GetDeleniKoleno choose how many points to place around the outline. GetBod then places point iOb
 * of nOb at station iSt of nSt.
 */
using System;

namespace ClassLibraryStatika
{
    public class Profile
    {
        /// <summary>
        /// The integer values match what GetTvar returns and SetTvar accepts.
        /// </summary>
        public enum Tvar { NA = -1, kruh = 0, ctverec = 1, obdelnik = 2 }

        /// <summary>
        /// Each method switches on this value; NA gives 1000 from the Calc methods and a zero
        /// vector from GetBod.
        /// </summary>
        public Tvar tvar;       // tvar profilu
        // kruh  /  ctverec  /  obdelnik   (zacatek)
        // a2    /  a2       /  a2  b2
        // a1    /  a1       /  a1  b1

        // krouh        	3.1415 a^2
        // ctverec		    a^2
        // obdelnik		    a_x*a_y

        public float a1, b1, a2, b2;  // rozmery
        // zacatek/začátek and konec
        // a,b rozmery prurezu

        public float r;              // polomer       koleno 
        // koleno je stejna sirka v z svisle a s vodorovne jako v tah

        private bool rovnost;       // prurez je po celé délce stejný

        /// <summary>
        /// Only stored, copied and exposed here; no calculation in this class reads it.
        /// </summary>
        private bool neurcitaRovnost;   // jestli nevim, jestli mam delat prurez rovny i s individualnim rozhranim
  
        public Profile() { }

        /// <summary>
        /// Argument order is start width, start height, the two flags, then end width and end
        /// height, so p3 and p4 become a2 and b2.
        /// </summary>
        public Profile(Tvar tv, float p1, float p2, bool rov, bool neurcitaRov, float p3, float p4, float vr = 0)
        {
            tvar = tv; a1 = p1; b1 = p2; a2 = p3; b2 = p4; r = vr; rovnost = rov; neurcitaRovnost = neurcitaRov;
        }

        public Profile(Profile prof)
        {
            tvar = prof.tvar; a1 = prof.a1; b1 = prof.b1; a2 = prof.a2; b2 = prof.b2; r = prof.r;
            rovnost = prof.rovnost; neurcitaRovnost = prof.neurcitaRovnost;
        }

        public void SetProfile(Profile prof) {
            tvar = prof.tvar; a1 = prof.a1; b1 = prof.b1; a2 = prof.a2; b2 = prof.b2; r = prof.r;
            rovnost = prof.rovnost; neurcitaRovnost = prof.neurcitaRovnost;
        }
        /// <summary>
        /// Takes only the start of prof and makes the section constant by copying it to the end. It
        /// also zeroes r and leaves neurcitaRovnost as it was.
        /// </summary>
        public void SetProfileLeft(Profile prof) { 
            tvar=prof.tvar; a1=prof.a1; b1=prof.b1; a2=a1; b2=b1; r=0; rovnost = true;
        }

        /// <summary>
        /// Moves this profile's own end to its start, then takes the end and r from prof. Because
        /// rovnost becomes true, the Calc methods afterwards use only the moved values.
        /// </summary>
        public void SetProfileReight(Profile prof) {
            tvar=prof.tvar; a1=a2; b1=b2; a2=prof.a2; b2=prof.b2; r=prof.r; rovnost = true;
        }

        //vypocet obsahu prurzu
        // t relativní souradnice normovaná 0 až 1
        public float CalcS (float t) {
            // The size at t is a1 + (a2 - a1) * t, and a1 acts as the radius for kruh. For
            // example, a1 = 1, a2 = 3 and t = 0.5 give a radius of 2 and an area of 4π ≈ 12.57.
            float S;
            switch (tvar)
            {
                case Tvar.kruh:
                    if (rovnost) S = a1 * a1 * (float)Math.PI;
                    else S = (float)Math.Pow((a1 + (a2 - a1) * t), 2.0) * (float)Math.PI;
                    return S;
                case Tvar.ctverec:
                    if (rovnost) S = a1 * a1;
                    else S = (float)(Math.Pow((a1 + (a2 - a1) * t), 2.0));
                    return S;
                case Tvar.obdelnik:
                    if (rovnost) S = a1 * b1;
                    else S = (a1 + (a2 - a1) * t) * (b1 + (b2 - b1) * t);
                    return S;
            }
            return 1000;
        }

        //vypocet smykoveho modulu
        public float CalcSmik(float t, int osa) {
            // Computes the same area as CalcS and then scales it by 3/4 for kruh and 2/3 for the
            // other shapes. A square with side 3 gives 9 * 2 / 3 = 6.
            float S;
            switch (tvar)
            {
                case Tvar.kruh:
                    if (rovnost) S = a1 * a1 * (float)Math.PI;
                    else S = (float)Math.Pow((a1 + (a2 - a1) * t), 2.0) * (float)Math.PI;
                    return 3.0f * S / 4.0f;
                case Tvar.ctverec:
                    if (rovnost) S = a1 * a1;
                    else S = (float)(Math.Pow((a1 + (a2 - a1) * t), 2.0));
                    return 2.0f * S / 3.0f;
                case Tvar.obdelnik:
                    if (rovnost) S = a1 * b1;
                    else S = (a1 + (a2 - a1) * t) * (b1 + (b2 - b1) * t);
                    return 2.0f * S / 3.0f;
            }
            return 1000;
        }

        // wo pro ohybove napeti jost nutni znat osu, ke ktere se ohyb pocita

            // vypocet modulu pruzu o
        public float CalcWo (float t, int osa)
        {
            // The kruh branch returns πr³/4 with a1 as the radius, and ctverec returns a³/6.
            float W;
            switch (tvar)
            {
                case Tvar.kruh:
                    if (rovnost) W = (float)(Math.Pow(a1, 3.0) * Math.PI) / 4f;
                    else W = (float)(Math.Pow((a1 + (a2 - a1) * t), 3.0) * Math.PI) / 4f;
                    return W;
                case Tvar.ctverec:
                    if (rovnost) W = (float)Math.Pow(a1, 3.0) / 6f;
                    else W = (float)Math.Pow((a1 + (a2 - a1) * t), 3.0) / 6f;
                    return W;
                case Tvar.obdelnik:
                    if (rovnost) {
                        // osa selects which side is squared. With a1 = 2 and b1 = 3, osa 2 gives 2
                        // * 9 / 6 = 3, and any other osa gives 3 * 4 / 6 = 2.
                        if(osa==2) W = a1 * (float)Math.Pow(b1, 2.0) / 6f;
                        else W = b1 * (float)Math.Pow(a1, 2.0) / 6f;
                    }
                    else{
                        if (osa == 2)
                            W = (a1 + (a2 - a1) * t) * (float)Math.Pow((b1 + (b2 - b1) * t), 2.0) / 6f;
                        else 
                            W = (b1 + (b2 - b1) * t) * (float)Math.Pow((a1 + (a2 - a1) * t), 2.0) / 6f;
                    }
                    return W;
            }
            return 1000;
        }

        // wk kruciva napetii

        public float CalcWk(float t, int osa)
        {
            // The kruh branch returns πr³/2, ctverec returns √2·a³/6, and obdelnik returns
            // a·b·√(a² + b²)/6, each using the size blended at t.
            float W;
            switch (tvar)
            {
                case Tvar.kruh:
                    if (rovnost) W = (float)(Math.Pow(a1, 3.0) * Math.PI) / 2f;
                    else W = (float)(Math.Pow((a1 + (a2 - a1) * t), 3.0) * Math.PI) / 2f;
                    return W;
                case Tvar.ctverec:
                    if (rovnost) W = (float)(Math.Sqrt(2.0) * Math.Pow(a1, 3.0) / 6.0);
                    else W = (float)(Math.Sqrt(2.0) * Math.Pow((a1 + (a2 - a1) * t), 3.0) / 6.0);
                    return W;
                case Tvar.obdelnik:
                    // With a1 = 3 and b1 = 4 the diagonal is 5, so W = 12 * 5 / 6 = 10.
                    if (rovnost)
                            W = a1 * b1 * (float)Math.Sqrt(a1 * a1 + b1 * b1) / 6f;
                    else
                            W = (a1 + (a2 - a1) * t) * (b1 + (b2 - b1) * t) * (float)Math.Sqrt((a1 + (a2 - a1) * t) * (a1 + (a2 - a1) * t) + (b1 + (b2 - b1) * t) * (b1 + (b2 - b1) * t)) / 6f;
                    return W;
            }
            return 1000;
        }
        


        public bool Rovnost { get { return rovnost; } set { rovnost = value; } }

        public bool NeurcitaRovnost { get { return neurcitaRovnost; } set { neurcitaRovnost = value; } }

        /// <summary>
        /// Any value outside the four named members gives 10.
        /// </summary>
        public int GetTvar()
        { 
            switch(tvar)
            {
                case Tvar.NA: return -1;
                case Tvar.kruh: return 0;
                case Tvar.ctverec: return 1;
                case Tvar.obdelnik: return 2;
                default: return 10;
            }
        }
        /// <summary>
        /// An integer other than -1, 0, 1 or 2 leaves tvar unchanged.
        /// </summary>
        public void SetTvar(int tv)
        {
            switch (tv)
            {
                case -1: tvar=Tvar.NA;break;
                case 0: tvar=Tvar.kruh;break;
                case 1: tvar=Tvar.ctverec;break;
                case 2: tvar=Tvar.obdelnik;break;
            }
        }


        /// <summary>
        /// Returns the number of outline points for a cross-section so that spacing follows epsOb;
        /// NA keeps the default of 4.
        /// </summary>
        public int GetDeleni(float epsOb)
        {
            int del = 4;
            switch (tvar)
            {
                case Tvar.kruh:
                    // For a1 = 1 and epsOb = 0.5, (int)(π / 0.5) + 1 = 6 + 1 = 7.
                    if(rovnost)
                        del = (int)((double)a1 * Math.PI / epsOb) + 1;
                    else
                        del = (int)((a1 + a2) * Math.PI / (2f*epsOb)) + 1;
                    break;
                case Tvar.ctverec:
                    // Uses a1 + a2 whatever rovnost is. Multiplying by 4 keeps the count a
                    // multiple of 4, so each side in GetBod gets a whole nOb / 4 points. For
                    // example, a1 = a2 = 2 with epsOb = 0.5 gives 4 * 3 = 12.
                    del = 4 * (int)((a1 + a2) / (4f * epsOb) + 1.0f);
                    break;
                case Tvar.obdelnik:
                    if (rovnost)
                        del = 4 * (int)((a1 + b1) / (4f * epsOb) + 1.0f);
                    else
                        del = 4 * (int)((a1 + a2 + b1 + b2) / (8f * epsOb) + 1.0f);
                    break;
                case Tvar.NA:
                    break;
                default:
                    del = 4;
                    break;
            }
            return del;
        }


        /// <summary>
        /// Counts divisions along a bend of angle fi; left or a constant section uses the start
        /// size, otherwise the end size is used.
        /// </summary>
        public int GetDeleniKoleno(float epsOb, float fi, bool left)
        {
            int del = 4;
            switch (tvar)
            {
                case Tvar.kruh:
                    if(left || rovnost)
                        del = (int)(fi * a1 / 2 / epsOb) + 1;
                    else
                        del = (int)(fi * a2 / 2 / epsOb) + 1;
                    // Raises the count to at least (int)(2fi/π) + 1, which is one more than the
                    // number of whole quarter turns in fi. For kruh with a1 = 1, fi = π/2 and
                    // epsOb = 0.1, the formula gives (int)7.85 + 1 = 8, which is already above the
                    // floor of 1.
                    if (del < 2 * fi / Math.PI)
                        del = (int)(2 * fi / Math.PI) + 1;
                    break;
                case Tvar.ctverec:
                    if (left || rovnost)
                        del = (int)(fi * a1 / 4 / epsOb) + 1;
                    else
                        del = (int)(fi * a2 / 4 / epsOb) + 1;
                    if (del < 2 * fi / Math.PI)
                        del = (int)(2 * fi / Math.PI) + 1;
                    break;
                case Tvar.obdelnik:
                    if (left || rovnost)
                        del = (int)(fi * (a1 + b1) / 4 / epsOb) + 1;
                    else
                        del = (int)(fi * (a2 + b2) / 4 / epsOb) + 1;
                    if (del < 2 * fi / Math.PI)
                        del = (int)(2 * fi / Math.PI) + 1;
                    break;
                case Tvar.NA:
                    break;
                default:
                    del = 4;
                    break;
            }
            return del;
        }

        /// <summary>
        /// The first coordinate is d * iSt / nSt along the member. Sizes are blended by iSt / nSt
        /// rather than by t, and the result always starts as a zero vector.
        /// </summary>
        public Vec3D GetBod(int iSt, int nSt, float d, int iOb, int nOb)
        {
            Vec3D bod = new Vec3D(0.0f, 0.0f, 0.0f);
            switch (tvar)
            {
                case Tvar.kruh:
                    // This local r is the radius a1 and hides the field r.
                    float r = a1;    // soucasny polomer
                    if (!rovnost)
                        r += (iSt*(a2-a1))/(float)(nSt);
                    // Angle 0 puts the first point at (x, 0, r), and the points advance by 2π/nOb.
                    bod = new Vec3D(d * iSt / (float)nSt, r * (float)Math.Sin(2 * Math.PI * iOb / nOb),
                                                          r * (float)Math.Cos(2 * Math.PI * iOb / nOb));
                    break;
                case Tvar.ctverec:
                    float a = a1;    // soucasna sirka
                    if (!rovnost)
                        a += (iSt * (a2 - a1)) / (float)(nSt);
                    // Integer division picks the side, 0 to 3. When iOb equals nOb the value is 4,
                    // which gives the starting corner again and closes the outline.
                    int strana = 4 * iOb / nOb;
                    switch (strana)
                    {
                        case 0:
                            // With a = 2 and nOb = 8, iOb 0 gives (-1, 1) and iOb 1 gives (0, 1).
                            // Sides 1 to 3 continue through (1, 1), (1, -1) and (-1, -1), and iOb
                            // 8 returns to (-1, 1).
                            bod = new Vec3D(d * iSt / (float)nSt, -a / 2 + a * iOb / (nOb / 4), a / 2);
                            break;
                        case 1:
                            bod = new Vec3D(d * iSt / (float)nSt, a / 2, 3*a / 2 - a * iOb / (nOb / 4));
                            break;
                        case 2:
                            bod = new Vec3D(d * iSt / (float)nSt, 5*a / 2 - a * iOb / (nOb / 4), -a / 2);
                            break;
                        case 3:
                            bod = new Vec3D(d * iSt / (float)nSt, -a / 2, -7*a / 2 + a * iOb / (nOb / 4));
                            break;
                        case 4:
                            bod = new Vec3D(d * iSt / (float)nSt, -a / 2, -7*a / 2 + a * iOb / (nOb / 4));
                            break;
                    }
                    break;
                case Tvar.obdelnik:
                    float x = a1;       // soucasna sirka
                    float y = b1;       // soucasna vyska
                    if (!rovnost)
                    {
                        x += (iSt * (a2 - a1)) / (float)(nSt);
                        y += (iSt * (b2 - b1)) / (float)(nSt);
                    }
                    // Works like the square with separate width x and height y. With nOb = 4, iOb
                    // 0 to 3 give the corners (-x/2, y/2), (x/2, y/2), (x/2, -y/2) and (-x/2,
                    // -y/2).
                    int st = 4 * iOb / nOb;
                    switch (st)
                    {
                        case 0: bod = new Vec3D(d * iSt / (float)nSt, -x / 2 + x * iOb / (nOb / 4), y / 2);break;

                        case 1: bod = new Vec3D(d * iSt / (float)nSt, x / 2,
                                                y / 2 - y * (iOb - nOb / 4) / (nOb / 4));break;

                        case 2: bod = new Vec3D(d * iSt / (float)nSt, x / 2 - x * (iOb - nOb / 2) / (nOb / 4), -y / 2);break;

                        case 3: bod = new Vec3D(d * iSt / (float)nSt, -x / 2,
                                               -y / 2 + y * (iOb - 3 * nOb / 4) / (nOb / 4));break;

                        // Reached only when iOb equals nOb; it repeats the first corner.
                        case 4: bod = new Vec3D(d * iSt / (float)nSt, -x / 2, y / 2);break;
                    }
                    break;
                case Tvar.NA: break;
            }
            return bod;
        }
    }
}
