using GTA;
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
    }
}
