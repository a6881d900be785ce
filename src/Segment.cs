/*
 * Segment keeps a point dot, a Profile, an int[4] skupina, two marked flags and a float t;
 * BodNaStrednici moves a caller's point toward dot, and the profile setters write into the Profile
 * created in the constructor rather than swapping it for another object.
 */
namespace ClassLibraryStatika {
public class Segment {
        private bool primka;
        public int[] skupina;
        private Vec3D dot;
        private Profile profile;
        private bool jeOznacenBod;
        private bool jeOznacenaUsecka;
        private float tVnitrnihoBodu;
        public Segment(Vec3D vec3D, bool inSoucastJe2D) {
            this.primka = true;
            // A 2D segment starts skupina as {0, 0, 0, +1}; otherwise all four entries are zero.
            if (inSoucastJe2D)
                skupina = new int[4] { 0, 0, 0, +1 };
            else
                skupina = new int[4];
            dot = new Vec3D(vec3D);
            profile = new Profile();
            jeOznacenBod = false;
            jeOznacenaUsecka = false;
            tVnitrnihoBodu = 0.0f;
        }

        public Vec3D BodNaStrednici(Vec3D A, float t) {
            // primka is set true in the constructor and assigned nowhere else in the class, so
            // this branch always runs and the result is A plus t times the vector built from A and
            // dot.
            if (primka) {
                Vec3D AB = new Vec3D(A, dot);
                A = t * AB + A;
            }
            return A;
        }

        public void ProfilLeft(Profile prof) {
            profile.SetProfileLeft(prof);
        }
        public void ProfilReight(Profile prof) {
            profile.SetProfileReight(prof);
        }

        public bool JeOznacenBod {
            get { return jeOznacenBod; }
            set { jeOznacenBod = value; }
        }
        public bool JeOznacenaUsecka {
            get { return jeOznacenaUsecka; }
            set { jeOznacenaUsecka = value; }
        }
        public float TVnitrnihoBodu {
            get { return tVnitrnihoBodu; }
            set { tVnitrnihoBodu = value; }
        }
        public Vec3D Dot {
            get { return dot; }
            set { dot = value; }
        }
        public Profile Profil {
            get { return profile; }
            // Passes value to SetProfile on the existing profile instead of replacing the
            // reference, so holders of the old Profile see the change.
            set { profile.SetProfile(value); }
        }
    }
}
