/*
 * Checks the thin wrappers over game natives by calling each one. It then compares the arguments
 * recorded by Function.CallsOf, or the entity state left behind, with what the native should
 * receive. Return values come from handlers set with Function.SetHandler. Several handlers answer
 * false or null until a target game time, which proves that a wrapper waits frame by frame and
 * stops on the exact frame the condition turns true. The static flags and switchedOff fields feed
 * the road-node handlers, so the road tests set them before each call.
 */
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using System.Linq;
using System.Runtime.InteropServices;
using GTA;
using GTA.Math;
using GTA.Native;
using TelvaNix.Common.CAudio;
using TelvaNix.Common.CCamera;
using TelvaNix.Common.CEntity;
using TelvaNix.Common.CGraphic;
using TelvaNix.Common.CInterior;
using TelvaNix.Common.CMath;
using TelvaNix.Common.CMisc;
using TelvaNix.Common.CObject;
using TelvaNix.Common.CPlayer;
using TelvaNix.Common.CVehicle;
using Xunit;

namespace TelvaNix.Tests
{
    public class WrapperTests : StandInTest
    {
        /// <summary>
        /// Follows the pointer stored 0x20 bytes into the entity's memory and reads the int 0x18
        /// bytes into that block. This gives the model hash as memory holds it, not as the Model
        /// property reports it.
        /// </summary>
        static int ModelHashInMemory(Entity ent) =>
            Marshal.ReadInt32(Marshal.ReadIntPtr(ent.MemoryAddress, 0x20), 0x18);

        /// <summary>
        /// These fields are read when a native is called, not when the handler is installed. Tests
        /// can therefore change them between calls without reinstalling RoadNode, but any test that
        /// uses them must not run in parallel with another.
        /// </summary>
        static int flags;
        static bool switchedOff;

        /// <summary>
        /// The node lookup always returns id 42. Node properties fill output argument 3 with 1 and
        /// output argument 4 with the current flags, and report found. The switched-off query is
        /// true only for node 42 while switchedOff is set.
        /// </summary>
        static void RoadNode(bool found = true)
        {
            Function.SetHandler(Hash.GET_VEHICLE_NODE_PROPERTIES, a =>
            {
                ((OutputArgument)a[3]).Result = 1;
                ((OutputArgument)a[4]).Result = flags;
                return found;
            });
            Function.SetHandler(Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID, a => 42);
            Function.SetHandler(Hash.GET_VEHICLE_NODE_IS_SWITCHED_OFF, a => switchedOff && (int)a[0] == 42);
        }

        [Fact]
        public void ApplyForceToEntitySendsItsArgumentsInOrder()
        {
            var ped = new Ped(new Model(PedHash.Michael), Vector3.Zero, 0f);

            Entities.ApplyForceToEntity(ped, Entities.eCommandApplyForceTypes.APPLY_TYPE_EXTERNAL_IMPULSE,
                new Vector3(1f, 2f, 3f), new Vector3(4f, 5f, 6f), 7, true, false, true);

            object[] args = Function.CallsOf(Hash.APPLY_FORCE_TO_ENTITY).Single();
            // Both vectors are flattened into separate components. The wrapper appends false and
            // true after the caller's three flags, which gives 14 arguments in all.
            Assert.Equal(new object[] { ped, Entities.eCommandApplyForceTypes.APPLY_TYPE_EXTERNAL_IMPULSE,
                1f, 2f, 3f, 4f, 5f, 6f, 7, true, false, true, false, true }, args);
            // APPLY_TYPE_EXTERNAL_IMPULSE reaches the native as the value 3.
            Assert.Equal(3, Convert.ToInt32(args[1]));
        }

