/*
 * Each game tick, for any player character other than the Michael, Franklin or Trevor models,
 * stealth movement is reapplied with the DEFAULT_ACTION style while the ped is stealthing.
 * Otherwise action mode is switched on when the AchieveDamp task is active, weapon damage was
 * taken or the ped is in combat, and switched off when none of those hold. When the script is
 * aborted, stealth movement is turned off.
 */
using System;
using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;

using CE = TelvaNix.Common.CEntity;
using CP = TelvaNix.Common.CPed;
using CS = TelvaNix.Common.CStreaming;
using CVEH = TelvaNix.Common.CVehicle;
using CW = TelvaNix.Common.CWeapon;

namespace MPActionStealthFix
{
    public class Main : Script
    {
        #region Constructor

        public Main()
        {
            // Tick drives the per-frame mode switching, and Aborted runs the cleanup once the
            // script stops.
            Tick += OnTick;
            Aborted += OnShutdown;
        }

        #endregion

        #region Methods

        #region Tick/Update_Methods

        public void OnTick(object sender, EventArgs e)
        {
            if (Game.Player.Character.Model != PedHash.Michael &&
                Game.Player.Character.Model != PedHash.Trevor &&
                Game.Player.Character.Model != PedHash.Franklin)
            {
                // Stealth takes precedence, so an active stealth state skips the action-mode
                // checks below.
                if(CP.Peds.GetPedStealthMovement(Game.Player.Character))
                {
                    CP.Peds.SetPedStealthMovement(Game.Player.Character, true, "DEFAULT_ACTION");
                }
                else if(TelvaNix.Common.CTask.Tasks.GetIsTaskActive(Game.Player.Character, TelvaNix.Common.CTask.Tasks.TaskIndex.AchieveDamp)
                    || Game.Player.Character.HasBeenDamagedByAnyWeapon()
                    || (Game.Player.Character.IsInCombat && !CP.Peds.GetPedStealthMovement(Game.Player.Character)))
                {
                    // Checking the current state first means action mode and the damage reset
                    // happen only on the transition, not on every tick.
                    if (!CP.Peds.IsPedUsingActionMode(Game.Player.Character))
                    {
                        CE.Entities.ClearEntityLastDamageEntity(Game.Player.Character);
                        CP.Peds.SetPedUsingActionMode(Game.Player.Character, true, -1, "DEFAULT_ACTION");
                    }
                }
                else
                {
                    if(CP.Peds.IsPedUsingActionMode(Game.Player.Character))
                    {
                        CP.Peds.SetPedUsingActionMode(Game.Player.Character, false, 1, "DEFAULT_ACTION");
                    }
                }
            }
        }

        #endregion

        #region Aborted_Shutdown_Methods

        public void OnShutdown(object sender, EventArgs e)
        {
            if (CP.Peds.GetPedStealthMovement(Game.Player.Character))
            {
                CP.Peds.SetPedStealthMovement(Game.Player.Character, false, "DEFAULT_ACTION");
            }
        }

        #endregion
        #endregion
    }
}
