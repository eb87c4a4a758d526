/*
 * Wraps a spawned enemy ped together with its perception settings, its blip and a per-frame state
 * machine that decides whether the player was noticed. The constructor spawns the ped and applies
 * the ranges and relationship group. SetPedBlip has to run before SetPedCone does anything.
 * CheckPed runs each tick: stage 0 watches for detection, stage 1 waits out a 5000 ms window, and
 * then Alerted may be raised.
 */
using TelvaNix.Common.CGraphic;
using GTA;
using GTA.Math;

namespace TelvaNix.Common.CPed
{
    public class StealthPed
    {
        public Ped handle;
        public Blip handleBlip;
        public bool Alerted = false;
        public float SeeingRange;
        public float HearingRange;
        public float PeripheralRange;
        public bool HighlyPerceptive;
        public int RelationGroup;
        /// <summary>
        /// alertTimer holds a Game.GameTime deadline in milliseconds. PedSwitchCase is the CheckPed
        /// stage, and stage 2 has no case. pedSilenced is set when the ped is detected or dies, and
        /// cleared when it shoots.
        /// </summary>
        int alertTimer = 0;
        int PedSwitchCase = 0;
        bool pedSilenced = false;

        public StealthPed(PedHash pedModel, CMath.Vector4 pos, float seeingRange, float hearingRange, float peripheralRange, bool isHighlyPerceptive, int relationGroup)
        {
            // Creation is tried again each frame until it gives a ped, e.g. once the model loads.
            while ((handle = World.CreatePed(pedModel, new Vector3(pos.X, pos.Y, pos.Z), pos.H)) == null) Script.Wait(0);
            SeeingRange = seeingRange;
            HearingRange = hearingRange;
            PeripheralRange = peripheralRange;
            HighlyPerceptive = isHighlyPerceptive;
            Peds.SetPedSeeingRange(handle, SeeingRange);
            Peds.SetPedHearingRange(handle, HearingRange);
            Peds.SetPedVisualFieldPeripheralRange(handle, PeripheralRange);
            Peds.SetPedHighlyPerceptive(handle, HighlyPerceptive);
            RelationGroup = relationGroup;
            // The int is cast directly to a RelationshipGroup, so relationGroup must be the
            // group's hash.
            handle.RelationshipGroup = (RelationshipGroup)RelationGroup;
        }

        public void SetPedBlip(BlipSprite blipSprite, BlipColor blipColor, string blipName, float blipScale = 0.7f, bool isShortRange = true, BlipDisplayType displayType = BlipDisplayType.MiniMapOnly)
        {
            if (handle != null)
            {
                // A blip is only added when none is attached, so repeated calls restyle the blip
                // instead of stacking new ones.
                if (handle.AttachedBlip == null)
                {
                    handleBlip = handle.AddBlip();
                    while (handleBlip == null) Script.Wait(0);
                }
                if (handle.AttachedBlip != null)
                {
                    handleBlip.Sprite = blipSprite;
                    handleBlip.Color = blipColor;
                    handleBlip.Name = blipName;
                    handleBlip.Scale = blipScale;
                    handleBlip.IsShortRange = isShortRange;
                    handleBlip.DisplayType = displayType;
                }
            }
        }

        public void SetPedCone(bool toggle = true, int hudColorIndex = 11)
        {
            if (handleBlip != null)
            {
                // Without a blip from SetPedBlip this does nothing.
                HudHandler.SetBlipShowCone(handleBlip.Handle, toggle, hudColorIndex);
            }
        }

        public void GivePedWeapon(WeaponHash weaponHash, bool equipNow = true, bool isAmmoLoaded = true)
        {
            if (handle != null)
            {
                handle.Weapons.Give(weaponHash, 10000, equipNow, isAmmoLoaded);
            }
        }

        public void CheckPed()
        {
            if (handle != null)
            {
                switch (PedSwitchCase)
                {
                    case 0:
                        if (CEntity.Entities.HasEntityClearLosToEntityInFront(handle, Game.Player.Character) ||
                            handle.IsInCombatAgainst(Game.Player.Character) || Peds.GetPedAlertness(handle) == 1 ||
                            Peds.GetPedAlertness(handle) == 3 || CPlayer.Players.CanPedHearPlayer(handle))
                        {
                            // Example: detection at GameTime 120000 sets a deadline of 125000, and
                            // the ped is sent to fight the player immediately.
                            alertTimer = Game.GameTime + 5000;
                            pedSilenced = true;
                            handle.Task.FightAgainst(Game.Player.Character);
                            PedSwitchCase = 1;
                        }
                        break;

                    case 1:
                        // Shooting zeroes the deadline, so on the next call where the ped is not
                        // shooting, the time check passes at once and Alerted is set. A ped that
                        // dies instead gets its handle nulled below.
                        if (handle.IsShooting)
                        {
                            pedSilenced = false;
                            alertTimer = 0;
                        }
                        else if (handle.IsDead)
                        {
                            pedSilenced = true;
                            alertTimer = 0;
                        }
                        else if (Game.GameTime > alertTimer)
                        {
                            if (pedSilenced == false || handle.IsAlive)
                            {
                                Alerted = true;
                            }
                            PedSwitchCase = 2;
                        }
                        break;
                }

                // The blip shows only while the ped and the player share an interior, or while
                // both are outside one. Alpha 0 hides the blip without deleting it.
                if (CInterior.Interiors.GetInteriorFromEntity(handle) == CInterior.Interiors.GetInteriorFromEntity(Game.Player.Character))
                {
                    if (handleBlip != null) handleBlip.Alpha = 255;
                }
                else
                {
                    if (handleBlip != null) handleBlip.Alpha = 0;
                }
                // The ped is handed back to the game rather than deleted, so its body can stay in
                // the world. The null handle makes later calls do nothing.
                if (handle.IsDead)
                {
                    if (handleBlip != null)
                    {
                        SetPedCone(false);
                        handleBlip.Delete();
                        handleBlip = null;
                    }
                    handle.MarkAsNoLongerNeeded();
                    handle = null;
                }
            }
        }

        /// <summary>
        /// Deletes the ped outright. This is a plain method, so callers must invoke it themselves.
        /// </summary>
        public void Dispose()
        {
            if (handle != null)
            {
                if (handleBlip != null)
                {
                    SetPedCone(false);
                    handleBlip.Delete();
                    handleBlip = null;
                }
                handle.Delete();
                handle = null;
            }
        }
    }
}
