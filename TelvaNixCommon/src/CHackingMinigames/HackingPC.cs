/*
 * Runs the game's HACKING_PC scaleform as a desktop hacking minigame. The first Update call loads
 * and sets up the movie; each later call, made once per frame from a script, draws it and handles
 * input through ScaleUpdate. Selections come back from the movie as integer ids that are read one
 * or more frames after they are requested. These ids drive a state machine in CurrentHack that
 * moves from the desktop into a timed minigame (connection or brute force), then to a failed or
 * won screen, then to an optional download with a progress bar, and finally sets HackComplete.
 * BruteForce and HackConnect record which minigames are won, Hacktype decides which ones are
 * required, and Dispose frees the held sound and the movie.
 */
using System;

using GTA;

using GTA.Native;
using TelvaNix.Common.CAudio;
using static TelvaNix.Common.CDEBUG.GTA5DEBUG;
using TelvaNix.Common.CGraphic;
using TelvaNix.Common.CPad;
using TelvaNix.Common.CMath;

namespace TelvaNix.Common.CHackingMinigames
{
    /// <summary>
    /// One instance drives one session, and all of its state lives in public mutable fields. A
    /// caller sets labels, the icon, the background, times and passwords before the first Update,
    /// because SetupScaleform sends those values to the movie only once, right after it loads.
    /// </summary>
    public class HackingPC
    {
        /// <summary>
        /// Background colour of the HackingPC
        /// </summary>
        public DesktopBGs PCBackround = DesktopBGs.DefaultDesktop;
        /// <summary>
        /// Type of hack to perform
        /// </summary>
        public HackTypes Hacktype = HackTypes.Both;
        /// <summary>
        /// If to show the download screen once the hack is done.
        /// </summary>
        public bool DownloadData = false;
        /// <summary>
        /// If to skip right to the hacking minigame.
        /// </summary>
        public bool SkipToHack = false;
        /// <summary>
        /// Required for the brute force hack. Fake password's the hacker will try to guess
        /// </summary>
        public string[] Passwords;
        /// <summary>
        /// Download time.
        /// </summary>
        public int DownloadTime = 11000;
        /// <summary>
        /// Number of seconds that the download progress formula in state 102 divides by: percent =
        /// (DownloadTimeInterval - seconds left) * 100 / DownloadTimeInterval. With the defaults it
        /// describes the same span as DownloadTime (11000 ms is 11 s), so keep the two in step. A
        /// value of zero makes the integer division throw DivideByZeroException.
        /// </summary>
        public int DownloadTimeInterval = 11;
        /// <summary>
        /// Countdown for the running minigame. Each time a minigame starts it is replaced with a
        /// new 60000 ms VariableTimer, and state 1 advances it every frame and turns its Counter
        /// into the on-screen countdown. It stays null until the first minigame starts, so state 1
        /// must never be entered without setting it.
        /// </summary>
        public VariableTimer HackTimer;
        /// <summary>
        /// Timer for the download. Selection 93 creates it from DownloadTime, and only state 102
        /// advances it.
        /// </summary>
        public VariableTimer LoadTimer;
        /// <summary>
        /// Icon position on the desktop. Choose a random int between 1-10, 1-20 or 1-25
        /// </summary>
        public int DesktopProgramPos = Maths.GetRandomIntInRange(1, 25);
        /// <summary>
        /// Icon
        /// </summary>
        public DesktopIcons DesktopProgramIcon = DesktopIcons.MyComputer;
        /// <summary>
        /// Caption under the single desktop icon that SetupScaleform adds at DesktopProgramPos with
        /// DesktopProgramIcon.
        /// </summary>
        public string DesktopProgramLabel = "My Computer";
        /// <summary>
        /// Label1 to Label6 go to SET_LABELS once, in this order, when the movie is set up.
        /// Changing them afterwards does not update the movie, although Label4 to Label6 are also
        /// read later for hints.
        /// </summary>
        public string Label1 = "Local (C:)";
        public string Label2 = "Global Network";
        public string Label3 = "External Device (J:)";
        /// <summary>
        /// Label4, Label5 and Label6 also build the Access Denied hints. A hint is the label with
        /// ".exe" removed, so "HackConnect.exe" becomes the line "Try HackConnect".
        /// </summary>
        public string Label4 = "HackConnect.exe";
        public string Label5 = "BruteForce.exe";
        public string Label6 = "Down&Out.exe";
        /// <summary>
        /// Message shown every frame while the download runs in state 102. On the first frame after
        /// selection 93, a literal "Downloading" is shown instead.
        /// </summary>
        public string DownloadLabel = "Downloading";
        /// <summary>
        /// Becomes true once every hack that Hacktype requires is won and, when DownloadData is
        /// set, the download has finished and a key was pressed. This class only ever sets it, so
        /// it is the one completion signal a caller can poll before calling Dispose.
        /// </summary>
        public bool HackComplete = false;
        /// <summary>
        /// Handle of the loaded movie, with 0 meaning not loaded. Update loads the movie when it
        /// finds 0, and DeleteScaleform puts it back to 0.
        /// </summary>
        public int ScaleID = 0;
        /// <summary>
        /// Movie name passed to REQUEST_SCALEFORM_MOVIE_INTERACTIVE. It must be set before the
        /// first Update.
        /// </summary>
        public string ScaleformName = "HACKING_PC";
        /// <summary>
        /// Return-value handle from the last SET_INPUT_EVENT_SELECT call, not a selection itself.
        /// ScaleUpdate polls it with IsScaleformMovieMethodReturnValueReady and reads the integer
        /// id from it once it is ready.
        /// </summary>
        public int GetCurrentSelect = 0;
        /// <summary>
        /// Last selection id read from the movie, or -1 for none. Desktop ids (0, 4, 80 to 83, 93)
        /// are handled in the first switch of ScaleUpdate and minigame ids (84 to 87, 92) in state
        /// 1. Handlers put it back to -1 so each id is acted on once.
        /// </summary>
        public int CurrentSelect = -1;
        /// <summary>
        /// -1 - User input. 1 - Hack running. 100 - hack failed, waiting for input. 101 - hack succeeded, waiting for input. 102 - download. 103 - download finished, waiting for input
        /// </summary>
        public int CurrentHack = -1;
        /// <summary>
        /// Game time in ms after which an open error popup is closed. It is set to now + 3000
        /// whenever a popup opens, so each popup stays for 3 seconds.
        /// </summary>
        public int ErrorTimer = Game.GameTime;
        /// <summary>
        /// Game time before which minigame direction input is ignored. Each accepted direction
        /// moves it 100 ms ahead, so holding a direction sends at most about ten moves a second.
        /// </summary>
        public int MoveTimer = Game.GameTime;
        /// <summary>
        /// True while an error popup is showing. While it is true, no desktop cursor or select
        /// input is taken until ErrorTimer passes.
        /// </summary>
        public bool TryError = false;
        /// <summary>
        /// Set when the brute-force minigame (id 83) is won. Together with HackConnect it decides
        /// which hacks remain and which hint an Access Denied popup gives. This class never resets
        /// it.
        /// </summary>
        public bool BruteForce = false;
        /// <summary>
        /// Set when the connection minigame (id 82) is won. It plays the same role as BruteForce
        /// and is likewise never reset here.
        /// </summary>
        public bool HackConnect = false;
        /// <summary>
        /// Id of the minigame in progress: 82 for the connection game, 83 for brute force, and -1
        /// on the desktop. States 100 and 101 use it to restart the same game or to record which
        /// one was won.
        /// </summary>
        public int CurrentMG = -1;
        /// <summary>
        /// Sound id of the looping countdown or download sound, or -1 when none is held. Every
        /// place that stops the loop also releases the id and sets it back to -1, and the skip
        /// block takes a new id only when this is -1.
        /// </summary>
        public int IPSID = -1;
        /// <summary>
        /// Tries left in the running minigame, set to 3 at each start and restart. Each miss (85 or
        /// 87) takes one without going below 0, and reaching 0 fails the hack.
        /// </summary>
        public int HackLives = 0;
        /// <summary>
        /// Passwords must be a non-empty array whenever Hacktype is BruteForce or Both, because
        /// starting the brute-force game picks a random entry from it. Other settings keep their
        /// field defaults unless passed here.
        /// </summary>
        public HackingPC(DesktopBGs pcBackround = DesktopBGs.DefaultDesktop, HackTypes hackType = HackTypes.Both, bool skipToHack = false, bool downloadData = false, string[] passwords = null)
        {
            this.PCBackround = pcBackround;
            this.Hacktype = hackType;
            this.SkipToHack = skipToHack;
            this.DownloadData = downloadData;
            this.Passwords = passwords;
        }
        /// <summary>
        /// Main function. Call this from wherever
        /// </summary>
        public void Update()
        {
            // The first call loads the movie and blocks inside RequestScaleform until it is ready,
            // so it must run from a script tick where Script.Wait is allowed. After that ScaleID
            // stays non-zero and every call goes to HackControl, which both draws and handles
            // input. Update must therefore be called every frame to keep the desktop on screen.
            if (this.ScaleID == 0)
            {
                this.DeleteScaleform();
                this.RequestScaleform();
                // Setup runs right after the blocking request, so here it always finds a loaded
                // movie.
                this.SetupScaleform();
            }
            else
            {
                this.HackControl();
            }
        }
        /// <summary>
        /// Controls the navigation around the desktop.
        /// </summary>
        public void HackControl()
        {
            // Only forwards to ScaleUpdate, once per frame after loading.
            this.ScaleUpdate();
        }
        /// <summary>
        /// Deletes scaleform if not 0 and sets it to 0.
        /// </summary>
        public unsafe void DeleteScaleform()
        {
            // The release native takes the handle by pointer, so a local copy is passed by
            // address. ScaleID is cleared afterwards, whatever the native wrote into the copy.
            int handle = this.ScaleID;
            Function.Call(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, new InputArgument[] {
                &handle
            });
            this.ScaleID = 0;
        }
        /// <summary>
        /// Request's the scaleform
        /// </summary>
        public void RequestScaleform()
        {
            // Requests the interactive movie by ScaleformName, then yields one frame at a time
            // until it reports loaded. There is no timeout: if the movie never loads, the calling
            // script stays in this loop.
            this.ScaleID = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE_INTERACTIVE, new InputArgument[] {
                this.ScaleformName
            });
            while (!Scaleforms.HasScaleformMovieLoaded(ScaleID))
            {
                Script.Wait(0);
            }
        }
        /// <summary>
        /// Sets up the scaleform so it can be drawn.
        /// </summary>
        public void SetupScaleform()
        {
            // Sends the background, the one desktop icon and the six labels. It does nothing if
            // there is no handle or the movie is not loaded.
            if (this.ScaleID != 0)
            {
                if (Scaleforms.HasScaleformMovieLoaded(ScaleID))
                {
                    this.SetBackround((int)this.PCBackround);
                    this.AddProgram(this.DesktopProgramPos, (int)this.DesktopProgramIcon, this.DesktopProgramLabel);
                    this.SetLabels(this.Label1, this.Label2, this.Label3, this.Label4, this.Label5, this.Label6);
                }
            }
        }
        /// <summary>
        /// Draws the scaleform in fullscreen.
        /// </summary>
        public void DrawFull()
        {
            // Draws the movie over the whole screen with a white, fully opaque tint. A drawn movie
            // lasts only one frame, so this is called every frame from ScaleUpdate.
            if (Scaleforms.HasScaleformMovieLoaded(ScaleID))
            {
                if (this.ScaleID != 0)
                {
                    Scaleforms.DrawScaleformMovieFullscreen(ScaleID, 255, 255, 255, 255, 0);
                }
            }
        }
        /// <summary>
        /// Draws the scaleform in fullscreen for a certain ammount of time.
        /// </summary>
        public void DrawTimedFull(int time)
        {
            // Blocks the calling script for time ms and draws once per frame. It takes no input
            // and runs no state logic, so the minigame does not advance meanwhile. Example: a time
            // of 2000 at GameTime 50000 draws until GameTime reaches 52000.
            int endTime = Game.GameTime + time;
            while (Game.GameTime < endTime)
            {
                if (Scaleforms.HasScaleformMovieLoaded(ScaleID))
                {
                    if (this.ScaleID != 0)
                    {
                        Scaleforms.DrawScaleformMovieFullscreen(ScaleID, 255, 255, 255, 255, 0);
                    }
                }
                Script.Wait(0);
            }
        }
        /// <summary>
        /// Controls everything above about navigating, clicking and moving around.
        /// </summary>
        public void ScaleUpdate()
        {
            // These control settings hold for the current frame only, so they are repeated on
            // every call.
            Pads.DisableControlAction(2, 27, true);
            Pads.DisableControlAction(2, 19, true);
            Pads.AllowAlternativeScriptControlsLayout(0);
            Pads.AllowAlternativeScriptControlsLayout(2);
            // Drawing behind the pause menu, together with the checks below, keeps the desktop
            // from covering the pause menu. The HUD is hidden and the movie is drawn only while no
            // pause menu is up.
            Graphics.SetScriptGfxDrawBehindPauseMenu(true);
            if (!HudHandler.IsPauseMenuActive())
            {
                HudHandler.HideHudAndRadarThisFrame();
                Graphics.SetScriptGfxDrawOrder(1);
                if (HudHandler.GetPauseMenuState() == 0 && !HudHandler.IsPauseMenuActive())
                {
                    this.DrawFull();
                }
            }
            if (!this.TryError)
            {
                // Cursor and select input are taken only when no popup is open and outside
                // download states 102 and 103, so clicks cannot interrupt the download.
                if (this.CurrentHack != 102 && this.CurrentHack != 103)
                {
                    // A mouse cursor sets the movie's cursor to the absolute, normalised position
                    // of the pointer.
                    if (Pads.IsUsingCursor(2))
                    {
                        float cursorX = Pads.GetControlUnboundNormal(2, 239);
                        float cursorY = Pads.GetControlUnboundNormal(2, 240);
                        this.SetCursor(cursorX, cursorY);
                    }
                    else
                    {
                        // A pad stick moves the cursor relative to where it is. The stick value is
                        // scaled to whole steps of up to 127, then multiplied by 8 and by the
                        // frame timestep. Example: a half push gives floor(0.5 × 127) = 63, and if
                        // Timestep returns 0.016 the move is 63 × 8 × 0.016 ≈ 8.06.
                        float rsValueLeftX = Pads.GetControlNormal(2, 218);
                        float rsValueLeftY = Pads.GetControlNormal(2, 219);
                        int scaledX = Maths.Floor(rsValueLeftX * 127f);
                        int scaledY = Maths.Floor(rsValueLeftY * 127f);
                        float rX = Maths.ToFloat(scaledX) * 8f * Maths.Timestep();
                        float rY = Maths.ToFloat(scaledY) * 8f * Maths.Timestep();
                        this.MoveCursor(rX, rY);

                    }

                    // A new select is asked for only when no earlier request is still pending. The
                    // movie answers with a handle whose value becomes readable on a later frame,
                    // which is why the request and the read below are separate steps.
                    if (!Scaleforms.IsScaleformMovieMethodReturnValueReady(GetCurrentSelect))
                    {
                        if (Pads.IsUsingCursor(2))
                        {
                            if (Pads.IsControlJustPressed(2, 201) || Pads.IsControlJustPressed(2, 237))
                            {
                                // Sends the select event at the current cursor position and keeps
                                // the returned handle for the read below.
                                Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_INPUT_EVENT_SELECT");
                                this.GetCurrentSelect = Scaleforms.EndScaleformMovieMethodReturnValue();
                            }
                        }
                        else
                        {
                            if (Pads.IsControlJustPressed(2, 201) || Pads.IsControlJustPressed(2, 237))
                            {
                                Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_INPUT_EVENT_SELECT");
                                this.GetCurrentSelect = Scaleforms.EndScaleformMovieMethodReturnValue();
                            }
                        }
                    }

                    // Once the answer is ready, its id picks the action. Ids 0, 4 and 81 only play
                    // a click, 80 shows a plain Access Denied, 82 and 83 either start a minigame
                    // or refuse with a hint, and 93 starts the download.
                    if (Scaleforms.IsScaleformMovieMethodReturnValueReady(GetCurrentSelect))
                    {
                        this.CurrentSelect = Scaleforms.GetScaleformMovieMethodReturnValueInt(GetCurrentSelect);
                        switch (this.CurrentSelect)
                        {
                            case 0:
                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK", "", true);
                                break;
                            case 4:
                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK", "", true);
                                break;
                            case 80:
                                this.OpenErrorPopup(true, "Access Denied");
                                this.TryError = true;
                                // Every refusal follows the same pattern: open the popup, block
                                // input through TryError, schedule the close 3000 ms ahead, and
                                // play the bad-click sound.
                                this.ErrorTimer = Game.GameTime + 3000;
                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                break;
                            case 81:
                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK", "", true);
                                break;
                            case 82:
                                // The connection game (82) starts only for HackConnect and Both. A
                                // BruteForce-only setup refuses, hinting Label6 when a download is
                                // wanted and brute force is already won, and Label5 otherwise.
                                if (!this.HackConnect)
                                {
                                    switch (this.Hacktype)
                                    {
                                        case HackTypes.BruteForce:
                                            if (this.DownloadData && this.BruteForce)
                                            {
                                                // Example: with the default labels the popup reads
                                                // "Access Denied" with "Try Down&Out" on the next
                                                // line, because Replace strips ".exe" from Label6.
                                                this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label6.Replace(".exe", ""));
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                            }
                                            else
                                            {
                                                this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label5.Replace(".exe", ""));
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                            }
                                            break;
                                        case HackTypes.HackConnect:
                                        case HackTypes.Both:
                                            Audios.PlaySoundFrontend(-1, "HACKING_CLICK", "", true);
                                            // Starting a minigame sets state 1 and CurrentMG 82,
                                            // starts a fresh 60-second HackTimer, plays a looping
                                            // countdown sound whose id is kept in IPSID so it can
                                            // be stopped later, and shows three lives in the
                                            // movie.
                                            this.CurrentHack = 1; // hackconnect
                                            this.CurrentMG = 82; // hackconnect
                                            this.HackTimer = new VariableTimer(60000);
                                            this.HackTimer.Start();
                                            this.IPSID = Audios.GetSoundId();
                                            Audios.PlaySoundFrontend(this.IPSID, "HACKING_COUNTDOWN_IP_FIND", "", true);
                                            this.HackLives = 3;
                                            this.RunProgram(82);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                            // Sets the connection game's speed to 10 through the
                                            // native that takes number arguments directly.
                                            Function.Call(Hash.CALL_SCALEFORM_MOVIE_METHOD_WITH_NUMBER, new InputArgument[] {
                                                this.ScaleID,
                                                "SET_SPEED",
                                                10f,
                                                -1082130432,
                                                -1082130432,
                                                -1082130432,
                                                -1082130432
                                            });
                                            break;
                                    }
                                }
                                else
                                {
                                    // Already won, so the hint points to the next step. With a
                                    // download, Both hints Label6 if brute force is also won and
                                    // Label5 if not, and HackConnect hints Label6. Without a
                                    // download, BruteForce and Both hint Label5, while a
                                    // HackConnect-only setup matches no case and nothing happens.
                                    if (this.DownloadData)
                                    {
                                        switch (this.Hacktype)
                                        {
                                            case HackTypes.Both:
                                                if (this.BruteForce)
                                                {
                                                    this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label6.Replace(".exe", ""));
                                                    this.TryError = true;
                                                    this.ErrorTimer = Game.GameTime + 3000;
                                                    Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                }
                                                else
                                                {
                                                    this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label5.Replace(".exe", ""));
                                                    this.TryError = true;
                                                    this.ErrorTimer = Game.GameTime + 3000;
                                                    Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                }
                                                break;
                                            case HackTypes.HackConnect:
                                                this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label6.Replace(".exe", ""));
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        switch (this.Hacktype)
                                        {
                                            case HackTypes.BruteForce:
                                            case HackTypes.Both:
                                                this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label5.Replace(".exe", ""));
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                break;
                                        }
                                    }
                                }
                                break;
                            case 83:
                                // Brute force (83) mirrors 82. It starts for BruteForce and Both,
                                // and a HackConnect-only setup refuses with a hint: Label6 once
                                // connected and downloading, Label4 otherwise.
                                if (!this.BruteForce)
                                {
                                    switch (this.Hacktype)
                                    {
                                        case HackTypes.HackConnect:
                                            if (this.DownloadData && this.HackConnect)
                                            {
                                                this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label6.Replace(".exe", ""));
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                            }
                                            else
                                            {
                                                this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label4.Replace(".exe", ""));
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                            }
                                            break;
                                        case HackTypes.BruteForce:
                                        case HackTypes.Both:
                                            // both and bruteforce
                                            Audios.PlaySoundFrontend(-1, "HACKING_CLICK", "", true);
                                            this.CurrentHack = 1; // bruteforce
                                            this.CurrentMG = 83; // bruteforce
                                            // Same start as the connection game, plus a random
                                            // word from Passwords for the roulette and a random
                                            // speed between 70 and 80 for each of the eight
                                            // columns 0 to 7, so each attempt plays differently.
                                            this.HackTimer = new VariableTimer(60000);
                                            this.HackTimer.Start();
                                            this.IPSID = Audios.GetSoundId();
                                            Audios.PlaySoundFrontend(this.IPSID, "HACKING_COUNTDOWN_IP_FIND", "", true);
                                            this.HackLives = 3;
                                            this.RunProgram(83);
                                            // Passwords must be non-null and non-empty here,
                                            // because a random index between 0 and Length is drawn
                                            // from it.
                                            Scaleforms.CallFunction(this.ScaleID, "SET_ROULETTE_WORD", this.Passwords[Maths.GetRandomIntInRange(0, this.Passwords.Length)]);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 0f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 1f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 2f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 3f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 4f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 5f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 6f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 7f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Already won. With a download, BruteForce hints Down&Out, and
                                    // Both hints Label6 if the connection is won and Label4 if
                                    // not. Without a download, HackConnect and Both hint Label4.
                                    if (this.DownloadData)
                                    {
                                        switch (this.Hacktype)
                                        {
                                            case HackTypes.BruteForce:
                                                this.OpenErrorPopup(true, "Access Denied\nTry Down&Out");
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                break;
                                            case HackTypes.Both:
                                                if (this.HackConnect)
                                                {
                                                    this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label6.Replace(".exe", ""));
                                                    this.TryError = true;
                                                    this.ErrorTimer = Game.GameTime + 3000;
                                                    Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                }
                                                else
                                                {
                                                    this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label4.Replace(".exe", ""));
                                                    this.TryError = true;
                                                    this.ErrorTimer = Game.GameTime + 3000;
                                                    Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        switch (this.Hacktype)
                                        {
                                            case HackTypes.HackConnect:
                                            case HackTypes.Both:
                                                this.OpenErrorPopup(true, "Access Denied\nTry " + this.Label4.Replace(".exe", ""));
                                                this.TryError = true;
                                                this.ErrorTimer = Game.GameTime + 3000;
                                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                                break;
                                        }
                                    }
                                }
                                break;
                            // Starts the download: hides the cursor, opens the loading screen at
                            // 0%, creates LoadTimer from DownloadTime, starts a looping download
                            // sound, and moves to state 102, where the desktop input above is no
                            // longer taken.
                            case 93:
                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK", "", true);
                                this.SetCursorVisibility(false);
                                this.OpenLoadingProgress(true);
                                this.SetLoadingMessage("Downloading", 2);
                                this.SetLoadingTime(0, "0%");
                                this.LoadTimer = new VariableTimer(this.DownloadTime);
                                this.LoadTimer.Start();
                                this.IPSID = Audios.GetSoundId();
                                Audios.PlaySoundFrontend(this.IPSID, "HACKING_DOWNLOADING", "", true);
                                this.CurrentHack = 102;
                                break;
                        }

                        // On the desktop the selection is cleared after handling. If a minigame or
                        // the download has just started, CurrentSelect keeps 82, 83 or 93; state 1
                        // handles none of these, so the value has no effect until the next answer
                        // replaces it.
                        if (this.CurrentHack == -1)
                        {
                            this.CurrentSelect = -1;
                        }
                    }
                }
            }



            // This work runs every frame after input, even while an error popup is open. States
            // 100, 101 and 103 do nothing until a key is pressed.
            switch (this.CurrentHack)
            {
                case 1:
                    // Advances the countdown by a factor of 1 each frame and reads its Counter, as
                    // milliseconds, into a TimeSpan for display.
                    this.HackTimer.Update(1f);
                    var time = TimeSpan.FromMilliseconds(this.HackTimer.Counter);
                    // Direction input is throttled by MoveTimer. Keyboard and mouse use the
                    // Move...Only controls and a pad uses the phone controls, and both send the
                    // same SET_INPUT_EVENT codes: up 8, down 9, left 10, right 11. Each direction
                    // is checked separately, so several held in one frame are all sent.
                    if (Game.GameTime > this.MoveTimer)
                    {
                        if (Pads.IsUsingKeyboardAndMouse(2))
                        {
                            if (Game.IsControlPressed(GTA.Control.MoveUpOnly))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    8
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                            if (Game.IsControlPressed(GTA.Control.MoveDownOnly))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    9
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                            if (Game.IsControlPressed(GTA.Control.MoveLeftOnly))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    10
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                            if (Game.IsControlPressed(GTA.Control.MoveRightOnly))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    11
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                        }
                        else
                        {
                            if (Game.IsControlPressed(GTA.Control.PhoneUp))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    8
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                            if (Game.IsControlPressed(GTA.Control.PhoneDown))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    9
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                            if (Game.IsControlPressed(GTA.Control.PhoneLeft))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    10
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                            if (Game.IsControlPressed(GTA.Control.PhoneRight))
                            {
                                this.MoveTimer = Game.GameTime + 100;
                                Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[] {
                                    this.ScaleID,
                                    "SET_INPUT_EVENT"
                                });
                                Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[] {
                                    11
                                });
                                Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
                            }
                        }
                    }
                    // Shows the Seconds and Milliseconds parts of the counter. Example: a Counter
                    // of 42350 shows 42 and 350.
                    Scaleforms.CallFunction(this.ScaleID, "SET_COUNTDOWN", 0f, (float)time.Seconds, (float)time.Milliseconds, -1082130432, -1082130432);
                    // When both parts shown are zero the time is up. Lives are redrawn, the
                    // failure sound plays, the outcome goes to the screen of the game in progress,
                    // the countdown loop is released if still playing, and state 100 waits for a
                    // key.
                    if (time.Seconds < 1f && time.Milliseconds < 1f)
                    {
                        Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                        Audios.PlaySoundFrontend(-1, "HACKING_FAILURE", "", true);
                        // The connection minigame (82) shows its outcome on the IP screen.
                        Scaleforms.CallFunction(this.ScaleID, this.CurrentMG == 82 ? "SET_IP_OUTCOME" : "SET_ROULETTE_OUTCOME", false, "Hack Failed");
                        if (!Audios.HasSoundFinished(this.IPSID))
                        {
                            Audios.StopSound(this.IPSID);
                            Audios.ReleaseSoundId(this.IPSID);
                            this.IPSID = -1;
                        }
                        this.CurrentHack = 100;
                    }
                
                    // Answers to the running minigame, read by the select logic above. 87 and 85
                    // cost a life in the roulette and connection games, 86 and 84 win them, and 92
                    // only plays a good click. Each case clears CurrentSelect so one answer is
                    // counted once.
                    switch (this.CurrentSelect)
                    {
                        case 87:
                            // Lives never drop below zero. Example: starting from 3, the first two
                            // 87 answers leave 2 and then 1, each resetting the roulette. The
                            // third leaves 0, shows Hack Failed and enters state 100.
                            if (this.HackLives > 0)
                            {
                                this.HackLives--;
                            }
                            if (this.HackLives > 0)
                            {
                                Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                                Scaleforms.CallFunction(this.ScaleID, "RESET_ROULETTE");
                            }
                            if (!(this.HackLives > 0))
                            {
                                Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                Audios.PlaySoundFrontend(-1, "HACKING_FAILURE", "", true);
                                Scaleforms.CallFunction(this.ScaleID, "SET_ROULETTE_OUTCOME", false, "Hack Failed");
                                if (!Audios.HasSoundFinished(this.IPSID))
                                {
                                    Audios.StopSound(this.IPSID);
                                    Audios.ReleaseSoundId(this.IPSID);
                                    this.IPSID = -1;
                                }
                                this.CurrentHack = 100;
                            }
                            this.CurrentSelect = -1;
                            break;
                        case 86:
                            // A win sets state 101. The countdown loop is stopped only if it is
                            // still playing, and the success sound plays after it.
                            Scaleforms.CallFunction(this.ScaleID, "SET_ROULETTE_OUTCOME", false, "Hack Success");

                            if (!Audios.HasSoundFinished(this.IPSID))
                            {
                                Audios.StopSound(this.IPSID);
                                Audios.ReleaseSoundId(this.IPSID);
                                this.IPSID = -1;
                            }
                            Audios.PlaySoundFrontend(-1, "HACKING_SUCCESS", "", true);
                            this.CurrentSelect = -1;
                            this.CurrentHack = 101;
                            break; // break for passwords and ip finder
                        case 92:
                            Audios.PlaySoundFrontend(-1, "HACKING_CLICK_GOOD", "", true);
                            this.CurrentSelect = -1;
                            break;
                        case 85:
                            // Same life rule as 87, except the connection game is not reset after
                            // a miss and its failure is reported on the IP outcome.
                            if (this.HackLives > 0)
                            {
                                this.HackLives--;
                            }
                            if (this.HackLives > 0)
                            {
                                Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                Audios.PlaySoundFrontend(-1, "HACKING_CLICK_BAD", "", true);
                            }
                            if (!(this.HackLives > 0))
                            {
                                Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                Audios.PlaySoundFrontend(-1, "HACKING_FAILURE", "", true);
                                Scaleforms.CallFunction(this.ScaleID, "SET_IP_OUTCOME", false, "Hack Failed");
                                if (!Audios.HasSoundFinished(this.IPSID))
                                {
                                    Audios.StopSound(this.IPSID);
                                    Audios.ReleaseSoundId(this.IPSID);
                                    this.IPSID = -1;
                                }
                                this.CurrentHack = 100;
                            }
                            this.CurrentSelect = -1;
                            break;
                        case 84:
                            Scaleforms.CallFunction(this.ScaleID, "SET_IP_OUTCOME", false, "Hack Success");

                            if (!Audios.HasSoundFinished(this.IPSID))
                            {
                                Audios.StopSound(this.IPSID);
                                Audios.ReleaseSoundId(this.IPSID);
                                this.IPSID = -1;
                            }
                            Audios.PlaySoundFrontend(-1, "HACKING_SUCCESS", "", true);
                            this.CurrentSelect = -1;
                            this.CurrentHack = 101;
                            break; // break for passwords and ip finder
                    }
                    
                   
                    break;
                case 100:
                    // Every Control value is checked each frame, and the first one just pressed
                    // ends the wait. The break leaves the foreach, so the reset below runs only
                    // once.
                    foreach (Control control in Enum.GetValues(typeof(Control)))
                    {
                        if (Game.IsControlJustPressed(control))
                        {
                            this.CloseApp();
                            // In skip mode the same minigame is restarted straight away: state -1
                            // lets the skip block below start it again in this call, with a fresh
                            // countdown, word and speeds. Otherwise the player returns to the
                            // desktop with the state cleared.
                            if (this.SkipToHack)
                            {
                                this.IPSID = Audios.GetSoundId();
                                Audios.PlaySoundFrontend(this.IPSID, "HACKING_COUNTDOWN_IP_FIND", "", true);
                                this.RunProgram(this.CurrentMG);
                                this.CurrentHack = -1;
                            }
                            else
                            {
                                this.RunProgram(0);
                                this.CurrentHack = -1;
                                this.CurrentMG = -1;
                            }
                            // Lives go back to 3 on both paths and are sent straight through the
                            // number native.
                            this.HackLives = 3;
                            Function.Call(Hash.CALL_SCALEFORM_MOVIE_METHOD_WITH_NUMBER, new InputArgument[]
                            {
                            this.ScaleID,
                            "SET_LIVES",
                            this.HackLives,
                            -1082130432,
                            -1082130432,
                            -1082130432,
                            -1082130432
                            });
                            break;
                        }
                    }

                    break;
                case 101:
                    // On the first key pressed, the won game is recorded from CurrentMG, the app
                    // is closed and lives are reset. The code then chooses between the download
                    // screen, completion, or, for Both with one game left, a return to state -1.
                    foreach (Control control in Enum.GetValues(typeof(Control)))
                    {
                        
                        if (Game.IsControlJustPressed(control))
                        {
                            // CurrentMG decides which won flag to set; any other value sets
                            // neither.
                            switch (this.CurrentMG)
                            {
                                case 82:
                                    this.HackConnect = true;
                                    break;
                                case 83:
                                    this.BruteForce = true;
                                    break;
                            }
                            // The state is cleared before the completion check. For Both with one
                            // game left, the next frame is back on the desktop, or in skip mode
                            // the skip block below starts the other game in this same call.
                            this.CurrentHack = -1;
                            this.CurrentMG = -1;
                            this.CloseApp();
                            this.HackLives = 3;
                            Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                            // allHacksWon is true when every required hack is won: the single hack
                            // for BruteForce and HackConnect, and both hacks for Both.
                            bool allHacksWon = false;
                            // Columnhack matches no case here or in the switch below, so such a
                            // setup never reaches the download screen or HackComplete.
                            switch (this.Hacktype)
                            {
                                case HackTypes.BruteForce:
                                case HackTypes.HackConnect:
                                    allHacksWon = true;
                                    break;
                                case HackTypes.Both:
                                    if (this.HackConnect && this.BruteForce)
                                    {
                                        allHacksWon = true;
                                    }
                                    break;
                            }
                            // When a download is wanted, finishing opens the download screen
                            // instead of completing; HackComplete is then set only after state
                            // 103.
                            if (allHacksWon && this.DownloadData)
                            {
                                this.OpenDownload(true);
                            }
                            else
                            {
                                switch (this.Hacktype)
                                {
                                    case HackTypes.BruteForce:
                                    case HackTypes.HackConnect:
                                        this.HackComplete = true;
                                        break;
                                    case HackTypes.Both:
                                        if (this.HackConnect && this.BruteForce)
                                        {
                                            this.HackComplete = true;
                                        }
                                        break;
                                }
                            }
                            break;
                        }
                    }

                    break;
                case 102:
                    // Advances the download timer each frame; the bar is drawn from the seconds
                    // part of the remaining time.
                    this.LoadTimer.Update(1f);
                    var loadTime = TimeSpan.FromMilliseconds(this.LoadTimer.Counter);
                    // Time is up: the download loop is stopped and released, the finished sound
                    // plays, and state 103 waits for a key.
                    if (loadTime.Seconds < 1f && loadTime.Milliseconds < 1f)
                    {
                        if (!Audios.HasSoundFinished(this.IPSID))
                        {
                            Audios.StopSound(this.IPSID);
                            Audios.ReleaseSoundId(this.IPSID);
                            this.IPSID = -1;
                        }
                        Audios.PlaySoundFrontend(-1, "HACKING_DOWNLOADED", "", true);
                        this.CurrentHack = 103;
                    }
                    else
                    {
                        this.SetLoadingMessage(this.DownloadLabel, 1);
                        // Progress as a whole percent. Example: with DownloadTimeInterval 11 and 5
                        // seconds left, (11 − 5) × 100 / 11 = 600 / 11 = 54 in integer division;
                        // 11 seconds left gives 0, and 0 left gives 100.
                        this.SetLoadingProgress((this.DownloadTimeInterval - loadTime.Seconds) * 100 / this.DownloadTimeInterval, true);
                        this.SetLoadingTime(loadTime.Seconds, "Time remaining");
                    }
                    break;
                case 103:
                    // Any key after the download marks the whole hack complete. The movie stays
                    // loaded until Dispose.
                    foreach (Control control in Enum.GetValues(typeof(Control)))
                    {
                        
                        if (Game.IsControlJustPressed(control))
                        {
                            this.CurrentHack = -1;
                            this.CurrentMG = -1;
                            this.HackComplete = true;
                            break;

                        }
                    }

                    break;
            }
            // In skip mode, whenever the state is back at -1, the next unwon minigame starts here
            // without a desktop click. BruteForce runs brute force, Both runs brute force and then
            // the connection game, and HackConnect runs the connection game. Once all required
            // games are won, nothing starts.
            if (this.SkipToHack)
            {
                if (this.CurrentHack == -1)
                { 
                        switch (this.Hacktype)
                        {
                            case HackTypes.BruteForce:
                                if (!this.BruteForce)
                                {
                                    this.HackTimer = new VariableTimer(60000);
                                    this.HackTimer.Start();
                                    // A countdown sound is started only if none is held, so a
                                    // restart from state 100, which has already started one, does
                                    // not play two.
                                    if (this.IPSID == -1)
                                    {
                                        this.IPSID = Audios.GetSoundId();
                                        Audios.PlaySoundFrontend(this.IPSID, "HACKING_COUNTDOWN_IP_FIND", "", true);
                                    }
                                    this.HackLives = 3;
                                    // Programs 4 and 81 are run before the minigame's own id, here
                                    // 83.
                                    this.RunProgram(4);
                                    this.RunProgram(81);
                                    this.RunProgram(83);//BRUTEFORCE
                                    Scaleforms.CallFunction(this.ScaleID, "SET_ROULETTE_WORD", this.Passwords[Maths.GetRandomIntInRange(0, this.Passwords.Length)]);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 0f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 1f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 2f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 3f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 4f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 5f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 6f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 7f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    this.CurrentHack = 1;
                                    this.CurrentMG = 83;
                                    // CurrentMG records the game for states 100 and 101.
                                    // CurrentSelect gets the same id, which matches no case of the
                                    // state 1 switch and so triggers nothing there.
                                    this.CurrentSelect = 83;
                                }
                                break;
                            case HackTypes.Both:
                                if (!this.BruteForce)
                                {
                                    this.HackTimer = new VariableTimer(60000);
                                    this.HackTimer.Start();
                                    if (this.IPSID == -1)
                                    {
                                        this.IPSID = Audios.GetSoundId();
                                        Audios.PlaySoundFrontend(this.IPSID, "HACKING_COUNTDOWN_IP_FIND", "", true);
                                    }
                                    this.HackLives = 3;
                                    this.RunProgram(4);
                                    this.RunProgram(81);
                                    this.RunProgram(83);//BRUTEFORCE
                                    Scaleforms.CallFunction(this.ScaleID, "SET_ROULETTE_WORD", this.Passwords[Maths.GetRandomIntInRange(0, this.Passwords.Length)]);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 0f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 1f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 2f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 3f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 4f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 5f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 6f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_COLUMN_SPEED", 7f, Function.Call<float>(Hash.GET_RANDOM_FLOAT_IN_RANGE, 70f, 80f), -1082130432, -1082130432, -1082130432);
                                    this.CurrentHack = 1;
                                    this.CurrentMG = 83;//BRUTEFORCE
                                    this.CurrentSelect = 83;
                                }
                                else if (!this.HackConnect)
                                {
                                    this.HackTimer = new VariableTimer(60000);
                                    this.HackTimer.Start();
                                    if (this.IPSID == -1)
                                    {
                                        this.IPSID = Audios.GetSoundId();
                                        Audios.PlaySoundFrontend(this.IPSID, "HACKING_COUNTDOWN_IP_FIND", "", true);
                                    }
                                    this.HackLives = 3;
                                    this.RunProgram(4);
                                    this.RunProgram(81);
                                    this.RunProgram(82);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                    Function.Call(Hash.CALL_SCALEFORM_MOVIE_METHOD_WITH_NUMBER, new InputArgument[] {
                                        this.ScaleID,
                                        "SET_SPEED",
                                        10f,
                                        -1082130432,
                                        -1082130432,
                                        -1082130432,
                                        -1082130432
                                    });
                                    this.CurrentHack = 1;
                                    this.CurrentMG = 82;
                                    this.CurrentSelect = 82;
                                }
                                break;
                            case HackTypes.HackConnect:
                                if (!this.HackConnect)
                                {
                                    this.HackTimer = new VariableTimer(60000);
                                    this.HackTimer.Start();
                                    if (this.IPSID == -1)
                                    {
                                        this.IPSID = Audios.GetSoundId();
                                        Audios.PlaySoundFrontend(this.IPSID, "HACKING_COUNTDOWN_IP_FIND", "", true);
                                    }
                                    this.HackLives = 3;
                                    this.RunProgram(4);
                                    this.RunProgram(81);
                                    this.RunProgram(82);
                                    Scaleforms.CallFunction(this.ScaleID, "SET_LIVES", this.HackLives);
                                    Function.Call(Hash.CALL_SCALEFORM_MOVIE_METHOD_WITH_NUMBER, new InputArgument[] {
                                        this.ScaleID,
                                        "SET_SPEED",
                                        10f,
                                        -1082130432,
                                        -1082130432,
                                        -1082130432,
                                        -1082130432
                                    });
                                    this.CurrentHack = 1;
                                    this.CurrentMG = 82;
                                    this.CurrentSelect = 82;
                                }
                                break;
                        }
                    
                }
            }
            // Closes the popup once 3 seconds have passed since it opened and lets desktop input
            // through again. This check runs each frame after the state work.
            if (Game.GameTime > this.ErrorTimer && this.TryError)
            {
                this.OpenErrorPopup(false, "");
                this.TryError = false;
            }
        }
        /// <summary>
        /// Bg changer
        /// </summary>
        public enum DesktopBGs
        {
            /// <summary>
            /// Order matters: SetupScaleform casts the value to int for SET_BACKGROUND, so FIB is 0
            /// and EmptyDesktop is 7. Inserting a member shifts the index of every later one.
            /// </summary>
            FIB,
            PacificStandard,
            HumaneLabs,
            LSPD,
            DefaultDesktop,
            MerryWeather,
            DefaultDesktop2,
            EmptyDesktop
        }
        /// <summary>
        /// Icon type
        /// </summary>
        public enum DesktopIcons
        {
            /// <summary>
            /// The value is sent as the program id in ADD_PROGRAM. MyComputer, RedLock, BruteForce
            /// and RedChain equal the selection ids 4, 82, 83 and 93 that ScaleUpdate handles;
            /// PowerButton's 6 has no case there.
            /// </summary>
            MyComputer = 4,
            PowerButton = 6,
            RedLock = 82,
            BruteForce = 83,
            RedChain = 93
        }
        /// <summary>
        /// Type of hack to be performed
        /// </summary>
        public enum HackTypes
        {
            /// <summary>
            /// Decides which minigames must be won: one for BruteForce or HackConnect, and both for
            /// Both. Columnhack matches none of the switches in ScaleUpdate.
            /// </summary>
            BruteForce,
            HackConnect,
            Both,
            Columnhack
        }
        /// <summary>
        /// Set Backgound
        /// </summary>
        /// <param name="bgEnum"></param>
        public void SetBackround(int bgEnum) => Scaleforms.CallFunction(this.ScaleID, "SET_BACKGROUND", bgEnum);
        /// <summary>
        /// Run Program
        /// </summary>
        /// <param name="id"></param>
        public void RunProgram(int id) => Scaleforms.CallFunction(this.ScaleID, "RUN_PROGRAM", id);
        /// <summary>
        /// Add Program
        /// </summary>
        /// <param name="iconPos"></param>
        /// <param name="programEnum"></param>
        /// <param name="iconLabel"></param>
        public void AddProgram(int iconPos, int programEnum, string iconLabel) => Scaleforms.CallFunction(this.ScaleID, "ADD_PROGRAM", iconPos, programEnum, iconLabel);
        /// <summary>
        /// Remove Button
        /// </summary>
        /// <param name="id"></param>
        public void RemoveButtons(string id) => Scaleforms.CallFunction(this.ScaleID, "REMOVE_BUTTONS", id);
        /// <summary>
        /// Add Button
        /// </summary>
        /// <param name="id"></param>
        public void AddButtons(string id) => Scaleforms.CallFunction(this.ScaleID, "ADD_BUTTONS", id);
        /// <summary>
        /// Set Cursor Absolute
        /// </summary>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        public void SetCursor(float posX, float posY) => Scaleforms.CallFunction(this.ScaleID, "SET_CURSOR", posX, posY);
        /// <summary>
        /// Move Cursor Relative
        /// </summary>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        public void MoveCursor(float posX, float posY) => Scaleforms.CallFunction(this.ScaleID, "MOVE_CURSOR", posX, posY);
        /// <summary>
        /// Set Labels
        /// </summary>
        /// <param name="lbls"></param>
        public void SetLabels(params string[] lbls) => Scaleforms.CallFunction(this.ScaleID, "SET_LABELS", lbls);
        /// <summary>
        /// Show Map
        /// </summary>
        public void ShowMap() => Scaleforms.CallFunction(this.ScaleID, "SHOW_MAP");
        /// <summary>
        /// Hide Map
        /// </summary>
        public void HideMap() => Scaleforms.CallFunction(this.ScaleID, "HIDE_MAP");
        /// <summary>
        /// CloseApp
        /// </summary>
        public void CloseApp() => Scaleforms.CallFunction(this.ScaleID, "CLOSE_APP");
        /// <summary>
        /// OpenApp
        /// </summary>
        /// <param name="appID"></param>
        public void OpenApp(int appID) => Scaleforms.CallFunction(this.ScaleID, "OPEN_APP", appID);
        /// <summary>
        /// Open/Close Error Popup
        /// </summary>
        /// <param name="toggle"></param>
        /// <param name="msg"></param>
        public void OpenErrorPopup(bool toggle, string msg) => Scaleforms.CallFunction(this.ScaleID, "OPEN_ERROR_POPUP", toggle, msg);
        /// <summary>
        /// Sets cursor visibility on screen
        /// </summary>
        /// <param name="toggle"></param>
        public void SetCursorVisibility(bool toggle) => Scaleforms.CallFunction(this.ScaleID, "SET_CURSOR_VISIBILITY", toggle);
        /// <summary>
        /// Opens/Closes the loading UI
        /// </summary>
        /// <param name="toggle"></param>
        public void OpenLoadingProgress(bool toggle) => Scaleforms.CallFunction(this.ScaleID, "OPEN_LOADING_PROGRESS", toggle);
        /// <summary>
        /// Sets the loading bar percentage on the loading bar 
        /// </summary>
        /// <param name="percent"></param>
        /// <param name="showPercent"></param>
        public void SetLoadingProgress(int percent, bool showPercent) => Scaleforms.CallFunction(this.ScaleID, "SET_LOADING_PROGRESS", percent, showPercent);
        /// <summary>
        /// Sets the loading bar time
        /// </summary>
        /// <param name="secs"></param>
        /// <param name="lbl"></param>
        public void SetLoadingTime(int secs, string lbl) => Scaleforms.CallFunction(this.ScaleID, "SET_LOADING_TIME", secs, lbl);
        /// <summary>
        /// Sets the loading message
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="size"></param>
        public void SetLoadingMessage(string msg, int size) => Scaleforms.CallFunction(this.ScaleID, "SET_LOADING_MESSAGE", msg, size);
        /// <summary>
        /// Opens/Closes the downloading screen after the game is over
        /// </summary>
        /// <param name="toggle"></param>
        public void OpenDownload(bool toggle) => Scaleforms.CallFunction(this.ScaleID, "OPEN_DOWNLOAD", toggle);
        /// <summary>
        /// Disposes of the necessary data correctly when we're done
        /// </summary>
        public void Dispose()
        {
            // Stops the named audio scene, but only while it is active.
            if (Audios.IsAudioSceneActive("AH_3B_HACKING_MG"))
            {
                Audios.StopAudioScene("AH_3B_HACKING_MG");
            }
            // Releases any held loop sound, with -1 meaning none is held, the same rule every stop
            // site in ScaleUpdate keeps.
            if (this.IPSID != -1)
            {
                Audios.StopSound(this.IPSID);
                Audios.ReleaseSoundId(this.IPSID);
                this.IPSID = -1;
            }
            // The movie is released last. After this ScaleID is 0, so a later Update would request
            // and set up the movie again while every other field keeps its value.
            if (this.ScaleID != 0)
            {
                this.DeleteScaleform();
            }
        }
    }
}
