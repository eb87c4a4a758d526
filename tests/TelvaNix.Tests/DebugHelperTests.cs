/*
 * Tests the GTA5DEBUG helpers: model requests that wait for a load, release of invalid models,
 * joaat hashing, handing text to an external clip command, and a VariableTimer driven by frames.
 * Native results come from handlers installed with Function.SetHandler. Each test checks its
 * outcome by reading calls back through Function.CallsOf and by comparing Game.GameTime before and
 * after the blocking calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GTA;
using GTA.Native;
using TelvaNix.Common.CDEBUG;
using Xunit;

namespace TelvaNix.Tests
{
    public class DebugHelperTests : StandInTest
    {
        /// <summary>
        /// Makes every model look present in the image and valid or not as given, and reports it
        /// loaded only once Game.GameTime reaches loadedAt, so a request has to keep waiting until
        /// then.
        /// </summary>
        static void ModelLoadsAt(int loadedAt, bool valid)
        {
            Function.SetHandler(Hash.IS_MODEL_IN_CDIMAGE, a => true);
            Function.SetHandler(Hash.IS_MODEL_VALID, a => valid);
            Function.SetHandler(Hash.HAS_MODEL_LOADED, a => Game.GameTime >= loadedAt);
        }

        [Fact]
        public void RequestModelWaitsUntilValidModelHasLoaded()
        {
            // The load is 12000 ms ahead, so returning at all shows RequestModel waited, and the
            // GameTime check shows it did not stop early.
            int loadedAt = Game.GameTime + 12000;
            ModelLoadsAt(loadedAt, true);

            Model model = GTA5DEBUG.RequestModel(PedHash.Michael);

            Assert.True(Game.GameTime >= loadedAt);
            Assert.Equal((int)PedHash.Michael, model.Hash);

            loadedAt = Game.GameTime + 1000;
            ModelLoadsAt(loadedAt, true);

            Assert.Equal((Hash)0xB779A091UL, GTA5DEBUG.RequestModel2((Hash)0xB779A091UL));
            Assert.True(Game.GameTime >= loadedAt);
            // A valid model stays requested, so neither request may have called the release
            // native.
            Assert.Empty(Function.CallsOf(Hash.SET_MODEL_AS_NO_LONGER_NEEDED));
        }

        [Fact]
        public void RequestModelReleasesInvalidModel()
        {
            // With int.MaxValue, HAS_MODEL_LOADED never turns true, and the model is invalid, so
            // both requests have to return anyway and release it.
            ModelLoadsAt(int.MaxValue, false);

            GTA5DEBUG.RequestModel("prop_bench_01a");
            GTA5DEBUG.RequestModel2((Hash)0x1234UL);

            var released = Function.CallsOf(Hash.SET_MODEL_AS_NO_LONGER_NEEDED);
            Assert.Equal(2, released.Count);
            // The string overload releases the model by its hash, compared here as a signed int.
            Assert.Equal(unchecked((int)Game.GenerateHash("prop_bench_01a")), released[0][0]);
            Assert.Equal((Hash)0x1234UL, released[1][0]);
        }

        [Fact]
        public void JoaatReturnsEngineHash()
        {
            Assert.Equal((Hash)0xB779A091UL, GTA5DEBUG.joaat("adder"));
            // Upper-case and lower-case input give the same hash, so joaat ignores case.
            Assert.Equal((Hash)0xB779A091UL, GTA5DEBUG.joaat("ADDER"));
        }

        [Fact]
        public void SetClipboardHandsTextToClipOnPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "clip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string output = Path.Combine(dir, "out.txt");
            string clip = Path.Combine(dir, "clip");
            // The fake clip writes stdin to a .part file and then renames it, so out.txt only
            // appears once it is complete and the poll below never reads half a text.
            File.WriteAllText(clip, "#!/bin/sh\ncat > \"" + output + ".part\" && mv \"" + output + ".part\" \"" + output + "\"\n");
            Process.Start("chmod", "+x \"" + clip + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the temp dir first on PATH makes SetClipboard run this clip, and the finally
            // block restores PATH even if the call throws.
            Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
            try
            {
                GTA5DEBUG.SetClipboard("new Vector3(1.5f, 2f, 3f)");
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // Waits up to 100 × 50 ms, about 5 s, for the rename to happen.
            for (int i = 0; i < 100 && !File.Exists(output); i++)
                Thread.Sleep(50);
            Assert.Equal("new Vector3(1.5f, 2f, 3f)", File.ReadAllText(output));
            Assert.Throws<ArgumentNullException>(() => GTA5DEBUG.SetClipboard(null));
        }

        [Fact]
        public void VariableTimerCountsDownByFrameTimeAndCarriesOvershoot()
        {
            Game.FrameMilliseconds = 33;
            int fired = 0;
            var timer = new GTA5DEBUG.VariableTimer(100) { AutoReset = true };
            timer.OnTimerExpired += sender => fired++;
            timer.Start();
            // Each frame takes 33 ms off the counter through Update(1f).
            Game.Frame += () => timer.Update(1f);

            // Three frames pass: 100 − 3 × 33 = 1, which has not expired yet.
            Script.Wait(99);
            Assert.Equal(0, fired);
            Assert.Equal(1, timer.Counter);

            // 1 − 33 = −32, so the timer fires, and AutoReset reloads it with the overshoot
            // carried over: 100 − 32 = 68.
            Script.Wait(33);
            Assert.Equal(1, fired);
            Assert.Equal(68, timer.Counter);

            timer.AutoReset = false;
            // 68 → 35 → 2 → −31 fires once more, and with AutoReset off there is no further firing
            // over the next ten frames.
            Script.Wait(99);
            Assert.Equal(2, fired);
            Script.Wait(330);
            Assert.Equal(2, fired);
        }
    }
}
