/*
 * Drives a StealthPed guard frame by frame through its perception loop. Each test installs native
 * handlers that decide what the guard sees, hears or which interior it stands in, calls CheckPed,
 * and then reads back the recorded native calls and entity state. Game time moves as frames pass
 * through Script.Wait, so the five-second alarm timer advances only as the tests tick. The
 * CREATE_PED handler must be in place before the guard is built. Sight, hearing and interior
 * handlers can be set afterwards because they capture the guard and are consulted on each
 * CheckPed.
 */
using System.Linq;
using GTA;
using GTA.Native;
using TelvaNix.Common.CMath;
using TelvaNix.Common.CPed;
using Xunit;

namespace TelvaNix.Tests
{
    public class StealthPedTests : StandInTest
    {
        /// <summary>
        /// The first test pins this argument order: position with heading 90 in W, seeing range 30,
        /// hearing range 20, peripheral range 60, the highly-perceptive flag, and then the
        /// relationship group hash.
        /// </summary>
        static StealthPed NewGuard() => new StealthPed(PedHash.Michael, new Vector4(10f, 20f, 30f, 90f), 30f, 20f, 60f, true, 0x1234);

        /// <summary>
        /// Line of sight is true only from this guard's ped to the player's character; every other
        /// pair of entities answers false.
        /// </summary>
        static void SeesPlayer(StealthPed guard) =>
            Function.SetHandler(Hash.HAS_ENTITY_CLEAR_LOS_TO_ENTITY_IN_FRONT, a => a[0] == guard.handle && a[1] == Game.Player.Character);

        /// <summary>
        /// Each pass runs one perception check and then yields one frame, so timers inside the
        /// guard see game time move between checks.
        /// </summary>
        static void Tick(StealthPed guard, int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                guard.CheckPed();
                Script.Wait(0);
            }
        }

        [Fact]
        public void GuardThatSeesPlayerFightsAndRaisesAlarmAfterFiveSeconds()
        {
            // CREATE_PED yields null for the first 500 ms, so the constructor only returns after
            // it has waited for a real ped; the assertion below checks that wait.
            int loaded = Game.GameTime + 500;
            Function.SetHandler(Hash.CREATE_PED, a => Game.GameTime < loaded ? null : new Ped((Model)a[1], GTA.Math.Vector3.Zero, (float)a[5]));
            var guard = NewGuard();
            Ped ped = guard.handle;
            Assert.True(Game.GameTime >= loaded);

            // Each perception setter is called exactly once, with the value passed to NewGuard.
            Assert.Equal(new object[] { ped, 30f }, Function.CallsOf(Hash.SET_PED_SEEING_RANGE).Single());
            Assert.Equal(new object[] { ped, 20f }, Function.CallsOf(Hash.SET_PED_HEARING_RANGE).Single());
            Assert.Equal(new object[] { ped, 60f }, Function.CallsOf(Hash.SET_PED_VISUAL_FIELD_PERIPHERAL_RANGE).Single());
            Assert.Equal(new object[] { ped, true }, Function.CallsOf(Hash.SET_PED_HIGHLY_PERCEPTIVE).Single());
            Assert.Equal(90f, ped.Heading);
            Assert.Equal(0x1234, ped.RelationshipGroup.Hash);

            // With no sight or hearing handler, three checks leave the guard out of combat.
            Tick(guard, 3);
            Assert.False(ped.IsInCombat);

            SeesPlayer(guard);
            // A single check after sight is enough to start combat against the player, and spotted
            // marks that moment.
            guard.CheckPed();
            int spotted = Game.GameTime;
            Assert.True(ped.IsInCombatAgainst(Game.Player.Character));

            while (!guard.Alerted)
                Tick(guard, 1);
            // The alarm must come 5000 ms after spotting. The extra 100 ms allows for the alarm
            // landing on the first frame past the deadline.
            Assert.InRange(Game.GameTime - spotted, 5000, 5100);
            Assert.Same(ped, guard.handle);
        }

        [Fact]
        public void GuardThatHearsPlayerFights()
        {
            var guard = NewGuard();
            // The hearing query passes a Player first and the guard's ped second. Only that
            // pairing counts as heard.
            Function.SetHandler(Hash.CAN_PED_HEAR_PLAYER, a => a[0] is Player && a[1] == guard.handle);

            guard.CheckPed();

            Assert.True(guard.handle.IsInCombatAgainst(Game.Player.Character));
        }

        [Fact]
        public void GuardKilledWithinFiveSecondsStaysSilentAndGivesUpItsBlip()
        {
            var guard = NewGuard();
            Ped ped = guard.handle;
            guard.SetPedBlip(default(BlipSprite), default(BlipColor), "guard");
            // The blip and vision cone are set up here so that the cleanup on death can be
            // checked.
            guard.SetPedCone();
            Blip blip = guard.handleBlip;
            SeesPlayer(guard);
            guard.CheckPed();

            // The ped dies 2000 ms after being spotted, before the five-second alarm. Checks then
            // keep running on the dead guard.
            Script.Wait(2000);
            ped.IsDead = true;
            Tick(guard, 200);

            Assert.False(guard.Alerted);
            Assert.False(blip.Exists());
            Assert.Null(ped.AttachedBlip);
            // The last cone call switches the cone off on this guard's blip.
            Assert.Equal(new object[] { blip.Handle, false, 11 }, Function.CallsOf(Hash.SET_BLIP_SHOW_CONE).Last());
            Assert.False(ped.IsPersistent);
            // After death the guard deletes its blip, drops persistence on the ped and clears its
            // own handle.
            Assert.Null(guard.handle);
        }

        [Fact]
        public void BlipShowsOnlyInPlayersInteriorAndDisposeDeletesGuard()
        {
            var guard = NewGuard();
            Ped ped = guard.handle;
            guard.SetPedBlip(default(BlipSprite), default(BlipColor), "guard");
            Blip blip = guard.handleBlip;
            int guardRoom = 7, playerRoom = 7;
            // Each room variable is read at call time, so changing guardRoom or playerRoom between
            // checks changes the next answer. Any other entity reports -1.
            Function.SetHandler(Hash.GET_INTERIOR_FROM_ENTITY, a => a[0] == ped ? guardRoom : a[0] == Game.Player.Character ? playerRoom : -1);

            guard.CheckPed();
            // The blip is shown at alpha 255 while both interior ids match. With the guard in 7
            // and the player in 0 it is hidden; when both are in 0 it is shown again.
            Assert.Equal(255, blip.Alpha);
            playerRoom = 0;
            guard.CheckPed();
            Assert.Equal(0, blip.Alpha);
            guardRoom = 0;
            guard.CheckPed();
            Assert.Equal(255, blip.Alpha);

            // Dispose deletes both the ped and the blip and leaves the handle null.
            guard.Dispose();

            Assert.False(ped.Exists());
            Assert.False(blip.Exists());
            Assert.Null(guard.handle);
        }
    }
}
