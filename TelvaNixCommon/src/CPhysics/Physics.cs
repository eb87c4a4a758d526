using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CPhysics
{
    /// <summary>
    /// Static wrappers over native rope calls. AddRope returns the int rope ID used by the other
    /// methods. Some of them take a pointer to that ID (int*) and others take it by value, so
    /// callers need a local they can take the address of.
    /// </summary>
    public class Physics
    {
        /// <summary>
        /// Integer rope types passed to ADD_ROPE. The int overload of AddRope accepts the same
        /// numbers without checking them.
        /// </summary>
        public enum PhysicsRopeType
        {
            /// <summary>
            /// The only negative value; it marks an invalid rope type.
            /// </summary>
            PHYSICS_ROPE_INVALID = -1,
            /// <summary>
            /// Valid types run from 0 to 7 with no gaps.
            /// </summary>
            PHYSICS_ROPE_THIN = 0,
            /// <summary>
            /// Value 1.
            /// </summary>
            PHYSICS_ROPE_DEFAULT = 1,
            /// <summary>
            /// Value 2.
            /// </summary>
            PHYSICS_ROPE_DEFAULT_32 = 2,
            /// <summary>
            /// Value 3.
            /// </summary>
            PHYSICS_ROPE_DEFAULT_WIRE = 3,
            /// <summary>
            /// Value 4.
            /// </summary>
            PHYSICS_ROPE_THIN_WIRE_32 = 4,
            /// <summary>
            /// Value 5.
            /// </summary>
            PHYSICS_ROPE_REINS = 5,
            /// <summary>
            /// Value 6. The vertex notes in PinRopeVertex and UnpinRopeVertex use this member as
            /// their example: (6 * 4) - 1 = 23.
            /// </summary>
            PHYSICS_ROPE_THIN4 = 6,
            /// <summary>
            /// Value 7; the highest type defined.
            /// </summary>
            PHYSICS_ROPE_XM4_CAS = 7
        }

        /// <summary>
        /// Checks whether the rope exists by specifying the rope ID.
        /// </summary>
        /// <param name="ropeID">Physics rope ID (invalid = -1).</param>
        public static unsafe bool DoesRopeExist(int* ropeID) => Function.Call<bool>(Hash.DOES_ROPE_EXIST, ropeID);

        /// <summary>
        /// Forces unloads the rope by specifying the rope ID.
        /// </summary>
        /// <param name="ropeID">Physics rope ID (invalid = -1).</param>
        public static unsafe void DeleteRope(int* ropeID) => Function.Call(Hash.DELETE_ROPE, ropeID);

        /// <summary>
        /// Toggles the rope visibility (if it's visible or invisible/hidden) (true is visible, false is invisible).
        /// </summary>
        /// <param name="ropeID">Physics rope ID (invalid = -1).</param>
        public static unsafe void RopeDrawEnabled(int* ropeID, bool toggle) => Function.Call(Hash.ROPE_DRAW_ENABLED, ropeID, toggle);

        /// <summary>
        /// Creates a pinned rope vertex for attaching objects.
        /// </summary>
        /// <param name="ropeID">Physics rope ID (invalid = -1).</param>
        /// <param name="vertex">Take the ropeID value and multiply it by 4 and substract 1 for the end value of each rope: (PHYSICS_ROPE_THIN4 * 4) - 1</param>
        /// <param name="pos">Vertex position at which the vertex will be created.</param>
        public static void PinRopeVertex(int ropeID, int vertex, Vector3 pos) =>
            Function.Call(Hash.PIN_ROPE_VERTEX, ropeID, vertex, pos.X, pos.Y, pos.Z);

        /// <summary>
        /// Removes the pinned rope vertex for detaching objects.
        /// </summary>
        /// <param name="ropeID">Physics rope ID (invalid = -1).</param>
        /// <param name="vertex">Take the ropeID value and multiply it by 4 and substract 1 for the end value of each rope: (PHYSICS_ROPE_THIN4 * 4) - 1</param>
        public static void UnpinRopeVertex(int ropeID, int vertex) =>
            Function.Call(Hash.UNPIN_ROPE_VERTEX, ropeID, vertex);

        /// <summary>
        /// Sets the rope's update order for loading on different thread.
        /// </summary>
        /// <param name="ropeID">Physics rope ID (invalid = -1).</param>
        /// <param name="updateOrder">0: Highest priority, 1: Medium priority, 2: Lowest priority.</param>
        public static void RopeSetUpdateOrder(int ropeID, int updateOrder) => Function.Call(Hash.ROPE_SET_UPDATE_ORDER, ropeID, updateOrder);

        /// <summary>
        /// Creates a new physics rope (uses the rope enum directly).
        /// </summary>
        /// <param name="pos">Position of the rope.</param>
        /// <param name="rot">Object rotation.</param>
        /// <param name="len">Rope length.</param>
        /// <param name="ropeType">Rope type enumeration.</param>
        /// <param name="initialLen">Initial rope length.</param>
        /// <param name="minLen">Minimum rope length.</param>
        /// <param name="lengthChangeRate">Length change rate.</param>
        /// <param name="ppuOnly">PPU only.</param>
        /// <param name="collisionOn">Collision on.</param>
        /// <param name="lockFromFront">Lock from front.</param>
        /// <param name="timeMultiplier">Time multiplier.</param>
        /// <param name="breakable">Can be broken or not.</param>
        /// <param name="materialName">Material name.</param>
        public static int AddRope(Vector3 pos, Vector3 rot, float len, PhysicsRopeType ropeType, float initialLen = -1f, float minLen = 0.5F, float lengthChangeRate = 0.5F, bool ppuOnly = false, bool collisionOn = false, bool lockFromFront = true, float timeMultiplier = 1.0F, bool breakable = false, string materialName = "") =>
            Function.Call<int>(Hash.ADD_ROPE, pos.X, pos.Y, pos.Z, rot.X, rot.Y, rot.Z, len, ropeType, initialLen, minLen, lengthChangeRate, ppuOnly, collisionOn, lockFromFront, timeMultiplier, breakable, materialName);

        /// <summary>
        /// Creates a new physics rope (uses the rope type in an integer form).
        /// </summary>
        /// <param name="pos">Position of the rope.</param>
        /// <param name="rot">Object rotation.</param>
        /// <param name="len">Rope length.</param>
        /// <param name="ropeType">Rope type (0, 1, 2, 3, 4, 5, 6, 7)</param>
        /// <param name="initialLen">Initial rope length.</param>
        /// <param name="minLen">Minimum rope length.</param>
        /// <param name="lengthChangeRate">Length change rate.</param>
        /// <param name="ppuOnly">PPU only.</param>
        /// <param name="collisionOn">Collision on.</param>
        /// <param name="lockFromFront">Lock from front.</param>
        /// <param name="timeMultiplier">Time multiplier.</param>
        /// <param name="breakable">Can be broken or not.</param>
        /// <param name="materialName">Material name.</param>
        public static int AddRope(Vector3 pos, Vector3 rot, float len, int ropeType, float initialLen = -1f, float minLen = 0.5F, float lengthChangeRate = 0.5F, bool ppuOnly = false, bool collisionOn = false, bool lockFromFront = true, float timeMultiplier = 1.0F, bool breakable = false, string materialName = "") =>
            Function.Call<int>(Hash.ADD_ROPE, pos.X, pos.Y, pos.Z, rot.X, rot.Y, rot.Z, len, ropeType, initialLen, minLen, lengthChangeRate, ppuOnly, collisionOn, lockFromFront, timeMultiplier, breakable, materialName);

        /// <summary>
        /// Gets the number of vertices in the rope.
        /// </summary>
        /// <param name="ropeID">Rope ID.</param>
        public static int GetRopeVertexCount(int ropeID) => Function.Call<int>(Hash.GET_ROPE_VERTEX_COUNT, ropeID);

        /// <summary>
        /// Loads the textures for loading ropes.
        /// </summary>
        public static void RopeLoadTextures() => Function.Call(Hash.ROPE_LOAD_TEXTURES);

        /// <summary>
        /// Unloads the textures from memory.
        /// </summary>
        public static void RopeUnloadTextures() => Function.Call(Hash.ROPE_UNLOAD_TEXTURES);

        /// <summary>
        /// Checks whether the textures have been loaded for ropes..
        /// </summary>
        public static bool RopeAreTexturesLoaded() => Function.Call<bool>(Hash.ROPE_ARE_TEXTURES_LOADED);
    }
}
