/*
 * Static wrappers that send world-clearing, distance, bullet-impact, bit-field and on-screen
 * keyboard requests straight to game natives through Function.Call, splitting each Vector3 into
 * separate X, Y and Z arguments. The nested enums name the integer flags and modes some natives
 * take, and several methods have an enum overload and an int overload that call the same native.
 * The class keeps no state.
 */
using TelvaNix.Common.CMath;
using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CMisc
{
    public class Miscs
    {
        /// <summary>
        /// Each member is a distinct power of two so flags combine with a bitwise OR. For example,
        /// FORCE | INCLUDE_DOORS gives 2 + 4 = 6, which the int overload of ClearAreaOfObjects
        /// accepts directly.
        /// </summary>
        public enum ClearObjectsFlags
        {
            CLEAROBJ_FLAG_BROADCAST = 1,
            CLEAROBJ_FLAG_FORCE = 2,
            CLEAROBJ_FLAG_INCLUDE_DOORS = 4,
            CLEAROBJ_FLAG_INCLUDE_OBJWITHBRAINS = 8,
            CLEAROBJ_FLAG_EXCLUDE_LADDERS = 16,
        }

        /// <summary>
        /// MULTIPLAYER takes the next value, 1, after SINGLEPLAYER's explicit 0.
        /// </summary>
        public enum InstanceMode
        {
            INSTANCE_MODE_SINGLEPLAYER = 0,
            INSTANCE_MODE_MULTIPLAYER
        }

        /// <summary>
        /// Values run in declaration order from 0 for ENGLISH to 6 for FILENAME, so reordering the
        /// members changes what the native receives.
        /// </summary>
        public enum KeyboardType
        {
            ONSCREEN_KEYBOARD_ENGLISH = 0,
            ONSCREEN_KEYBOARD_LOCALISED,
            ONSCREEN_KEYBOARD_PASSWORD,
            ONSCREEN_KEYBOARD_GAMERTAG,
            ONSCREEN_KEYBOARD_EMAIL,
            ONSCREEN_KEYBOARD_BASIC_ENGLISH,
            ONSCREEN_KEYBOARD_FILENAME
        }

        /// <summary>
        /// Every flag after deleteProjectileFlags defaults to false, so callers only name the
        /// options they turn on.
        /// </summary>
        public static void ClearArea(Vector3 pos, float radius, bool deleteProjectileFlags,
            bool leaveCarGenCars = false, bool clearLowPriorityPickupsOnly = false, bool broadcast = false) =>
            Function.Call(Hash.CLEAR_AREA, pos.X, pos.Y, pos.Z, radius, deleteProjectileFlags, leaveCarGenCars,
                clearLowPriorityPickupsOnly, broadcast);

        public static void ClearAreaLeaveVehicleHealth(Vector3 pos, float radius, bool deleteProjectileFlags,
            bool leaveCarGenCars = false, bool clearLowPriorityPickupsOnly = false, bool broadcast = false) =>
            Function.Call(Hash.CLEAR_AREA_LEAVE_VEHICLE_HEALTH, pos.X, pos.Y, pos.Z, radius, deleteProjectileFlags,
                leaveCarGenCars, clearLowPriorityPickupsOnly, broadcast);

        public static void ClearAreaOfProjectiles(Vector3 pos, float radius, bool broadcast = false) =>
            Function.Call(Hash.CLEAR_AREA_OF_PROJECTILES, pos.X, pos.Y, pos.Z, radius, broadcast);

        public static void ClearAreaOfVehicles(Vector3 pos, float radius, bool leaveCarGenCars = false,
            bool checkViewFrustum = false, bool ifWrecked = false, bool ifAbandoned = false, bool broadcast = false,
            bool ifEngineOnFire = false, bool keepScriptTrains = false) =>
            Function.Call(Hash.CLEAR_AREA_OF_VEHICLES, pos.X, pos.Y, pos.Z, radius, leaveCarGenCars, checkViewFrustum,
                ifWrecked, ifAbandoned, broadcast, ifEngineOnFire, keepScriptTrains);

        /// <summary>
        /// The region is an angled area given by two points and a width, distanceOfOppositeFace,
        /// rather than by a centre and a radius.
        /// </summary>
        public static void ClearAngledAreaOfVehicles(Vector3 point1, Vector3 point2, float distanceOfOppositeFace,
            bool leaveCarGenCars = false, bool checkViewFrustum = false, bool ifWrecked = false,
            bool ifAbandoned = false, bool broadcast = false, bool ifEngineOnFire = false,
            bool keepScriptTrains = false) =>
            Function.Call(Hash.CLEAR_ANGLED_AREA_OF_VEHICLES, point1.X, point1.Y, point1.Z, point2.X, point2.Y, point2.Z,
                distanceOfOppositeFace,
                leaveCarGenCars, checkViewFrustum, ifWrecked, ifAbandoned, broadcast, ifEngineOnFire,
                keepScriptTrains);

        public static void ClearAreaOfObjects(Vector3 pos, float radius, ClearObjectsFlags controlFlags = 0) =>
            Function.Call(Hash.CLEAR_AREA_OF_OBJECTS, pos.X, pos.Y, pos.Z, radius, controlFlags);

        public static void ClearAreaOfObjects(Vector3 pos, float radius, int controlFlags = 0) =>
            Function.Call(Hash.CLEAR_AREA_OF_OBJECTS, pos.X, pos.Y, pos.Z, radius, controlFlags);
        public static void ClearAreaOfPeds(Vector3 pos, float radius, bool broadcast = false) =>
            Function.Call(Hash.CLEAR_AREA_OF_PEDS, pos.X, pos.Y, pos.Z, radius, broadcast);

        public static void ClearAreaOfCops(Vector3 pos, float radius, bool broadcast = false) =>
            Function.Call(Hash.CLEAR_AREA_OF_COPS, pos.X, pos.Y, pos.Z, radius, broadcast);

        /// <summary>
        /// With check3D false the Z difference is ignored. From (0,0,0) to (3,4,12) the result is
        /// 13 in 3D and 5 in 2D.
        /// </summary>
        public static float GetDistanceBetweenCoords(float x1, float y1, float z1, float x2, float y2, float z2, bool check3D = true) =>
            Function.Call<float>(Hash.GET_DISTANCE_BETWEEN_COORDS, x1, y1, z1, x2, y2, z2, check3D);

        public static void SetInstancePriorityMode(int instanceMode) =>
            Function.Call(Hash.SET_INSTANCE_PRIORITY_MODE, instanceMode);

        public static void SetInstancePriorityMode(InstanceMode instanceMode) =>
            Function.Call(Hash.SET_INSTANCE_PRIORITY_MODE, instanceMode);

        /// <summary>
        /// The native writes the model's minimum and maximum corners into the two OutputArgument
        /// objects, and the caller reads them after this returns.
        /// </summary>
        public static void GetModelDimensions(Hash modelHash, OutputArgument returnMin, OutputArgument returnMax) =>
            Function.Call(Hash.GET_MODEL_DIMENSIONS, modelHash, returnMin, returnMax);

        public static void WaterOverrideSetStrength(float strength = 0f) => Function.Call(Hash.WATER_OVERRIDE_SET_STRENGTH, strength);

        public static bool HasBulletImpactedInArea(Vector3 pos, float Radius, bool isPlayer = true, bool entryOnly = true) =>
            Function.Call<bool>(Hash.HAS_BULLET_IMPACTED_IN_AREA, pos.X, pos.Y, pos.Z, Radius, isPlayer, entryOnly);

        /// <summary>
        /// posMin and posMax are opposite corners of the box. Here isPlayer and entryOnly default
        /// to true, unlike the clearing methods, whose flags default to false.
        /// </summary>
        public static bool HasBulletImpactedInBox(Vector3 posMin, Vector3 posMax, bool isPlayer = true, bool entryOnly = true) =>
            Function.Call<bool>(Hash.HAS_BULLET_IMPACTED_IN_BOX, posMin.X, posMin.Y, posMin.Z, posMax.X, posMax.Y, posMax.Z, isPlayer, entryOnly);

        public static bool IsPcVersion() => Function.Call<bool>(Hash.IS_PC_VERSION);

        /// <summary>
        /// SetBit and ClearBit write through the pointer, so they need an unsafe context and an int
        /// whose address stays fixed during the call. offset is a bit index, so offset 3 sets or
        /// clears the bit worth 8.
        /// </summary>
        public static unsafe void SetBit(int* address, int offset) => Function.Call(Hash.SET_BIT, address, offset);
        public static unsafe void ClearBit(int* address, int offset) => Function.Call(Hash.CLEAR_BIT, address, offset);

        /// <summary>
        /// offset counts bits from zero, so IsBitSet(8, 3) is true and IsBitSet(8, 2) is false.
        /// </summary>
        public static bool IsBitSet(int address, int offset) => Function.Call<bool>(Hash.IS_BIT_SET, address, offset);
        /// <summary>
        /// Only opens the keyboard. The caller then polls UpdateOnScreenKeyboard once per frame
        /// until input ends, and reads the text with GetOnScreenKeyboardResult.
        /// </summary>
        public static void DisplayOnScreenKeyboard(KeyboardType keyboardTypeFlag, string prompt, string description, string initialValue1, string initialValue2, string initialValue3, string initialValue4, int maxLength) => Function.Call(Hash.DISPLAY_ONSCREEN_KEYBOARD, keyboardTypeFlag, prompt, description, initialValue1, initialValue2, initialValue3, initialValue4, maxLength);
        public static void DisplayOnScreenKeyboard(int keyboardTypeFlag, string prompt, string description, string initialValue1, string initialValue2, string initialValue3, string initialValue4, int maxLength) => Function.Call(Hash.DISPLAY_ONSCREEN_KEYBOARD, keyboardTypeFlag, prompt, description, initialValue1, initialValue2, initialValue3, initialValue4, maxLength);
        public static int UpdateOnScreenKeyboard() => Function.Call<int>(Hash.UPDATE_ONSCREEN_KEYBOARD);
        public static string GetOnScreenKeyboardResult() => Function.Call<string>(Hash.GET_ONSCREEN_KEYBOARD_RESULT);
    }
}
