using GTA;
using GTA.Native;
using GTA.Math;
using System.Collections.Generic;
using System;
using System.Linq;
using TelvaNix.Common.CPed;
using TelvaNix.Common.CMath;
namespace TelvaNix.Common.CVehicle
{
    public class Vehicles
    {
        public enum VehicleLightState
        {
            NO_VEHICLE_LIGHT_OVERRIDE = 0,
            FORCE_VEHICLE_LIGHTS_OFF = 1,
            FORCE_VEHICLE_LIGHTS_ON = 2,
            SET_VEHICLE_LIGHTS_ON = 3,
            SET_VEHICLE_LIGHTS_OFF = 4
        }
        public enum DrivingMode
        {
            DF_StopForCars = 1,             // 0x00000001
            DF_StopForPeds = 2,             // 0x00000002
            DF_SwerveAroundAllCars = 4,             // 0x00000004
            DF_SteerAroundStationaryCars = 8,             // 0x00000008
            DF_SteerAroundPeds = 16,            // 0x00000010
            DF_SteerAroundObjects = 32,            // 0x00000020
            DF_DontSteerAroundPlayerPed = 64,            // 0x00000040
            DF_StopAtLights = 128,           // 0x00000080

            DF_GoOffRoadWhenAvoiding = 256,           // 0x00000100
            DF_DriveIntoOncomingTraffic = 512,           // 0x00000200

            DF_DriveInReverse = 1024,          // 0x00000400
            DF_UseWanderFallbackInsteadOfStraightLine = 2048,          // 0x00000800

            DF_AvoidRestrictedAreas = 4096,          // 0x00001000
            DF_PreventBackgroundPathfinding = 8192,          // 0x00002000
            DF_AdjustCruiseSpeedBasedOnRoadSpeed = 16384,         // 0x00004000

            DF_UseShortCutLinks = 262144,        // 0x00040000
            DF_ChangeLanesAroundObstructions = 524288,        // 0x00080000
            DF_UseSwitchedOffNodes = 2097152,       // 0x00200000
            DF_PreferNavmeshRoute = 4194304,       // 0x00400000
            DF_PlaneTaxiMode = 8388608,       // 0x00800000
            DF_ForceStraightLine = 16777216,      // 0x01000000
            DF_UseStringPullingAtJunctions = 33554432,      // 0x02000000
            DF_AvoidHighways = 536870912,     // 0x20000000
            DF_ForceJoinInRoadDirection = 1073741824,    // 0x40000000

            /// <summary>
            /// Composite modes are built from the single-bit flags above; the masked variants
            /// remove one bit from a base mode.
            /// </summary>
            DRIVINGMODE_STOPFORCARS = DF_StopForCars | DF_StopForPeds | DF_SteerAroundStationaryCars | DF_SteerAroundObjects | DF_StopAtLights | DF_UseShortCutLinks | DF_ChangeLanesAroundObstructions,
            DRIVINGMODE_STOPFORCARS_STRICT = DF_StopAtLights | DF_StopForCars | DF_StopForPeds | DF_UseShortCutLinks,
            DRIVINGMODE_AVOIDCARS = DF_StopForCars | DF_SwerveAroundAllCars | DF_SteerAroundObjects | DF_UseShortCutLinks | DF_ChangeLanesAroundObstructions,
            DRIVINGMODE_AVOIDCARS_RECKLESS = DRIVINGMODE_AVOIDCARS & ~DF_StopForCars,
            DRIVINGMODE_PLOUGHTHROUGH = DF_UseShortCutLinks,
            DRIVINGMODE_STOPFORCARS_IGNORELIGHTS = DRIVINGMODE_STOPFORCARS & ~DF_StopAtLights,
            DRIVINGMODE_AVOIDCARS_OBEYLIGHTS = DRIVINGMODE_AVOIDCARS | DF_StopAtLights,
            DRIVINGMODE_AVOIDCARS_STOPFORPEDS_OBEYLIGHTS = DRIVINGMODE_AVOIDCARS_OBEYLIGHTS | DF_StopForPeds,
        }
        public enum PathnodeFlags
        {
            Slow = 1,
            Two = 2,
            Intersection = 4,
            Eight = 8,
            /// <summary>
            /// 0xC is Intersection | Eight; it matches only a node that has both bits.
            /// </summary>
            SlowTraffic = 0xC,
            ThirtyTwo = 0x20,
            Freeway = 64,
            FourWayIntersection = 128,
            BigIntersectionLeft = 512
        }
        /// <summary>
        /// The last road speed DriverSpeed applied, to any driver.
        /// </summary>
        public static float Speed = 0f;
        /// <summary>
        /// The road speed each driver last reached, by the driver's handle.
        /// </summary>
        static readonly Dictionary<int, float> DriverRoadSpeeds = new Dictionary<int, float>();
        #region Traffic mechanics
        #region Natives
        public static void SetVehicleDensityMultiplierThisFrame(float multiplier) => Function.Call(Hash.SET_VEHICLE_DENSITY_MULTIPLIER_THIS_FRAME, multiplier);

