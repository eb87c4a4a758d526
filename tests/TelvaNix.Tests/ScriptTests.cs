/*
 * Tests the two scripts by constructing them and raising their tick, abort and key events
 * directly. Main is checked for when it asks for action mode, for leaving stealth alone, and for
 * doing nothing while the player is one of the three story characters. GTA5DEBUG is checked for
 * what its debug keys put on the Windows clipboard.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using MPActionStealthFix;
using TelvaNix.Common.CDEBUG;
using Xunit;

namespace TelvaNix.Tests
{
    /// <summary>The two scripts, driven as the script hook drives them.</summary>
    public class ScriptTests : StandInTest
    {
        /// <summary>
        /// Makes a native always return the given bool.
        /// </summary>
        static void Answer(Hash hash, bool value) => Function.SetHandler(hash, a => value);

        [Fact]
        public void StealthFixAsksForActionModeInCombatAndTurnsItOffAfter()
        {
            var script = new Main();
            Game.Player.Character.IsInCombat = true;

            script.RaiseTick();

            var names = Function.Log.Select(c => c.Hash).ToList();
            // The last damage entity is cleared before action mode is requested.
            Assert.True(names.IndexOf(Hash.CLEAR_ENTITY_LAST_DAMAGE_ENTITY) < names.IndexOf(Hash.SET_PED_USING_ACTION_MODE));
            Assert.Equal(new object[] { Game.Player.Character, true, -1, "DEFAULT_ACTION" }, Function.CallsOf(Hash.SET_PED_USING_ACTION_MODE).Single());

            Function.Log.Clear();
            Game.Player.Character.IsInCombat = false;
            // Out of combat and with action mode reported on, the next tick turns it off.
            Answer(Hash.IS_PED_USING_ACTION_MODE, true);
            script.RaiseTick();
            Assert.False((bool)Function.CallsOf(Hash.SET_PED_USING_ACTION_MODE).Single()[1]);
        }

        [Fact]
        public void StealthFixKeepsStealthAndTurnsItOffWhenAborted()
        {
            var script = new Main();
            Game.Player.Character.IsInCombat = true;
            Answer(Hash.GET_PED_STEALTH_MOVEMENT, true);

            script.RaiseTick();
            script.RaiseAborted();

            // While the ped reports stealth movement, action mode is never requested; stealth is
            // set on during the tick and off on abort.
            Assert.Empty(Function.CallsOf(Hash.SET_PED_USING_ACTION_MODE));
            Assert.Equal(new[] { true, false }, Function.CallsOf(Hash.SET_PED_STEALTH_MOVEMENT).Select(a => (bool)a[1]));
        }

        [Fact]
        public void StealthFixLeavesStoryLeadsAlone()
        {
            var script = new Main();
            Game.Player.Character.IsInCombat = true;
            foreach (PedHash lead in new[] { PedHash.Michael, PedHash.Franklin, PedHash.Trevor })
            {
                Game.Player.ChangeModel(lead);
                script.RaiseTick();
            }

            // For the three leads, no native is called at all.
            Assert.Empty(Function.Log);
        }

        /// <summary>
        /// Windows Forms clipboard access needs an STA thread, so the action runs on one. "-" is
        /// put on the clipboard first and then polled for up to 100 × 20 ms, so an unchanged "-"
        /// means nothing was copied.
        /// </summary>
        static string ClipboardAfter(Action action)
        {
            string text = null;
            var thread = new Thread(() =>
            {
                Clipboard.SetText("-");
                action();
                for (int i = 0; i < 100 && (text = Clipboard.GetText()) == "-"; i++)
                    Thread.Sleep(20);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return text;
        }

        [Fact]
        public void DebugKeysCopyPositionAndAimedVehicle()
        {
            GTA5DEBUG.GTADEBUG = true;
            Game.Player.ChangeModel(PedHash.Michael);
            // Constructing GTA5DEBUG with GTADEBUG on switches the player to the freemode male
            // model and calls ON_ENTER_MP once.
            var script = new GTA5DEBUG();
            Assert.Equal(new Model(PedHash.FreemodeMale01), Game.Player.Character.Model);
            Assert.Single(Function.CallsOf(Hash.ON_ENTER_MP));
            Game.Player.Character.Position = new Vector3(10, 20, 30);
            Game.Player.Character.Heading = 90;
            World.CrosshairEntity = new Vehicle(VehicleHash.Adder, new Vector3(1, 2, 3), 45);
            // With GET_ENTITY_TYPE answering 2, the L key copies the aimed entity as a vehicle.
            Function.SetHandler(Hash.GET_ENTITY_TYPE, a => 2);

            // J copies x, y, z − 1 and the heading as float literals; L copies the model hash, the
            // position and the heading.
            Assert.Equal("10f,20f, 30f - 1f, 90f", ClipboardAfter(() => script.RaiseKeyDown(Keys.J)));
            Assert.Equal("(VehicleHash)3078201489, new Vector3(1f, 2f, 3f - 1f ), 45f", ClipboardAfter(() => script.RaiseKeyDown(Keys.L)));

            // With GTADEBUG off, J leaves the clipboard untouched.
            GTA5DEBUG.GTADEBUG = false;
            Assert.Equal("-", ClipboardAfter(() => script.RaiseKeyDown(Keys.J)));
        }
    }
}