        [Fact]
        public void MiscsCombineFlagsAndReturnOutputArguments()
        {
            Miscs.ClearAreaOfObjects(new Vector3(1f, 2f, 3f), 9f,
                Miscs.ClearObjectsFlags.CLEAROBJ_FLAG_FORCE | Miscs.ClearObjectsFlags.CLEAROBJ_FLAG_INCLUDE_DOORS);
            object[] clear = Function.CallsOf(Hash.CLEAR_AREA_OF_OBJECTS).Single();
            Assert.Equal(new object[] { 1f, 2f, 3f, 9f }, clear.Take(4));
            // FORCE combined with INCLUDE_DOORS arrives as 6, in fifth place after the three
            // position components and the radius 9.
            Assert.Equal(6, Convert.ToInt32(clear[4]));

            Function.SetHandler(Hash.GET_MODEL_DIMENSIONS, a =>
            {
                ((OutputArgument)a[1]).Result = new Vector3(-1f, -2f, 0f);
                ((OutputArgument)a[2]).Result = new Vector3(1f, 2f, 3f);
                return null;
            });
            OutputArgument min = new OutputArgument(), max = new OutputArgument();
            // The caller's OutputArgument objects are passed through unchanged, so the minimum and
            // maximum set by the handler can be read straight from min and max.
            Miscs.GetModelDimensions((Hash)123u, min, max);
            Assert.Equal((Hash)123u, Function.CallsOf(Hash.GET_MODEL_DIMENSIONS).Single()[0]);
            Assert.Equal(new Vector3(-1f, -2f, 0f), min.GetResult<Vector3>());
            Assert.Equal(new Vector3(1f, 2f, 3f), max.GetResult<Vector3>());
        }

        [Fact]
        public void PropListIsFilledAndDeleted()
        {
            var props = new List<Prop>();
            // The prop is created first and then rotated by a separate step, which is why the
            // rotation is checked on the prop rather than in the CREATE_OBJECT_NO_OFFSET
            // arguments.
            Objects.CreatePropForList(props, (Hash)555u, new Vector3(1f, 2f, 3f), new Vector3(0f, 0f, 90f), true);

            Prop prop = Assert.Single(props);
            Assert.Equal(new object[] { (Hash)555u, 1f, 2f, 3f, false, true, false },
                Function.CallsOf(Hash.CREATE_OBJECT_NO_OFFSET).Single());
            Assert.Equal(new Vector3(0f, 0f, 90f), prop.Rotation);

            var other = new Prop(new Model(7), Vector3.Zero, 0f);
            props.Add(null);
            props.Add(other);
            // Deletion skips null entries, deletes every other prop, even one that
            // CreatePropForList did not make, and then empties the list.
            Objects.DeletePropsList(props);
            Assert.Empty(props);
            Assert.False(prop.Exists());
            Assert.False(other.Exists());

            Function.SetHandler(Hash.CREATE_OBJECT_NO_OFFSET, a => null);
            Objects.CreatePropForList(props, (Hash)555u, Vector3.Zero, Vector3.Zero, true);
            // When creation returns null, a null entry is still appended to the list.
            Assert.Null(Assert.Single(props));
        }

        [Fact]
        public void VehicleListIsFilledCheckedAndDeleted()
        {
            var vehs = new List<Vehicle>();
            Vehicles.CreateVehAngledForList(vehs, (Hash)VehicleHash.Adder, new Vector3(1f, 2f, 3f), 45f);
            Vehicle created = Assert.Single(vehs);
            Assert.Equal(new object[] { (Hash)VehicleHash.Adder, 1f, 2f, 3f, 45f, false, true, false },
                Function.CallsOf(Hash.CREATE_VEHICLE).Single());

            // This sets up one vehicle of each case: created has no driver, driven has a driver,
            // and dead is marked dead. A null entry is also added.
            var driven = new Vehicle(new Model(1), Vector3.Zero, 0f) { Driver = new Ped(new Model(2), Vector3.Zero, 0f) };
            var dead = new Vehicle(new Model(1), Vector3.Zero, 0f) { IsDead = true };
            Blip drivenBlip = driven.AddBlip(), emptyBlip = created.AddBlip(), deadBlip = dead.AddBlip();
            emptyBlip.Alpha = 10;
            vehs.Add(null);
            vehs.Add(driven);
            vehs.Add(dead);

            Vehicles.CheckVehsList(vehs);
            // Only the dead vehicle is removed; the null entry stays in place. The empty vehicle's
            // blip goes from alpha 10 back to 255, and the driven vehicle's blip is hidden at 0.
            Assert.Equal(new[] { created, null, driven }, vehs);
            Assert.Equal(255, emptyBlip.Alpha);
            Assert.Equal(0, drivenBlip.Alpha);
            // The dead vehicle loses its blip, both as an object and as its attached blip, and
            // stops being persistent.
            Assert.False(deadBlip.Exists());
            Assert.Null(dead.AttachedBlip);
            Assert.False(dead.IsPersistent);

            Vehicles.DeleteVehsList(vehs);
            Assert.Empty(vehs);
            Assert.False(created.Exists());
            Assert.False(driven.Exists());

            Function.SetHandler(Hash.CREATE_VEHICLE, a => null);
            // This overload takes a rotation vector instead of a heading; a failed creation again
            // leaves a null entry.
            Vehicles.CreateVehAngledForList(vehs, VehicleHash.Adder, Vector3.Zero, Vector3.Zero);
            Assert.Null(Assert.Single(vehs));
        }

