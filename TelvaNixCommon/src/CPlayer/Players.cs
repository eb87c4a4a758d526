using TelvaNix.Common.CCamera;
using GTA;
using GTA.Math;
using GTA.Native;
using System;

namespace TelvaNix.Common.CPlayer
{
    /// <summary>
    /// Player helpers. Everything except PlayerModelSet and PlayerModelSetBack acts on Game.Player,
    /// so those calls always target the local player whatever ped a caller has in mind.
    /// </summary>
    public class Players
    {
        /// <summary>
        /// Bit values passed as the flags argument of SET_PLAYER_CONTROL. Each member is a distinct
        /// power of two, so members can be OR-ed together, e.g. SPC_CLEAR_TASKS | SPC_REMOVE_FIRES
        /// = 12. No member has the value 0, so "no flags" has to be written as
        /// (PlayerControlFlags)0.
        /// </summary>
        public enum PlayerControlFlags
        {
            /// <summary>
            /// Bit 1 (value 2); the lowest bit, value 1, has no member.
            /// </summary>
            SPC_AMBIENT_SCRIPT = 2,  // will cancel leaving the player with no control when displaying 'offscreen' help messages like when the player is reversing in a vehicle
            /// <summary>
            /// Value 4; combine with others by bitwise OR rather than addition, so a repeated flag
            /// is not counted twice.
            /// </summary>
            SPC_CLEAR_TASKS = 4,     // settings this flag will clear the player's tasks overriding the use of any of the flags below when called from a script
            /// <summary>
            /// Value 8.
            /// </summary>
            SPC_REMOVE_FIRES = 8,  // this will remove all fires within a 70m vicinity of the player. If is_within_network_area is true, then the flag will be ignored.
            /// <summary>
            /// Value 16.
            /// </summary>
            SPC_REMOVE_EXPLOSIONS = 16, // will remove all explosions within 2x the brink distance
            /// <summary>
            /// Value 32.
            /// </summary>
            SPC_REMOVE_PROJECTILES = 32, // remove all projectiles within 2x the brink distance
            /// <summary>
            /// Value 64.
            /// </summary>
            SPC_DEACTIVATE_GADGETS = 64,  // this will deactivate all of the gadgets the current player is carrying
            /// <summary>
            /// Value 128.
            /// </summary>
            SPC_REENABLE_CONTROL_ON_DEATH = 128, // reenable player control if the player respawns
            /// <summary>
            /// Value 256.
            /// </summary>
            SPC_LEAVE_CAMERA_CONTROL_ON = 256, // leave the camera control On when player has no control
            /// <summary>
            /// Value 512.
            /// </summary>
            SPC_ALLOW_PLAYER_DAMAGE = 512,
            /// <summary>
            /// Value 1024.
            /// </summary>
            SPC_DONT_STOP_OTHER_CARS_AROUND_PLAYER = 1024,
            /// <summary>
            /// Value 2048.
            /// </summary>
            SPC_PREVENT_EVERYBODY_BACKOFF = 2048,
            /// <summary>
            /// Value 4096; the highest bit defined, so all members OR-ed together give 8190.
            /// </summary>
            SPC_ALLOW_PAD_SHAKE = 4096
        }

        /// <summary>
        /// Static state shared by every ped passed in. PlayerModelSet writes it and
        /// PlayerModelSetBack reads it, so the two calls must be paired on the same ped with no
        /// other PlayerModelSet call in between. At most one of the two flags is ever true.
        /// </summary>
        public static bool IsFreemodeMale = false;
        /// <summary>
        /// Paired with IsFreemodeMale; PlayerModelSet always clears the one it does not set.
        /// </summary>
        public static bool IsFreemodeFemale = false;
        /// <summary>
        /// Written only when the ped is not one of the two freemode models. Before any such call it
        /// holds the enum default 0, and PlayerModelSetBack would then write 0xFFFFFFFF00000000.
        /// </summary>
        public static PedHash PlayerPreviousModel;

