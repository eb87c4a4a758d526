using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CZone
{
    /// <summary>
    /// Static wrapper around the native zone lookup. The returned string comes straight from the
    /// game and is not mapped to a display name here.
    /// </summary>
    public class Zones
    {
        /// <summary>
        /// Returns the name of zone (ex: Los Santos International Airport - LSIA)
        /// </summary>
        /// <param name="pos">The vector3 position that specifies the zone on the world to be returned.</param>
        /// <returns></returns>
        public static string GetNameOfZone(Vector3 pos) => Function.Call<string>(Hash.GET_NAME_OF_ZONE, pos.X, pos.Y, pos.Z);
    }
}