        [Fact]
        public void PlayerModelSetBackRestoresTheHashThatSetReplaced()
        {
            // For freemode and story models alike, PlayerModelSet writes the same fixed hash into
            // entity memory, and PlayerModelSetBack writes back each ped's own model hash.
            foreach (PedHash model in new[] { PedHash.FreemodeMale01, PedHash.FreemodeFemale01, PedHash.Michael })
            {
                var ped = new Ped(new Model(model), Vector3.Zero, 0f);
                Players.PlayerModelSet(ped);
                Assert.Equal(unchecked((int)0xBF9672F4), ModelHashInMemory(ped));
                Players.PlayerModelSetBack(ped);
                Assert.Equal(unchecked((int)model), ModelHashInMemory(ped));
            }
        }

        [Fact]
        public void PlayerWrappersPassThePlayerOnlyWhereTheNativeTakesIt()
        {
            Players.SetEveryoneIgnorePlayer(true);
            Players.SetWantedLevelMultiplier(0.5f);

            // SET_EVERYONE_IGNORE_PLAYER gets Game.Player ahead of the flag, while the
            // wanted-level multiplier native gets only the float.
            Assert.Equal(new object[] { Game.Player, true }, Function.CallsOf(Hash.SET_EVERYONE_IGNORE_PLAYER).Single());
            Assert.Equal(new object[] { 0.5f }, Function.CallsOf(Hash.SET_WANTED_LEVEL_MULTIPLIER).Single());
        }

        [Fact]
        public void SetPlayerPosMovesTurnsAndResetsTheCamera()
        {
            Game.Player.Character.Heading = 10f;
            GameplayCamera.RelativeHeading = 30f;
            GameplayCamera.RelativePitch = 15f;

            // Besides moving the player to (1,2,3) with heading 200, the call zeroes the gameplay
            // camera's relative heading and pitch that were set to 30 and 15.
            Players.SetPlayerPos(1f, 2f, 3f, 200f);

            Assert.Equal(new Vector3(1f, 2f, 3f), Game.Player.Character.Position);
            Assert.Equal(200f, Game.Player.Character.Heading);
            Assert.Equal(0f, GameplayCamera.RelativeHeading);
            Assert.Equal(0f, GameplayCamera.RelativePitch);
        }

        [Fact]
        public void GetRoadSpeedFollowsTheNodeFlags()
        {
            RoadNode();
            // Each case gives node flags, the switched-off state and the expected speed. Flag 0x20
            // changes nothing (it gives 8, like 0), and 4|128 matches 4 alone at 11. A
            // switched-off node turns 1|64 from 35 into 24.5, but leaves flag 1 alone at 9.
            var cases = new (int flags, bool off, float speed)[]
            {
                (0, false, 8f), (1, false, 9f), (2, false, 16f), (4, false, 11f), (8, false, 16f), (4 | 8, false, 14f),
                (128, false, 11f), (0x20, false, 8f), (1 | 64, false, 35f), (4 | 128, false, 11f),
                (1 | 64, true, 24.5f), (1, true, 9f),
            };
            foreach (var c in cases)
            {
                flags = c.flags;
                switchedOff = c.off;
                Assert.Equal(c.speed, Vehicles.GetRoadSpeed(new Vector3(1f, 2f, 3f)), 3);
            }
            // The closest node is looked up at the query position with arguments 1 and 1 and two
            // 200 values.
            Assert.Equal(new object[] { 1f, 2f, 3f, 1, 1, 200f, 200f },
                Function.CallsOf(Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID).Last());

            RoadNode(found: false);
            // When the node properties are not found, the speed falls back to 5.
            Assert.Equal(5f, Vehicles.GetRoadSpeed(Vector3.Zero));
        }

