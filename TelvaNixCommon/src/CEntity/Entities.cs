/*
 * Wraps GTA V script natives for entities as static C# methods. Each method forwards its arguments
 * to Function.Call and returns the native's result unchanged, with no checks or state of its own.
 * Vector3 parameters are split into separate X, Y and Z floats before the call, because the
 * natives take scalar coordinates. Many methods come as overloads that differ only in taking a
 * model or instigator as a Hash or as a plain int, so callers can pass either without casting. No
 * method here calls another or keeps data between calls.
 */
using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CEntity
{
    /// <summary>
    /// Holds only static members, so callers use Entities.Method(...) directly and no instance ever
    /// carries data.
    /// </summary>
    public class Entities
    {
        /// <summary>
        /// Returns the native's bool as is. The sceneID is supplied by the caller, and this method
        /// neither creates nor checks the scene. When omitted, blendOutDelta 8.0, flags 0 and
        /// moverBlendInDelta 1000.0 are passed through.
        /// </summary>
        public static bool PlaySynchronizedEntityAnim(Entity ent, int sceneID, string animName, string animDict, float blendInDelta, float blendOutDelta = 8.0f, int flags = 0, float moverBlendInDelta = 1000.0f)
        {
            return Function.Call<bool>(Hash._PLAY_SYNCHRONIZED_ENTITY_ANIM, ent, sceneID, animName, animDict, blendInDelta, blendOutDelta, flags, moverBlendInDelta);
        }
        /// <summary>
        /// Arguments go in the order entity, name, dictionary. IsEntityPlayingAnim and the two time
        /// getters below take the dictionary before the name, so keep the order straight when
        /// moving calls between them. driveToPose, startPhase and animFlags default to false, 0 and
        /// 0.
        /// </summary>
        public static bool PlayEntityAnim(Entity ent, string animName, string animDict, float blendDelta, bool loop, bool holdLastFrame, bool driveToPose = false, float startPhase = 0f, int animFlags = 0)
        {
            return Function.Call<bool>(Hash.PLAY_ENTITY_ANIM, ent, animName, animDict, blendDelta, loop, holdLastFrame, driveToPose, startPhase, animFlags);
        }
        /// <summary>
        /// taskFlag is sent as 3 when the caller leaves it out.
        /// </summary>
        public static bool IsEntityPlayingAnim(Entity ent, string animDict, string animName, int taskFlag = 3)
        {
            return Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, ent, animDict, animName, taskFlag);
        }
        /// <summary>
        /// Returns whatever float the native reports, with no conversion or clamping, and uses the
        /// same dictionary-then-name order as IsEntityPlayingAnim.
        /// </summary>
        public static float GetEntityAnimCurrentTime(Entity ent, string animDict, string animName)
        {
            return Function.Call<float>(Hash.GET_ENTITY_ANIM_CURRENT_TIME, ent, animDict, animName);
        }
        public static float GetEntityAnimTotalTime(Entity ent, string animDict, string animName)
        {
            return Function.Call<float>(Hash.GET_ENTITY_ANIM_TOTAL_TIME, ent, animDict, animName);
        }
        /// <summary>
        /// Forwards blendDelta and activateCollision unchanged and returns the native's bool.
        /// </summary>
        public static bool StopSyncronizedEntityAnim(Entity ent, float blendDelta, bool activateCollision)
        {
            return Function.Call<bool>(Hash._STOP_SYNCHRONIZED_ENTITY_ANIM, ent, blendDelta, activateCollision);
        }
        public static void SetCanClimbOnEntity(Entity ent, bool toggle)
        {
            Function.Call(Hash.SET_CAN_CLIMB_ON_ENTITY, ent, toggle);
        }
        public static void ForceEntityAiAndAnimationUpdate(Entity ent)
        {
            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, ent);
        }
        /// <summary>
        /// The three HasEntityBeenDamagedByAny... methods differ only in which native they call,
        /// and each returns that native's bool directly.
        /// </summary>
        public static bool HasEntityBeenDamagedByAnyObject(Entity thisEnt)
        {
            return Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_ANY_OBJECT, thisEnt);
        }
        public static bool HasEntityBeenDamagedByAnyPed(Entity thisEnt)
        {
            return Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_ANY_PED, thisEnt);
        }
        public static bool HasEntityBeenDamagedByAnyVehicle(Entity thisEnt)
        {
            return Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_ANY_VEHICLE, thisEnt);
        }
        /// <summary>
        /// When the third argument is omitted, CheckDamagerVehicle is sent as true.
        /// </summary>
        public static bool HasEntityBeenDamagedByEntity(Entity victim, Entity attacker, bool CheckDamagerVehicle = true)
        {
            return Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_ENTITY, victim, attacker, CheckDamagerVehicle);
        }
        public static void ClearEntityLastDamageEntity(Entity ent)
        {
            Function.Call(Hash.CLEAR_ENTITY_LAST_DAMAGE_ENTITY, ent);
        }
        /// <summary>
        /// Backed by uint and numbered from zero in declaration order, so APPLY_TYPE_FORCE is 0,
        /// APPLY_TYPE_IMPULSE is 1 and APPLY_TYPE_ANGULAR_IMPULSE is 5. Inserting or reordering
        /// members would shift every later value sent to the native.
        /// </summary>
        public enum eCommandApplyForceTypes : uint
        {
            APPLY_TYPE_FORCE,
            APPLY_TYPE_IMPULSE,
            APPLY_TYPE_EXTERNAL_FORCE,
            APPLY_TYPE_EXTERNAL_IMPULSE,
            APPLY_TYPE_TORQUE,
            APPLY_TYPE_ANGULAR_IMPULSE,
        };
        /// <summary>
        /// This overload takes the typed force kind. Force and offset each become three floats, so
        /// the native receives fourteen arguments including the entity. triggerAudio defaults to
        /// false and scaleByTimeWarp to true.
        /// </summary>
        public static void ApplyForceToEntity(Entity ent, eCommandApplyForceTypes forcetype, Vector3 force,
                        Vector3 offset, int boneIndex, bool localForce, bool localOffset, bool scaleByMass,
                        bool triggerAudio = false, bool scaleByTimeWarp = true)
        {
            Function.Call(Hash.APPLY_FORCE_TO_ENTITY, ent, forcetype, force.X, force.Y, force.Z, offset.X,
                                            offset.Y, offset.Z, boneIndex, localForce, localOffset, scaleByMass, triggerAudio, scaleByTimeWarp);
        }
        /// <summary>
        /// Makes the same native call but takes forcetype as a raw int, for callers holding a
        /// numeric code. Going by the enum's order, passing 1 matches APPLY_TYPE_IMPULSE.
        /// </summary>
        public static void ApplyForceToEntity(Entity ent, int forcetype, Vector3 force,
                                Vector3 offset, int boneIndex, bool localForce, bool localOffset, bool scaleByMass,
                                bool triggerAudio = false, bool scaleByTimeWarp = true)
        {
            Function.Call(Hash.APPLY_FORCE_TO_ENTITY, ent, forcetype, force.X, force.Y, force.Z, offset.X,
                                offset.Y, offset.Z, boneIndex, localForce, localOffset, scaleByMass, triggerAudio, scaleByTimeWarp);
        }
        /// <summary>
        /// All eight flags are required and forwarded by position, so the order of the bool
        /// arguments at each call site decides which proof is set.
        /// </summary>
        public static void SetEntityProofs(Entity ent, bool bulletProof, bool fireProof, bool explosionProof, bool collisionProof, bool meleeProof, bool steamProof, bool dontResetDamageFlagonCleanupMissionState, bool smokeProof)
        {
            Function.Call(Hash.SET_ENTITY_PROOFS, ent, bulletProof, fireProof, explosionProof, collisionProof, meleeProof, steamProof, dontResetDamageFlagonCleanupMissionState, smokeProof);
        }
        public static bool HasEntityClearLosToEntity(Entity ent1, Entity ent2, int traceType)
        {
            return Function.Call<bool>(Hash.HAS_ENTITY_CLEAR_LOS_TO_ENTITY, ent1, ent2, traceType);
        }
        public static bool HasEntityClearLosToEntityInFront(Entity ent1, Entity ent2)
        {
            return Function.Call<bool>(Hash.HAS_ENTITY_CLEAR_LOS_TO_ENTITY_IN_FRONT, ent1, ent2);
        }
        public static void SetEntityOnlyDamagedByPlayer(Entity ent, bool toggle)
        {
            Function.Call(Hash.SET_ENTITY_ONLY_DAMAGED_BY_PLAYER, ent, toggle);
        }
        /// <summary>
        /// Passes the instigator as an Entity object.
        /// </summary>
        public static void SetEntityHealth(Entity ent, int health, Entity instigator)
        {
            Function.Call(Hash.SET_ENTITY_HEALTH, ent, health, instigator);
        }
        /// <summary>
        /// Takes the instigator as a raw int instead of an Entity object and sends the same native
        /// call.
        /// </summary>
        public static void SetEntityHealth(Entity ent, int health, int instigator)
        {
            Function.Call(Hash.SET_ENTITY_HEALTH, ent, health, instigator);
        }
        public static void SetEntityMaxHealth(Entity ent, int value)
        {
            Function.Call(Hash.SET_ENTITY_MAX_HEALTH, ent, value);
        }
        public static int GetEntityHealth(Entity ent)
        {
            return Function.Call<int>(Hash.GET_ENTITY_HEALTH, ent);
        }
        public static bool IsEntityDead(Entity ent, bool ignoreVehicleDrowningIfInvincible = false)
        {
            return Function.Call<bool>(Hash.IS_ENTITY_DEAD, ent, ignoreVehicleDrowningIfInvincible);
        }
        /// <summary>
        /// Returns the Vector3 produced by the native and forwards deadCheck unchanged.
        /// </summary>
        public static Vector3 GetEntityCoords(Entity ent, bool deadCheck)
        {
            return Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, ent, deadCheck);
        }
        public static Vector3 GetEntityForwardVector(Entity ent)
        {
            return Function.Call<Vector3>(Hash._GET_ENTITY_FORWARD_VECTOR, ent);
        }
        /// <summary>
        /// The caller must create the four OutputArgument objects before the call and read them
        /// afterwards with GetResult&lt;Vector3&gt;(). This method returns nothing itself.
        /// </summary>
        public static void GetEntityMatrix(Entity ent, OutputArgument vFront, OutputArgument vSide, OutputArgument vUp, OutputArgument vPos)
        {
            Function.Call(Hash.GET_ENTITY_MATRIX, ent, vFront, vSide, vUp, vPos);
        }
        /// <summary>
        /// Sends the position as three floats, then the three axis flags and clearArea in parameter
        /// order.
        /// </summary>
        public static void SetEntityCoords(Entity ent, Vector3 pos, bool xAxis, bool yAxis, bool xAis, bool clearArea)
        {
            Function.Call<Vector3>(Hash.SET_ENTITY_COORDS, ent, pos.X, pos.Y, pos.Z, xAxis, yAxis, xAis, clearArea);
        }
        public static void SetEntityHeading(Entity ent, float heading)
        {
            Function.Call(Hash.SET_ENTITY_HEADING, ent, heading);
        }
        public static float GetEntityHeading(Entity ent)
        {
            return Function.Call<float>(Hash.GET_ENTITY_HEADING, ent);
        }
        /// <summary>
        /// pos1 and pos2 become six floats, followed by width, debug, includeZ and p10 in that
        /// order.
        /// </summary>
        public static bool IsEntityInAngledArea(Entity ent, Vector3 pos1, Vector3 pos2, float width, bool debug, bool includeZ, int p10)
        {
            return Function.Call<bool>(Hash.IS_ENTITY_IN_ANGLED_AREA, ent, pos1.X, pos1.Y, pos1.Z, pos2.X, pos2.Y, pos2.Z, width, debug, includeZ, p10);
        }
        public static float GetEntitySpeed(Entity ent)
        {
            return Function.Call<float>(Hash.GET_ENTITY_SPEED, ent);
        }
        public static bool DoesEntityExist(Entity ent)
        {
            return Function.Call<bool>(Hash.DOES_ENTITY_EXIST, ent);
        }
        /// <summary>
        /// Sends sixteen arguments: entity1 is attached to entity2 at SecondEntityBoneIndex, with
        /// offset and rotation each split into three floats. When the optional parameters are
        /// omitted, RotOrder is 2 and attachOffsetIsRelative is true, and the remaining flags are
        /// false.
        /// </summary>
        public static void AttachEntityToEntity(Entity entity1, Entity entity2, int SecondEntityBoneIndex, Vector3 vecOffset, Vector3 vecRotation, bool detachWhenDead = false, bool detachWhenRagdoll = false, bool activeCollisions = false, bool useBasicAttachIfPed = false, int RotOrder = 2, bool attachOffsetIsRelative = true, bool markAsNoLongerNeededWhenDetached = false)
        {
            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, entity1, entity2, SecondEntityBoneIndex, vecOffset.X, vecOffset.Y, vecOffset.Z, vecRotation.X, vecRotation.Y, vecRotation.Z, detachWhenDead, detachWhenRagdoll, activeCollisions, useBasicAttachIfPed, RotOrder, attachOffsetIsRelative, markAsNoLongerNeededWhenDetached);
        }
        /// <summary>
        /// Both flags default to true when omitted.
        /// </summary>
        public static void DetachEntity(Entity ent, bool applyVelocity = true, bool noCollisionUntilClear = true)
        {
            Function.Call(Hash.DETACH_ENTITY, ent, applyVelocity, noCollisionUntilClear);
        }
        /// <summary>
        /// Unlike GetEntityAnimTotalTime, this needs no entity and reads only the dictionary and
        /// the name.
        /// </summary>
        public static float GetAnimDuration(string animDict, string animName)
        {
            return Function.Call<float>(Hash.GET_ANIM_DURATION, animDict, animName);
        }
        public static void SetEntityCollision(Entity ent, bool toggle, bool keepPhysics)
        {
            Function.Call(Hash.SET_ENTITY_COLLISION, ent, toggle, keepPhysics);
        }
        /// <summary>
        /// Function.Call&lt;Hash&gt; returns the model as the Hash enum type. The result can
        /// therefore go straight into the Hash overloads below, such as CreateModelHide or
        /// CreateModelSwap.
        /// </summary>
        public static Hash GetEntityModel(Entity ent)
        {
            return Function.Call<Hash>(Hash.GET_ENTITY_MODEL, ent);
        }
        public static bool IsEntityInWater(Entity ent)
        {
            return Function.Call<bool>(Hash.IS_ENTITY_IN_WATER, ent);
        }
        public static float GetEntitySubmergedLevel(Entity ent)
        {
            return Function.Call<float>(Hash.GET_ENTITY_SUBMERGED_LEVEL, ent);
        }
        /// <summary>
        /// The Hash and int overloads send the same native the same arguments. The int form suits
        /// model values kept as plain numbers.
        /// </summary>
        public static void CreateModelHide(Vector3 pos, float radius, Hash modelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_HIDE, pos.X, pos.Y, pos.Z, radius, modelHash, surviveMapReload);
        }
        public static void CreateModelHide(Vector3 pos, float radius, int modelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_HIDE, pos.X, pos.Y, pos.Z, radius, modelHash, surviveMapReload);
        }
        /// <summary>
        /// Uses the same argument layout as CreateModelHide but calls the native that excludes
        /// script objects.
        /// </summary>
        public static void CreateModelHideExcludingScriptObjects(Vector3 pos, float radius, Hash modelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_HIDE_EXCLUDING_SCRIPT_OBJECTS, pos.X, pos.Y, pos.Z, radius, modelHash, surviveMapReload);
        }
        public static void CreateModelHideExcludingScriptObjects(Vector3 pos, float radius, int modelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_HIDE_EXCLUDING_SCRIPT_OBJECTS, pos.X, pos.Y, pos.Z, radius, modelHash, surviveMapReload);
        }
        /// <summary>
        /// Takes position, radius and model in the same layout as CreateModelHide. The trailing
        /// lazy flag defaults to false.
        /// </summary>
        public static void RemoveModelHide(Vector3 pos, float radius, Hash modelHash, bool lazy = false)
        {
            Function.Call(Hash.REMOVE_MODEL_HIDE, pos.X, pos.Y, pos.Z, radius, modelHash, lazy);
        }
        public static void RemoveModelHide(Vector3 pos, float radius, int modelHash, bool lazy = false)
        {
            Function.Call(Hash.REMOVE_MODEL_HIDE, pos.X, pos.Y, pos.Z, radius, modelHash, lazy);
        }
        /// <summary>
        /// Four overloads cover every Hash and int combination of old and new model, so no cast is
        /// needed. With two int arguments, C# picks the int, int version.
        /// </summary>
        public static void CreateModelSwap(Vector3 pos, float radius, Hash oldModelHash, Hash newModelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, surviveMapReload);
        }
        public static void CreateModelSwap(Vector3 pos, float radius, int oldModelHash, int newModelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, surviveMapReload);
        }
        public static void CreateModelSwap(Vector3 pos, float radius, int oldModelHash, Hash newModelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, surviveMapReload);
        }
        public static void CreateModelSwap(Vector3 pos, float radius, Hash oldModelHash, int newModelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, surviveMapReload);
        }
        /// <summary>
        /// Mirrors the four CreateModelSwap overloads and their argument layout, but ends with lazy
        /// (default false) instead of surviveMapReload.
        /// </summary>
        public static void RemoveModelSwap(Vector3 pos, float radius, Hash oldModelHash, Hash newModelHash, bool lazy = false)
        {
            Function.Call(Hash.REMOVE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, lazy);
        }
        public static void RemoveModelSwap(Vector3 pos, float radius, Hash oldModelHash, int newModelHash, bool lazy = false)
        {
            Function.Call(Hash.REMOVE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, lazy);
        }
        public static void RemoveModelSwap(Vector3 pos, float radius, int oldModelHash, Hash newModelHash, bool lazy = false)
        {
            Function.Call(Hash.REMOVE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, lazy);
        }
        public static void RemoveModelSwap(Vector3 pos, float radius, int oldModelHash, int newModelHash, bool lazy = false)
        {
            Function.Call(Hash.REMOVE_MODEL_SWAP, pos.X, pos.Y, pos.Z, radius, oldModelHash, newModelHash, lazy);
        }
        /// <summary>
        /// Uses the same position, radius, model and surviveMapReload layout as the model-hide
        /// helpers.
        /// </summary>
        public static void CreateForcedObject(Vector3 pos, float radius, Hash modelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_FORCED_OBJECT, pos.X, pos.Y, pos.Z, radius, modelHash, surviveMapReload);
        }
        public static void CreateForcedObject(Vector3 pos, float radius, int modelHash, bool surviveMapReload)
        {
            Function.Call(Hash.CREATE_FORCED_OBJECT, pos.X, pos.Y, pos.Z, radius, modelHash, surviveMapReload);
        }
        /// <summary>
        /// Unlike RemoveModelHide, this takes no trailing flag. Only position, radius and model are
        /// sent.
        /// </summary>
        public static void RemoveForcedObject(Vector3 pos, float radius, Hash modelHash)
        {
            Function.Call(Hash.REMOVE_FORCED_OBJECT, pos.X, pos.Y, pos.Z, radius, modelHash);
        }
        public static void RemoveForcedObject(Vector3 pos, float radius, int modelHash)
        {
            Function.Call(Hash.REMOVE_FORCED_OBJECT, pos.X, pos.Y, pos.Z, radius, modelHash);
        }
    }
}