        public static void SetRandomVehicleDensityMultiplierThisFrame(float multiplier) => Function.Call(Hash.SET_RANDOM_VEHICLE_DENSITY_MULTIPLIER_THIS_FRAME, multiplier);

        public static void SetParkedVehicleDensityMultiplierThisFrame(float multiplier) => Function.Call(Hash.SET_PARKED_VEHICLE_DENSITY_MULTIPLIER_THIS_FRAME, multiplier);

        public static void SetAmbientVehicleRangeMultiplierThisFrame(float multiplier) => Function.Call(Hash.SET_AMBIENT_VEHICLE_RANGE_MULTIPLIER_THIS_FRAME, multiplier);
        #endregion
        #endregion
        #region Vehicle mechanics
        #region Prototypes & Natives 
        /// <summary>
        /// Problem with this native because the editor makes the vehicle go driveable for a split second.
        /// </summary>
        /// <param name="veh"></param>
        /// <param name="toggle"></param>
        public static void SetVehicleUndriveable(Vehicle veh, bool toggle) => Function.Call(Hash.SET_VEHICLE_UNDRIVEABLE, veh, toggle);

        public static bool IsVehicleDriveable(Vehicle veh, bool isOnFireCheck) => Function.Call<bool>(Hash.IS_VEHICLE_DRIVEABLE, veh, isOnFireCheck);

        public static float GetVehicleEngineHealth(Vehicle veh) => Function.Call<float>(Hash.GET_VEHICLE_ENGINE_HEALTH, veh);

        public static bool SetVehicleOnGroundProperly(Vehicle veh, float hieghtSampleRangeUp = 5.0f) => Function.Call<bool>(Hash.SET_VEHICLE_ON_GROUND_PROPERLY, veh, hieghtSampleRangeUp);

        public static void SetBoatAnchor(Vehicle veh, bool toggle) => Function.Call(Hash.SET_BOAT_ANCHOR, veh, toggle);

        public static bool CanAnchorBoatHere(Vehicle veh) => Function.Call<bool>(Hash.CAN_ANCHOR_BOAT_HERE, veh);

        public static void SetVehicleLights(Vehicle veh, VehicleLightState state) => Function.Call(Hash.SET_VEHICLE_LIGHTS, veh, state);

        public static void SetVehicleLights(Vehicle veh, int state) => Function.Call(Hash.SET_VEHICLE_LIGHTS, veh, state);

        public static bool IsVehicleTyreBurst(Vehicle veh, int wheelID, bool completely) => Function.Call<bool>(Hash.IS_VEHICLE_TYRE_BURST, veh, wheelID, completely);
        #endregion
        #region Lists
        /// <summary>
        /// Delete all vehicles in a list by clearing the list and deleting each individual item in the list if they exist in the scene.
        /// </summary>
        /// <param name="thisList">The list that needs to be cleared and using a for loop, every item in the list will be deleted.</param>