        [Fact]
        public void DriverSpeedFollowsTheRoadAheadOnlyWhenItChanges()
        {
            // Vehicles.Speed is static, holds the last road speed DriverSpeed used, and carries
            // over between calls, so it is reset here first.
            Vehicles.Speed = 0f;
            switchedOff = false;
            RoadNode();
            var driver = new Ped(new Model(2), Vector3.Zero, 0f);
            var veh = new Vehicle(new Model(1), new Vector3(10f, 20f, 0f), 0f)
            { Driver = driver, Velocity = new Vector3(5f, 0f, 0f), Speed = 3f };

            flags = 2;
            Vehicles.DriverSpeed(driver, veh);
            // The road is sampled one velocity ahead: (10,20,0) plus (5,0,0) gives (15,20,0).
            Assert.Equal(new object[] { 15f, 20f, 0f }, Function.CallsOf(Hash.GET_VEHICLE_NODE_PROPERTIES).Last().Take(3));
            // Flags 2 give a road speed of 16, which is set as both the maximum and the current
            // driving speed.
            Assert.Equal(16f, driver.MaxDrivingSpeed);
            Assert.Equal(16f, driver.DrivingSpeed);

            flags = 1;
            veh.Speed = 20f;
            Vehicles.DriverSpeed(driver, veh);
            // The road drops to 9 while the vehicle is doing 20. Both driving speeds then ease
            // down from the vehicle's speed by 0.01 times the last frame time, rather than jumping
            // to 9.
            Assert.Equal(20f - 0.01f * Game.LastFrameTime, driver.MaxDrivingSpeed, 5);
            Assert.Equal(20f - 0.01f * Game.LastFrameTime, driver.DrivingSpeed, 5);

            veh.Speed = 15f;
            Vehicles.DriverSpeed(driver, veh);
            Assert.Equal(15f - 0.01f * Game.LastFrameTime, driver.DrivingSpeed, 5);
            veh.Speed = 8f;
            Vehicles.DriverSpeed(driver, veh);
            // Once the vehicle is below the road speed, going 8 against a road speed of 9, the
            // driving speed is set to 9.
            Assert.Equal(9f, driver.DrivingSpeed);
            driver.DrivingSpeed = 0f;
            Vehicles.DriverSpeed(driver, veh);
            // The road speed is unchanged, so a driving speed set by hand to 0 is left alone.
            Assert.Equal(0f, driver.DrivingSpeed);

            var passenger = new Ped(new Model(2), Vector3.Zero, 0f);
            flags = 64;
            Vehicles.DriverSpeed(passenger, veh);
            // A ped that is not the vehicle's driver is ignored, and the stored road speed stays
            // 9.
            Assert.Equal(0f, passenger.DrivingSpeed);
            Assert.Equal(9f, Vehicles.Speed);

            var other = new Ped(new Model(2), Vector3.Zero, 0f);
            var otherVeh = new Vehicle(new Model(1), Vector3.Zero, 0f) { Driver = other, Speed = 3f };
            flags = 1;
            Vehicles.DriverSpeed(other, otherVeh);
            // A driver in another vehicle is still given 9, even though the stored road speed is
            // already 9.
            Assert.Equal(9f, other.DrivingSpeed);
        }

        [Fact]
        public void RunRandomVehiclePicksFromTheClassOrFallsBackToAdder()
        {
            Function.SetHandler(Hash.GET_VEHICLE_CLASS_FROM_NAME, a => (VehicleHash)a[0] == VehicleHash.Adder ? 7 : 0);

            // Adder is the only model answering class 7, so class 7 yields Adder and class 3 falls
            // back to it. Across both calls the class is looked up only twice.
            Assert.Equal(VehicleHash.Adder, Vehicles.RunRandomVehicle(7));
            Assert.Equal(VehicleHash.Adder, Vehicles.RunRandomVehicle(3));
            Assert.Equal(2, Function.CallsOf(Hash.GET_VEHICLE_CLASS_FROM_NAME).Count);
        }

        [Fact]
        public void ColorHexDropsAlphaAndWrapsTheText()
        {
            // Only red, green and blue are written, as uppercase hex pairs; alpha 128 and alpha 0
            // are both dropped.
            Assert.Equal("FF0A00", Graphics.ColorToHex(Color.FromArgb(128, 255, 10, 0)));
            Assert.Equal("<FONT COLOR='#0102AB'><b>go</b></FONT>",
                Graphics.ToColorHexString(Color.FromArgb(0, 1, 2, 171), "<b>go</b>"));
        }

