/*
 * Collects debug helpers for a ScriptHookVDotNet mod: clipboard copying, on-screen text, blocking
 * model loading, thin wrappers over game natives for scripts, respawn and the clock, prop
 * inspection, a fixed ped appearance and a frame-driven countdown timer. As a Script subclass it
 * is created by the script host, and its constructor hooks onKeyDown. When the static GTADEBUG
 * flag is already true at construction, it also switches the player to a freemode male model and
 * dresses it. At runtime the J and L keys, again only while GTADEBUG is true, turn the player's,
 * vehicle's or aimed entity's position into C# source fragments and copy them through the STA
 * clipboard path. The model loaders block the calling script with Script.Wait, so they must run on
 * a script tick.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelvaNix.Common.CGraphic;
using System.Threading;
using TelvaNix.Common.CInterior;
using TelvaNix.Common.CStreaming;

namespace TelvaNix.Common.CDEBUG
{
	public class GTA5DEBUG : Script
    {
        /// <summary>
        /// Master switch for the debug features. The constructor reads it once, but onKeyDown reads
        /// it on every key press, so setting it later enables the keys without the model and map
        /// setup.
        /// </summary>
        public static bool GTADEBUG = false;
        /// <summary>
        /// Replaced on every DisplayUiTextPromptDebug call, so it holds only the most recent text
        /// element.
        /// </summary>
        public static TextElement myUIText;

        /// <summary>
        /// The 26 uppercase letters A to Z in order.
        /// </summary>
        public static List<string> Letter = new List<string>
        {
            ("A"),("B"),("C"),("D"),("E"),("F"),("G"),("H"),("I"),("J"),("K"),("L"),("M"),("N"),("O"),("P"),("Q"),("R"),("S"),("T"),("U"),("V"),("W"),("X"),("Y"),("Z"),
        };
        /// <summary>
        /// The digits 0 to 9 in ascending order, so each value equals its index.
        /// </summary>
        public static List<int> Number = new List<int>
        {
                (0),(1),(2),(3),(4),(5),(6),(7),(8),(9),
        };

        [STAThread]
        public static void CopyToClipboard(string text)
        {
            // Launchs a new thread.
            HudHandler.ShowSubtitle("~y~Copied~s~: to clipboard!", 2500, true);
            // Clipboard.SetText must run on a single-threaded apartment thread, so a fresh thread
            // is set to STA before Start. It is not joined, so the copy may finish after this
            // method returns, and the subtitle above appears before it.
            Thread thread = new Thread(() => Clipboard.SetText(text));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void SetClipboard(string value)
        {
            // A null value is rejected before any process starts; an empty string still launches
            // clip.
            if (value == null) throw new ArgumentNullException("Attempt to set clipboard with null");
            // Pipes the text into the Windows "clip" tool instead of the Windows Forms clipboard,
            // so no STA thread is needed. The process is started, its input closed and the
            // Process object disposed; the tool is not waited on.
            var info = new System.Diagnostics.ProcessStartInfo
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                FileName = "clip"
            };

            // Redirecting standard input requires UseShellExecute to be false, which is why info
            // sets both.
            var proc = new System.Diagnostics.Process
            {
                StartInfo = info
            };
            proc.Start();
            proc.StandardInput.Write(value);
            proc.StandardInput.Close();
            proc.Dispose();
        }

        public static void DisplayUiTextPromptDebug(object thisText)
        {
            // A null argument fails at ToString. TextElement.Draw draws for the current frame
            // only, so the caller must call this every tick to keep the text near the top-left
            // corner.
            myUIText = new TextElement(thisText.ToString(), new PointF(10, 10), 0.4f, Color.WhiteSmoke, GTA.UI.Font.ChaletLondon);
            myUIText.Draw();
        }

        /// <summary>
        /// Requests the ped model and lets Request wait up to 10000 ms. If the model is in the CD
        /// image and valid, it then yields in 50 ms steps until loaded, with no upper bound on that
        /// loop. A model that fails the check is released with MarkAsNoLongerNeeded. Both branches
        /// return the same Model, so callers must check IsLoaded or IsValid themselves.
        /// </summary>
        public static Model RequestModel(GTA.PedHash Name)
        {
            Model pedModel = new Model(Name);

            pedModel.Request(10000);
            if (pedModel.IsInCdImage && pedModel.IsValid)
            {
                while (!pedModel.IsLoaded)
                    Script.Wait(50);
                return pedModel;
            }
            else
            {
                pedModel.MarkAsNoLongerNeeded();
                return pedModel;
            }
        }

        /// <summary>
        /// Same flow as the ped overload, for vehicle hashes.
        /// </summary>
        public static Model RequestModel(GTA.VehicleHash Name)
        {
            Model VehModel = new Model(Name);

            VehModel.Request(10000);
            if (VehModel.IsInCdImage && VehModel.IsValid)
            {
                while (!VehModel.IsLoaded)
                    Script.Wait(50);
                return VehModel;
            }
            else
            {
                VehModel.MarkAsNoLongerNeeded();
                return VehModel;
            }
        }

        /// <summary>
        /// Same flow, but the initial Request waits only 250 ms and leaves the rest to the Wait
        /// loop. The Model constructor turns the string into a hash.
        /// </summary>
        public static Model RequestModel(string Name)
        {
            Model ObjectModel = new Model(Name);
            ObjectModel.Request(250);
            if (ObjectModel.IsInCdImage && ObjectModel.IsValid)
            {
                while (!ObjectModel.IsLoaded)
                    Script.Wait(50);
                return ObjectModel;
            }
            else
            {
                ObjectModel.MarkAsNoLongerNeeded();
                return ObjectModel;
            }
        }

        /// <summary>
        /// Raw-hash form of the 250 ms overload. The object output of the L key is a pasteable call
        /// to this overload.
        /// </summary>
        public static Model RequestModel(int Name)
        {
            Model ObjectModel = new Model(Name);
            ObjectModel.Request(250);
            if (ObjectModel.IsInCdImage && ObjectModel.IsValid)
            {
                while (!ObjectModel.IsLoaded)
                    Script.Wait(50);
                return ObjectModel;
            }
            else
            {
                ObjectModel.MarkAsNoLongerNeeded();
                return ObjectModel;
            }
        }
        
        /// <summary>
        /// Same request, check and wait flow as RequestModel, but on a raw Hash through the
        /// Streamings helpers instead of a Model. The int is widened through long before the cast,
        /// so 1000 becomes Hash value 1000.
        /// </summary>
        public static Hash RequestModel2(int Name)
        {
            Hash modelHash = (Hash)(long)Name;
            Streamings.RequestModel(modelHash);
            if (Streamings.IsModelInCdImage(modelHash) && Streamings.IsModelValid(modelHash))
            {
                while (!Streamings.HasModelLoaded(modelHash))
                    Wait(50);
                return modelHash;
            }
            else
            {
                Streamings.SetModelAsNoLongerNeeded(modelHash);
                return modelHash;
            }
        }

        /// <summary>
        /// Hash overload of RequestModel2, without the int conversion.
        /// </summary>
        public static Hash RequestModel2(Hash Name)
        {
            Streamings.RequestModel(Name);
            if (Streamings.IsModelInCdImage(Name) && Streamings.IsModelValid(Name))
            {
                while (!Streamings.HasModelLoaded(Name))
                    Wait(50);
                return Name;
            }
            else
            {
                Streamings.SetModelAsNoLongerNeeded(Name);
                return Name;
            }
        }

        /// <summary>
        /// Asks the game's GET_HASH_KEY native for the hash of the string, so the result matches
        /// the game's own model and script hashes.
        /// </summary>
        public static Hash joaat(string hash) => Function.Call<Hash>(Hash.GET_HASH_KEY, hash);

        /// <summary>
        /// Must be called every tick, because markers last one frame and IsControlJustPressed is
        /// true only on the frame the control goes down. Each prop within distance of the player
        /// gets a marker, and on that frame every one of them posts its own notification with its
        /// model hash.
        /// </summary>
        public static void FindObjectModel(float distance)
        {
            Prop[] props = World.GetNearbyProps(Game.Player.Character.Position, distance);
            foreach (var prop in props)
            {
                // The scale's third value of 35 stretches the sphere into a tall vertical column.
                World.DrawMarker(MarkerType.DebugSphere, prop.Position, Vector3.Zero, Vector3.Zero, new Vector3(0.35f, 0.35f, 35f), Color.LightBlue);
                if (Game.IsControlJustPressed(GTA.Control.VehicleDuck))
                {
                    GTA.UI.Notification.Show("P.Model" + prop.Model.Hash.ToString());
                }
            }
        }

        /// <summary>
        /// Same per-frame scan as FindObjectModel, but each notification carries the prop's
        /// position instead of its model hash.
        /// </summary>
        public static void FindObjectPos(float distance)
        {
            Prop[] props = World.GetNearbyProps(Game.Player.Character.Position, distance);
            foreach (var prop in props)
            {
                World.DrawMarker(MarkerType.DebugSphere, prop.Position, Vector3.Zero, Vector3.Zero, new Vector3(0.35f, 0.35f, 35f), Color.LightBlue);
                if (Game.IsControlJustPressed(GTA.Control.VehicleDuck))
                {
                    GTA.UI.Notification.Show("P.Model" + prop.Position.ToString());
                }
            }
        }

        /// <summary>
        /// Passes scriptName straight to the native with no checks.
        /// </summary>
        public static void TerminateAllScriptsWithThisName(string scriptName)
        {
            Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, scriptName);
        }

        /// <summary>
        /// Starting a script by name needs it requested here first, with HasScriptLoaded reporting
        /// true before StartNewScript is called. SetScriptAsNoLongerNeeded releases the request
        /// afterwards.
        /// </summary>
        public static void RequestScript(string scriptName)
        {
            Function.Call(Hash.REQUEST_SCRIPT, scriptName);
        }

        /// <summary>
        /// stackSize is passed through unchanged, and the native's return value is discarded.
        /// </summary>
        public static void StartNewScript(string scriptName, int stackSize)
        {
            Function.Call(Hash.START_NEW_SCRIPT, scriptName, stackSize);
        }

        public static void SetScriptAsNoLongerNeeded(string scriptName)
        {
            Function.Call(Hash.SET_SCRIPT_AS_NO_LONGER_NEEDED, scriptName);
        }

        public static bool HasScriptLoaded(string scriptName)
        {
            return Function.Call<bool>(Hash.HAS_SCRIPT_LOADED, scriptName);
        }

        public static bool DoesScriptExist(string scriptName)
        {
            return Function.Call<bool>(Hash.DOES_SCRIPT_EXIST, scriptName);
        }

        /// <summary>
        /// Takes a script hash rather than a name; joaat can produce one from a name.
        /// </summary>
        public static int GetNumberOfThreadsRunningTheScriptWithThisHash(Hash scriptHash)
        {
            return Function.Call<int>(Hash.GET_NUMBER_OF_THREADS_RUNNING_THE_SCRIPT_WITH_THIS_HASH, scriptHash);
        }

        /// <summary>
        /// Index and toggle are passed straight to the native with no range check here.
        /// </summary>
        public static void DisableHospitalRestart(int hospitalIndex, bool toggle)
        {
            Function.Call(Hash.DISABLE_HOSPITAL_RESTART, hospitalIndex, toggle);
        }

        public static void DisablePoliceRestart(int policeIndex, bool toggle)
        {
            Function.Call(Hash.DISABLE_POLICE_RESTART, policeIndex, toggle);
        }

        public static void SetFadeInAfterDeathArrest(bool toggle)
        {
            Function.Call(Hash.SET_FADE_IN_AFTER_DEATH_ARREST, toggle);
        }

        public static void SetFadeOutAfterDeath(bool toggle)
        {
            Function.Call(Hash.SET_FADE_OUT_AFTER_DEATH, toggle);
        }

        /// <summary>
        /// Sets the in-game clock rather than real time; the values reach the native unchecked.
        /// </summary>
        public static void SetClockTime(int hour, int minute, int second)
        {
            Function.Call(Hash.SET_CLOCK_TIME, hour, minute, second);
        }

        public static void PauseClock(bool toggle)
        {
            Function.Call(Hash.PAUSE_CLOCK, toggle);
        }

        /// <summary>
        /// Each of these getters returns one field of the in-game clock.
        /// </summary>
        public static int GetClockHours()
        {
            return Function.Call<int>(Hash.GET_CLOCK_HOURS);
        }

        public static int GetClockMinutes()
        {
            return Function.Call<int>(Hash.GET_CLOCK_MINUTES);
        }

        public static int GetClockSeconds()
        {
            return Function.Call<int>(Hash.GET_CLOCK_SECONDS);
        }

        /// <summary>
        /// When the ped is not null, applies a fixed appearance through raw native calls. Three
        /// single calls come first, then blocks that each walk a slot index upward from 0 with one
        /// call per slot: 0 to 11, 0 to 12, 0 to 19, 0 to 12, and a final pair for 0 and 1. The
        /// constructor calls this right after switching the player to FreemodeMale01.
        /// </summary>
        public static void GetCruelOutfit(Ped NonCutscene)
        {
            if (NonCutscene != null)
            {
                Function.Call((Hash)(0x9414E18B9434C2FE), NonCutscene, 44, 27, 0, 0, 0, 0, 0f, 0f, 0f, false);//HEAD
                Function.Call((Hash)(0x4CFFC65454C93A49), NonCutscene, 19, 0);
                Function.Call((Hash)(0x50B56988B170AFDF), NonCutscene, 1);
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 0, 0, 0, 1);
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 1, 0, 0, 1);//HEAD_2
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 2, 54, 0, 2);//HAIR_3
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 3, 1, 0, 1);//TORSO_4 tshitr
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 4, 24, 0, 1);//LEGS_4
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 5, 0, 0, 1);//HANDS_5
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 6, 10, 0, 1);//FEET_6
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 7, 38, 14, 1);//TEETH_7 2
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 8, 38, 14, 1);//NECK_8 2
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 9, 154, 0, 1);//DECL_9
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 10, 0, 0, 1);
                Function.Call((Hash)(0x262B14F48D29DE80), NonCutscene, 11, 322, 0, 1);//JBIB_11

                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 0, 0, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 1, 1, 19, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 2, 1, 19, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 3, 0, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 4, 2, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 5, 2, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 6, 0, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 7, 0, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 8, 2, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 9, 0, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 10, 1, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 11, 0, 0, 0);
                Function.Call((Hash)(0x497BF74A7B9CB952), NonCutscene, 12, 0, 0, 0);

                // The float value for each index in this block is only 0, 1 or -1.
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 0, 0f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 1, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 2, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 3, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 4, 0f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 5, 0f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 6, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 7, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 8, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 9, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 10, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 11, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 12, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 13, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 14, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 15, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 16, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 17, -1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 18, 1f);
                Function.Call((Hash)(0x71A5C1DBA060049E), NonCutscene, 19, -1f);

                // The last argument is an int 0 in most calls here, but 1f for indexes 1 and 2.
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 0, -1, 0);
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 1, 19, 1f);//HEAD_OVERLAY_BEARD
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 2, 14, 1f);//HEAD_OVERLAY_EYEBROWS
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 3, -1, 0);//HEAD_OVERLAY_AGEING
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 4, 0, 0);//HEAD_OVERLAY_MAKEUP
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 5, 0, 0);//HEAD_OVERLAY_BLUSH
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 6, 0, 0);
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 7, 0, 0);
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 8, 0, 0);//HEAD_OVERLAY_LIPSTICK
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 9, 0, 0);
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 10, 0, 0);
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 11, 0, 0);
                Function.Call((Hash)(0x48F44967FA05CC1E), NonCutscene, 12, 0, 0);
                Function.Call((Hash)(0x93376B65A266EB5F), NonCutscene, 0, 27, 0, true);//PROP_HAT
                Function.Call((Hash)(0x93376B65A266EB5F), NonCutscene, 1, 19, 7, true);//PROP_GLASSES
            }
        }

        /// <summary>
        /// Countdown in milliseconds driven by Update rather than a system timer. It only advances
        /// on ticks where the owner calls Update, and it follows the game's frame time scaled by
        /// timescale.
        /// </summary>
        public class VariableTimer
        {
            public delegate void TimerExpired(object sender);

            /// <summary>
            /// Reload value set once by the constructor; Reset and auto-reset use it, and AddTime
            /// does not change it.
            /// </summary>
            private int TimerMax;
            /// <summary>
            /// Remaining milliseconds, kept as decimal. AddTime can raise it above TimerMax, and
            /// Update can leave it negative.
            /// </summary>
            private decimal TimerCounter;
            private bool IsRunning;

            public bool AutoReset;

            public event TimerExpired OnTimerExpired;

            /// <summary>
            /// The timer starts stopped, so Start must be called before Update does anything.
            /// </summary>
            public VariableTimer(int interval)
            {
                TimerCounter = interval;
                TimerMax = interval;
            }

            public void AddTime(decimal amount)
            {
                TimerCounter += amount;
            }

            public void RemoveTime(decimal amount)
            {
                TimerCounter -= amount;

                // Clamping stops at zero but does not raise OnTimerExpired; only Update fires the
                // event.
                if (TimerCounter < 0m)
                {
                    TimerCounter = 0;
                }
            }

            public void Update(float timescale)
            {
                if (!IsRunning) return;

                // Example: a LastFrameTime of 0.016 s gives 16 ms, and with timescale 0.5 only 8
                // ms are removed, so an interval of 1000 drops to 992.
                float lastFrameMS = Game.LastFrameTime * 1000f;
                // A NaN or infinite product throws OverflowException in the decimal conversion.
                TimerCounter -= (decimal)(lastFrameMS * timescale);

                // Without AutoReset the counter is left at or below zero, so calling Start again
                // fires on the next Update unless Reset is called first.
                if (TimerCounter <= 0m)
                {
                    // The handler runs before the reset or Stop below, so it sees the counter at
                    // or below zero. A Reset inside the handler is then topped up again by
                    // AutoReset, giving twice TimerMax.
                    OnTimerExpired?.Invoke(this);

                    if (AutoReset)
                    {
                        // Adding rather than assigning keeps the overshoot: a counter of -4 with
                        // TimerMax 1000 becomes 996. Only one expiry fires per Update, so a frame
                        // longer than the interval can leave the counter still negative, and the
                        // next Update fires again.
                        TimerCounter += TimerMax;
                    }
                    else { Stop(); }
                }
            }

            public void Stop()
            {
                IsRunning = false;
            }

            public void Start()
            {
                IsRunning = true;
            }

            public void Reset()
            {
                TimerCounter = TimerMax;
            }

            /// <summary>
            /// Truncates toward zero, so 999.9 reads as 999 and -0.5 as 0.
            /// </summary>
            public int Counter { get { return (int)TimerCounter; } }
        }

        public GTA5DEBUG()
        {
            // Subscribed on every construction regardless of GTADEBUG, because the handler checks
            // the flag itself.
            KeyDown += new KeyEventHandler(onKeyDown);

            if (GTADEBUG)
            {
                MPMapsLoader.LoadMpMaps();
                Audio.SetAudioFlag(AudioFlags.LoadMPData, true);
                HudHandler.SetMiniMapHideFow(true);
                // ChangeModel replaces the player's ped, so the next line reads
                // Game.Player.Character again to dress the new one.
                Game.Player.ChangeModel(PedHash.FreemodeMale01);
                GetCruelOutfit(Game.Player.Character);
            }
        }

        /// <summary>
        /// Static handler bound through KeyDown. It does nothing unless GTADEBUG is true at the
        /// moment the key goes down.
        /// </summary>
        public static void onKeyDown(object sender, KeyEventArgs e)
        {
            if (GTADEBUG)
            {
                // COPY TO CLIPBOARD
                if (e.KeyCode == Keys.J)
                {
                    // Fades the screen in over 300 ms. Then, if the native called by raw hash
                    // returns false while the handbrake control is held, it calls a second native
                    // with true.
                    GTA.UI.Screen.FadeIn(300);
                    if (!Function.Call<bool>((Hash)(0x7C0A893088881D57)))
                    {
                        if (Game.IsControlPressed(GTA.Control.VehicleHandbrake))
                        {
                            Function.Call((Hash)(0xC7272775B4DC786E), true);
                        }
                    }

                    if (Game.Player.Character != null)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            // In a vehicle, copies four comma-separated float literals: X, Y, Z
                            // and heading. For example, a car at (100.5, -20, 30) with heading 90
                            // copies as 100.5f, -20f, 30f, 90f.
                            CopyToClipboard(string.Format("{0}", Game.Player.Character.CurrentVehicle.Position.X) + "f, " + string.Format("{0}", Game.Player.Character.CurrentVehicle.Position.Y) + "f, " + string.Format("{0}", Game.Player.Character.CurrentVehicle.Position.Z) + "f, " + string.Format("{0}", Game.Player.Character.CurrentVehicle.Heading) + "f");
                        }
                        else
                        {
                            // On foot, the Z literal is followed by - 1f and the first separator
                            // has no space. A ped at (100.5, -20, 30) with heading 90 copies as
                            // 100.5f,-20f, 30f - 1f, 90f.
                            CopyToClipboard(string.Format("{0}", Game.Player.Character.Position.X) + "f," + string.Format("{0}", Game.Player.Character.Position.Y) + "f, " + string.Format("{0}", Game.Player.Character.Position.Z) + "f - 1f, " + string.Format("{0}", Game.Player.Character.Heading) + "f");
                        }
                    }
                }
                // Casts a ray from the crosshair; a hit on world geometry without an entity
                // produces nothing.
                if (e.KeyCode == Keys.L)
                {
                    //get entity to copy
                    RaycastResult aimedAt = World.GetCrosshairCoordinates();
                    if (aimedAt.HitEntity != null)
                    {
                        GTA.UI.Screen.ShowSubtitle("you are aiming at an entity");

                        // GET_ENTITY_TYPE returns 1 for peds, 2 for vehicles and 3 for objects.
                        // Each check calls the native separately, so at most one branch matches.
                        if (Function.Call<int>(Hash.GET_ENTITY_TYPE, aimedAt.HitEntity) == 2)
                        {
                            // Vehicle output reads as a VehicleHash cast, then a Vector3 with Z
                            // lowered by 1, then the Z rotation as heading.
                            CopyToClipboard(string.Format("(VehicleHash){0}, new Vector3({1}f, {2}f, {3}f - 1f ), {4}f", aimedAt.HitEntity.Model, aimedAt.HitEntity.Position.X, aimedAt.HitEntity.Position.Y, aimedAt.HitEntity.Position.Z, aimedAt.HitEntity.Rotation.Z));
                        }

                        if (Function.Call<int>(Hash.GET_ENTITY_TYPE, aimedAt.HitEntity) == 3)
                        {
                            // Object output is shaped as a call to the int RequestModel overload
                            // using the model's GetHashCode value, followed by the position and
                            // the full X, Y, Z rotation.
                            CopyToClipboard(string.Format("GTA5DEBUG.RequestModel({0}), new Vector3({1}f, {2}f, {3}f ), new Vector3({4}f, {5}f, {6}f)", aimedAt.HitEntity.Model.GetHashCode(), aimedAt.HitEntity.Position.X, aimedAt.HitEntity.Position.Y, aimedAt.HitEntity.Position.Z, aimedAt.HitEntity.Rotation.X, aimedAt.HitEntity.Rotation.Y, aimedAt.HitEntity.Rotation.Z));
                        }

                        if (Function.Call<int>(Hash.GET_ENTITY_TYPE, aimedAt.HitEntity) == 1)
                        {
                            // Ped output mirrors the vehicle form, with a PedHash cast.
                            CopyToClipboard(string.Format("(PedHash){0}, new Vector3({1}f, {2}f, {3}f - 1f), {4}f", aimedAt.HitEntity.Model, aimedAt.HitEntity.Position.X, aimedAt.HitEntity.Position.Y, aimedAt.HitEntity.Position.Z, aimedAt.HitEntity.Rotation.Z));
                        }
                    }
                }
            }
        }
    }
}
