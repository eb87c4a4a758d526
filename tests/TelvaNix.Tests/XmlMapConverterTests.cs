/*
 * Writes small map XML files and loads them through XmlMapConverter. Placement types 1, 2 and 3
 * become a ped, a vehicle and a prop. The tests check their models, positions and rotations, and
 * check that DisposeScene deletes them. Models report valid but only load after a delay, so the
 * constructor must wait before spawning. A missing file must end in a notification with no native
 * call at all.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using TelvaNix.Common.XmlClasses;
using Xunit;

namespace TelvaNix.Tests
{
    public class XmlMapConverterTests : StandInTest
    {
        /// <summary>
        /// Between Type and PositionRotation, Range(2, 19) adds zero-valued F2 to F20 elements. The
        /// space-separated place string becomes one V element per value: x, y, z, then three
        /// rotation values.
        /// </summary>
        static string Placement(string hash, int type, string place) =>
            "<Placement><ModelHash>" + hash + "</ModelHash><Type>" + type + "</Type>" +
            string.Concat(Enumerable.Range(2, 19).Select(i => "<F" + i + ">0</F" + i + ">")) +
            "<PositionRotation>" + string.Concat(place.Split(' ').Select(v => "<V>" + v + "</V>")) + "</PositionRotation></Placement>";

        [Fact]
        public void MapFileSpawnsPedVehicleAndPropAndDisposeSceneClearsThem()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Map><Placements>" +
                Placement("0x0D7114C9", 1, "1.5 -2.25 30.5 0 0 90") +
                Placement("0xB779A091", 2, "100 200 10.125 0 0 -45.5") +
                Placement("0x00ABCDEF", 3, "5 6 7 10 20 30") +
                "</Placements></Map>");
            // HAS_MODEL_LOADED stays false for 1000 ms, so the constructor only returns after
            // polling past that time.
            int loadedAt = Game.GameTime + 1000;
            Function.SetHandler(Hash.IS_MODEL_IN_CDIMAGE, a => true);
            Function.SetHandler(Hash.IS_MODEL_VALID, a => true);
            Function.SetHandler(Hash.HAS_MODEL_LOADED, a => Game.GameTime >= loadedAt);

            // On a machine whose decimal separator is a comma.
            CultureInfo machine = CultureInfo.CurrentCulture;
            // Under de-DE, "1.5" would read with a comma separator. Correct positions therefore
            // show that parsing does not follow the current culture. The finally block restores
            // the culture for later tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            XmlMapConverter map;
            try { map = new XmlMapConverter(file); }
            finally { CultureInfo.CurrentCulture = machine; }

            Assert.True(Game.GameTime >= loadedAt);
            Assert.True(map.SceneCreated);
            Ped ped = map.NPCs.Single();
            Vehicle veh = map.Vehs.Single();
            Prop prop = map.Scenery.Single();
            Assert.Equal(0x0D7114C9, ped.Model.Hash);
            // The ped is placed one unit below its file height: 30.5 becomes 29.5. The vehicle
            // keeps its height.
            Assert.Equal(new Vector3(1.5f, -2.25f, 29.5f), ped.Position);
            // Peds and vehicles take only the last rotation value as their heading, while the prop
            // takes all three.
            Assert.Equal(90f, ped.Heading);
            Assert.Equal(unchecked((int)0xB779A091), veh.Model.Hash);
            Assert.Equal(new Vector3(100f, 200f, 10.125f), veh.Position);
            Assert.Equal(-45.5f, veh.Heading);
            Assert.Equal(0x00ABCDEF, prop.Model.Hash);
            Assert.Equal(new Vector3(5f, 6f, 7f), prop.Position);
            Assert.Equal(new Vector3(10f, 20f, 30f), prop.Rotation);

            map.DisposeScene();

            // DisposeScene empties all three lists and deletes every spawned entity.
            Assert.Empty(map.NPCs);
            Assert.Empty(map.Vehs);
            Assert.Empty(map.Scenery);
            Assert.False(ped.Exists() || veh.Exists() || prop.Exists());
        }

        [Fact]
        public void MissingFileShowsNotificationAndSpawnsNothing()
        {
            var map = new XmlMapConverter(Path.Combine(Path.GetTempPath(), "no-such-map.xml"));

            // A missing file shows this notification and returns with SceneCreated false, no
            // native calls and no pooled objects.
            Assert.Equal("You are missing this file.", Screen.Shown.Single());
            Assert.False(map.SceneCreated);
            Assert.Empty(Function.Log);
            Assert.Empty(PoolObject.All);
        }

        [Fact]
        public void HexHelpersRoundTripText()
        {
            const string text = "Vinewood é 42";

            // Each character becomes two hex bytes with the low byte first, so "A" gives "4100"
            // and a non-ASCII é survives the round trip.
            Assert.Equal("4100", XmlMapConverter.ToHexString("A"));
            Assert.Equal(text, XmlMapConverter.FromHexString(XmlMapConverter.ToHexString(text)));
        }
    }
}
