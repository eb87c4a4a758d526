using System;
using System.Linq;
using GTA;
using GTA.Native;
using TelvaNix.Common.CHackingMinigames;
using Xunit;
using State = TelvaNix.Common.CHackingMinigames.CircuitBreaker.CircuitHackingMinigameState;

namespace TelvaNix.Tests
{
    public class CircuitBreakerTests : StandInTest
    {
        const Control Up = Control.FrontendUp, Down = Control.FrontendDown, Left = Control.FrontendLeft, Right = Control.FrontendRight, Accept = Control.FrontendAccept;

        // Each turn is pressed once the head, along its current direction, reaches the given coordinate.
        static readonly (Control, float)[] Level0 = { (Up, .22f), (Right, .67f), (Up, .43f), (Right, .407f), (Up, .555f), (Right, .342f), (Up, .668f), (Right, .283f), (Up, .79f), (Right, .232f) };
        /// <summary>
        /// As in Level0, each coordinate is checked along the direction the head is moving before
        /// the turn, so it is an X while the head moves sideways and a Y while it moves vertically.
        /// </summary>
        static readonly (Control, float)[] Level2 = { (Up, .347f), (Right, .62f), (Down, .465f), (Right, .81f), (Up, .59f), (Right, .605f), (Up, .673f), (Left, .43f), (Up, .593f), (Left, .2f), (Down, .483f), (Left, .375f), (Up, .35f), (Left, .262f) };
        static readonly (Control, float)[] Level5 = { (Left, .304f), (Down, .768f), (Right, .442f), (Down, .808f), (Left, .6f), (Down, .758f), (Left, .644f), (Up, .666f), (Right, .356f), (Up, .676f), (Left, .202f), (Down, .6f), (Left, .302f), (Up, .488f), (Left, .266f), (Down, .414f), (Right, .528f), (Down, .438f), (Left, .638f), (Down, .41f), (Right, .742f), (Down, .51f), (Left, .822f), (Up, .284f), (Left, .578f), (Up, .24f), (Right, .438f), (Up, .258f), (Left, .266f) };

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test starts with a
        /// fresh minigame.
        /// </summary>
        readonly CircuitBreaker cb = new CircuitBreaker();
        /// <summary>
        /// null means that no control is pressed this frame; the IS_CONTROL_JUST_PRESSED handler
        /// reads it on every call.
        /// </summary>
        Control? pressed;

        public CircuitBreakerTests()
        {
            // The movie handle 7 is what the first test later expects as the first argument of
            // SET_DISPLAY.
            Function.SetHandler(Hash.REQUEST_SCALEFORM_MOVIE_WITH_IGNORE_SUPER_WIDESCREEN, a => 7);
            Function.SetHandler(Hash.HAS_SCALEFORM_MOVIE_LOADED, a => true);
            Function.SetHandler(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, a => true);
            // a[1] is the control id, compared as an int, so a query for any other control, or any
            // query while pressed is null, gives false.
            Function.SetHandler(Hash.IS_CONTROL_JUST_PRESSED, a => pressed.HasValue && Convert.ToInt32(a[1]) == (int)pressed.Value);
        }

        State St => cb.hackingData.e_CircuitHackingMinigameState;
        CircuitBreaker.SnakeData Head => cb.hackingData.s_SnakeData;

        /// <summary>
        /// pressed is set before Update so that Update sees the press; Wait(0) then moves the clock
        /// by one frame, which means a press lasts for exactly one Update.
        /// </summary>
        void Frame(Control? press = null)
        {
            pressed = press;
            cb.Update();
            Script.Wait(0);
        }

        /// <summary>
        /// Runs until the clock reaches ms; with 33 ms frames, Frames(1100) runs 34 frames, because
        /// 33 frames reach only 1089 ms.
        /// </summary>
        void Frames(int ms, Control? press = null)
        {
            for (int end = Game.GameTime + ms; Game.GameTime < end;)
                Frame(press);
        }

