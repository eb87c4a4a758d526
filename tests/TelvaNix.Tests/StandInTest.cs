using System;
using GTA;

namespace TelvaNix.Tests
{
    /// <summary>
    /// Starts each test on a fresh stand-in (no handlers, no entities, empty logs) and fails it,
    /// instead of hanging, when the code under test waits through more frames than a game would.
    /// </summary>
    public abstract class StandInTest
    {
        protected StandInTest(int maxFrames = 20000)
        {
            Game.Reset();
            int frames = 0;
            Game.Frame += () =>
            {
                if (++frames > maxFrames)
                    throw new TimeoutException("still waiting after " + maxFrames + " frames");
            };
        }
    }
}
