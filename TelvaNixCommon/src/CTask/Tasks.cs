using GTA;
using GTA.Native;

namespace TelvaNix.Common.CTask
{
    public class Tasks
    {
        /// <summary>
        /// The game's task type indices, passed to GET_IS_TASK_ACTIVE as an integer.
        /// </summary>
        public enum TaskIndex
        {
            // Placeholder value: the game's index for this task is not confirmed yet.
            AchieveDamp = 0,
        }

        public static bool GetIsTaskActive(Ped ped, TaskIndex taskIndex) => Function.Call<bool>(Hash.GET_IS_TASK_ACTIVE, ped, taskIndex);
    }
}
