/*
 * Static wrappers that forward random-number, vector-length, rounding and frame-timestep queries
 * to game natives through Function.Call. It also has small local helpers that need no native call.
 */
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CMath
{
    public class Maths
    {
        public static int GetRandomIntInRange(int min, int max) => Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, min, max);
        public static float GetRandomFloatInRange(float min, float max) => Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, min, max);
        public static float VMag(Vector3 vector) => Function.Call<float>(Hash.VMAG, vector.X, vector.Y, vector.Z);
        public static float Absf(float value) => Function.Call<float>(Hash.ABSF, value);
        public static float ToFloat(int value) => Function.Call<float>(Hash.TO_FLOAT, value);
        public static float Timestep() => Function.Call<float>(Hash.TIMESTEP);
        public static int Floor(float value) => Function.Call<int>(Hash.FLOOR, value);
        /// <summary>
        /// Copies one value into all three components, so FtoV(2f) gives (2, 2, 2).
        /// </summary>
        public static Vector3 FtoV(float value) => new Vector3(value, value, value);
        public static int Round(float value) => Function.Call<int>(Hash.ROUND, value);
        /// <summary>
        /// Scales a 0 to 1 fraction into a screen width of at most 0.08, so a percent of 0.5 gives
        /// 0.04.
        /// </summary>
        public static float progresswidth(float percent)
        {
            return 0.08f * percent;
        }
        /// <summary>
        /// The 0.04 factor is half of the 0.08 width, so the result sits half the bar's width past
        /// 0.9. For example, 0.5 gives 0.92.
        /// </summary>
        public static float progressxcoord(float percent)
        {
            return 0.9f + 0.04f * percent;
        }
    }
}