        /// <summary>
        /// Overwrites the player's model hash in memory, remembering which model the ped had before.
        /// </summary>
        public static unsafe void PlayerModelSet(Ped ped)
        {
            // The branch taken here decides which restore path PlayerModelSetBack uses later, so
            // the checks must run before the hash in memory is overwritten below.
            if (ped.Model == PedHash.FreemodeMale01)
            {
                // The flags are reset on every call so that a stale value from an earlier ped
                // cannot select the wrong restore branch.
                IsFreemodeMale = true;
                // Keeps at most one flag set.
                IsFreemodeFemale = false;
            }
            else if(ped.Model == PedHash.FreemodeFemale01)
            {
                // Mirror of the male branch.
                IsFreemodeMale = false;
                // Keeps at most one flag set.
                IsFreemodeFemale = true;
            }
            else
            {
                // Neither flag set routes PlayerModelSetBack to the branch that restores
                // PlayerPreviousModel.
                IsFreemodeMale = false;
                // Same reset as the other branches.
                IsFreemodeFemale = false;
                // Saved only in this branch, because the freemode branches restore fixed constants
                // instead.
                PlayerPreviousModel = (PedHash)ped.Model;
            }
            // The address is read and written as raw memory. A ped with no address gives 0 here,
            // and the dereference that follows then faults.
            long ptrPlayer = ped.MemoryAddress.ToInt64();
            // Reads an 8-byte pointer stored at offset 0x20 in the ped; the next line writes 8
            // bytes at offset 0x18 of the structure that pointer refers to.
            long ptrCpedModelInfo = *(long*)(ptrPlayer + 0x20);
            *(long*)(ptrCpedModelInfo + 0x18) = 0xBF9672F4;
        }

        /// <summary>
        /// Writes back the hash PlayerModelSet replaced, using the same 0x20 then 0x18 offsets. It
        /// must be called only after PlayerModelSet on the same ped, since it trusts the static
        /// flags and PlayerPreviousModel that call left behind.
        /// </summary>
        public static unsafe void PlayerModelSetBack(Ped ped)
        {
            // The branch order mirrors PlayerModelSet; each branch writes 8 bytes at the same
            // location.
            if (IsFreemodeMale)
            {
                // Same pointer chain as in PlayerModelSet; it must stay in step with it.
                long ptrPlayer = ped.MemoryAddress.ToInt64();
                // Pointer at ped + 0x20.
                long ptrCpedModelInfo = *(long*)(ptrPlayer + 0x20);
                *(long*)(ptrCpedModelInfo + 0x18) = 0x705E61F2;
            }
            else if (IsFreemodeFemale)
            {
                // Same pointer chain as in PlayerModelSet.
                long ptrPlayer = ped.MemoryAddress.ToInt64();
                // Pointer at ped + 0x20.
                long ptrCpedModelInfo = *(long*)(ptrPlayer + 0x20);
                *(long*)(ptrCpedModelInfo + 0x18) = 0x9C9EFFD8;
            }
            else
            {
                // Same pointer chain as in PlayerModelSet.
                long ptrPlayer = ped.MemoryAddress.ToInt64();
                // The write below puts all ones in the upper 32 bits and the 32-bit model hash in
                // the lower 32 bits. For example, a hash of 0x12345678 is stored as
                // 0xFFFFFFFF12345678; the UInt32 cast keeps only the low 32 bits of the enum.
                long ptrCpedModelInfo = *(long*)(ptrPlayer + 0x20);
                *(UInt64*)(ptrCpedModelInfo + 0x18) = 0xFFFFFFFF00000000 + (UInt32)PlayerPreviousModel;
            }
        }

        /// <summary>
        /// Sets the player to a new position.
        /// </summary>
        /// <param name="posX">The position X coordinate to separate X coordinates with a comma.</param>
        /// <param name="posY">The position Y coordinate to separate Y coordinates with a comma.</param>
        /// <param name="posZ">The position Z coordinate to separate Z coordinates with a comma.</param>
        /// <param name="heading">The player's heading.</param>
        public static void SetPlayerPos(float posX, float posY, float posZ, float heading)
        {
            // Sets the position before the heading, and both before the camera reset below, so the
            // camera resets behind the ped at its new place and facing.
            Game.Player.Character.Position = new Vector3(posX, posY, posZ);
            // Heading is in degrees.
            Game.Player.Character.Heading = heading;

            // Runs after the move so that the gameplay camera follows the ped's new position and
            // heading.
            Cameras.ResetGamplayCam();
        }

