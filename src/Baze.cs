/*
 * Represents a 3D frame by three axis vectors eX, eY, eZ (normalised by the constructors) and
 * keeps the inverse of the matrix M whose columns they are in tX, tY, tZ. With both, a vector can
 * be carried both ways: Baze * v turns frame coordinates into world coordinates, and v / Baze
 * turns world coordinates back. Every constructor and Rotace first fixes the axes and then
 * recomputes the determinant and the three inverse columns. Code that changes eX, eY or eZ
 * directly leaves tX, tY, tZ stale until one of those runs again.
 */
using System;

namespace ClassLibraryStatika
{
    public struct Baze
    {
        /// <summary>
        /// Axes of the frame in world coordinates; they are the columns of M used by operator *.
        /// </summary>
        public Vec3D eX;
        public Vec3D eY;
        public Vec3D eZ;

        /// <summary>
        /// Columns of the inverse of M, used by operator /; they must be rebuilt whenever an axis
        /// changes.
        /// </summary>
        public Vec3D tX;
        public Vec3D tY;
        public Vec3D tZ;

        /// <summary>
        /// Normalises the three vectors as axes without making them orthogonal; the general inverse
        /// below works for any three independent vectors. Coplanar inputs make det zero, and the
        /// float divisions then give infinite or NaN components; a zero-length input makes its own
        /// axis NaN.
        /// </summary>
        public Baze(Vec3D a, Vec3D b, Vec3D c)
        {
            eX = new Vec3D(a);
            eX /= eX.Norm();
            eY = new Vec3D(b);
            eY /= eY.Norm();
            eZ = new Vec3D(c);
            eZ /= eZ.Norm();
            // Scalar triple product of the axes, which equals the determinant of M.
            float det = eX.x * eY.y * eZ.z
                       + eY.x * eZ.y * eX.z
                       + eZ.x * eX.y * eY.z
                       - eX.z * eY.y * eZ.x
                       - eY.z * eZ.y * eX.x
                       - eZ.z * eX.y * eY.x;
            // Each t vector is one column of the adjugate of M, so after the division by det, M
            // times the matrix (tX tY tZ) is the identity.
            tX = new Vec3D(eY.y * eZ.z - eY.z * eZ.y, -eX.y * eZ.z + eX.z * eZ.y, eX.y * eY.z - eX.z * eY.y);
            tX /= det;
            tY = new Vec3D(-eY.x * eZ.z + eY.z * eZ.x, eX.x * eZ.z - eX.z * eZ.x, -eX.x * eY.z + eX.z * eY.x);
            tY /= det;
            tZ = new Vec3D(eY.x * eZ.y - eY.y * eZ.x, -eX.x * eZ.y + eX.y * eZ.x, eX.x * eY.y - eX.y * eY.x);
            tZ /= det;
        }
        /// <summary>
        /// Copies all six vectors, inverse included, without recomputing anything.
        /// </summary>
        public Baze(Baze A)
        {
            eX = A.eX;
            eY = A.eY;
            eZ = A.eZ;
            tX = A.tX;
            tY = A.tY;
            tZ = A.tZ;

        }
        /// <summary>
        /// Takes a and b as the x and y axes and sets eZ to their normalised cross product (the
        /// Vec3D * operator). eZ is therefore perpendicular to both, but eY is perpendicular to eX
        /// only when b already is. Parallel a and b give a zero cross product and NaN axes.
        /// </summary>
        public Baze(Vec3D a, Vec3D b)
        {
            eX = new Vec3D(a);
            eX /= eX.Norm();
            eY = new Vec3D(b);
            eY /= eY.Norm();

            eZ = new Vec3D(a * b);
            eZ /= eZ.Norm();
            float det = eX.x * eY.y * eZ.z
                       + eY.x * eZ.y * eX.z
                       + eZ.x * eX.y * eY.z
                       - eX.z * eY.y * eZ.x
                       - eY.z * eZ.y * eX.x
                       - eZ.z * eX.y * eY.x;
            tX = new Vec3D(eY.y * eZ.z - eY.z * eZ.y, -eX.y * eZ.z + eX.z * eZ.y, eX.y * eY.z - eX.z * eY.y);
            tX /= det;
            tY = new Vec3D(-eY.x * eZ.z + eY.z * eZ.x, eX.x * eZ.z - eX.z * eZ.x, -eX.x * eY.z + eX.z * eY.x);
            tY /= det;
            tZ = new Vec3D(eY.x * eZ.y - eY.y * eZ.x, -eX.x * eZ.y + eX.y * eZ.x, eX.x * eY.y - eX.y * eY.x);
            tZ /= det;
        }
        /// <summary>
        /// Builds an orthogonal frame whose x axis points along vec3D: eZ = eX × (0,1,0), and eY =
        /// eZ × eX completes it. For vec3D = (1,0,0) this gives eZ = (0,0,1) and eY = (0,1,0), the
        /// world axes.
        /// </summary>
        public Baze(Vec3D vec3D)
        {
            float granice = 0.01F;
            eX = new Vec3D(vec3D);
            eX /= eX.Norm();
            eZ = new Vec3D(eX * (new Vec3D(0, 1, 0)));
            // When eX lies within about 0.01 of the world y direction, the cross product is too
            // short to normalise reliably, so world z is used instead. In that case eY ends up
            // close to unit length but not exactly.
            if (eZ.Norm() < granice)
            {
                eZ = new Vec3D(0, 0, 1);
            }
            eZ /= eZ.Norm();
            eY = new Vec3D(eZ * eX);
            float det = eX.x * eY.y * eZ.z
                       + eY.x * eZ.y * eX.z
                       + eZ.x * eX.y * eY.z
                       - eX.z * eY.y * eZ.x
                       - eY.z * eZ.y * eX.x
                       - eZ.z * eX.y * eY.x;
            tX = new Vec3D(eY.y * eZ.z - eY.z * eZ.y, -eX.y * eZ.z + eX.z * eZ.y, eX.y * eY.z - eX.z * eY.y);
            tX /= det;
            tY = new Vec3D(-eY.x * eZ.z + eY.z * eZ.x, eX.x * eZ.z - eX.z * eZ.x, -eX.x * eY.z + eX.z * eY.x);
            tY /= det;
            tZ = new Vec3D(eY.x * eZ.y - eY.y * eZ.x, -eX.x * eZ.y + eX.y * eZ.x, eX.x * eY.y - eX.y * eY.x);
            tZ /= det;
        }
        /// <summary>
        /// Same as the single-vector constructor except for the fallback. When eX is nearly
        /// parallel to world y, world z is first expressed in opBaze coordinates (v / opBaze) and
        /// used as eZ. Graf3D passes its view frame here.
        /// </summary>
        public Baze(Vec3D vec3D,Baze opBaze)
        {
            float granice =0.01F;
            eX = new Vec3D(vec3D);
            eX /= eX.Norm();
            eZ = new Vec3D(eX * (new Vec3D(0, 1, 0)));
            if(eZ.Norm()< granice)
            {
                eZ = new Vec3D(0, 0, 1);
                eZ /= opBaze;
            }
            eZ /= eZ.Norm();
            eY = new Vec3D(eZ * eX);
            float det = eX.x * eY.y * eZ.z
                       + eY.x * eZ.y * eX.z
                       + eZ.x * eX.y * eY.z
                       - eX.z * eY.y * eZ.x
                       - eY.z * eZ.y * eX.x
                       - eZ.z * eX.y * eY.x;
            tX = new Vec3D(eY.y * eZ.z - eY.z * eZ.y, -eX.y * eZ.z + eX.z * eZ.y, eX.y * eY.z - eX.z * eY.y);
            tX /= det;
            tY = new Vec3D(-eY.x * eZ.z + eY.z * eZ.x, eX.x * eZ.z - eX.z * eZ.x, -eX.x * eY.z + eX.z * eY.x);
            tY /= det;
            tZ = new Vec3D(eY.x * eZ.y - eY.y * eZ.x, -eX.x * eZ.y + eX.y * eZ.x, eX.x * eY.y - eX.y * eY.x);
            tZ /= det;
        }
        /// <summary>
        /// Turns the frame by alfa radians. osa 1 turns eY towards eZ, osa 2 turns eX away from eZ,
        /// and any other value turns eX towards eY. Only the turned axis is recombined, the third
        /// is rebuilt as a cross product, and the axis turned about keeps its value. For an
        /// orthonormal right-handed frame with osa 2, eX' = cos·eX − sin·eZ and eZ' = eX' × eY =
        /// cos·eZ + sin·eX, a plain rotation about eY.
        /// </summary>
        public void Rotace(int osa, float alfa)
        {
            float det;
            switch (osa)
            {
                case 1:
                    eY =(float)System.Math.Cos(alfa) * eY + (float)System.Math.Sin(alfa) * eZ;
                    eY /= eY.Norm();
                    eZ = eX * eY;
                    eZ /= eZ.Norm();
                    break;
                case 2:
                    eX = (float)System.Math.Cos(alfa) * eX - (float)System.Math.Sin(alfa) * eZ;
                    eX /= eX.Norm();
                    eZ = eX * eY;
                    eZ /= eZ.Norm();
                    break;
                default:
                    eX = (float)System.Math.Cos(alfa) * eX + (float)System.Math.Sin(alfa) * eY;
                    eX /= eX.Norm();
                    eY = eZ * eX;
                    eY /= eY.Norm();
                    break;
            }
            // The axes have changed, so the inverse columns are rebuilt the same way as in the
            // constructors.
            det = eX.x * eY.y * eZ.z
                       + eY.x * eZ.y * eX.z
                       + eZ.x * eX.y * eY.z
                       - eX.z * eY.y * eZ.x
                       - eY.z * eZ.y * eX.x
                       - eZ.z * eX.y * eY.x;
            tX = new Vec3D(eY.y * eZ.z - eY.z * eZ.y, -eX.y * eZ.z + eX.z * eZ.y, eX.y * eY.z - eX.z * eY.y);
            tX /= det;
            tY = new Vec3D(-eY.x * eZ.z + eY.z * eZ.x, eX.x * eZ.z - eX.z * eZ.x, -eX.x * eY.z + eX.z * eY.x);
            tY /= det;
            tZ = new Vec3D(eY.x * eZ.y - eY.y * eZ.x, -eX.x * eZ.y + eX.y * eZ.x, eX.x * eY.y - eX.y * eY.x);
            tZ /= det;
        }
        /// <summary>
        /// Frame to world: treats X as amounts along eX, eY and eZ and returns their sum, that is
        /// M·X.
        /// </summary>
        public static Vec3D operator *(Baze A, Vec3D X)
        {
            Vec3D vek = new Vec3D(X.x * A.eX + X.y * A.eY + X.z * A.eZ);
            return vek;
        }  
        /// <summary>
        /// World to frame: multiplies by the inverse, undoing operator *, so v / A gives the
        /// components of v along A's axes.
        /// </summary>
        public static Vec3D operator /( Vec3D X, Baze A)
        {
            Vec3D vek = new Vec3D(X.x * A.tX + X.y * A.tY + X.z * A.tZ);
            return vek;
        }
    }
}
