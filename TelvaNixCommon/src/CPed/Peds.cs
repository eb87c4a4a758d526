using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CPed
{
    /// <summary>
    /// Each wrapper skips a null ped, so callers need no null checks of their own.
    /// </summary>
    public class Peds
    {
        public static void SetPedSeeingRange(Ped ped, float seeingRange)
        {
            if (ped != null)
            {
                Function.Call(Hash.SET_PED_SEEING_RANGE, ped, seeingRange);
            }
        }

        public static void SetPedHearingRange(Ped ped, float hearingRange)
        {
            if (ped != null)
            {
                Function.Call(Hash.SET_PED_HEARING_RANGE, ped, hearingRange);
            }
        }

        public static void SetPedVisualFieldPeripheralRange(Ped ped, float peripheralRange)
        {
            if (ped != null)
            {
                Function.Call(Hash.SET_PED_VISUAL_FIELD_PERIPHERAL_RANGE, ped, peripheralRange);
            }
        }

        public static void SetPedHighlyPerceptive(Ped ped, bool isHighlyPerceptive)
        {
            if (ped != null)
            {
                Function.Call(Hash.SET_PED_HIGHLY_PERCEPTIVE, ped, isHighlyPerceptive);
            }
        }

        /// <summary>
        /// A null ped returns 0, which the caller cannot tell apart from a real alertness of 0.
        /// </summary>
        public static int GetPedAlertness(Ped ped)
        {
            if (ped != null)
                return Function.Call<int>(Hash.GET_PED_ALERTNESS, ped);
            return 0;
        }

        /// <summary>
        /// A null ped returns false, the same answer as a ped that is not sneaking.
        /// </summary>
        public static bool GetPedStealthMovement(Ped ped)
        {
            if (ped != null)
                return Function.Call<bool>(Hash.GET_PED_STEALTH_MOVEMENT, ped);
            return false;
        }

        public static void SetPedStealthMovement(Ped ped, bool toggle, string actionModeIdleType)
        {
            if (ped != null)
            {
                Function.Call(Hash.SET_PED_STEALTH_MOVEMENT, ped, toggle, actionModeIdleType);
            }
        }

        /// <summary>
        /// A null ped returns false, the same answer as a ped that is not in action mode.
        /// </summary>
        public static bool IsPedUsingActionMode(Ped ped)
        {
            if (ped != null)
                return Function.Call<bool>(Hash.IS_PED_USING_ACTION_MODE, ped);
            return false;
        }

        public static void SetPedUsingActionMode(Ped ped, bool toggle, int overrideTime, string actionModeIdleType)
        {
            if (ped != null)
            {
                Function.Call(Hash.SET_PED_USING_ACTION_MODE, ped, toggle, overrideTime, actionModeIdleType);
            }
        }

        /// <summary>
        /// Delete all peds in a list by deleting each individual item in the list, then clearing the list.
        /// </summary>
        /// <param name="thisList">The list that needs to be cleared and using a for loop, every item in the list will be deleted.</param>
        public static void DeletePedsList(List<Ped> thisList)
        {
            // Null entries are skipped, and the list is emptied even if some entries no longer
            // exist.
            if (thisList.Count > 0)
            {
                for (int pedIndex = 0; pedIndex < thisList.Count; pedIndex++)
                {
                    if (thisList[pedIndex] != null)
                    {
                        thisList[pedIndex].Delete();
                    }
                }
                thisList.Clear();
            }
        }

        /// <summary>
        /// Create a ped facing the given heading with World.CreatePed, and add it to a list of peds
        /// that is accessible in the running script.
        /// </summary>
        /// <param name="thisList">The list, which will be added to by using the .Add() function.</param>
        /// <param name="pedHash">The hash value of the ped model.</param>
        /// <param name="pos">Position of the ped.</param>
        /// <param name="heading">Heading of the ped.</param>
        public static void CreatePedAngledForList(List<Ped> thisList, Hash pedHash, Vector3 pos, float heading)
        {
            var ped = World.CreatePed(new Model((int)pedHash), pos, heading);
            while (ped?.Exists() == false) Script.Wait(0);
            thisList.Add(ped);
        }
    }
}