        [Fact]
        public void ProgressBarWidthAndCentreScaleWithPercent()
        {
            // The width is 0.08 times the fraction (0.5 gives 0.04), and the x coordinate is 0.9
            // plus half the width, so a full bar is centred at 0.94.
            Assert.Equal(0.04f, Maths.progresswidth(0.5f), 5);
            Assert.Equal(0.08f, Maths.progresswidth(1f), 5);
            Assert.Equal(0.9f, Maths.progressxcoord(0f), 5);
            Assert.Equal(0.94f, Maths.progressxcoord(1f), 5);
            Assert.Equal(0.9f + Maths.progresswidth(0.3f) / 2f, Maths.progressxcoord(0.3f), 5);
        }

        [Fact]
        public void ShakeCamSendsTheShakeByName()
        {
            Cameras.ShakeCam(new Camera(), (CameraShake)0, 0.5f);

            object[] args = Function.CallsOf(Hash.SHAKE_CAM).Single();
            // The shake reaches the native as a string, with the amplitude after it.
            Assert.IsType<string>(args[1]);
            Assert.Equal(0.5f, args[2]);
        }

        [Fact]
        public void CutsceneWaitEndsOnTheFirstFrameAtTheDeadline()
        {
            int start = Game.GameTime;
            Cameras.CutsceneWait(100);
            // The wait ends on the first frame at or past the 100 ms deadline, which lands 132 ms
            // after the start. A zero wait returns without passing a frame.
            Assert.Equal(start + 132, Game.GameTime);

            start = Game.GameTime;
            Cameras.CutsceneWait(0);
            Assert.Equal(start, Game.GameTime);
        }

        [Fact]
        public void LoadStreamWaitsUntilLoaded()
        {
            int ready = Game.GameTime + 99;
            Function.SetHandler(Hash.LOAD_STREAM, a => Game.GameTime >= ready);

            // LoadStream polls until the native reports loaded, with the same name and dictionary
            // on every call, and then returns the dictionary name.
            Assert.Equal("dict", Audios.LoadStream("name", "dict"));
            Assert.Equal(ready, Game.GameTime);
            Assert.All(Function.CallsOf(Hash.LOAD_STREAM), a => Assert.Equal(new object[] { "name", "dict" }, a));
        }

        [Fact]
        public void SpeechParamsAreSentByName()
        {
            foreach (Audios.SpeechParams p in Enum.GetValues(typeof(Audios.SpeechParams)))
                Assert.Equal(p.ToString(), Audios.GetSpeechParam(p));
            // An undefined value falls back to the standard parameter name.
            Assert.Equal("SPEECH_PARAMS_STANDARD", Audios.GetSpeechParam((Audios.SpeechParams)99));

            var ped = new Ped(new Model(2), Vector3.Zero, 0f);
            Audios.PlayPedAmbientSpeechWithVoiceNative(ped, "GENERIC_HI", "voice", Audios.SpeechParams.SPEECH_PARAMS_SHOUTED);
            // The speech parameter is sent by name, followed by a trailing false.
            Assert.Equal(new object[] { ped, "GENERIC_HI", "voice", "SPEECH_PARAMS_SHOUTED", false },
                Function.CallsOf(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE).Single());
        }

        [Fact]
        public void LoadTexureDictRequestsOnceAndWaitsUntilLoaded()
        {
            int ready = Game.GameTime + 66;
            Function.SetHandler(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, a => (string)a[0] == "hack" && Game.GameTime >= ready);

            HudHandler.LoadTexureDict("hack");

            Assert.Equal(ready, Game.GameTime);
            // The dictionary is requested only once, with false, and is then polled until it
            // loads, which ends exactly at the ready time.
            Assert.Equal(new object[] { "hack", false }, Function.CallsOf(Hash.REQUEST_STREAMED_TEXTURE_DICT).Single());
        }

        [Fact]
        public void LoadMpMapsSetsMultiplayerInstanceThenEntersMp()
        {
            MPMapsLoader.LoadMpMaps();

            // Exactly two natives are called, and the priority mode, set to 1, comes before
            // ON_ENTER_MP.
            Assert.Equal(new[] { Hash.SET_INSTANCE_PRIORITY_MODE, Hash.ON_ENTER_MP }, Function.Log.Select(c => c.Hash).ToArray());
            Assert.Equal(1, Convert.ToInt32(Function.CallsOf(Hash.SET_INSTANCE_PRIORITY_MODE).Single()[0]));
        }
    }
}
