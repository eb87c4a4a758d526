using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CStreaming
{
    /// <summary>
    /// Static wrappers over native streaming, particle and model calls. Assets follow a request,
    /// poll, use, release order: call Request*, wait until Has*Loaded returns true, use the asset,
    /// then call Remove* or SetModelAsNoLongerNeeded. Nothing here waits or retries, so that
    /// polling loop belongs to the caller.
    /// </summary>
    public class Streamings
    {
        /// <summary>
        /// Checks whether the particle fx (ptfx) has been loaded by the game memory (NOTE: use this after streaming the ptfx using RequestNamedPtfxAsset).
        /// </summary>
        /// <param name="fxName">Particle Effect Name (ptfx.trigger)</param>
        public static bool HasNamedPtfxAssetLoaded(string fxName) => Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, fxName);

        /// <summary>
        /// Starts a particle fx (ptfx) non looped on entity.
        /// </summary>
        /// <param name="effectName">Effect name.</param>
        /// <param name="ent">The entity that the particle will be started on.</param>
        /// <param name="offsetPos">The offset of the particle from the entity.</param>
        /// <param name="rotation">The rotation of the particle (x, y, z)</param>
        /// <param name="scale">Scale of the particle.</param>
        /// <param name="axisX">Flip horizontal.</param>
        /// <param name="axisY">Flip vertical.</param>
        /// <param name="axisZ">Flip down.</param>
        public static bool StartParticleFxNonLoopedOnEntity(string effectName, Entity ent, Vector3 offsetPos, Vector3 rotation, float scale, bool axisX, bool axisY, bool axisZ) =>
            Function.Call<bool>(Hash.START_PARTICLE_FX_NON_LOOPED_ON_ENTITY, effectName, ent, offsetPos.X, offsetPos.Y, offsetPos.Z, rotation.X, rotation.Y, rotation.Z, scale, axisX, axisY, axisZ);

        /// <summary>
        /// Starts a particle fx (ptfx) looped on an entities bone (used for dynamically attaching a particle to an entity, such as a ped's weapon or ped's muzzle or a rocket).
        /// </summary>
        /// <param name="fxName">Effect name.</param>
        /// <param name="ent">The entity that the particle will be started on.</param>
        /// <param name="pos">The offset of the particle from the entity.</param>
        /// <param name="rot">The rotation of the particle (x, y, z)</param>
        /// <param name="boneIndex">The bone index. (use the Entity.Bones function of the entity within GTA.RAGE API to find the bone index).</param>
        /// <param name="scale">Scale of the particle.</param>
        /// <param name="invertAxisX">Flip horizontal.</param>
        /// <param name="invertAxisY">Flip vertical.</param>
        /// <param name="invertAxisZ">Flip down.</param>
        public static int StartParticleFxLoopedOnEntityBone(string fxName, Entity ent, Vector3 pos, Vector3 rot, int boneIndex = -1, float scale = 1f, bool invertAxisX = false, bool invertAxisY = false, bool invertAxisZ = false) =>
            Function.Call<int>(Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY_BONE, fxName, ent, pos.X, pos.Y, pos.Z, rot.X, rot.Y, rot.Z, boneIndex, scale, invertAxisX, invertAxisY, invertAxisZ);

        /// <summary>
        /// Requests MP vehicle particle awaiting the return of HAS_NAMED_PTFX_ASSET_LOADED
        /// </summary>
        /// <param name="fxName">Effect name.</param>
        public static void RequestNamedPtfxAsset(string fxName) => Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, fxName);

        /// <summary>
        /// Removes one of the particle streams from memory however does not alter streaming distance
        /// </summary>
        /// <param name="fxName">Effect name.</param>
        public static void RemoveNamedPtfxAsset(string fxName) => Function.Call(Hash.REMOVE_NAMED_PTFX_ASSET, fxName);

        /// <summary>
        /// This sets the current particle effect set used in all subsequent ptfx calls. Call this before trying to draw a chosen particle effect.
        /// </summary>
        /// <param name="fxName">Effect name.</param>
        public static void UseParticleFxAsset(string fxName) => Function.Call(Hash.USE_PARTICLE_FX_ASSET, fxName);

        /// <summary>
        /// Checks whether the particle effect exists within the game.
        /// </summary>
        /// <param name="ptfxHandle">The particle fx handle.</param>
        public static bool DoesParticleFxLoopedExist(int ptfxHandle) => Function.Call<bool>(Hash.DOES_PARTICLE_FX_LOOPED_EXIST, ptfxHandle);

        /// <summary>
        /// Stops/removes a looped particle effect.
        /// </summary>
        /// <param name="ptfxHandle">The particle fx handle.</param>
        public static void StopParticleFxLooped(int ptfxHandle) => Function.Call<bool>(Hash.STOP_PARTICLE_FX_LOOPED, ptfxHandle);

        /// <summary>
        /// Sets the evolution of a looped particle effect.
        /// </summary>
        /// <param name="ptfxHandle">The particle fx handle.</param>
        /// <param name="evoName">Evolution name.</param>
        /// <param name="evoVal">Evolution value.</param>
        /// <param name="localOnly">Local only.</param>
        public static void SetParticleFxLoopedEvolution(int ptfxHandle, string evoName, float evoVal, bool localOnly = false) =>
            Function.Call(Hash.SET_PARTICLE_FX_LOOPED_EVOLUTION, ptfxHandle, evoName, evoVal, localOnly);

        /// <summary>
        /// Checks if animation dict has already been loaded (partie cache).
        /// </summary>
        /// <param name="animDict">The anim dict name.</param>
        public static bool HasAnimDictLoaded(string animDict) => Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, animDict);

        /// <summary>
        /// Checks if animation dict does exist within the game's animation lists.
        /// </summary>
        /// <param name="animDict">The anim dict name.</param>
        public static bool DoesAnimDictExist(string animDict) => Function.Call<bool>(Hash.DOES_ANIM_DICT_EXIST, animDict);

        /// <summary>
        /// Requests to load the specified animation dict from the partie cache.
        /// </summary>
        /// <param name="animDict">The anim dict name.</param>
        public static void RequestAnimDict(string animDict) => Function.Call(Hash.REQUEST_ANIM_DICT, animDict);

        /// <summary>
        /// Removes the animation dict from memory.
        /// </summary>
        /// <param name="animDict">The anim dict name.</param>
        public static void RemoveAnimDict(string animDict) => Function.Call(Hash.REMOVE_ANIM_DICT, animDict);

        /// <summary>
        /// Checks if the model is contained in the image game's file.
        /// </summary>
        /// <param name="modelHash">The model's hash.</param>
        public static bool IsModelInCdImage(Hash modelHash) => Function.Call<bool>(Hash.IS_MODEL_IN_CDIMAGE, modelHash);

        /// <summary>
        /// Checks if the model has loaded into the game's memory.
        /// </summary>
        /// <param name="modelHash">The model's hash.</param>
        public static bool HasModelLoaded(Hash modelHash) => Function.Call<bool>(Hash.HAS_MODEL_LOADED, modelHash);

        /// <summary>
        /// Checks if the model exists within the game's file list.
        /// </summary>
        /// <param name="modelHash">The model's hash.</param>
        public static bool IsModelValid(Hash modelHash) => Function.Call<bool>(Hash.IS_MODEL_VALID, modelHash);

        /// <summary>
        /// Clears the memory used by loaded model (removes it from queue if it's being requested).
        /// </summary>
        /// <param name="modelHash">The model's hash.</param>
        public static void SetModelAsNoLongerNeeded(Hash modelHash) => Function.Call(Hash.SET_MODEL_AS_NO_LONGER_NEEDED, modelHash);

        /// <summary>
        /// Requests loading model into the game's memory.
        /// </summary>
        /// <param name="modelHash">The model's hash.</param>
        public static void RequestModel(Hash modelHash) => Function.Call(Hash.REQUEST_MODEL, modelHash);

        /// <summary>
        /// Requests loading collision on an interior model (Make sure to use it in loop mode to force the model loading, else collision will not be loaded).
        /// </summary>
        /// <param name="pos">The specified position to load the collision at.</param>
        public static void RequestCollisionAtCoord(Vector3 pos) => Function.Call(Hash.REQUEST_COLLISION_AT_COORD, pos.X, pos.Y, pos.Z);
    }
}
