/*
 * Drives HackingPC through its HackConnect, BruteForce and combined flows, with the HACKING_PC
 * movie faked as handle 7. The constructor wires a small protocol: a click id waits in reply, and
 * IS_CONTROL_JUST_PRESSED reports a press only while one is waiting. The next
 * SET_INPUT_EVENT_SELECT return-value call stores that id under a fresh ticket, which the ready
 * and read natives then hand back once. Step feeds one click or key per Update, and the tests
 * assert on CurrentHack, lives, flags and the movie methods sent.
 */
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Native;
using TelvaNix.Common.CHackingMinigames;
using Xunit;

namespace TelvaNix.Tests
{
    public class HackingPCTests : StandInTest
    {
        /// <summary>
        /// ticket numbers each return-value call, reply is the click id waiting to be delivered,
        /// and key is what IS_DISABLED_CONTROL_JUST_PRESSED answers.
        /// </summary>
        int ticket, reply;
        bool key;
        string method;
        /// <summary>
        /// Answers are keyed by ticket, and each entry is removed when it is read, so each click is
        /// used only once.
        /// </summary>
        readonly Dictionary<int, int> answers = new Dictionary<int, int>();

        public HackingPCTests()
        {
            Function.SetHandler(Hash.REQUEST_SCALEFORM_MOVIE_INTERACTIVE, a => (string)a[0] == "HACKING_PC" ? 7 : 0);
            Function.SetHandler(Hash.HAS_SCALEFORM_MOVIE_LOADED, a => (int)a[0] == 7);
            Function.SetHandler(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, a => { method = (int)a[0] == 7 ? (string)a[1] : null; return true; });
            // A press is reported only while a click is waiting, and only for input group 2 with
            // control 201 or 237.
            Function.SetHandler(Hash.IS_CONTROL_JUST_PRESSED, a => reply != 0 && (int)a[0] == 2 && ((int)a[1] == 201 || (int)a[1] == 237));
            Function.SetHandler(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, a =>
            {
                ticket++;
                if (method == "SET_INPUT_EVENT_SELECT")
                    answers[ticket] = reply;
                // Clearing reply on every return-value call keeps a click from being delivered
                // twice.
                reply = 0;
                return ticket;
            });
            Function.SetHandler(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, a => answers.ContainsKey((int)a[0]));
            Function.SetHandler(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_INT, a =>
            {
                // Reading a ticket before it is ready throws KeyNotFoundException, so an early
                // read fails the test.
                int id = answers[(int)a[0]];
                answers.Remove((int)a[0]);
                return id;
            });
            Function.SetHandler(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, a => key);
        }

        /// <summary>
        /// Runs one Update with an optional click and key, and clears the key right after so it
        /// counts for that Update only.
        /// </summary>
        void Step(HackingPC pc, int click = 0, bool pressKey = false)
        {
            reply = click;
            key = pressKey;
            pc.Update();
            key = false;
            Script.Wait(0);
        }

        /// <summary>
        /// Names of the methods begun on this pc's movie, taken from the whole log since the last
        /// Log.Clear.
        /// </summary>
        static List<string> Methods(HackingPC pc) =>
            Function.CallsOf(Hash.BEGIN_SCALEFORM_MOVIE_METHOD).Where(a => (int)a[0] == pc.ScaleID).Select(a => (string)a[1]).ToList();

        [Fact]
        public void IpFinderHitThenKeyCompletesHack()
        {
            // Delays the movie load to 200 ms, so the first Step only returns after Update has
            // waited for it.
            Function.SetHandler(Hash.HAS_SCALEFORM_MOVIE_LOADED, a => (int)a[0] == 7 && Game.GameTime >= 200);
            var pc = new HackingPC(hackType: HackingPC.HackTypes.HackConnect);
            Step(pc);
            Assert.True(Game.GameTime >= 200);
            Assert.Equal(7, pc.ScaleID);
            Assert.Contains("SET_BACKGROUND", Methods(pc));
            Step(pc);
            Assert.Contains(Function.CallsOf(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN), a => (int)a[0] == 7);

            // After reply 82 the test expects a SET_SPEED number call, and reply 84 then leaves
            // the hack incomplete until the key press.
            Step(pc, 82);
            Assert.Contains("SET_SPEED", Function.CallsOf(Hash.CALL_SCALEFORM_MOVIE_METHOD_WITH_NUMBER).Select(a => (string)a[1]));
            Step(pc, 84);
            Step(pc);
            Assert.False(pc.HackComplete);
            Step(pc, pressKey: true);
            Assert.True(pc.HackComplete);
            Assert.True(pc.HackConnect);
        }