        public static void DeleteVehsList(List<Vehicle> thisList)
        {
            // Null entries are skipped, and the list is emptied even if some entries no longer
            // exist.
            if (thisList.Count > 0)
            {

                for (int vehicleIndex = 0; vehicleIndex < thisList.Count; vehicleIndex++)
                {
                    if (thisList[vehicleIndex] != null)
                    {

                        thisList[vehicleIndex].Delete();
                    }
                }
                thisList.Clear();
            }
        }
        /// <summary>
        /// Mark all vehicles in a list as no longer needed and clear the list.
        /// </summary>
        /// <param name="thisList">The list that needs to be cleared and using a for loop, every item in the list will be marked as no longer needed.</param>

        public static void MarkVehsList(List<Vehicle> thisList)
        {
            if (thisList.Count > 0)
            {

                for (int vehicleIndex = 0; vehicleIndex < thisList.Count; vehicleIndex++)
                {
                    if (thisList[vehicleIndex] != null)
                    {

                        thisList[vehicleIndex].MarkAsNoLongerNeeded();
                    }
                }
                thisList.Clear();
            }
        }

        /// <summary>
        /// Create a vehicle using our custom Vector4, and add it to a list of vehicles that is accessible in the running script.
        /// </summary>
        /// <param name="thisList">The list, which will be added to by using the .Add() function.</param>
        /// <param name="vehHash">The hash value of the vehicle as an int or hex value declare it could be in the native JOAAT('adder') 'adder' the get_hash_key for a vehicle.</param>
        /// <param name="pos">The position, but with an extra feature with a heading.</param>
        /// 

        public static void CreateVehForList(List<Vehicle> thisList, VehicleHash vehHash, Vector4 pos)
        {
            var veh = World.CreateVehicle(vehHash, new Vector3(pos.X, pos.Y, pos.Z), pos.H);
            while (veh?.Exists() == false) Script.Wait(0);
            thisList.Add(veh);
        }
        /// <summary>
        /// Create a vehicle using the method of angling to a certain decimal with World.CreateVehicle, and add it to a list of vehicles that is accessible in the running script.
        /// </summary>
        /// <param name="thisList">The list, which will be added to by using the .Add() function.</param>
        /// <param name="vehHash">The hash value of the vehicle as an int.</param>
        /// <param name="pos">New method used.</param>
        /// <param name="yaw">Angle of the vehicle.</param>

        public static void CreateVehForList(List<Vehicle> thisList, VehicleHash vehHash, Vector3 pos, float yaw)
        {
            var veh = World.CreateVehicle(vehHash, pos, yaw);
            while (veh?.Exists() == false) Script.Wait(0);
            thisList.Add(veh);
        }
        /// <summary>
        /// Create a vehicle using the method of angling to a certain decimal with vehicle.create
        /// , and add it to a list of vehicles that is accessible in the running script.
        /// </summary>
        /// <param name="thisList">The list, which will be added to by using the .Add() function.</param>
        /// <param name="vehHash">The hash value of the vehicle as an int.</param>
        /// <param name="pos">New method used.</param>
        /// <param name="yaw">Angle of the vehicle.</param>

        public static void CreateVehAngledForList(List<Vehicle> thisList, Hash vehHash, Vector3 pos, float yaw)
        {
            // The two boolean flags after yaw are passed as false, true, false: no network
            // registration, script-host object, ground check on.
            var veh = CreateVehicle(vehHash, pos, yaw, false, true, false);
            while (veh?.Exists() == false) Script.Wait(0);
            thisList.Add(veh);
        }
        /// <summary>
        /// Create a vehicle using the method of angling to a certain decimal with vehicle.create
        /// , and add it to a list of vehicles that is accessible in the running script.
        /// </summary>
        /// <param name="thisList">The list, which will be added to by using the .Add() function.</param>
        /// <param name="vehHash">The hash value of the vehicle as an int.</param>
        /// <param name="pos">New method used.</param>
        /// <param name="rot">Rotation of the vehicle.</param>

