using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CWater
{
    /// <summary>
    /// Static wrappers over native water calls. AddExtraCalmingQuad returns an int that is the only
    /// handle RemoveExtraCalmingQuad accepts, so callers must keep it to undo the calming later.
    /// </summary>
    public class Waters
    {
        /// <summary>
        /// Adds an extra calming quad in rectangles on the ocean to reduce wave height around this along the calm_quad_1 distance. 
        /// </summary>
        /// <param name="minX">X coordinate of the min (worldPos) vertice.</param>
        /// <param name="minY">Y coordinate of the min (worldPos) vertice.</param>
        /// <param name="maxX">X coordinate of the max vertice.</param>
        /// <param name="maxY">Y coordinate of the max vertice.</param>
        /// <param name="dampening">Modifies calming strength of small waves. The higher the dampening, the more weak the wave motion gets.</param>
        public static int AddExtraCalmingQuad(float minX, float minY, float maxX, float maxY, float dampening) => 
            Function.Call<int>(Hash.ADD_EXTRA_CALMING_QUAD, minX, minY, maxX, maxY, dampening);

        /// <summary>
        /// Removes the calming quad effect from ocean.
        /// </summary>
        /// <param name="quadIndex">Quad index as integer.</param>
        public static void RemoveExtraCalmingQuad(int quadIndex) => Function.Call(Hash.REMOVE_EXTRA_CALMING_QUAD, quadIndex);

        /// <summary>
        /// Adjusts global wave height around calm zone - the higher the height, the more strength waves there will be in a calming zone..
        /// </summary>
        /// <param name="height">Height.</param>
        public static void SetCalmedWaveHeightScaler(float height = 1f) => Function.Call(Hash.SET_CALMED_WAVE_HEIGHT_SCALER, height);

        /// <summary>
        /// Tries to get water height without waves from coordinates (may load the water map data virtually)
        /// </summary>
        /// <param name="pos">The current position of the ped.</param>
        /// <param name="height">Height.</param>
        public static unsafe bool GetWaterHeightNoWaves(Vector3 pos, float* height) => 
            Function.Call<bool>(Hash.GET_WATER_HEIGHT_NO_WAVES, pos.X, pos.Y, pos.Z, height);

        /// <summary>
        /// Modifies the target water water quad instantly to the desired value over a specified lerp rate (tactical rate).
        /// </summary>
        /// <param name="worldX">X location of the world.</param>
        /// <param name="worldY">Y location of the world.</param>
        /// <param name="newSpeed">The speed of the wave.</param>
        /// <param name="rate">Lerp rate.</param>
        public static void ModifyWater(float worldX, float worldY, float newSpeed, float rate) => 
            Function.Call(Hash.MODIFY_WATER, worldX, worldY, newSpeed, rate);
    }
}
