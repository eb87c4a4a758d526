/*
 * Tests Scaleforms.CallFunction and its returning variants against the native log. MovieCall
 * rebuilds each movie method call from that log. A begin opens a call, int, float, bool and
 * scaleform-string pushes add params, and either end native closes it. Assertions make sure no
 * push falls outside a call and no call is left open. The tests then compare the rebuilt movie,
 * name, params and end native.
 */
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Native;
using TelvaNix.Common.CGraphic;
using Xunit;

namespace TelvaNix.Tests
{
    /// <summary>A movie method call read back from the native log: begin, its params, end.</summary>
    public sealed class MovieCall
    {
        /// <summary>
        /// Movie keeps the raw first argument, so tests compare it with Equals or with boxed ints.
        /// </summary>
        public object Movie;
        public string Name;
        public List<object> Params = new List<object>();
        public Hash End;

        /// <summary>Every movie method call in the log; fails on a param pushed outside one.</summary>
        public static List<MovieCall> All()
        {
            var calls = new List<MovieCall>();
            MovieCall open = null;
            // Substrings count as params only between a scaleform string begin and end; the switch
            // ignores any other ADD_TEXT_COMPONENT call.
            bool inString = false;
            foreach (var c in Function.Log)
            {
                switch (c.Hash)
                {
                    case Hash.BEGIN_SCALEFORM_MOVIE_METHOD:
                        // A begin while a call is still open means that call was never ended.
                        Assert.Null(open);
                        calls.Add(open = new MovieCall { Movie = c.Args[0], Name = (string)c.Args[1] });
                        break;
                    case Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT:
                    case Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_FLOAT:
                    case Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_BOOL:
                        Assert.NotNull(open);
                        open.Params.Add(c.Args[0]);
                        break;
                    case Hash.BEGIN_TEXT_COMMAND_SCALEFORM_STRING:
                        Assert.NotNull(open);
                        // Strings have to be pushed with the STRING format.
                        Assert.Equal("STRING", c.Args[0]);
                        inString = true;
                        break;
                    case Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME when inString:
                        open.Params.Add(c.Args[0]);
                        break;
                    case Hash.END_TEXT_COMMAND_SCALEFORM_STRING:
                        inString = false;
                        break;
                    case Hash.END_SCALEFORM_MOVIE_METHOD:
                    case Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE:
                        Assert.NotNull(open);
                        // Records which end native closed the call, so tests can tell return-value
                        // calls apart.
                        open.End = c.Hash;
                        open = null;
                        break;
                }
            }
            // The log has to end with every call closed.
            Assert.Null(open);
            return calls;
        }

        /// <summary>
        /// Fails unless exactly one call in the log has this name.
        /// </summary>
        public static MovieCall Single(string name) => Assert.Single(All(), m => m.Name == name);
    }

    public class ScaleformsTests : StandInTest
    {
        [Fact]
        public void CallFunctionPushesEachParamInOrderAsItsNative()
        {
            // Passes one param of each supported type: int, float, double, bool, string and char.
            Scaleforms.CallFunction(5, "SET_DATA", 7, 2.5f, 0.25d, true, "Grove", 'x');

            MovieCall call = MovieCall.Single("SET_DATA");
            Assert.Equal(5, call.Movie);
            // The double is pushed as the float 0.25f, and the char as a one-character string.
            Assert.Equal(new object[] { 7, 2.5f, 0.25f, true, "Grove", "x" }, call.Params);
            Assert.Equal(Hash.END_SCALEFORM_MOVIE_METHOD, call.End);
        }

        [Fact]
        public void ReturningCallsWaitUntilTheValueIsReadyAndReturnIt()
        {
            int ticket = 40, readyAt = 0;
            var readAt = new List<int>();
            // Each return-value call gets the next ticket, 41, 42 and then 43, and its value is
            // ready 200 ms later.
            Function.SetHandler(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, a => { readyAt = Game.GameTime + 200; return ++ticket; });
            // Only the newest ticket becomes ready, and only once its 200 ms have passed.
            Function.SetHandler(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, a => (int)a[0] == ticket && Game.GameTime >= readyAt);
            // Each read logs how long after readiness it came; a wrong ticket reads as -1, false
            // or "stale".
            Function.SetHandler(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_INT, a => { readAt.Add(Game.GameTime - readyAt); return (int)a[0] == 41 ? 1234 : -1; });
            Function.SetHandler(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_BOOL, a => { readAt.Add(Game.GameTime - readyAt); return (int)a[0] == 42; });
            Function.SetHandler(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_STRING, a => { readAt.Add(Game.GameTime - readyAt); return (int)a[0] == 43 ? "done" : "stale"; });

            Assert.Equal(1234, Scaleforms.CallFunctionInt(3, "GET_INT", 1));
            Assert.True(Scaleforms.CallFunctionBool(3, "GET_BOOL", "a"));
            Assert.Equal("done", Scaleforms.CallFunctionString(3, "GET_STRING", false));

            // Every read comes within one frame of the value becoming ready, so the calls neither
            // read early nor wait longer than needed.
            Assert.All(readAt, late => Assert.InRange(late, 0, Game.FrameMilliseconds - 1));
            Assert.Equal(3, readAt.Count);
            var calls = MovieCall.All();
            Assert.Equal(new[] { "GET_INT", "GET_BOOL", "GET_STRING" }, calls.Select(c => c.Name));
            // Each call passes its single argument through as one param.
            Assert.Equal(new object[] { 1, "a", false }, calls.Select(c => Assert.Single(c.Params)));
            Assert.All(calls, c => Assert.Equal(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, c.End));
        }
    }
}