        /// <summary>
        /// Jumps to a level by overwriting the level index after the first Update and rebuilding
        /// the level data, then runs frames until the state is running.
        /// </summary>
        void StartLevel(int level)
        {
            Frame();
            cb.hackingData.i_CircuitCurrentLevel = level;
            cb.GenerateLevelData();
            while (St != State.CHMS_RUNNING)
                Frame();
        }

        /// <summary>
        /// Directions 0 and 2 count as reached once Y or X falls to the coordinate, and 1 and 3
        /// once it rises to it. For example, a head moving in direction 3 with X at .22 has reached
        /// Level0's first turn.
        /// </summary>
        bool Reached(float at)
        {
            var s = Head;
            switch (s.i_Direction)
            {
                case 0: return s.f_CenterY <= at;
                case 1: return s.f_CenterY >= at;
                case 2: return s.f_CenterX <= at;
                default: return s.f_CenterX >= at;
            }
        }

        /// <summary>
        /// Accept is pressed on the first frame. After that, at most one turn is pressed per frame,
        /// and only on the frame its coordinate is reached; play stops when the state leaves
        /// running or after 2000 frames.
        /// </summary>
        void Play((Control, float)[] route)
        {
            Frame(Accept);
            int next = 0;
            for (int f = 0; f < 2000 && St == State.CHMS_RUNNING; f++)
                Frame(next < route.Length && Reached(route[next].Item2) ? route[next++].Item1 : (Control?)null);
            Assert.True(next == route.Length, $"turn {next} not reached; head at {Head.f_CenterX}, {Head.f_CenterY}, state {St}");
        }

        [Fact]
        public void LevelPlayedToTheExitPassesAndAcceptLoadsTheNextLevel()
        {
            while (St != State.CHMS_RUNNING)
                Frame();
            Assert.Equal(0, cb.hackingData.i_CircuitCurrentLevel);
            // a[1] is the toggle argument, so this expects the player's control to have been
            // turned off.
            Assert.Contains(Function.CallsOf(Hash.SET_PLAYER_CONTROL), a => (bool)a[1] == false);

            Play(Level0);
            Assert.Equal(State.CHMS_PASS, St);
            Assert.True(Head.f_CenterX > .8f && Math.Abs(Head.f_CenterY - .232f) < .01f);

            Frames(1100);
            // Takes the first BEGIN_SCALEFORM_MOVIE_METHOD in the log; display[1] is the call
            // right after it, which is expected to carry the display id 1.
            var display = Function.Log.SkipWhile(c => c.Hash != Hash.BEGIN_SCALEFORM_MOVIE_METHOD).ToList();
            Assert.Equal(new object[] { 7, "SET_DISPLAY" }, display[0].Args);
            Assert.Equal(new object[] { 1 }, display[1].Args);
            // About 1.1 s after the pass, Accept is still expected to leave the state at pass;
            // only after about 2 s more does it load level 1 at the start values checked below.
            Frame(Accept);
            Assert.Equal(State.CHMS_PASS, St);

            Frames(2000);
            Frame(Accept);
            Assert.Equal(State.CHMS_RUNNING, St);
            Assert.Equal(1, cb.hackingData.i_CircuitCurrentLevel);
            Assert.Equal((.174f, .739f, 3, 0), (Head.f_CenterX, Head.f_CenterY, Head.i_Direction, Head.i_TailIndex));
            Assert.Equal(.301f, Head.f_EndY);
            Assert.False(cb.BSC_MoveHead);
        }

        [Fact]
        public void LastEasyLevelPassedSolvesTheMinigameAndCleansUp()
        {
            StartLevel(2);
            Play(Level2);
            Assert.Equal(State.CHMS_PASS, St);

            // The tutorial-finished state is expected about 1.1 s after the pass, and the solved
            // flag between 6.5 and 7.2 s after that.
            Frames(1100);
            Assert.Equal(State.CHMS_FINISHED_TUTORIAL, St);
            Frames(6500);
            Assert.False(cb.BSC_MinigameSolved);
            Frames(700);
            Assert.True(cb.BSC_MinigameSolved);

            // The log is cleared so that CallsOf sees only the calls made by the next frame's
            // cleanup.
            Function.Log.Clear();
            Frame();
            Assert.Contains(Function.CallsOf(Hash.SET_PLAYER_CONTROL), a => (bool)a[1]);
            Assert.False(cb.BSC_GameRunning);
            Assert.Equal(0, cb.ScaleID);
        }

