/*
 * Holds one division point along a member: its kind, an index, a position t, the tensile and shear
 * forces, two moment vectors and its own copy of a cross-section. The full constructor sets every
 * vector to zero. The parameterless one leaves the vectors and the profile null until they are
 * assigned.
 */
using System;

namespace ClassLibraryStatika
{
    public class BodDel
    {
        public enum Typ { Zlom, zatezF, vazbaF }
 
        private Typ typ;          // typ bodu deleni

        private int index;          // index [i] u.00

        private float t;            // pomer od 0 do 1
        private float fTah;         // sila tahu
        private Vec3D fTahSmyk;     // sila smyku
        private Vec3D mPolyA;       // momenty poly xyz
        private Vec3D mPolyB;       // momenty poly xyz

        private Profile profil;

        public BodDel() { }

        /// <summary>
        /// fTah starts at 0 and profil stays null until Profil is set.
        /// </summary>
        public BodDel(Typ inTyp, int inIndex, float inT)
        {
            typ = inTyp;
            index = inIndex;
            t = inT;
            fTahSmyk = new Vec3D(0.0f, 0.0f, 0.0f);
            mPolyA = new Vec3D(0.0f, 0.0f, 0.0f);
            mPolyB = new Vec3D(0.0f, 0.0f, 0.0f);
        }

        public Typ GetTyp { get { return typ; } }

        public int Index { get { return index; } set { index = value; } }

        public float T { get { return t; } set { t = value; } }

        public float FTah { get { return fTah; } set { fTah = value; } }

        public Vec3D FTahSmyk { get { return fTahSmyk; } set { fTahSmyk = value; } }

        public Vec3D MPolyA { get { return mPolyA; } set { mPolyA = value; } }

        public Vec3D MPolyB { get { return mPolyB; } set { mPolyB = value; } }

        /// <summary>
        /// The setter stores a copy made by the copy constructor, so later edits to the passed
        /// profile do not reach this point. The getter returns the stored instance itself, so edits
        /// made through it do.
        /// </summary>
        public Profile Profil { get { return profil; } set { profil = new Profile(value); } }
    }
}