        /// <summary>
        /// Resets the player's input gait.
        /// </summary>
        public static void ResetPlayerInputGait() => Function.Call(Hash.RESET_PLAYER_INPUT_GAIT, Game.Player);

        /// <summary>
        /// Simulates the player's input gait for travelling at the ped's desired speed.
        /// </summary>
        /// <param name="moveBlendRatio">0.0f - 3.0f (0.0f walking, 1.0f jogging, then sprinting)</param>
        /// <param name="timer">Using a high timer value results such as 1234567890 or 999999999 results in infinite timer mode.</param>
        /// <param name="heading">Heading is used for simulating player's input gait in a specified heading.</param>
        /// <param name="useRelativeHeading">Set this to true if you want to use the Entity.Heading or false to use Game.CurrentCamHeading for relative heading.</param>
        /// <param name="noInputInterruption">Allow input interruption to different speeds or not.</param>
        public static void SimulatePlayerInputGait(float moveBlendRatio, int timer = 2000, float heading = 0f, bool useRelativeHeading = true, bool noInputInterruption = false) =>
            Function.Call(Hash.SIMULATE_PLAYER_INPUT_GAIT, Game.Player, moveBlendRatio, timer, heading, useRelativeHeading, noInputInterruption);

        /// <summary>
        /// Turns off the player's control in the game.
        /// </summary>
        /// <param name="hasControl">Gives the player control or not.</param>
        /// <param name="flags">Uses player control flag.</param>
        public static void SetPlayerControl(bool hasControl, PlayerControlFlags flags) => Function.Call(Hash.SET_PLAYER_CONTROL, Game.Player, hasControl, flags);

        /// <summary>
        /// Set to true if the gangs would come out and confront the player.
        /// </summary>
        /// <param name="toggle">Gangs can confront player.</param>
        public static void SetPlayerCanBeHassledByGangs(bool toggle) => Function.Call(Hash.SET_PLAYER_CAN_BE_HASSLED_BY_GANGS, Game.Player, toggle);

        /// <summary>
        /// Checks whether anybody nearby can hear the player whist yelling or punching or running across pedestrians.
        /// </summary>
        public static bool CanPedHearPlayer(Ped ped) => Function.Call<bool>(Hash.CAN_PED_HEAR_PLAYER, Game.Player, ped);

        /// <summary>
        /// Set to true if cop and other NPCs would ignore the player. NOTE: This doesn't affect the wanted level of the player.
        /// </summary>
        /// <param name="toggle">Everyone can ignore player or not.</param>
        public static void SetEveryoneIgnorePlayer(bool toggle) => Function.Call(Hash.SET_EVERYONE_IGNORE_PLAYER, Game.Player, toggle);

        /// <summary>
        /// Gets the player's name.
        /// </summary>
        public static string GetPlayerName() => Function.Call<string>(Hash.GET_PLAYER_NAME, Game.Player);

        /// <summary>
        /// Set to true if other NPCs could spot player in their radar (recommended to use true all the time so NPCs could see you but false if the wanted level is greater than 0).
        /// </summary>
        /// <param name="toggle">Police radar blips.</param>
        public static void SetPoliceRadarBlips(bool toggle) => Function.Call(Hash.SET_POLICE_RADAR_BLIPS, toggle);

        /// <summary>
        /// Set to true if NPC cops will be dispatched when player is wanted.
        /// </summary>
        /// <param name="toggle">Dispatch cops.</param>
        public static void SetDispatchCopsForPlayer(bool toggle) => Function.Call(Hash.SET_DISPATCH_COPS_FOR_PLAYER, Game.Player, toggle);

        /// <summary>
        /// Sets the player's wanted level.
        /// </summary>
        /// <param name="wantedLevel">Wanted Level (0-5).</param>
        /// <param name="delayLawResponse">Broadcast as suspect.</param>
        public static void SetPlayerWantedLevel(int wantedLevel, bool delayLawResponse = false) => Function.Call(Hash.SET_PLAYER_WANTED_LEVEL, Game.Player, wantedLevel, delayLawResponse);

