/*
 * Three-dimensional float vector with value semantics, the basic type Baze and Graf3D compute
 * with. Vec3D * Vec3D is the cross product and Scalar the dot product, and the two-vector
 * constructor gives b − a. ToVec2D and Kolmy number planes as in Vec2D, and Sour and the indexer
 * number components from 1 to 3.
 */
using System;

namespace ClassLibraryStatika
{
    public struct Vec3D
    {
        public float x;
        public float y;
        public float z;

        public Vec3D(float a, float b, float c)
        {
            this.x = a;
            this.y = b;
            this.z = c;
        }
        public Vec3D(Vec3D vec3D)
        {
            this.x = vec3D.x;
            this.y = vec3D.y;
            this.z = vec3D.z;
        }
        public Vec3D(Vec3D a, Vec3D b)
        {
            this.x = b.x - a.x;
            this.y = b.y - a.y;
            this.z = b.z - a.z;
        }
        public float Norm()
        {
            return ((float)System.Math.Sqrt(x * x + y * y + z * z));
        }
        /// <summary>
        /// Scales a copy; vec is a value parameter, so the caller's vector is unchanged.
        /// </summary>
        public static Vec3D operator *(float a, Vec3D vec)
        {
            vec.x = vec.x * a;
            vec.y = vec.y * a;
            vec.z = vec.z * a;
            return vec;
        }   
        public static Vec3D operator /(Vec3D vec, float a)
        {
            vec.x = vec.x / a;
            vec.y = vec.y / a;
            vec.z = vec.z / a;
            return vec;
        }
        public static Vec3D operator +(Vec3D a, Vec3D b)
        {
            return new Vec3D(a.x + b.x, a.y + b.y, a.z + b.z);
        }
        public static Vec3D operator -(Vec3D a, Vec3D b)
        {
            return new Vec3D(a.x - b.x, a.y - b.y, a.z - b.z);
        }
        /// <summary>
        /// Right-handed cross product a × b: (1,0,0) × (0,1,0) = (0,0,1).
        /// </summary>
        public static Vec3D operator *(Vec3D a, Vec3D b)
        {
            return new Vec3D(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
        /// <summary>
        /// Drops the coordinate normal to the chosen plane.
        /// </summary>
        public Vec2D ToVec2D(int rovina)
        {
            switch (rovina)
            {
                case 1:
                    return new Vec2D(y, z);
                case 2:
                    return new Vec2D(x, z);
                default:
                    return new Vec2D(x, y);
            }
        }
        public float Scalar(Vec3D vek)
        {
            return vek.x * x + vek.y * y + vek.z * z;
        }
        /// <summary>
        /// Vector in the chosen plane at a right angle to this vector's projection there, divided
        /// by the full 3D length: (3,4,0) in the x–y plane gives (0.8,−0.6,0). It has unit length
        /// only when the dropped coordinate is 0, and a zero vector gives (0,0,0).
        /// </summary>
        public Vec3D Kolmy(int rovina)
        {
           float a = Norm();
            if (a != 0)
            {
                switch (rovina)
                {
                    case 1:
                        return new Vec3D(0, z / a, -y / a);
                    case 2:
                        return new Vec3D(-z / a, 0, x / a);
                    default:
                        return new Vec3D(y / a, -x / a, 0);
                }
            }
            return new Vec3D(0, 0, 0);
        }
        /// <summary>
        /// Returns the 1-based index of the largest absolute component, and on ties the later axis
        /// wins: (1,1,0) gives 2, (2,−5,5) gives 3.
        /// </summary>
        public int MaxOsa()
        {
            if (System.Math.Abs(x) > System.Math.Abs(y))
            {
                if (System.Math.Abs(x) > System.Math.Abs(z))
                {
                    return 1;
                }
                return 3;
            }

            if (System.Math.Abs(y) > System.Math.Abs(z))
            {
                return 2;
            }
            return 3;
        }
        /// <summary>
        /// 1-based component read; any other index gives 0.
        /// </summary>
        public float Sour(int i)
        {
            switch (i)
            {
                case 1:
                    return x;
                case 2:
                    return y;
                case 3:
                    return z;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Same numbering as Sour; setting an index outside 1–3 does nothing.
        /// </summary>
        public float this [int i]
        {
            get
            {
                switch (i)
                {
                    case 1:
                        return x;
                    case 2:
                        return y;
                    case 3:
                        return z;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (i)
                {
                    case 1:
                        x = value;
                        break;
                    case 2:
                        y = value;
                        break;
                    case 3:
                        z = value;
                        break;
                    default:    
                        break;
                }
            }
        }
    }
}
