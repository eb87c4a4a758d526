using GTA.Native;
using TelvaNix.Common.CMisc;

namespace TelvaNix.Common.CInterior
{
    public class MPMapsLoader
    {
        /// <summary>
        /// Turns the multiplayer map data on: the instance priority is set to multiplayer first,
        /// then the game is told to enter multiplayer.
        /// </summary>
        public static void LoadMpMaps()
        {
            Miscs.SetInstancePriorityMode(Miscs.InstanceMode.INSTANCE_MODE_MULTIPLAYER);
            Function.Call(Hash.ON_ENTER_MP);
        }
    }
}
