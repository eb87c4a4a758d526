/*
 * Mutable class holding a position plus one extra float H, which StealthPed uses as the spawn
 * heading. Zero builds a new instance on every read.
 */
using GTA.Math;

namespace TelvaNix.Common.CMath
{
    public class Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float H;

        public Vector4(float x, float y, float z, float h)
        {
            X = x;
            Y = y;
            Z = z;
            H = h;
        }
        public static Vector4 Zero { get => new Vector4(0, 0, 0, 0); }
    }
}
