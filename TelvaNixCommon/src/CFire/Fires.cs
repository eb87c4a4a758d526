/*
 * Triggers explosions at a world position through the game's ADD_EXPLOSION native. The nested enum
 * names the explosion type argument. The two AddExplosion overloads differ only in whether that
 * type arrives as the enum or as a raw int, and both build the same nine-argument call in the same
 * positional order.
 */
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CFire;

public class Fires
{
	/// <summary>
	/// EXP_TAG_DONTCARE is pinned to -1 and each later member takes the next integer by position,
	/// so EXP_TAG_GRENADE is 0, EXP_TAG_GRENADELAUNCHER is 1, and so on. Inserting or reordering a
	/// member shifts every value after it.
	/// </summary>
	public enum ExplosionTag
	{
		EXP_TAG_DONTCARE = -1,
		EXP_TAG_GRENADE,
		EXP_TAG_GRENADELAUNCHER,
		EXP_TAG_STICKYBOMB,
		EXP_TAG_MOLOTOV,
		EXP_TAG_ROCKET,
		EXP_TAG_TANKSHELL,
		EXP_TAG_HI_OCTANE,
		EXP_TAG_CAR,
		EXP_TAG_PLANE,
		EXP_TAG_PETROL_PUMP,
		EXP_TAG_BIKE,
		EXP_TAG_DIR_STEAM,
		EXP_TAG_DIR_FLAME,
		EXP_TAG_DIR_WATER_HYDRANT,
		EXP_TAG_DIR_GAS_CANISTER,
		EXP_TAG_BOAT,
		EXP_TAG_SHIP_DESTROY,
		EXP_TAG_TRUCK,
		EXP_TAG_BULLET,
		EXP_TAG_SMOKE_GRENADE_LAUNCHER,
		EXP_TAG_SMOKE_GRENADE,
		EXP_TAG_BZGAS,
		EXP_TAG_FLARE,
		EXP_TAG_GAS_CANISTER,
		EXP_TAG_EXTINGUISHER,
		EXP_TAG_PROGRAMMABLEAR,
		EXP_TAG_TRAIN,
		EXP_TAG_BARREL,
		EXP_TAG_PROPANE,
		EXP_TAG_BLIMP,
		EXP_TAG_DIR_FLAME_EXPLODE,
		EXP_TAG_TANKER,
		EXP_TAG_PLANE_ROCKET,
		EXP_TAG_VEHICLE_BULLET,
		EXP_TAG_GAS_TANK,
		EXP_TAG_BIRD_CRAP,
		EXP_TAG_RAILGUN,
		EXP_TAG_BLIMP2,
		EXP_TAG_FIREWORK,
		EXP_TAG_SNOWBALL,
		EXP_TAG_PROXMINE,
		EXP_TAG_VALKYRIE_CANNON,
		EXP_TAG_AIR_DEFENCE,
		EXP_TAG_PIPEBOMB,
		EXP_TAG_VEHICLEMINE,
		EXP_TAG_EXPLOSIVEAMMO,
		EXP_TAG_APCSHELL,
		EXP_TAG_BOMB_CLUSTER,
		EXP_TAG_BOMB_GAS,
		EXP_TAG_BOMB_INCENDIARY,
		EXP_TAG_BOMB_STANDARD,
		EXP_TAG_TORPEDO,
		EXP_TAG_TORPEDO_UNDERWATER,
		EXP_TAG_BOMBUSHKA_CANNON,
		EXP_TAG_BOMB_CLUSTER_SECONDARY,
		EXP_TAG_HUNTER_BARRAGE,
		EXP_TAG_HUNTER_CANNON,
		EXP_TAG_ROGUE_CANNON,
		EXP_TAG_MINE_UNDERWATER,
		EXP_TAG_ORBITAL_CANNON,
		EXP_TAG_BOMB_STANDARD_WIDE,
		EXP_TAG_EXPLOSIVEAMMO_SHOTGUN,
		EXP_TAG_OPPRESSOR2_CANNON,
		EXP_TAG_MORTAR_KINETIC,
		EXP_TAG_VEHICLEMINE_KINETIC,
		EXP_TAG_VEHICLEMINE_EMP,
		EXP_TAG_VEHICLEMINE_SPIKE,
		EXP_TAG_VEHICLEMINE_SLICK,
		EXP_TAG_VEHICLEMINE_TAR,
		EXP_TAG_SCRIPT_DRONE,
		EXP_TAG_RAYGUN,
		EXP_TAG_BURIEDMINE,
		EXP_TAG_SCRIPT_MISSILE,
		EXP_TAG_RCTANK_ROCKET,
		EXP_TAG_BOMB_WATER,
		EXP_TAG_BOMB_WATER_SECONDARY,
		EXP_TAG_MINE_CNCSPIKE,
		EXP_TAG_BZGAS_MK2,
		EXP_TAG_FLASHGRENADE,
		EXP_TAG_STUNGRENADE,
		EXP_TAG_CNC_KINETICRAM,
		EXP_TAG_SCRIPT_MISSILE_LARGE,
		EXP_TAG_SUBMARINE_BIG,
		EXP_TAG_EMPLAUNCHER_EMP
	}

	/// <summary>
	/// The enum is cast to its underlying int, so this overload and the int overload reach the
	/// native with identical arguments. The position is split into three floats because the
	/// argument array is positional.
	/// </summary>
	public static void AddExplosion(Vector3 pos, ExplosionTag ExplosionTag, float sizeScale = 0.5f, bool makeSound = true, bool noFx = false, float camShakeMultiplier = 1f, bool noDamage = false)
	{
		Function.Call(Hash.ADD_EXPLOSION, new InputArgument[9]
		{
			pos.X,
			pos.Y,
			pos.Z,
			(int)ExplosionTag,
			sizeScale,
			makeSound,
			noFx,
			camShakeMultiplier,
			noDamage
		});
	}

	/// <summary>
	/// Passes a raw type number through unchecked, including one the enum does not name. Its
	/// defaults match the enum overload: sizeScale 0.5, makeSound true, noFx false,
	/// camShakeMultiplier 1 and noDamage false.
	/// </summary>
	public static void AddExplosion(Vector3 pos, int ExplosionTag, float sizeScale = 0.5f, bool makeSound = true, bool noFx = false, float camShakeMultiplier = 1f, bool noDamage = false)
	{
		Function.Call(Hash.ADD_EXPLOSION, new InputArgument[9] { pos.X, pos.Y, pos.Z, ExplosionTag, sizeScale, makeSound, noFx, camShakeMultiplier, noDamage });
	}
}