        [Fact]
        public void PasswordRouletteHitThenKeyCompletesHack()
        {
            var pc = new HackingPC(hackType: HackingPC.HackTypes.BruteForce, passwords: new[] { "ALPHA", "BRAVO" });
            Step(pc);
            Step(pc, 83);
            var words = Function.CallsOf(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME).Select(a => (string)a[0]).ToList();
            Assert.True(words.Contains("ALPHA") || words.Contains("BRAVO"));
            Step(pc, 86);
            Step(pc, pressKey: true);
            Assert.True(pc.HackComplete);
            Assert.True(pc.BruteForce);
        }

        [Fact]
        public void ThreeMissesOrATimeoutFailUntilAKeyReturnsToTheDesktop()
        {
            var pc = new HackingPC(hackType: HackingPC.HackTypes.HackConnect);
            Step(pc);
            Step(pc, 82);
            Step(pc, 85);
            Step(pc, 85);
            // Two replies of 85 leave CurrentHack at 1, and the third one followed by a plain Step
            // moves it to 100 without completing the hack.
            Assert.Equal(1, pc.CurrentHack);
            Step(pc, 85);
            Step(pc);
            Assert.Equal(100, pc.CurrentHack);
            Assert.False(pc.HackComplete);

            Function.Log.Clear();
            // The key pressed in state 100 returns to −1, sends CLOSE_APP before RUN_PROGRAM and
            // restores three lives.
            Step(pc, pressKey: true);
            Assert.Equal(-1, pc.CurrentHack);
            Assert.Equal(new[] { "CLOSE_APP", "RUN_PROGRAM" }, Methods(pc).Where(m => m == "CLOSE_APP" || m == "RUN_PROGRAM"));
            Assert.Equal(3, pc.HackLives);

            Step(pc, 82);
            Function.Log.Clear();
            // Taking 60000 ms off HackTimer forces a timeout, and the outcome goes through
            // SET_IP_OUTCOME rather than SET_ROULETTE_OUTCOME, matching the reply 82 path that was
            // running.
            pc.HackTimer.RemoveTime(60000);
            Step(pc);
            Assert.Equal(100, pc.CurrentHack);
            Assert.Contains("SET_IP_OUTCOME", Methods(pc));
            Assert.DoesNotContain("SET_ROULETTE_OUTCOME", Methods(pc));

            Step(pc, pressKey: true);
            Step(pc, 82);
            Step(pc, 84);
            Step(pc, pressKey: true);
            Assert.True(pc.HackComplete);
        }

        [Fact]
        public void SkipModeKeyAfterATimeoutRetriesWithAFreshCountdown()
        {
            // With skipToHack set, two plain Steps reach CurrentHack 1 without any click.
            var pc = new HackingPC(hackType: HackingPC.HackTypes.BruteForce, skipToHack: true, passwords: new[] { "ALPHA" });
            Step(pc);
            Step(pc);
            Assert.Equal(1, pc.CurrentHack);
            pc.HackTimer.RemoveTime(60000);
            Step(pc);
            Step(pc);
            Assert.Equal(100, pc.CurrentHack);

            Function.Log.Clear();
            // In skip mode the key after a timeout restarts the minigame: the timer is back near
            // 60000 and the password and column speeds are sent again.
            Step(pc, pressKey: true);
            Step(pc);
            Step(pc);
            Assert.Equal(1, pc.CurrentHack);
            Assert.InRange(pc.HackTimer.Counter, 59000, 60000);
            Assert.Contains("ALPHA", Function.CallsOf(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME).Select(a => (string)a[0]));
            // This count comes after the Log.Clear, so these eight SET_COLUMN_SPEED calls come
            // from the restart alone.
            Assert.Equal(8, Methods(pc).Count(m => m == "SET_COLUMN_SPEED"));
        }

        [Fact]
        public void BothNeedsEachMinigameWonAndPointsToTheOther()
        {
            // No hackType is given here, and the test shows both minigames must be won before
            // HackComplete turns true.
            var pc = new HackingPC(passwords: new[] { "ALPHA" });
            Step(pc);
            Step(pc, 83);
            Step(pc, 86);
            Step(pc, pressKey: true);
            Assert.True(pc.BruteForce);
            Assert.False(pc.HackComplete);

            Function.Log.Clear();
            // Reply 83 again after BruteForce is won sets TryError and shows the denial text
            // pointing to HackConnect, and a Step 3000 ms later clears it.
            Step(pc, 83);
            Assert.True(pc.TryError);
            Assert.Contains("Access Denied\nTry HackConnect", Function.CallsOf(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME).Select(a => (string)a[0]));
            Script.Wait(3000);
            Step(pc);
            Assert.False(pc.TryError);

            Step(pc, 82);
            Step(pc, 84);
            Step(pc, pressKey: true);
            Assert.True(pc.HackComplete);
        }
    }
}
