/*
 * Tests MissionShardWall and MissionPassWallForVideos, both of which block until their display
 * ends. The handlers answer movie requests with fixed handles, record the time each movie method
 * begins in sentAt, and record the handle each movie release gets in releasedMovies. DrawnTexts
 * rebuilds the on-screen text from the display-text natives. The assertions then check what was
 * sent and drawn, in which order, and how long each call stayed on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using GTA;
using GTA.Native;
using TelvaNix.Common.CGraphic;
using Xunit;

namespace TelvaNix.Tests
{
    public class MissionScreenTests : StandInTest
    {
        /// <summary>
        /// Hashes matched by number in the log; AnimpostfxStopAll is used to check the order at the
        /// end of MissionPass.
        /// </summary>
        const Hash BeginDisplayText = (Hash)0x25FBB336DF1804CB, EndDisplayText = (Hash)0xCD015E5BB0D96A57, AnimpostfxStopAll = (Hash)0xB4EDDC19532BFB85;

        readonly List<int> releasedMovies = new List<int>();
        readonly Dictionary<string, int> sentAt = new Dictionary<string, int>();

        public MissionScreenTests()
        {
            Function.SetHandler(Hash.REQUEST_SCALEFORM_MOVIE_WITH_IGNORE_SUPER_WIDESCREEN, a => 7);
            Function.SetHandler(Hash.HAS_SCALEFORM_MOVIE_LOADED, a => true);
            Function.SetHandler(Hash.REQUEST_SCRIPT_AUDIO_BANK, a => true);
            // The release native gets the handle by reference, so the handler reads the int behind
            // the pointer.
            Function.SetHandler(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, a => { releasedMovies.Add(Marshal.ReadInt32((IntPtr)a[0])); return null; });
            // Only the latest time is kept for each method name.
            Function.SetHandler(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, a => { sentAt[(string)a[1]] = Game.GameTime; return true; });
        }

        /// <summary>Each text drawn with the display-text natives, with the x and y it was drawn at.</summary>
        static List<(string text, float x, float y)> DrawnTexts()
        {
            // A begin resets text to null, the last substring before the end becomes the text, and
            // the end call's first two args give x and y; a draw with no substring is recorded
            // with null text.
            var drawn = new List<(string, float, float)>();
            string text = null;
            foreach (var c in Function.Log)
            {
                if (c.Hash == BeginDisplayText)
                    text = null;
                else if (c.Hash == Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME)
                    text = (string)c.Args[0];
                else if (c.Hash == EndDisplayText)
                    drawn.Add((text, (float)c.Args[0], (float)c.Args[1]));
            }
            return drawn;
        }

        /// <summary>
        /// Builds the same wall each time, with wallTime 3000 ms and the bottom label on or off.
        /// </summary>
        static MissionShardWall Wall(bool bottomLabel) =>
            new MissionShardWall("PASSED", "The Job", wallColor: 6, numStats: 2, statOffset: 1, wallTime: 3000, displayBottomLabel: bottomLabel, bottomLabelLabel: "Cash", bottomLabelValue: "$500");

        [Fact]
        public void ShardWallShowsBannerRowsAndBottomLabelForWallTimeThenReleases()
        {
            var wall = Wall(true);
            wall.AddShardChunk("Kills", "12");
            wall.AddShardChunk("Time", "02:30");

            wall.DisplayShardWall();

            // ROLL_DOWN_BACKGROUND must last be begun wallTime before DisplayShardWall returns,
            // give or take one frame.
            Assert.InRange(Game.GameTime - sentAt["ROLL_DOWN_BACKGROUND"], 3000, 3000 + Game.FrameMilliseconds - 1);
            MovieCall banner = MovieCall.Single("SHOW_MISSION_PASSED_MESSAGE");
            Assert.Equal(7, banner.Movie);
            // The title, subtitle and wallColor 6 are passed in this order, together with the
            // other fixed values.
            Assert.Equal(new object[] { "PASSED", "The Job", 100, true, 3, false, 6 }, banner.Params);
            // The last six drawn texts are the two stat rows and the bottom label from the final
            // frame.
            var last = DrawnTexts().Skip(DrawnTexts().Count - 6).ToList();
            Assert.Equal(new[] { "Kills", "12", "Time", "02:30", "Cash", "$500" }, last.Select(t => t.text));
            // A label and its value share a row, each later row has a greater y, and the bottom
            // label is a row of its own with the value to the right of the label.
            Assert.Equal(last[0].y, last[1].y);
            Assert.True(last[0].y < last[2].y && last[2].y < last[4].y);
            Assert.Equal(last[4].y, last[5].y);
            Assert.True(last[4].x < last[5].x);
            // Apart from movie releases, the last call is the audio bank release, HUD_321_GO is
            // released exactly once, and the last movie released is 7.
            Assert.Equal(Hash.RELEASE_NAMED_SCRIPT_AUDIO_BANK, Function.Log.Last(c => c.Hash != Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED).Hash);
            Assert.Equal("HUD_321_GO", Assert.Single(Function.CallsOf(Hash.RELEASE_NAMED_SCRIPT_AUDIO_BANK))[0]);
            Assert.Equal(7, releasedMovies.Last());
        }

        [Fact]
        public void ShardWallWaitsForBankAndMovieSkipsNullRowsAndDrawsNoLabelWhenOff()
        {
            // The bank answers at 300 ms and the movie at 2000 ms, so both waits have to poll.
            Function.SetHandler(Hash.REQUEST_SCRIPT_AUDIO_BANK, a => Game.GameTime >= 300);
            Function.SetHandler(Hash.HAS_SCALEFORM_MOVIE_LOADED, a => (int)a[0] == 7 && Game.GameTime >= 2000);
            var wall = Wall(false);
            wall.AddShardChunk("Kills", "12");
            wall.ShardChunks.Add(null);
            wall.AddShardChunk("Time", "02:30");

            wall.DisplayShardWall();

            // There is only one request despite the long load, so the movie was polled rather than
            // requested again.
            Assert.Single(Function.CallsOf(Hash.REQUEST_SCALEFORM_MOVIE_WITH_IGNORE_SUPER_WIDESCREEN));
            Assert.True(sentAt["SHOW_MISSION_PASSED_MESSAGE"] >= 2000);
            var drawn = DrawnTexts();
            // With displayBottomLabel off, neither the label nor the value is drawn.
            Assert.DoesNotContain(drawn, t => t.text == "Cash" || t.text == "$500");
            var first = drawn.Take(4).ToList();
            Assert.Equal(new[] { "Kills", "12", "Time", "02:30" }, first.Select(t => t.text));
            // The null chunk takes no row: Kills and Time are one row step, 24/720, apart.
            Assert.Equal(24f / 720, first[2].y - first[0].y, 4);
        }

        [Fact]
        public void MissionPassBuildsWallOnThreeMoviesAndDrawsForTheReturnedDuration()
        {
            var movies = new[] { "MP_CELEBRATION_BG", "MP_CELEBRATION_FG", "MP_CELEBRATION" };
            int readAt = -1;
            // The three movies get handles 11, 12 and 13, and each loads at 1000 × (handle − 10)
            // ms, that is at 1000, 2000 and 3000.
            Function.SetHandler(Hash.REQUEST_SCALEFORM_MOVIE, a => 11 + Array.IndexOf(movies, (string)a[0]));
            Function.SetHandler(Hash.HAS_SCALEFORM_MOVIE_LOADED, a => Game.GameTime >= 1000 * ((int)a[0] - 10));
            Function.SetHandler(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, a => 99);
            // The duration becomes ready 150 ms after it was asked for and reads as 2000.
            Function.SetHandler(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, a => (int)a[0] == 99 && Game.GameTime >= sentAt["GET_TOTAL_WALL_DURATION"] + 150);
            Function.SetHandler(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_INT, a => { readAt = Game.GameTime; return (int)a[0] == 99 ? 2000 : 0; });

            MissionPassWallForVideos.MissionPass("Heist Done", "MISSION PASSED");

            var calls = MovieCall.All();
            // CLEANUP at 3000 ms or later means nothing was sent before the last movie had loaded.
            Assert.True(sentAt["CLEANUP"] >= 3000);
            string[] wall = { "CLEANUP", "CREATE_STAT_WALL", "ADD_MISSION_RESULT_TO_WALL", "ADD_BACKGROUND_TO_WALL", "SHOW_STAT_WALL" };
            // Each movie receives the same five methods in this order, each one ended without a
            // return value.
            foreach (int movie in new[] { 11, 12, 13 })
                Assert.Equal(wall, calls.Where(c => c.Movie.Equals(movie) && c.End == Hash.END_SCALEFORM_MOVIE_METHOD).Select(c => c.Name));
            Assert.All(calls.Where(c => c.Name == "ADD_MISSION_RESULT_TO_WALL"),
                c => Assert.Equal(new object[] { "CELEB_MISSION", "Heist Done", "MISSION PASSED", "", true, true, true }, c.Params));
            // Only movie 11 is asked for the duration.
            Assert.Equal(11, MovieCall.Single("GET_TOTAL_WALL_DURATION").Movie);
            // After reading 2000, the call keeps drawing for 2000 ms, to within one frame.
            Assert.InRange(Game.GameTime - readAt, 2000, 2000 + Game.FrameMilliseconds - 1);
            var masked = Function.CallsOf(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN_MASKED);
            // There is at least one masked draw per frame since the duration request, and at most
            // 1000.
            Assert.InRange(masked.Count, (Game.GameTime - sentAt["GET_TOTAL_WALL_DURATION"]) / Game.FrameMilliseconds, 1000);
            // Every masked draw layers 11 with 12, and movie 13 is drawn fullscreen once for each
            // masked draw.
            Assert.All(masked, a => Assert.Equal(new object[] { 11, 12 }, a.Take(2)));
            Assert.Equal(masked.Count, Function.CallsOf(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN).Count(a => a[0].Equals(13)));
            var names = Function.Log.Select(c => c.Hash).ToList();
            // Screen effects are stopped after the last draw, the HUD is turned back on, and
            // stopping the audio scenes is the very last native.
            Assert.True(names.LastIndexOf(AnimpostfxStopAll) > names.LastIndexOf(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN));
            Assert.True((bool)Function.CallsOf(Hash.DISPLAY_HUD).Last()[0]);
            Assert.Equal(Hash.STOP_AUDIO_SCENES, Function.Log.Last().Hash);
        }
    }
}
