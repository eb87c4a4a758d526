using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CWeapon
{
    /// <summary>
    /// Static wrappers over native weapon calls. Most calls come in pairs, one taking WeaponHash
    /// and one taking Hash. Both forward the same native, so a change to one overload should be
    /// mirrored in its twin.
    /// </summary>
    public class Weapons
    {
        /// <summary>
        /// Ped gives specified weapon with an amount of ammo to the ped.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weaponHash">Weapon hash.</param>
        /// <param name="ammoCount">Ammo count of weapon.</param>
        /// <param name="isHidden">Used to show or hide the weapon on the pedestrian.</param>
        /// <param name="forceInHand">Used to specify if the weapon should be immediately brought into the ped's hand.</param>
        public static void GiveWeaponToPed(Ped ped, Hash weaponHash, int ammoCount, bool isHidden, bool forceInHand) =>
            Function.Call(Hash.GIVE_WEAPON_TO_PED, ped, weaponHash, ammoCount, isHidden, forceInHand);

        /// <summary>
        /// Ped gives specified weapon with an amount of ammo to the ped.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weaponHash">Weapon hash (loads the enum directly)</param>
        /// <param name="ammoCount">Ammo count of weapon.</param>
        /// <param name="isHidden">Used to show or hide the weapon on the pedestrian.</param>
        /// <param name="forceInHand">Used to specify if the weapon should be immediately brought into the ped's hand.</param>
        public static void GiveWeaponToPed(Ped ped, WeaponHash weaponHash, int ammoCount, bool isHidden, bool forceInHand) =>
            Function.Call(Hash.GIVE_WEAPON_TO_PED, ped, weaponHash, ammoCount, isHidden, forceInHand);

        /// <summary>
        /// Makes pedestrian drop weapons upon the death of a ped.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="toggle">Drops/not drop weapon.</param>
        public static void SetPedDropsWeaponsWhenDead(Ped ped, bool toggle) => Function.Call(Hash.SET_PED_DROPS_WEAPONS_WHEN_DEAD, ped, toggle);

        /// <summary>
        /// Clears damage information of the last weapon used to damage the weapon entity.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        public static void ClearPedLastWeaponDamage(Ped ped) => Function.Call(Hash.CLEAR_PED_LAST_WEAPON_DAMAGE, ped);

        /// <summary>
        /// Checks whether the entity has been damaged by a certain weapon hash and type.
        /// </summary>
        /// <param name="ent">Entity; ex: Ped, Vehicle, or Object.</param>
        /// <param name="weaponHash">Weapon hash.</param>
        /// <param name="weaponType">Weapon Type - https://wiki.rage.mp/index.php?title=Weapon_Groups</param>
        public static bool HasEntityBeenDamagedByWeapon(Entity ent, Hash weaponHash, int weaponType) =>
            Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_WEAPON, ent, weaponHash, weaponType);

        /// <summary>
        /// Gets the world coordinates of where the ped's last weapon shot impacted (such as rain paint on wall from shotgun)
        /// </summary>
        public static bool GetPedLastWeaponImpactCoord(Ped ped, OutputArgument coords) =>
            Function.Call<bool>(Hash.GET_PED_LAST_WEAPON_IMPACT_COORD, ped, coords);

        /// <summary>
        /// Sets the ped's weapon of choice to either visible or non-visible on the screen.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="isVisible">Visible or non-visible (true for visible, false for non-visible).</param>
        /// <param name="destroyObject">Used to destroy a tangible object to some extent if there is one present.</param>
        /// <param name="deadCheck">The ped's isVisible parameter is set to true if the ped is dead.</param>
        /// <param name="storeDestroyedWeaponClipValue">Used to store the weapon's clip value after being destroyed.</param>
        public static void SetPedCurrentWeaponVisible(Ped ped, bool isVisible, bool destroyObject = true, bool deadCheck = true, bool storeDestroyedWeaponClipValue = false) =>
            Function.Call(Hash.SET_PED_CURRENT_WEAPON_VISIBLE, ped, isVisible, destroyObject, deadCheck, storeDestroyedWeaponClipValue);

        /// <summary>
        /// Gets the weapon the ped currently has in their hand.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weaponHash">Weapon hash.</param>
        /// <param name="p2">Researchers are still not sure what this parameter does. Default is false.</param>
        public static bool GetCurrentPedWeapon(Ped ped, OutputArgument weaponHash, bool p2 = false) => Function.Call<bool>(Hash.GET_CURRENT_PED_WEAPON, ped, weaponHash, p2);

        /// <summary>
        /// Sets the ped's current weapon in their hand.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weaponHash">Weapon hash (loads the weapon enum directly).</param>
        /// <param name="forceInHand">Used to specify if the weapon should be immediately brought into the ped's hand.</param>
        public static void SetCurrentPedWeapon(Ped ped, WeaponHash weaponHash, bool forceInHand) =>
            Function.Call(Hash.SET_CURRENT_PED_WEAPON, ped, weaponHash, forceInHand);

        /// <summary>
        /// Sets the ped's current weapon in their hand..
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weaponHash">Weapon hash.</param>
        /// <param name="forceInHand">Used to specify if the weapon should be immediately brought into the ped's hand.</param>
        public static void SetCurrentPedWeapon(Ped ped, Hash weaponHash, bool forceInHand) =>
            Function.Call(Hash.SET_CURRENT_PED_WEAPON, ped, weaponHash, forceInHand);

        /// <summary>
        /// Removes specified weapon from pedestrian.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weaponHash">Weapon hash (loads the weapon enum directly).</param>
        public static void RemoveWeaponFromPed(Ped ped, WeaponHash weaponHash) => Function.Call(Hash.REMOVE_WEAPON_FROM_PED, ped, weaponHash);

        /// <summary>
        /// Removes specified weapon from pedestrian.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weaponHash">Weapon hash.</param>
        public static void RemoveWeaponFromPed(Ped ped, Hash weaponHash) => Function.Call(Hash.REMOVE_WEAPON_FROM_PED, ped, weaponHash);

        /// <summary>
        /// Sets the pedestrian's weapon's ammo count.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weapHash">Weapon's hash (loads the weapon enum directly).</param>
        /// <param name="ammo">Ammo amounts.</param>
        public static bool SetAmmoInClip(Ped ped, WeaponHash weapHash, int ammo) =>
            Function.Call<bool>(Hash.SET_AMMO_IN_CLIP, ped, weapHash, ammo);

        /// <summary>
        /// Sets the pedestrian's weapon's ammo count.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weapHash">Weapon's hash.</param>
        /// <param name="ammo">Ammo amounts.</param>
        public static bool SetAmmoInClip(Ped ped, Hash weapHash, int ammo) =>
            Function.Call<bool>(Hash.SET_AMMO_IN_CLIP, ped, weapHash, ammo);

        /// <summary>
        /// Gets the amount of ammo in the clip of the specified weapon in inventory.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weapHash">Weapon's hash (loads the weapon enum directly).</param>
        /// <param name="amountInClip">Amount of ammo in the clip.</param>
        public static unsafe bool GetAmmoInClip(Ped ped, WeaponHash weapHash, int* amountInClip) =>
            Function.Call<bool>(Hash.GET_AMMO_IN_CLIP, ped, weapHash, amountInClip);

        /// <summary>
        /// Gets the amount of ammo in the clip of the specified weapon in inventory.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weapHash">Weapon's hash.</param>
        /// <param name="amountInClip">Amount of ammo in the clip.</param>
        public static unsafe bool GetAmmoInClip(Ped ped, Hash weapHash, int* amountInClip) =>
            Function.Call<bool>(Hash.GET_AMMO_IN_CLIP, ped, weapHash, amountInClip);

        /// <summary>
        /// Makes the ped reload their current weapon.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        public static bool MakePedReload(Ped ped) => Function.Call<bool>(Hash.MAKE_PED_RELOAD, ped);

        /// <summary>
        /// Checks whether the ped has the weapon in their inventory.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weapHash">Weapon's hash (loads the weapon enum directly).</param>
        /// <param name="generalWeaponType">General weapon type.</param>
        public static bool HasPedGotWeapon(Ped ped, WeaponHash weapHash, bool generalWeaponType = false) =>
            Function.Call<bool>(Hash.HAS_PED_GOT_WEAPON, ped, weapHash, generalWeaponType);

        /// <summary>
        /// Checks whether the ped has the weapon in their inventory.
        /// </summary>
        /// <param name="ped">The ped handle as an entity.</param>
        /// <param name="weapHash">Weapon's hash.</param>
        /// <param name="generalWeaponType">General weapon type.</param>
        public static bool HasPedGotWeapon(Ped ped, Hash weapHash, bool generalWeaponType = false) =>
            Function.Call<bool>(Hash.HAS_PED_GOT_WEAPON, ped, weapHash, generalWeaponType);
    }
}