        /// <summary>
        /// Gets the player's current wanted level.
        /// </summary>
        public static int GetPlayerWantedLevel() => Function.Call<int>(Hash.GET_PLAYER_WANTED_LEVEL, Game.Player);

        /// <summary>
        /// Sets the maximum wanted level for the game.
        /// </summary>
        /// <param name="maxWantedLevel">Wanted Level (0-5).</param>
        public static void SetMaxWantedLevel(int maxWantedLevel) => Function.Call(Hash.SET_MAX_WANTED_LEVEL, maxWantedLevel);

        /// <summary>
        /// This will apply a specified wanted level of the player immediately.
        /// </summary>
        /// <param name="delayLawResponse">Broadcast as suspect.</param>
        public static void SetPlayerWantedLevelNow(bool delayLawResponse = false) => Function.Call(Hash.SET_PLAYER_WANTED_LEVEL_NOW, Game.Player, delayLawResponse);

        /// <summary>
        /// Resets the wanted level escape timer.
        /// </summary>
        public static void ResetWantedLevelHiddenEscapeTime() => Function.Call(Hash.RESET_WANTED_LEVEL_HIDDEN_ESCAPE_TIME, Game.Player);
        /// <summary>
        /// Sets the wanted level escape timer.
        /// </summary>
        /// <param name="wantedLevel">Wanted level.</param>
        /// <param name="lossTime">Loss time.</param>
        public static void SetWantedLevelHiddenEscapeTime(int wantedLevel, int lossTime) => Function.Call(Hash.SET_WANTED_LEVEL_HIDDEN_ESCAPE_TIME, Game.Player, wantedLevel, lossTime);

        /// <summary>
        /// Resets the wanted level difficulty multiplier.
        /// </summary>
        public static void ResetWantedLevelDifficulty() => Function.Call(Hash.RESET_WANTED_LEVEL_DIFFICULTY, Game.Player);

        /// <summary>
        /// Set to true if there will be more cops will spawn if you have a wanted level.
        /// </summary>
        /// <param name="difficulty">0.0f - 10.0f (0f means off, 10f the highest).</param>
        public static void SetWantedLevelDifficulty(float difficulty) => Function.Call(Hash.SET_WANTED_LEVEL_DIFFICULTY, Game.Player, difficulty);

        /// <summary>
        /// Sets the wanted level multiplier for the player. Default is 1.
        /// </summary>
        /// <param name="multiplier">0.0f - 1.0f (The higher the value, the more wanted level you will get).</param>
        public static void SetWantedLevelMultiplier(float multiplier = 1f) => Function.Call(Hash.SET_WANTED_LEVEL_MULTIPLIER, multiplier);

        /// <summary>
        /// Clears the player's wanted level.
        /// </summary>
        public static void ClearPlayerWantedLevel() => Function.Call(Hash.CLEAR_PLAYER_WANTED_LEVEL, Game.Player);

        /// <summary>
        /// Sets the player's wanted level to specified value and there won't be any wanted level dropping.
        /// </summary>
        /// <param name="wantedLevel">Wanted Level (0-5).</param>
        /// <param name="delayLawResponse">Broadcast as suspect.</param>
        public static void SetPlayerWantedLevelNoDrop(int wantedLevel, bool delayLawResponse = false) => Function.Call(Hash.SET_PLAYER_WANTED_LEVEL_NO_DROP, Game.Player, wantedLevel, delayLawResponse);

        /// <summary>
        /// Sets the fake wanted level of specified value.
        /// </summary>
        /// <param name="fakeWantedLevel">Fake Wanted Level (0-5).</param>
        public static void SetFakeWantedLevel(int fakeWantedLevel) => Function.Call(Hash.SET_FAKE_WANTED_LEVEL, fakeWantedLevel);

        /// <summary>
        /// Gets the current fake wanted level.
        /// </summary>
        public static int GetFakeWantedLevel() => Function.Call<int>(Hash.GET_FAKE_WANTED_LEVEL);

        /// <summary>
        /// Gets the player's fake wanted level.
        /// </summary>
        public static int GetPlayerFakeWantedLevel() => Function.Call<int>(Hash.GET_PLAYER_FAKE_WANTED_LEVEL, Game.Player);
    }
}
