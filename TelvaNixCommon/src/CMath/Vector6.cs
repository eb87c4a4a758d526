/*
 * Mutable class pairing a position with three rotation angles. Pos and Rot build new Vector3
 * values on every read, with Rot in Pitch, Roll, Yaw order. Zero returns a new all-zero instance
 * each time.
 */
using GTA.Math;

namespace TelvaNix.Common.CMath
{
    public class Vector6
    {
        public float X;
        public float Y;
        public float Z;
        public float Pitch;
        public float Roll;
        public float Yaw;


        public Vector6(float x, float y, float z, float pitch, float roll, float yaw)
        {
            X = x;
            Y = y;
            Z = z;
            Pitch = pitch;
            Roll = roll;
            Yaw = yaw;
        }

        public static Vector6 Zero { get => new Vector6(0, 0, 0, 0, 0, 0); }
        public Vector3 Pos { get => new Vector3(X, Y, Z); }
        public Vector3 Rot { get => new Vector3(Pitch, Roll, Yaw); }
    }
}
