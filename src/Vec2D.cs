/*
 * Two-dimensional float vector with value semantics: the operators change their own parameter
 * copies and return them, leaving the caller's values untouched. The two-vector constructor gives
 * b − a, the vector from a to b. ToVec3D places the pair in a plane of 3D space: rovina 1 is y–z,
 * 2 is x–z, anything else x–y, with the third coordinate 0.
 */
using System;

namespace ClassLibraryStatika
{
    public struct Vec2D
    {
        public float x;
        public float y;

        public Vec2D(float a, float b)
        {
            this.x = a;
            this.y = b;
        }
        public Vec2D(Vec2D vec2D)
        {
            this.x = vec2D.x;
            this.y = vec2D.y;
        }
        public Vec2D(Vec2D a, Vec2D b)
        {
            this.x = b.x - a.x;
            this.y = b.y - a.y;
        }
        public float Norm()
        {
            return ((float)System.Math.Sqrt(x * x + y * y));
        }
        public static Vec2D operator *(float a, Vec2D vec)
        {
            vec.x = vec.x * a;
            vec.y = vec.y * a;
            return vec;
        }
        public static Vec2D operator /(Vec2D vec, float a)
        {
            vec.x = vec.x / a;
            vec.y = vec.y / a;
            return vec;
        }
        public static Vec2D operator +(Vec2D a, Vec2D b)
        {
            a.x = a.x + b.x;
            a.y = a.y + b.y;
            return a;
        }
        public static Vec2D operator -(Vec2D a, Vec2D b)
        {
            a.x = a.x - b.x;
            a.y = a.y - b.y;
            return a;
        }
        public Vec3D ToVec3D(int rovina)
        {
            switch (rovina)
            {
                case 1:
                    return new Vec3D(0, x, y);
                case 2:
                    return new Vec3D(x, 0, y);
                default:
                    return new Vec3D(x, y, 0);
            }
        }
    }
}