        [Fact]
        public void LastHardLevelPassedShowsTheHackedScreenAndAcceptSolves()
        {
            cb.UseHardGames = true;
            StartLevel(5);
            Play(Level5);
            Assert.Equal(State.CHMS_PASS, St);

            Frames(3100);
            Frame(Accept);
            Assert.Equal(State.CHMS_SYSTEM_HACKED, St);
            Frames(7000);
            Assert.True(cb.BSC_DrawSysUnlocked);
            // Starts from the last BEGIN_SCALEFORM_MOVIE_METHOD, so only the most recent display
            // call is checked, with the id 4 and the text after it.
            var display = Function.Log.Skip(Function.Log.FindLastIndex(c => c.Hash == Hash.BEGIN_SCALEFORM_MOVIE_METHOD)).Take(3).ToList();
            Assert.Equal(new object[] { 4 }, display[1].Args);
            Assert.Equal(new object[] { "SYSTEM HACKED" }, display[2].Args);
            // The first Accept on the hacked screen is expected not to solve yet; one about 1.5 s
            // later is.
            Frame(Accept);
            Assert.False(cb.BSC_MinigameSolved);
            Frames(1500);
            Frame(Accept);
            Assert.True(cb.BSC_MinigameSolved);
            Frame();
            Assert.False(cb.BSC_GameRunning);
            Assert.Contains(Function.CallsOf(Hash.SET_PLAYER_CONTROL), a => (bool)a[1]);
        }

        [Fact]
        public void CrashIntoAWallFailsAndAcceptRestartsTheLevelThenTheOwnTailFailsToo()
        {
            StartLevel(0);
            Frame(Accept);
            // Left is pressed on every frame, yet the head is expected to keep direction 3 and
            // fail near X .3.
            for (int f = 0; f < 200 && St == State.CHMS_RUNNING; f++)
                Frame(Left);
            Assert.Equal(State.CHMS_FAIL, St);
            Assert.Equal(3, Head.i_Direction);
            Assert.InRange(Head.f_CenterX, .299f, .303f);

            // Accept is held for 1.5 s while the fail screen is showing, and the state is expected
            // to stay at fail.
            Frames(1500, Accept);
            Assert.Equal(State.CHMS_FAIL, St);
            var display = Function.Log.SkipWhile(c => c.Hash != Hash.BEGIN_SCALEFORM_MOVIE_METHOD).Take(3).ToList();
            Assert.Equal(new object[] { 0 }, display[1].Args);
            Assert.Equal(new object[] { "CIRCUIT FAILED" }, display[2].Args);
            Frames(600);
            Frame(Accept);
            Assert.Equal(State.CHMS_RUNNING, St);
            Assert.Equal((.174f, .739f, 3, 0), (Head.f_CenterX, Head.f_CenterY, Head.i_Direction, Head.i_TailIndex));
            // With no Accept pressed, the restarted head is expected to stay at its start X for
            // 500 ms.
            Frames(500);
            Assert.Equal(.174f, Head.f_CenterX);

            // Turns Up once X reaches .28, Left once Y falls to .65, then Down once X falls to .2.
            // This brings the head back across its own trail, where it is expected to fail moving
            // in direction 1 with Y between .72 and the start .739.
            Play(new[] { (Up, .28f), (Left, .65f), (Down, .2f) });
            Assert.Equal(State.CHMS_FAIL, St);
            Assert.Equal(1, Head.i_Direction);
            Assert.InRange(Head.f_CenterY, .72f, .739f);
        }
    }
}