        public static void CreateVehAngledForList(List<Vehicle> thisList, VehicleHash vehHash, Vector3 pos, Vector3 rot)
        {
            var veh = World.CreateVehicle(vehHash, pos, rot.Z);
            while (veh?.Exists() == false) Script.Wait(0);
            // Position and rotation are set again after creation, because creation only takes a
            // heading. A failed creation adds null to the list, as the other overloads do.
            if (veh != null)
            {
                veh.Position = pos;
                veh.Rotation = rot;
            }
            thisList.Add(veh);
        }

        /// <summary>
        /// Basically I'm sending through conditions in the list, so that the AI can't wander off without a driver. And got to say I learnt a lot while creating this.
        /// </summary>
        /// <param name="thisList"></param>
        public static void CheckVehsList(List<Vehicle> thisList)
        {
            if (thisList.Count > 0)
            {

                // Removing inside this forward loop shifts the next item into the current index,
                // so that item is skipped until the next call.
                for (int vehicleIndex = 0; vehicleIndex < thisList.Count; vehicleIndex++)
                {

                    if (thisList[vehicleIndex] != null)
                    {

                        if (thisList[vehicleIndex].Driver == null)
                        {

                            if (thisList[vehicleIndex].AttachedBlip != null)
                            {

                                thisList[vehicleIndex].AttachedBlip.Alpha = 255;
                            }
                        }
                        else
                        {
                            if (thisList[vehicleIndex].AttachedBlip != null)
                            {

                                thisList[vehicleIndex].AttachedBlip.Alpha = 0;
                            }
                        }
                        // Blip visibility is updated before the death check, so a dead vehicle's
                        // blip is updated first and then deleted.
                        if (thisList[vehicleIndex].IsDead)
                        {

                            if (thisList[vehicleIndex].AttachedBlip != null)
                            {

                                thisList[vehicleIndex].AttachedBlip.Delete();
                            }
                            //using this to fix bug with markasnolongerneeded, it was allowing ai to override the following.
                            thisList[vehicleIndex].MarkAsNoLongerNeeded();
                            if (thisList.Contains(thisList[vehicleIndex]))
                            {

                                thisList.Remove(thisList[vehicleIndex]);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// CreateVehicle.
        /// </summary>
        /// <param name="vehHash"></param>
        /// <param name="pos"></param>
        /// <param name="rotZ"></param>
        /// <param name="registerAsNetworkObject"></param>
        /// <param name="scriptHostObject"></param>
        /// <param name="ignoreGroundCheck"></param>
        /// <returns></returns>
        public static Vehicle CreateVehicle(Hash vehHash, Vector3 pos, float rotZ = 0.0f, bool registerAsNetworkObject = true, bool scriptHostObject = true, bool ignoreGroundCheck = false) => Function.Call<Vehicle>(Hash.CREATE_VEHICLE, vehHash, pos.X, pos.Y, pos.Z, rotZ, registerAsNetworkObject, scriptHostObject, ignoreGroundCheck);
        #endregion
        #region Functions
        public static VehicleHash RunRandomVehicle(int vehicleClass)
        {
            List<VehicleHash> classModels = new List<VehicleHash>();
            // Asks the game for the class of every VehicleHash value, so the cost grows with the
            // enum.
            foreach (VehicleHash veh in typeof(VehicleHash).GetEnumValues())
            {

                if (Function.Call<int>(Hash.GET_VEHICLE_CLASS_FROM_NAME, veh) == vehicleClass)
                {

                    classModels.Add(veh);
                }
            }
            if (classModels.Count > 0)
            {
                // The upper bound is treated as exclusive, so the index stays within the list.
                VehicleHash vehicle = classModels[Maths.GetRandomIntInRange(0, classModels.Count)];
                classModels.Clear();
                return vehicle;
            }
            else
            {
                // Falls back to Adder when no model matches the class.
                return VehicleHash.Adder;
            }
        }
        public static void DriverSpeed(Ped p, Vehicle v)
        {
            if (v != null && p != null)
            {
                
                if (v.Driver != null && v.Driver.Handle == p.Handle)
                {
                    // The road is sampled one second ahead, at position plus velocity.
                    float roadSpeed = GetRoadSpeed(v.Position + v.Velocity);
                    // Speeds are changed only when this driver's road speed changes, not every frame.
                    if (!DriverRoadSpeeds.TryGetValue(p.Handle, out float reached) || roadSpeed != reached)
                    {
                        float slowdownRate = 0.01f;
                        Speed = roadSpeed;
                        // When faster than the new limit, the speed is cut by only 0.01 times the
                        // frame time, so it eases down slowly; the limit counts as reached only
                        // once the vehicle is at or below it, so each call cuts it again until then.
                        if (v.Speed > Speed)
                        {
                            p.MaxDrivingSpeed = v.Speed - (slowdownRate * Game.LastFrameTime);
                            p.DrivingSpeed = v.Speed - (slowdownRate * Game.LastFrameTime);
                        }
                        else
                        {
                            p.MaxDrivingSpeed = Speed;
                            p.DrivingSpeed = Speed;
                            DriverRoadSpeeds[p.Handle] = Speed;
                        }
                    }
                }
            }
        }
        public static float GetRoadSpeed(Vector3 pos)
        {
            OutputArgument densityOut = new OutputArgument();
            OutputArgument flagsOut = new OutputArgument();
            if (Function.Call<bool>(Hash.GET_VEHICLE_NODE_PROPERTIES, pos.X, pos.Y, pos.Z, densityOut, flagsOut))
            {
                int density = densityOut.GetResult<int>();
                int nodeFlags = flagsOut.GetResult<int>();
                float speed = 8f;
                // Flags are visited in ascending order, so the last set flag wins; e.g. bits Slow
                // and Freeway give 35.
                foreach (PathnodeFlags flag in Enum.GetValues(typeof(PathnodeFlags)).Cast<PathnodeFlags>())
                {
                    int flagValue = (int)flag;
                    if ((flagValue & nodeFlags) == flagValue)
                    {
                        switch (flag)
                        {
                            case PathnodeFlags.Two:
                                speed = 16f;
                                break;
                            case PathnodeFlags.Freeway:
                                speed = 35f;
                                break;
                            case PathnodeFlags.Slow:
                                speed = 9f;
                                break;
                            case PathnodeFlags.Eight:
                                speed = 16f;
                                break;
                            // SlowTraffic is hit when bits 4 and 8 are both set, and it comes after
                            // those in the loop, so it overrides them with 14.
                            case PathnodeFlags.SlowTraffic:
                                speed = 14;
                                break;
                            case PathnodeFlags.FourWayIntersection:
                                speed = 11;
                                break;
                            case PathnodeFlags.Intersection:
                                speed = 11;
                                break;
                            default:
                                speed = 8f;
                                break;
                        }
                    }
                }
                int nodeId = Function.Call<int>(Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID, pos.X, pos.Y, pos.Z, 1, 1, 200.0F, 200.0F);
                if (Function.Call<bool>(Hash.GET_VEHICLE_NODE_IS_SWITCHED_OFF, nodeId))
                {
                    // Switched-off nodes cut only speeds above 9 by 30 percent, e.g. 35 becomes
                    // 24.5.
                    if (speed > 9f)
                    {
                        speed *= 0.7f;
                    }
                }
                return speed;
            }
            // Returned when no road node is found near the point.
            return 5f;
        }
 
    }
    #endregion
    #endregion
}
