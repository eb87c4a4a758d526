/*
 * Runs a snake-style circuit minigame: a head moves across the screen from a start port, the
 * player turns it, and the level is passed when the head reaches the end port without touching a
 * wall or its own trail. Update, called once per frame, applies HUD settings and then dispatches
 * on hackingData.e_CircuitHackingMinigameState, which moves from initialise, asset requests and
 * launch into running, then into pass, fail, tutorial-finished, system-hacked and cleanup screens.
 * GenerateLevelData loads the layout, SnakeControl moves the head and tests goal and walls, and
 * DrawHackLevel draws the board and tests trail hits. All state lives on the instance.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using TelvaNix.Common;
using TelvaNix.Common.CAudio;
using TelvaNix.Common.CCamera;
using TelvaNix.Common.CEntity;
using TelvaNix.Common.CFire;
using TelvaNix.Common.CGraphic;
using TelvaNix.Common.CInterior;
using TelvaNix.Common.CMath;
using TelvaNix.Common.CMisc;
using TelvaNix.Common.CObject;
using TelvaNix.Common.CPad;
using TelvaNix.Common.CPed;
using TelvaNix.Common.CPhysics;
using TelvaNix.Common.CPlayer;
using TelvaNix.Common.CStreaming;
using TelvaNix.Common.CTask;
using TelvaNix.Common.CVehicle;
using System.Diagnostics.CodeAnalysis;

namespace TelvaNix.Common.CHackingMinigames
{
    /// <summary>
    /// Holds one run of the minigame. A new instance starts in CHMS_INITIALISE through the
    /// HackingData constructor, so the first Update call begins the whole sequence and no other
    /// setup call is needed before it.
    /// </summary>
    public class CircuitBreaker ///Snake
    {
        //Launch and Minigame States
        public enum LaunchState {
            LS_WORKING,
            LS_FAILED,
            LS_PASSED
        }
        /// <summary>
        /// The declaration order is relied on: UpdatePerFrameMinigame tests for states after
        /// CHMS_LAUNCHING with a greater-than comparison, so inserting a value before CHMS_RUNNING
        /// or reordering the list would change which states hide the HUD and set the draw order.
        /// </summary>
        public enum CircuitHackingMinigameState
        {
            CHMS_INITIALISE,
            CHMS_REQUEST_ASSETS,
            CHMS_LAUNCHING,
            CHMS_RUNNING,
            CHMS_PASS,
            CHMS_FAIL,
            CHMS_FINISHED_TUTORIAL,
            CHMS_SYSTEM_HACKED,
            CHMS_CLEANUP
        }
        public enum LaunchintroState
        {
            LIS_INITIALISE,
            LIS_TRIGGERED,
            LIS_WAITING_FOR_CELL_FULL_SCREEN
        }
        
        //Texure dictionarys
        public const string CHackTD = "MPCircuitHack"; // Gameplay graphics
        /// <summary>
        /// CHackTD carries the Head, Tail, Light, Spark, GenericPort and CBFinalScreen sprites;
        /// this dictionary carries the backgrounds for levels 0 to 2 and CHack3TD those for levels
        /// 3 to 5. All three are loaded in RequestAssetsMinigame and released in
        /// CleanupCircuitMinigame, so a new dictionary needs both places updated.
        /// </summary>
        public const string CHack2TD = "MPCircuitHack2"; // Gameplay graphics
        public const string CHack3TD = "MPCircuitHack3"; // Gameplay graphics
        
        //Gfx Order Consts
        public const int MINIGAME_TEXT_SLOT = 3;
        /// <summary>
        /// Passed to SetScriptGfxDrawOrder each frame from CHMS_RUNNING on. MINIGAME_TEXT_SLOT
        /// above is the additional-text slot that holds the HACK text block from initialise until
        /// cleanup clears it.
        /// </summary>
        public const int GFX_ORDER_BEFORE_HUD = 1;
        /// <summary>
        /// Capacity of the packed trail buffer: one start point plus one corner per turn. Once 60
        /// entries are stored, each further corner shifts the oldest one out, so a long run loses
        /// the beginning of its drawn trail.
        /// </summary>
        public const int NUM_MAX_TAIL_RECTS = 60;
        /// <summary>
        /// Sizes the wall array and bounds the wall collision loop. Every level writes all 40
        /// slots, zeroing the ones it does not use, so a shorter layout never inherits walls from
        /// the previous level.
        /// </summary>
        public const int NUM_MAX_WALLS = 40;

        //Bitsets to keep track of things 
        public const int BIT_SET_CIRCUIT_MINIGAME_SOLVED = 0;
        /// <summary>
        /// Bit positions inside HackingData.i_CircuitBitSet, which ResetBitSets edits. The running
        /// game keeps the same kinds of per-attempt state in the BSC_ bool fields further down, so
        /// changing a bit here does not change a matching bool and the reverse.
        /// </summary>
        public const int BIT_SET_CIRCUIT_MOVE_HEAD = 1;
        public const int BIT_SET_CIRCUIT_ENTRY_COLLISION = 2;
        public const int BIT_SET_CIRCUIT_DISABLE_VERTICAL_TURNING = 3;
        public const int BIT_SET_CIRCUIT_CHANGE_DIRECTION = 4;
        public const int BIT_SET_CIRCUIT_LEVEL_PASSED = 5;
        public const int BIT_SET_CIRCUIT_LEVEL_FAILED = 6;
        public const int BIT_SET_CIRCUIT_REMOVE_HEAD = 7;
        public const int BIT_SET_CIRCUIT_KILL_SCREEN = 8;
        public const int BIT_SET_CIRCUIT_DRAW_SYS_UNLOCKED = 9;
        public const int BIT_SET_CIRCUIT_DRAWN_SYS_UNLOCKED_BKGROUND = 10;
        public const int BIT_SET_CIRCUIT_DRAW_UNLOCKED_LOCK = 11;
        public const int BIT_SET_CIRCUIT_START_PHONE_UNLOCK = 12;
        public const int BIT_SET_CIRCUIT_GAME_RUNNING = 13;
        public const int BIT_SET_CIRCUIT_PULSE_END_PORT_LIGHTS = 14;
        public const int BIT_SET_CIRCUIT_PULSE_UP = 15;
        public const int BIT_SET_CIRCUIT_PLAY_PASS_AUDIO = 16;
        public const int BIT_SET_CIRCUIT_PLAY_FAIL_AUDIO = 17;
        public const int BIT_SET_CIRCUIT_WAIT_TIME_PICKED = 18;
        public const int BIT_SET_CIRCUIT_RECYCLE_DEBUG_OUTPUT = 19;
        public const int BIT_SET_CIRCUIT_BLOCK_DEBUG_OUTPUT_SPEW = 20;
        public const int BIT_SET_CIRCUIT_DROP_CORE_LIGHTS = 21;
        public const int BIT_SET_CIRCUIT_AUDIO_ONESHOT = 22;
        public const int BIT_SET_CIRCUIT_SCALEFORM_SET_UP = 23;
        public const int BIT_SET_CIRCUIT_SCALEFORM_RESET = 24;
        public const int BIT_SET_CIRCUIT_START_TIMER = 25;
        public const int BIT_SET_CIRCUIT_SAFE_TO_USE_PHONE = 26;
        public const int BIT_SET_CIRCUIT_ALLOW_DAMAGE = 27;

        //Creator Bitsets to keep track of things
        public const int BS_MP_HACK_FAIL = 25;
        /// <summary>
        /// Head, trail, port-light and core-light state for the current attempt. Positions and
        /// sizes are screen fractions from 0 to 1. The parameterless constructor runs only for new
        /// SnakeData(); a default value would leave f_Tail null and the first trail write would
        /// throw.
        /// </summary>
        public struct SnakeData
        {
            public float f_CenterX;
            public float f_CenterY;
            public float f_Width;
            public float f_Height;
            /// <summary>
            /// Set from i_Direction on each moving frame: 0, 180, 270 or 90 degrees for directions
            /// 0 to 3. The crash spark reuses it so the spark is drawn at the head's last rotation.
            /// </summary>
            public float f_HeadRotation;
            /// <summary>
            /// Alpha for both head and trail sprites. FailScreenMinigame fades it to 0 after a
            /// crash and ResetCircuitMinigame puts it back to 255 for the next attempt.
            /// </summary>
            public int i_Alpha;

            //Start/End data
            public float f_StartX;
            public float f_StartY;
            /// <summary>
            /// Centre and size of the end-port target rectangle that the goal test uses; the start
            /// coordinates above become the head centre on level load and on every retry.
            /// </summary>
            public float f_EndX;
            public float f_EndY;
            public float f_EndWidth;
            public float f_EndHeight;

            //Direction Data
            public int i_StartDirection;
            /// <summary>
            /// Direction codes used throughout: 0 moves toward smaller y, 1 toward larger y, 2
            /// toward smaller x, 3 toward larger x. i_NewSnakeDirection holds a requested turn
            /// until SnakeControl finds the head far enough from the last stored point.
            /// </summary>
            public int i_Direction;
            public int i_NewSnakeDirection;

            //Speed vars
            public float f_SpeedX;
            /// <summary>
            /// Speeds in screen fractions per Timestep unit. GenerateLevelData overwrites both,
            /// setting f_SpeedY to f_SpeedX times the aspect ratio so one step covers the same
            /// number of pixels on either axis.
            /// </summary>
            public float f_SpeedY;

            //Tail
            public int i_TailIndex;
            public float[] f_Tail; // Store centre x + y as one float
            /// <summary>
            /// Spark sprite size and alpha for the crash effect. FailScreenMinigame grows the width
            /// and lowers the alpha; ResetCircuitMinigame restores 0.018 and 255 before the next
            /// attempt.
            /// </summary>
            public float f_SparkWidth;
            public int i_SparkAlpha;

            //Coloured lights for start/end ports
            public int i_StartPortLightColourA;
            /// <summary>
            /// Alphas of the start and end port lights, swung between 0 and 255 by DrawHackLevel to
            /// make whichever port is active pulse.
            /// </summary>
            public int i_EndPortLightColourA;

            //System lights
            public int i_CoreLightOneColourA;
            /// <summary>
            /// Alphas of the four core lights that SystemCrackedMinigame drops one after another
            /// before it shows the hacked message; ResetCircuitMinigame sets all four back to 255.
            /// </summary>
            public int i_CoreLightTwoColourA;
            public int i_CoreLightThreeColourA;
            public int i_CoreLightFourColourA;

            //Compression floats
            public int i_CompressPrecisionValue;
            /// <summary>
            /// The values set here are placeholders for the parts GenerateLevelData replaces, which
            /// are position, direction, speed and end port; head size, alphas and the packing grid
            /// keep these values.
            /// </summary>
            public SnakeData()
            {
                f_CenterX = 0.0f;
                f_CenterY = 0.0f;

                f_Width = 0.016f;
                f_Height = 0.028f;

                f_HeadRotation = 0.0f;

                i_Alpha = 255;

                f_StartX = 0.0f;
                f_StartY = 0.0f;

                f_EndX = 0.0f;
                f_EndY = 0.0f;

                f_EndWidth = 0.0f;
                f_EndHeight = 0.0f;

                i_StartDirection = 0;
                i_Direction = 0;
                // -1 matches no case in SnakeControl's turn switch, so nothing is applied before a
                // direction input writes a value from 0 to 3.
                i_NewSnakeDirection = -1;

                f_SpeedX = 0.0035f;
                f_SpeedY = 0.006f;

                i_TailIndex = 0;
                // The buffer is allocated once here; ResetCircuitMinigame zeroes it in place, so
                // the same array is reused for every attempt and level.
                f_Tail = new float[NUM_MAX_TAIL_RECTS];

                f_SparkWidth = 0.018f;
                i_SparkAlpha = 220;

                i_StartPortLightColourA = 255;
                i_EndPortLightColourA = 255;

                i_CoreLightOneColourA = 255;
                i_CoreLightTwoColourA = 255;
                i_CoreLightThreeColourA = 255;
                i_CoreLightFourColourA = 255;

                i_CompressPrecisionValue = 4096;
            }
        }
        /// <summary>
        /// Axis-aligned rectangle given by centre and size in screen fractions. A slot with all
        /// four values zero is a rectangle of no size at the origin, which the overlap test can
        /// only match when the head touches the point (0, 0), far outside the boundary walls.
        /// </summary>
        public struct WallData
        {
            public float f_CenterX;
            public float f_CenterY;
            public float f_Width;
            public float f_Height;
        }

        /// <summary>
        /// Bundle of all minigame data held in the hackingData field. Because it and SnakeData are
        /// structs, the code edits them in place through the field path; copying either into a
        /// local would detach its number fields while both arrays stayed shared with the field.
        /// </summary>
        public struct HackingData
        {
            public int bsHacking;
            public int iBS2Hacking;

            public float f_mouse_x;
            public float f_mouse_y;
            public int i_element_num;
            public int i_current_elements;
            public int i_max_lives;
            public int i_lives;
            public int i_rand_password;
            public float f_speed;
            public int i_BF_Timer;
            public int i_pointer;
            public int i_select_retry;
            public int i_node;
            public string sPassword;
            public int i_hacking_sound;
            public int iHackingHelpTextBitSet;
            public bool bTestHacking;
            public int iThisHackingNG;

            /// <summary>
            /// Current state of the Update state machine. Handlers move the machine by writing this
            /// field, and the new state runs on the next Update call.
            /// </summary>
            public CircuitHackingMinigameState e_CircuitHackingMinigameState;
            public LaunchintroState e_introLaunchState;

            public SnakeData s_SnakeData;
            /// <summary>
            /// Indexed 0 to 39 by GenerateLevelData: slots 0 to 3 are the outer boundary, slot 4
            /// covers the start gate, and the rest hold level obstacles or zeroed empty slots.
            /// </summary>
            public WallData[] s_WallData;

            public int t_PhoneLaunchTimer;
            public int i_CircuitGameLaunchState;
            /// <summary>
            /// Level from 0 to 5. GenerateLevelData, DrawHackLevel, both scaleform setups and the
            /// trail sound all switch on it; levels 0 to 2 and 3 to 5 form two separate runs chosen
            /// by UseHardGames at initialise.
            /// </summary>
            public int i_CircuitCurrentLevel;
            public int i_CircuitBitSet;
            /// <summary>
            /// Game.GameTime stamp that the tutorial-finished and system-hacked screens measure
            /// their 500, 1000, 5000 and 7000 millisecond waits from.
            /// </summary>
            public int i_WinScreenDelay;
            /// <summary>
            /// Game.GameTime stamp of the last goal, crash or reset. The pass and fail screens and
            /// the end-port lights measure their 500, 1000, 2000, 3000 and 25000 millisecond
            /// thresholds from it.
            /// </summary>
            public int i_CircuitPassedLevelTimer;

            public int[] i_DebugOutputBitRange;

            /// <summary>
            /// Screen width divided by height, filled by GET_CUSTOM_SCREEN_ASPECT_RATIO; 1920 by
            /// 1080 gives 1.7778. It scales vertical speed, light and trail thickness, the spark
            /// height and the distances a turn must wait for.
            /// </summary>
            public float f_CurrentAspectRatio;
            /// <summary>
            /// Horizontal squeeze applied around the screen centre: drawn x becomes 0.5 - (0.5 - x)
            /// * modifier and widths are multiplied by it. At 1.0 nothing changes; at 0.75, x =
            /// 0.174 becomes 0.5 - 0.326 * 0.75 = 0.2555.
            /// </summary>
            public float f_AspectRatioModifier;
            public float f_PCMousePosX;
            public float f_PCMousePosY;
            public float f_PCMousePosPrevX;
            public float f_PCMousePosPrevY;

            /// <summary>
            /// Runs only for new HackingData(), which the hackingData field uses; it also builds
            /// the nested SnakeData through that struct's constructor and allocates the wall and
            /// debug arrays, which a default value would leave null.
            /// </summary>
            public HackingData()
            {
                bsHacking = 0;
                iBS2Hacking = 0;

                f_mouse_x = 0f;
                f_mouse_y = 0f;
                i_element_num = 0;
                i_current_elements = 0;
                i_max_lives = 5;
                i_lives = 5;
                i_rand_password = 0;
                f_speed = 0f;
                i_BF_Timer = 0;
                i_pointer = 0;
                i_select_retry = 0;
                i_node = 0;
                sPassword = "";
                i_hacking_sound = 0;
                iHackingHelpTextBitSet = 0;
                bTestHacking = false;
                iThisHackingNG = 0;

                // Starting in CHMS_INITIALISE makes the first Update call run
                // InitializeCircuitMinigame.
                e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_INITIALISE;
                e_introLaunchState = LaunchintroState.LIS_INITIALISE;

                // Explicit construction here is what gives the nested trail buffer its 60 slots;
                // the nested struct would otherwise hold a null array.
                s_SnakeData = new SnakeData();
                s_WallData = new WallData[NUM_MAX_WALLS];

                t_PhoneLaunchTimer = 0;
                i_CircuitGameLaunchState = 0;
                i_CircuitCurrentLevel = 0;
                i_CircuitBitSet = 0;
                i_WinScreenDelay = 0;
                i_CircuitPassedLevelTimer = 0;

                i_DebugOutputBitRange = new int[4];

                f_CurrentAspectRatio = 0f;
                f_AspectRatioModifier = 1.0f;
                f_PCMousePosX = 0f;
                f_PCMousePosY = 0f;
                f_PCMousePosPrevX = 0.5f;
                f_PCMousePosPrevY = 0.5f;
            }
        }

        public int HackCase = 0;
        public int Direction = 0;
        /// <summary>
        /// PhoneAnimation holds the launch state until a caller sets it false, UseHardGames picks
        /// the level run and the final screen, and MakePhoneSound adds a phone sound when a result
        /// screen finishes the run.
        /// </summary>
        public bool PhoneAnimation = false;
        public bool UseHardGames = false;
        public bool MakePhoneSound = false; // make sound once finished to alert use it's OK to use phone
        public int Levels = 1;
        public int LevelComplete = 0;
        /// <summary>
        /// Built with its constructor so the machine starts at CHMS_INITIALISE and every array
        /// exists before the first Update.
        /// </summary>
        public HackingData hackingData = new HackingData();

        //Minigame Bools
        public bool BSC_MinigameSolved = false;
        /// <summary>
        /// Per-attempt flags read and written by the state handlers. ResetCircuitMinigame clears
        /// all of them except BSC_MinigameSolved, BSC_GameRunning and BS_MpHackFailed, which it
        /// leaves as they are.
        /// </summary>
        public bool BSC_MoveHead = false;
        public bool BSC_EntryCollision = false;
        public bool BSC_DisableVerticalTurning = false;
        public bool BSC_ChangeDirection = false;
        public bool BSC_LevelPassed = false;
        public bool BSC_LevelFailed = false;
        public bool BSC_RemoveHead = false;
        public bool BSC_KillScreen = false;
        public bool BSC_DrawSysUnlocked = false;
        public bool BSC_GameRunning = false;
        public bool BSC_PulseEndPortLights = false;
        public bool BSC_PulseUp = false;
        public bool BSC_PlayPassAudio = false;
        public bool BSC_PlayFailAudio = false;
        public bool BSC_DropCoreLights = false;
        public bool BSC_AudioOneshot = false;
        public bool BSC_ScaleformSetup = false;
        public bool BSC_ScaleformReset = false;
        /// <summary>
        /// Read by Update together with BSC_MinigameSolved; while either is true, every Update call
        /// runs cleanup in place of the stored state.
        /// </summary>
        public bool BS_MpHackFailed = false;

        //Scaleform Data
        public int ScaleID = 0;
        /// <summary>
        /// Movie requested in RequestScaleform. ScaleID holds its handle, with 0 meaning no movie,
        /// which DrawFull and both scaleform setups check before they use it.
        /// </summary>
        public string ScaleformName = "HACKING_MESSAGE";

        /// <summary>
        /// useHardGames makes initialise start at level 3 instead of 0, and makes the system-hacked
        /// screen draw the CBFinalScreen sprite and the four lit core lights.
        /// </summary>
        public CircuitBreaker(bool useHardGames = false)
        {
            UseHardGames = useHardGames;
        }

        /// <summary>
        /// Call once per frame from a script tick. The per-frame HUD work runs first in every
        /// state, then the solved or failed override, then exactly one state handler.
        /// </summary>
        public void Update()
        {
            //Update everyframe stuff, true or not
            UpdatePerFrameMinigame();
            //Update main state here.
            if(BSC_MinigameSolved || BS_MpHackFailed)
            {
                // Runs before the switch, so a solved flag set by a result screen on the previous
                // frame sends this frame straight into cleanup, and it keeps doing so as long as
                // either flag stays true.
                hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_CLEANUP;
            }
            // Only one handler runs per frame; a state written by a handler takes effect on the
            // next call, not within this one.
            switch(hackingData.e_CircuitHackingMinigameState)
            {
                case CircuitHackingMinigameState.CHMS_INITIALISE:
                    InitializeCircuitMinigame();
                    break;
                case CircuitHackingMinigameState.CHMS_REQUEST_ASSETS:
                    RequestAssetsMinigame();
                    break;
                // Stays here for as long as a caller keeps PhoneAnimation true. Once it is false,
                // the background sound on i_node and the audio scene start in the same frame and
                // the state moves to running.
                case CircuitHackingMinigameState.CHMS_LAUNCHING:
                    if(!PhoneAnimation)
                    {
                        Audios.PlaySoundFrontend(hackingData.i_node, "Background", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                        Audios.StartAudioScene("DLC_HEISTS_SNAKE_HACKING_SCENE");
                        hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_RUNNING;
                    }
                    break;
                // SnakeControl moves the head and tests goal and walls before DrawHackLevel draws
                // from the new position and tests trail hits; DrawFull then draws the scaleform
                // movie.
                case CircuitHackingMinigameState.CHMS_RUNNING:
                    SnakeControl();
                    DrawHackLevel();
                    DrawFull();
                    break;
                case CircuitHackingMinigameState.CHMS_PASS:
                    PassScreenMinigame();
                    break;
                case CircuitHackingMinigameState.CHMS_FAIL:
                    FailScreenMinigame();
                    break;
                case CircuitHackingMinigameState.CHMS_FINISHED_TUTORIAL:
                    FinishedTutorialMinigame();
                    break;
                case CircuitHackingMinigameState.CHMS_SYSTEM_HACKED:
                    SystemCrackedMinigame();
                    break;
                case CircuitHackingMinigameState.CHMS_CLEANUP:
                    CleanupCircuitMinigame();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Releases the movie through a native that takes a pointer to the handle, so the handle is
        /// copied into a local to get an address. Zeroing ScaleID afterwards makes the guards in
        /// DrawFull and the setups treat the movie as gone.
        /// </summary>
        public unsafe void DeleteScaleform()
        {
            int scaleHandle = ScaleID;
            Function.Call(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, (void*)&scaleHandle);
            ScaleID = 0;
        }

        /// <summary>
        /// Blocks the calling script: it yields with Script.Wait(0) each frame until the movie
        /// reports loaded, so Update does not return from the request-assets state until the load
        /// finishes.
        /// </summary>
        public void RequestScaleform()
        {
            ScaleID = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE_WITH_IGNORE_SUPER_WIDESCREEN, ScaleformName);
            while (!Scaleforms.HasScaleformMovieLoaded(ScaleID))
            {
                Script.Wait(0);
            }
        }

        /// <summary>
        /// Sends the pass message for the current level to the movie's SET_DISPLAY method. The
        /// first number follows the level's place within its run, 1, 2 or 3 for levels 0 to 2 and
        /// again for 3 to 5; the second text line differs between the runs, while the three numbers
        /// and the true flag are the same for all levels.
        /// </summary>
        public void SetupScaleformPass()
        {
            // Skipped when no movie is held or it has not loaded, so calling it before
            // RequestAssetsMinigame or after cleanup does nothing.
            if (ScaleID != 0 && Scaleforms.HasScaleformMovieLoaded(ScaleID))
            {
                Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_DISPLAY");

                // A level outside 0 to 5 matches the default case, so the method call is begun and
                // ended with no parameters.
                switch (hackingData.i_CircuitCurrentLevel)
                {
                    case 0:
                        Scaleforms.ScaleformMovieMethodAddParamInt(1);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT COMPLETE");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Virtual Secure Tunneling Decode System Deployed");
                        Scaleforms.ScaleformMovieMethodAddParamInt(45);
                        Scaleforms.ScaleformMovieMethodAddParamInt(203);
                        Scaleforms.ScaleformMovieMethodAddParamInt(134);
                        Scaleforms.ScaleformMovieMethodAddParamBool(true);
                        break;
                    case 1:
                        Scaleforms.ScaleformMovieMethodAddParamInt(2);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT COMPLETE");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Virtual Secure Tunneling Decode System Deployed");
                        Scaleforms.ScaleformMovieMethodAddParamInt(45);
                        Scaleforms.ScaleformMovieMethodAddParamInt(203);
                        Scaleforms.ScaleformMovieMethodAddParamInt(134);
                        Scaleforms.ScaleformMovieMethodAddParamBool(true);
                        break;
                    case 2:
                        Scaleforms.ScaleformMovieMethodAddParamInt(3);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT COMPLETE");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Virtual Secure Tunneling Decode System Deployed");
                        Scaleforms.ScaleformMovieMethodAddParamInt(45);
                        Scaleforms.ScaleformMovieMethodAddParamInt(203);
                        Scaleforms.ScaleformMovieMethodAddParamInt(134);
                        Scaleforms.ScaleformMovieMethodAddParamBool(true);
                        break;
                    case 3:
                        Scaleforms.ScaleformMovieMethodAddParamInt(1);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT COMPLETE");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Acquired Systems Software Security Tunneling Decryption");
                        Scaleforms.ScaleformMovieMethodAddParamInt(45);
                        Scaleforms.ScaleformMovieMethodAddParamInt(203);
                        Scaleforms.ScaleformMovieMethodAddParamInt(134);
                        Scaleforms.ScaleformMovieMethodAddParamBool(true);
                        break;
                    case 4:
                        Scaleforms.ScaleformMovieMethodAddParamInt(2);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT COMPLETE");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Acquired Systems Software Security Tunneling Decryption");
                        Scaleforms.ScaleformMovieMethodAddParamInt(45);
                        Scaleforms.ScaleformMovieMethodAddParamInt(203);
                        Scaleforms.ScaleformMovieMethodAddParamInt(134);
                        Scaleforms.ScaleformMovieMethodAddParamBool(true);
                        break;
                    case 5:
                        Scaleforms.ScaleformMovieMethodAddParamInt(3);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT COMPLETE");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Acquired Systems Software Security Tunneling Decryption");
                        Scaleforms.ScaleformMovieMethodAddParamInt(45);
                        Scaleforms.ScaleformMovieMethodAddParamInt(203);
                        Scaleforms.ScaleformMovieMethodAddParamInt(134);
                        Scaleforms.ScaleformMovieMethodAddParamBool(true);
                        break;
                    default:
                        break;
                }

                Scaleforms.EndScaleformMovieMethod();
            }
        }

        /// <summary>
        /// Mirrors SetupScaleformPass for the fail message: the first number is 0, 1 or 2 by the
        /// level's place within its run, the second text line differs between the runs, the three
        /// numbers are those the trail is drawn with after a crash, and the flag is false.
        /// </summary>
        public void SetupScaleformFail()
        {
            if (ScaleID != 0 && Scaleforms.HasScaleformMovieLoaded(ScaleID))
            {
                Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_DISPLAY");

                switch (hackingData.i_CircuitCurrentLevel)
                {
                    case 0:
                        Scaleforms.ScaleformMovieMethodAddParamInt(0);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT FAILED");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Recalibrating Circuitry Simulation");
                        Scaleforms.ScaleformMovieMethodAddParamInt(188);
                        Scaleforms.ScaleformMovieMethodAddParamInt(49);
                        Scaleforms.ScaleformMovieMethodAddParamInt(43);
                        Scaleforms.ScaleformMovieMethodAddParamBool(false);
                        break;
                    case 1:
                        Scaleforms.ScaleformMovieMethodAddParamInt(1);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT FAILED");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Recalibrating Circuitry Simulation");
                        Scaleforms.ScaleformMovieMethodAddParamInt(188);
                        Scaleforms.ScaleformMovieMethodAddParamInt(49);
                        Scaleforms.ScaleformMovieMethodAddParamInt(43);
                        Scaleforms.ScaleformMovieMethodAddParamBool(false);
                        break;
                    case 2:
                        Scaleforms.ScaleformMovieMethodAddParamInt(2);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT FAILED");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Recalibrating Circuitry Simulation");
                        Scaleforms.ScaleformMovieMethodAddParamInt(188);
                        Scaleforms.ScaleformMovieMethodAddParamInt(49);
                        Scaleforms.ScaleformMovieMethodAddParamInt(43);
                        Scaleforms.ScaleformMovieMethodAddParamBool(false);
                        break;
                    case 3:
                        Scaleforms.ScaleformMovieMethodAddParamInt(0);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT FAILED");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Security Tunnel Detected");
                        Scaleforms.ScaleformMovieMethodAddParamInt(188);
                        Scaleforms.ScaleformMovieMethodAddParamInt(49);
                        Scaleforms.ScaleformMovieMethodAddParamInt(43);
                        Scaleforms.ScaleformMovieMethodAddParamBool(false);
                        break;
                    case 4:
                        Scaleforms.ScaleformMovieMethodAddParamInt(1);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT FAILED");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Security Tunnel Detected");
                        Scaleforms.ScaleformMovieMethodAddParamInt(188);
                        Scaleforms.ScaleformMovieMethodAddParamInt(49);
                        Scaleforms.ScaleformMovieMethodAddParamInt(43);
                        Scaleforms.ScaleformMovieMethodAddParamBool(false);
                        break;
                    case 5:
                        Scaleforms.ScaleformMovieMethodAddParamInt(2);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT FAILED");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Security Tunnel Detected");
                        Scaleforms.ScaleformMovieMethodAddParamInt(188);
                        Scaleforms.ScaleformMovieMethodAddParamInt(49);
                        Scaleforms.ScaleformMovieMethodAddParamInt(43);
                        Scaleforms.ScaleformMovieMethodAddParamBool(false);
                        break;
                    default:
                        break;
                }

                Scaleforms.EndScaleformMovieMethod();
            }
        }

        /// <summary>
        /// Draws the movie across the whole screen at full white and full alpha on each call. It
        /// shows whatever the last SET_DISPLAY call set, and ResetCircuitMinigame sends -1 between
        /// messages.
        /// </summary>
        public void DrawFull()
        {
            if (ScaleID != 0 && Scaleforms.HasScaleformMovieLoaded(ScaleID))
            {
                Scaleforms.DrawScaleformMovieFullscreen(ScaleID, 255, 255, 255, 255, 0);
            }
        }

        /// <summary>
        /// Runs every frame in every state from Update. The two alternative-layout calls and the
        /// draw-behind-pause setting apply always; HUD hiding and the draw order apply only while
        /// the pause menu is closed and the state is CHMS_RUNNING or later in declaration order,
        /// which takes in pass, fail, tutorial, hacked and cleanup.
        /// </summary>
        public void UpdatePerFrameMinigame()
        {
            Pads.AllowAlternativeScriptControlsLayout(0);
            Pads.AllowAlternativeScriptControlsLayout(2);
            Graphics.SetScriptGfxDrawBehindPauseMenu(false);
            if (!HudHandler.IsPauseMenuActive())
            {
                // CHMS_INITIALISE, CHMS_REQUEST_ASSETS and CHMS_LAUNCHING fail this test, so the
                // HUD stays visible while assets load and the launch waits.
                if(hackingData.e_CircuitHackingMinigameState > CircuitHackingMinigameState.CHMS_LAUNCHING)
                {
                    HudHandler.HideHudAndRadarThisFrame();
                    Graphics.SetScriptGfxDrawOrder(GFX_ORDER_BEFORE_HUD);
                }
            }
        }

        /// <summary>
        /// Prepares a new run and moves to CHMS_REQUEST_ASSETS. The aspect ratio is read before
        /// GenerateLevelData because each level's vertical speed is computed from it; done the
        /// other way round, f_SpeedY would use the previous or zero ratio. Two sound ids are taken,
        /// i_node for the background and i_hacking_sound for the trail, and cleanup releases both.
        /// </summary>
        public void InitializeCircuitMinigame()
        {
            // Only the integer bitset is cleared; of the BSC_ flags, just the two below are
            // touched here, so other flags from an earlier run stay until ResetCircuitMinigame
            // clears them.
            hackingData.i_CircuitBitSet = 0;
            if(!BSC_GameRunning)
            {
                BSC_GameRunning = true;
            }

            //Get Aspect ratio
            hackingData.f_CurrentAspectRatio = GET_CUSTOM_SCREEN_ASPECT_RATIO(hackingData);

            //Request sounds
            hackingData.i_node = Audios.GetSoundId();
            // Both ids are kept for the whole run; the background plays on i_node from launch and
            // the trail sound on this id from each start press.
            hackingData.i_hacking_sound = Audios.GetSoundId();
            hackingData.e_introLaunchState = LaunchintroState.LIS_INITIALISE;

            // 4096 is the packing grid. A coordinate becomes floor(v * 4095), and x is multiplied
            // by 4096 before y is added. Example: (0.174, 0.739) packs to 712 * 4096 + 3026 =
            // 2919378. The largest packed value, 2^24 - 1, is still exact in a float.
            hackingData.s_SnakeData.i_CompressPrecisionValue = 4096;
            // Drops any movie handle left from an earlier run; RequestAssetsMinigame requests a
            // new one in the next state.
            DeleteScaleform();
            if(BSC_DisableVerticalTurning)
            {
                BSC_DisableVerticalTurning = false;
            }

            // Cleanup clears this same slot, and clears help text only while this block is still
            // loaded.
            HudHandler.RequestAdditionalText("HACK", MINIGAME_TEXT_SLOT);

            // Hard games play levels 3 to 5 and end on the system-hacked screen; otherwise levels
            // 0 to 2 are played and passing level 2 leads to the tutorial-finished screen.
            if (UseHardGames)
            {
                hackingData.i_CircuitCurrentLevel = 3;
            }
            else
            {
                hackingData.i_CircuitCurrentLevel = 0;
            }

            // Loads the first level's layout and places the head at its start, using the aspect
            // ratio read above.
            GenerateLevelData();

            // Moving on in the same call means initialise runs exactly once per run unless a
            // caller sets the state back to CHMS_INITIALISE.
            hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_REQUEST_ASSETS;
        }

        /// <summary>
        /// Loads the layout for i_CircuitCurrentLevel: start point, which also becomes the head
        /// centre, start and current direction, speeds, end-port rectangle and all 40 wall slots.
        /// Slots 0 to 3 are the same outer boundary in every level and slot 4 sits on the start
        /// point, which SnakeControl uses to hold off wall tests until the head has left it. A
        /// level outside 0 to 5 changes nothing.
        /// </summary>
        public void GenerateLevelData()
        {
            switch (hackingData.i_CircuitCurrentLevel)
            {
                case 0:
                    hackingData.s_SnakeData.f_StartX = 0.174f;
                    hackingData.s_SnakeData.f_StartY = 0.739f;

                    hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_StartX;
                    hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_StartY;

                    hackingData.s_SnakeData.i_StartDirection = 3;
                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_StartDirection;

                    hackingData.s_SnakeData.f_SpeedX = 0.088f;
                    // On a 16:9 screen, 0.088 * 1.7778 gives 0.1564, the vertical speed that
                    // covers the same pixels per step as 0.088 does horizontally.
                    hackingData.s_SnakeData.f_SpeedY = hackingData.s_SnakeData.f_SpeedX * hackingData.f_CurrentAspectRatio;

                    // End-port target for the goal test. DrawHackLevel draws the port sprite from
                    // its own separate coordinates, so moving the target here does not move the
                    // drawn port.
                    hackingData.s_SnakeData.f_EndX = 0.83f;
                    hackingData.s_SnakeData.f_EndY = 0.232f;
                    hackingData.s_SnakeData.f_EndWidth = 0.026f;
                    hackingData.s_SnakeData.f_EndHeight = 0.07f;

                    //Boundaries
                    hackingData.s_WallData[0].f_CenterX = 0.1573f;
                    hackingData.s_WallData[0].f_CenterY = 0.5f;
                    hackingData.s_WallData[0].f_Width = 0.007f;
                    hackingData.s_WallData[0].f_Height = 0.696f;

                    // Wall 0 spans x 0.1538 to 0.1608 and wall 1 spans 0.8388 to 0.8458; walls 2
                    // and 3, each 0.01 high, span between them at y 0.143 to 0.153 and 0.848 to
                    // 0.858, which encloses the playfield.
                    hackingData.s_WallData[1].f_CenterX = 0.8423f;
                    hackingData.s_WallData[1].f_CenterY = 0.5f;
                    hackingData.s_WallData[1].f_Width = 0.007f;
                    hackingData.s_WallData[1].f_Height = 0.696f;

                    hackingData.s_WallData[2].f_CenterX = 0.5003f;
                    hackingData.s_WallData[2].f_CenterY = 0.148f;
                    hackingData.s_WallData[2].f_Width = 0.6905f;
                    hackingData.s_WallData[2].f_Height = 0.01f;

                    hackingData.s_WallData[3].f_CenterX = 0.5005f;
                    hackingData.s_WallData[3].f_CenterY = 0.853f;
                    hackingData.s_WallData[3].f_Width = 0.691f;
                    hackingData.s_WallData[3].f_Height = 0.01f;

                    //Walls
                    hackingData.s_WallData[4].f_CenterX = 0.171f;
                    // Start-gate block centred near the start point. The head begins inside it,
                    // and SnakeControl skips all wall tests until the head no longer overlaps this
                    // block.
                    hackingData.s_WallData[4].f_CenterY = 0.739f;
                    hackingData.s_WallData[4].f_Width = 0.027f;
                    hackingData.s_WallData[4].f_Height = 0.078f;

                    hackingData.s_WallData[5].f_CenterX = 0.2438f;
                    hackingData.s_WallData[5].f_CenterY = 0.3675f;
                    hackingData.s_WallData[5].f_Width = 0.123f;
                    hackingData.s_WallData[5].f_Height = 0.4285f;

                    hackingData.s_WallData[6].f_CenterX = 0.3511f;
                    hackingData.s_WallData[6].f_CenterY = 0.3157f;
                    hackingData.s_WallData[6].f_Width = 0.059f;
                    hackingData.s_WallData[6].f_Height = 0.32f;

                    hackingData.s_WallData[7].f_CenterX = 0.4125f;
                    hackingData.s_WallData[7].f_CenterY = 0.2648f;
                    hackingData.s_WallData[7].f_Width = 0.0308f;
                    hackingData.s_WallData[7].f_Height = 0.2235f;

                    hackingData.s_WallData[8].f_CenterX = 0.4607f;
                    hackingData.s_WallData[8].f_CenterY = 0.2645f;
                    hackingData.s_WallData[8].f_Width = 0.0316f;
                    hackingData.s_WallData[8].f_Height = 0.224f;

                    hackingData.s_WallData[9].f_CenterX = 0.5079f;
                    hackingData.s_WallData[9].f_CenterY = 0.2645f;
                    hackingData.s_WallData[9].f_Width = 0.03f;
                    hackingData.s_WallData[9].f_Height = 0.224f;

                    hackingData.s_WallData[10].f_CenterX = 0.5611f;
                    hackingData.s_WallData[10].f_CenterY = 0.2294f;
                    hackingData.s_WallData[10].f_Width = 0.0443f;
                    hackingData.s_WallData[10].f_Height = 0.152f;

                    hackingData.s_WallData[11].f_CenterX = 0.621f;
                    hackingData.s_WallData[11].f_CenterY = 0.2294f;
                    hackingData.s_WallData[11].f_Width = 0.0443f;
                    hackingData.s_WallData[11].f_Height = 0.152f;

                    hackingData.s_WallData[12].f_CenterX = 0.6947f;
                    hackingData.s_WallData[12].f_CenterY = 0.2031f;
                    hackingData.s_WallData[12].f_Width = 0.067f;
                    hackingData.s_WallData[12].f_Height = 0.1f;

                    hackingData.s_WallData[13].f_CenterX = 0.3678f;
                    hackingData.s_WallData[13].f_CenterY = 0.775f;
                    hackingData.s_WallData[13].f_Width = 0.128f;
                    hackingData.s_WallData[13].f_Height = 0.148f;

                    hackingData.s_WallData[14].f_CenterX = 0.5102f;
                    hackingData.s_WallData[14].f_CenterY = 0.6458f;
                    hackingData.s_WallData[14].f_Width = 0.1162f;
                    hackingData.s_WallData[14].f_Height = 0.418f;

                    hackingData.s_WallData[15].f_CenterX = 0.6453f;
                    hackingData.s_WallData[15].f_CenterY = 0.663f;
                    hackingData.s_WallData[15].f_Width = 0.1151f;
                    hackingData.s_WallData[15].f_Height = 0.37f;

                    hackingData.s_WallData[16].f_CenterX = 0.779f;
                    hackingData.s_WallData[16].f_CenterY = 0.663f;
                    hackingData.s_WallData[16].f_Width = 0.114f;
                    hackingData.s_WallData[16].f_Height = 0.37f;

                    hackingData.s_WallData[17].f_CenterX = 0.3711f;
                    hackingData.s_WallData[17].f_CenterY = 0.5917f;
                    hackingData.s_WallData[17].f_Width = 0.0532f;
                    hackingData.s_WallData[17].f_Height = 0.092f;

                    hackingData.s_WallData[18].f_CenterX = 0.713f;
                    hackingData.s_WallData[18].f_CenterY = 0.413f;
                    hackingData.s_WallData[18].f_Width = 0.255f;
                    hackingData.s_WallData[18].f_Height = 0.07f;

                    hackingData.s_WallData[19].f_CenterX = 0.7648f;
                    hackingData.s_WallData[19].f_CenterY = 0.3458f;
                    hackingData.s_WallData[19].f_Width = 0.1432f;
                    hackingData.s_WallData[19].f_Height = 0.066f;

                    // Slots 20 to 39 are not used by level 0 and are zeroed so rectangles left
                    // from a previously loaded level cannot stay as invisible walls.
                    hackingData.s_WallData[20].f_CenterX = 0f;
                    hackingData.s_WallData[20].f_CenterY = 0f;
                    hackingData.s_WallData[20].f_Width = 0f;
                    hackingData.s_WallData[20].f_Height = 0f;

                    hackingData.s_WallData[21].f_CenterX = 0f;
                    hackingData.s_WallData[21].f_CenterY = 0f;
                    hackingData.s_WallData[21].f_Width = 0f;
                    hackingData.s_WallData[21].f_Height = 0f;

                    hackingData.s_WallData[22].f_CenterX = 0f;
                    hackingData.s_WallData[22].f_CenterY = 0f;
                    hackingData.s_WallData[22].f_Width = 0f;
                    hackingData.s_WallData[22].f_Height = 0f;

                    hackingData.s_WallData[23].f_CenterX = 0f;
                    hackingData.s_WallData[23].f_CenterY = 0f;
                    hackingData.s_WallData[23].f_Width = 0f;
                    hackingData.s_WallData[23].f_Height = 0f;

                    hackingData.s_WallData[24].f_CenterX = 0f;
                    hackingData.s_WallData[24].f_CenterY = 0f;
                    hackingData.s_WallData[24].f_Width = 0f;
                    hackingData.s_WallData[24].f_Height = 0f;

                    hackingData.s_WallData[25].f_CenterX = 0f;
                    hackingData.s_WallData[25].f_CenterY = 0f;
                    hackingData.s_WallData[25].f_Width = 0f;
                    hackingData.s_WallData[25].f_Height = 0f;

                    hackingData.s_WallData[26].f_CenterX = 0f;
                    hackingData.s_WallData[26].f_CenterY = 0f;
                    hackingData.s_WallData[26].f_Width = 0f;
                    hackingData.s_WallData[26].f_Height = 0f;

                    hackingData.s_WallData[27].f_CenterX = 0f;
                    hackingData.s_WallData[27].f_CenterY = 0f;
                    hackingData.s_WallData[27].f_Width = 0f;
                    hackingData.s_WallData[27].f_Height = 0f;

                    hackingData.s_WallData[28].f_CenterX = 0f;
                    hackingData.s_WallData[28].f_CenterY = 0f;
                    hackingData.s_WallData[28].f_Width = 0f;
                    hackingData.s_WallData[28].f_Height = 0f;

                    hackingData.s_WallData[29].f_CenterX = 0f;
                    hackingData.s_WallData[29].f_CenterY = 0f;
                    hackingData.s_WallData[29].f_Width = 0f;
                    hackingData.s_WallData[29].f_Height = 0f;

                    hackingData.s_WallData[30].f_CenterX = 0f;
                    hackingData.s_WallData[30].f_CenterY = 0f;
                    hackingData.s_WallData[30].f_Width = 0f;
                    hackingData.s_WallData[30].f_Height = 0f;

                    hackingData.s_WallData[31].f_CenterX = 0f;
                    hackingData.s_WallData[31].f_CenterY = 0f;
                    hackingData.s_WallData[31].f_Width = 0f;
                    hackingData.s_WallData[31].f_Height = 0f;

                    hackingData.s_WallData[32].f_CenterX = 0f;
                    hackingData.s_WallData[32].f_CenterY = 0f;
                    hackingData.s_WallData[32].f_Width = 0f;
                    hackingData.s_WallData[32].f_Height = 0f;

                    hackingData.s_WallData[33].f_CenterX = 0f;
                    hackingData.s_WallData[33].f_CenterY = 0f;
                    hackingData.s_WallData[33].f_Width = 0f;
                    hackingData.s_WallData[33].f_Height = 0f;

                    hackingData.s_WallData[34].f_CenterX = 0f;
                    hackingData.s_WallData[34].f_CenterY = 0f;
                    hackingData.s_WallData[34].f_Width = 0f;
                    hackingData.s_WallData[34].f_Height = 0f;

                    hackingData.s_WallData[35].f_CenterX = 0f;
                    hackingData.s_WallData[35].f_CenterY = 0f;
                    hackingData.s_WallData[35].f_Width = 0f;
                    hackingData.s_WallData[35].f_Height = 0f;

                    hackingData.s_WallData[36].f_CenterX = 0f;
                    hackingData.s_WallData[36].f_CenterY = 0f;
                    hackingData.s_WallData[36].f_Width = 0f;
                    hackingData.s_WallData[36].f_Height = 0f;

                    hackingData.s_WallData[37].f_CenterX = 0f;
                    hackingData.s_WallData[37].f_CenterY = 0f;
                    hackingData.s_WallData[37].f_Width = 0f;
                    hackingData.s_WallData[37].f_Height = 0f;

                    hackingData.s_WallData[38].f_CenterX = 0f;
                    hackingData.s_WallData[38].f_CenterY = 0f;
                    hackingData.s_WallData[38].f_Width = 0f;
                    hackingData.s_WallData[38].f_Height = 0f;

                    hackingData.s_WallData[39].f_CenterX = 0f;
                    hackingData.s_WallData[39].f_CenterY = 0f;
                    hackingData.s_WallData[39].f_Width = 0f;
                    hackingData.s_WallData[39].f_Height = 0f;

                    break;
                // Same start point and speeds as level 0 with the end port moved down to y 0.301;
                // obstacles fill slots 5 to 18.
                case 1:
                    hackingData.s_SnakeData.f_StartX = 0.174f;
                    hackingData.s_SnakeData.f_StartY = 0.739f;

                    hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_StartX;
                    hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_StartY;

                    hackingData.s_SnakeData.i_StartDirection = 3;
                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_StartDirection;

                    hackingData.s_SnakeData.f_SpeedX = 0.088f;
                    hackingData.s_SnakeData.f_SpeedY = hackingData.s_SnakeData.f_SpeedX * hackingData.f_CurrentAspectRatio;

                    hackingData.s_SnakeData.f_EndX = 0.83f;
                    hackingData.s_SnakeData.f_EndY = 0.301f;
                    hackingData.s_SnakeData.f_EndWidth = 0.026f;
                    hackingData.s_SnakeData.f_EndHeight = 0.07f;

                    //Boundaries
                    hackingData.s_WallData[0].f_CenterX = 0.1573f;
                    hackingData.s_WallData[0].f_CenterY = 0.5f;
                    hackingData.s_WallData[0].f_Width = 0.007f;
                    hackingData.s_WallData[0].f_Height = 0.696f;

                    hackingData.s_WallData[1].f_CenterX = 0.8423f;
                    hackingData.s_WallData[1].f_CenterY = 0.5f;
                    hackingData.s_WallData[1].f_Width = 0.007f;
                    hackingData.s_WallData[1].f_Height = 0.696f;

                    hackingData.s_WallData[2].f_CenterX = 0.5003f;
                    hackingData.s_WallData[2].f_CenterY = 0.148f;
                    hackingData.s_WallData[2].f_Width = 0.6905f;
                    hackingData.s_WallData[2].f_Height = 0.01f;

                    hackingData.s_WallData[3].f_CenterX = 0.5005f;
                    hackingData.s_WallData[3].f_CenterY = 0.853f;
                    hackingData.s_WallData[3].f_Width = 0.691f;
                    hackingData.s_WallData[3].f_Height = 0.01f;

                    //Walls
                    hackingData.s_WallData[4].f_CenterX = 0.171f;
                    hackingData.s_WallData[4].f_CenterY = 0.739f;
                    hackingData.s_WallData[4].f_Width = 0.027f;
                    hackingData.s_WallData[4].f_Height = 0.078f;

                    hackingData.s_WallData[5].f_CenterX = 0.2034f;
                    hackingData.s_WallData[5].f_CenterY = 0.3984f;
                    hackingData.s_WallData[5].f_Width = 0.089f;
                    hackingData.s_WallData[5].f_Height = 0.488f;

                    hackingData.s_WallData[6].f_CenterX = 0.3278f;
                    hackingData.s_WallData[6].f_CenterY = 0.2125f;
                    hackingData.s_WallData[6].f_Width = 0.172f;
                    hackingData.s_WallData[6].f_Height = 0.113f;

                    hackingData.s_WallData[7].f_CenterX = 0.3763f;
                    hackingData.s_WallData[7].f_CenterY = 0.638f;
                    hackingData.s_WallData[7].f_Width = 0.124f;
                    hackingData.s_WallData[7].f_Height = 0.4367f;

                    hackingData.s_WallData[8].f_CenterX = 0.486f;
                    hackingData.s_WallData[8].f_CenterY = 0.5433f;
                    hackingData.s_WallData[8].f_Width = 0.0526f;
                    hackingData.s_WallData[8].f_Height = 0.61f;

                    hackingData.s_WallData[9].f_CenterX = 0.6212f;
                    hackingData.s_WallData[9].f_CenterY = 0.351f;
                    hackingData.s_WallData[9].f_Width = 0.1257f;
                    hackingData.s_WallData[9].f_Height = 0.3996f;

                    hackingData.s_WallData[10].f_CenterX = 0.7034f;
                    hackingData.s_WallData[10].f_CenterY = 0.3048f;
                    hackingData.s_WallData[10].f_Width = 0.04f;
                    hackingData.s_WallData[10].f_Height = 0.301f;

                    hackingData.s_WallData[11].f_CenterX = 0.7397f;
                    hackingData.s_WallData[11].f_CenterY = 0.2289f;
                    hackingData.s_WallData[11].f_Width = 0.033f;
                    hackingData.s_WallData[11].f_Height = 0.149f;

                    hackingData.s_WallData[12].f_CenterX = 0.6249f;
                    hackingData.s_WallData[12].f_CenterY = 0.7105f;
                    hackingData.s_WallData[12].f_Width = 0.1412f;
                    hackingData.s_WallData[12].f_Height = 0.1499f;

                    hackingData.s_WallData[13].f_CenterX = 0.79f;
                    hackingData.s_WallData[13].f_CenterY = 0.801f;
                    hackingData.s_WallData[13].f_Width = 0.0955f;
                    hackingData.s_WallData[13].f_Height = 0.1032f;

                    hackingData.s_WallData[14].f_CenterX = 0.7704f;
                    hackingData.s_WallData[14].f_CenterY = 0.5977f;
                    hackingData.s_WallData[14].f_Width = 0.0564f;
                    hackingData.s_WallData[14].f_Height = 0.163f;

                    hackingData.s_WallData[15].f_CenterX = 0.8086f;
                    hackingData.s_WallData[15].f_CenterY = 0.4081f;
                    hackingData.s_WallData[15].f_Width = 0.0593f;
                    hackingData.s_WallData[15].f_Height = 0.0931f;

                    hackingData.s_WallData[16].f_CenterX = 0.3295f;
                    hackingData.s_WallData[16].f_CenterY = 0.391f;
                    hackingData.s_WallData[16].f_Width = 0.0304f;
                    hackingData.s_WallData[16].f_Height = 0.0642f;

                    hackingData.s_WallData[17].f_CenterX = 0.3961f;
                    hackingData.s_WallData[17].f_CenterY = 0.3097f;
                    hackingData.s_WallData[17].f_Width = 0.0346f;
                    hackingData.s_WallData[17].f_Height = 0.0785f;

                    hackingData.s_WallData[18].f_CenterX = 0.5495f;
                    hackingData.s_WallData[18].f_CenterY = 0.5064f;
                    hackingData.s_WallData[18].f_Width = 0.015f;
                    hackingData.s_WallData[18].f_Height = 0.09f;

                    // Zeroed from slot 19 on, for the same reason as in level 0.
                    hackingData.s_WallData[19].f_CenterX = 0f;
                    hackingData.s_WallData[19].f_CenterY = 0f;
                    hackingData.s_WallData[19].f_Width = 0f;
                    hackingData.s_WallData[19].f_Height = 0f;

                    hackingData.s_WallData[20].f_CenterX = 0f;
                    hackingData.s_WallData[20].f_CenterY = 0f;
                    hackingData.s_WallData[20].f_Width = 0f;
                    hackingData.s_WallData[20].f_Height = 0f;

                    hackingData.s_WallData[21].f_CenterX = 0f;
                    hackingData.s_WallData[21].f_CenterY = 0f;
                    hackingData.s_WallData[21].f_Width = 0f;
                    hackingData.s_WallData[21].f_Height = 0f;

                    hackingData.s_WallData[22].f_CenterX = 0f;
                    hackingData.s_WallData[22].f_CenterY = 0f;
                    hackingData.s_WallData[22].f_Width = 0f;
                    hackingData.s_WallData[22].f_Height = 0f;

                    hackingData.s_WallData[23].f_CenterX = 0f;
                    hackingData.s_WallData[23].f_CenterY = 0f;
                    hackingData.s_WallData[23].f_Width = 0f;
                    hackingData.s_WallData[23].f_Height = 0f;

                    hackingData.s_WallData[24].f_CenterX = 0f;
                    hackingData.s_WallData[24].f_CenterY = 0f;
                    hackingData.s_WallData[24].f_Width = 0f;
                    hackingData.s_WallData[24].f_Height = 0f;

                    hackingData.s_WallData[25].f_CenterX = 0f;
                    hackingData.s_WallData[25].f_CenterY = 0f;
                    hackingData.s_WallData[25].f_Width = 0f;
                    hackingData.s_WallData[25].f_Height = 0f;

                    hackingData.s_WallData[26].f_CenterX = 0f;
                    hackingData.s_WallData[26].f_CenterY = 0f;
                    hackingData.s_WallData[26].f_Width = 0f;
                    hackingData.s_WallData[26].f_Height = 0f;

                    hackingData.s_WallData[27].f_CenterX = 0f;
                    hackingData.s_WallData[27].f_CenterY = 0f;
                    hackingData.s_WallData[27].f_Width = 0f;
                    hackingData.s_WallData[27].f_Height = 0f;

                    hackingData.s_WallData[28].f_CenterX = 0f;
                    hackingData.s_WallData[28].f_CenterY = 0f;
                    hackingData.s_WallData[28].f_Width = 0f;
                    hackingData.s_WallData[28].f_Height = 0f;

                    hackingData.s_WallData[29].f_CenterX = 0f;
                    hackingData.s_WallData[29].f_CenterY = 0f;
                    hackingData.s_WallData[29].f_Width = 0f;
                    hackingData.s_WallData[29].f_Height = 0f;

                    hackingData.s_WallData[30].f_CenterX = 0f;
                    hackingData.s_WallData[30].f_CenterY = 0f;
                    hackingData.s_WallData[30].f_Width = 0f;
                    hackingData.s_WallData[30].f_Height = 0f;

                    hackingData.s_WallData[31].f_CenterX = 0f;
                    hackingData.s_WallData[31].f_CenterY = 0f;
                    hackingData.s_WallData[31].f_Width = 0f;
                    hackingData.s_WallData[31].f_Height = 0f;

                    hackingData.s_WallData[32].f_CenterX = 0f;
                    hackingData.s_WallData[32].f_CenterY = 0f;
                    hackingData.s_WallData[32].f_Width = 0f;
                    hackingData.s_WallData[32].f_Height = 0f;

                    hackingData.s_WallData[33].f_CenterX = 0f;
                    hackingData.s_WallData[33].f_CenterY = 0f;
                    hackingData.s_WallData[33].f_Width = 0f;
                    hackingData.s_WallData[33].f_Height = 0f;

                    hackingData.s_WallData[34].f_CenterX = 0f;
                    hackingData.s_WallData[34].f_CenterY = 0f;
                    hackingData.s_WallData[34].f_Width = 0f;
                    hackingData.s_WallData[34].f_Height = 0f;

                    hackingData.s_WallData[35].f_CenterX = 0f;
                    hackingData.s_WallData[35].f_CenterY = 0f;
                    hackingData.s_WallData[35].f_Width = 0f;
                    hackingData.s_WallData[35].f_Height = 0f;

                    hackingData.s_WallData[36].f_CenterX = 0f;
                    hackingData.s_WallData[36].f_CenterY = 0f;
                    hackingData.s_WallData[36].f_Width = 0f;
                    hackingData.s_WallData[36].f_Height = 0f;

                    hackingData.s_WallData[37].f_CenterX = 0f;
                    hackingData.s_WallData[37].f_CenterY = 0f;
                    hackingData.s_WallData[37].f_Width = 0f;
                    hackingData.s_WallData[37].f_Height = 0f;

                    hackingData.s_WallData[38].f_CenterX = 0f;
                    hackingData.s_WallData[38].f_CenterY = 0f;
                    hackingData.s_WallData[38].f_Width = 0f;
                    hackingData.s_WallData[38].f_Height = 0f;

                    hackingData.s_WallData[39].f_CenterX = 0f;
                    hackingData.s_WallData[39].f_CenterY = 0f;
                    hackingData.s_WallData[39].f_Width = 0f;
                    hackingData.s_WallData[39].f_Height = 0f;

                    break;
                // Start and gate move down to y 0.772, and the end port sits on the left side at x
                // 0.171 instead of the right.
                case 2:
                    hackingData.s_SnakeData.f_StartX = 0.175f;
                    hackingData.s_SnakeData.f_StartY = 0.772f;

                    hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_StartX;
                    hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_StartY;

                    hackingData.s_SnakeData.i_StartDirection = 3;
                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_StartDirection;

                    hackingData.s_SnakeData.f_SpeedX = 0.088f;
                    hackingData.s_SnakeData.f_SpeedY = hackingData.s_SnakeData.f_SpeedX * hackingData.f_CurrentAspectRatio;

                    hackingData.s_SnakeData.f_EndX = 0.171f;
                    hackingData.s_SnakeData.f_EndY = 0.23f;
                    hackingData.s_SnakeData.f_EndWidth = 0.026f;
                    hackingData.s_SnakeData.f_EndHeight = 0.07f;

                    //Boundaries
                    hackingData.s_WallData[0].f_CenterX = 0.1573f;
                    hackingData.s_WallData[0].f_CenterY = 0.5f;
                    hackingData.s_WallData[0].f_Width = 0.007f;
                    hackingData.s_WallData[0].f_Height = 0.696f;

                    hackingData.s_WallData[1].f_CenterX = 0.8423f;
                    hackingData.s_WallData[1].f_CenterY = 0.5f;
                    hackingData.s_WallData[1].f_Width = 0.007f;
                    hackingData.s_WallData[1].f_Height = 0.696f;

                    hackingData.s_WallData[2].f_CenterX = 0.5003f;
                    hackingData.s_WallData[2].f_CenterY = 0.148f;
                    hackingData.s_WallData[2].f_Width = 0.6905f;
                    hackingData.s_WallData[2].f_Height = 0.01f;

                    hackingData.s_WallData[3].f_CenterX = 0.5005f;
                    hackingData.s_WallData[3].f_CenterY = 0.853f;
                    hackingData.s_WallData[3].f_Width = 0.691f;
                    hackingData.s_WallData[3].f_Height = 0.01f;

                    //Walls
                    hackingData.s_WallData[4].f_CenterX = 0.171f;
                    hackingData.s_WallData[4].f_CenterY = 0.772f;
                    hackingData.s_WallData[4].f_Width = 0.028f;
                    hackingData.s_WallData[4].f_Height = 0.079f;

                    hackingData.s_WallData[5].f_CenterX = 0.2405f;
                    hackingData.s_WallData[5].f_CenterY = 0.5073f;
                    hackingData.s_WallData[5].f_Width = 0.1739f;
                    hackingData.s_WallData[5].f_Height = 0.4143f;

                    hackingData.s_WallData[6].f_CenterX = 0.401f;
                    hackingData.s_WallData[6].f_CenterY = 0.7611f;
                    hackingData.s_WallData[6].f_Width = 0.0698f;
                    hackingData.s_WallData[6].f_Height = 0.1734f;

                    hackingData.s_WallData[7].f_CenterX = 0.4172f;
                    hackingData.s_WallData[7].f_CenterY = 0.4899f;
                    hackingData.s_WallData[7].f_Width = 0.2f;
                    hackingData.s_WallData[7].f_Height = 0.1679f;

                    hackingData.s_WallData[8].f_CenterX = 0.537f;
                    hackingData.s_WallData[8].f_CenterY = 0.3792f;
                    hackingData.s_WallData[8].f_Width = 0.0701f;
                    hackingData.s_WallData[8].f_Height = 0.262f;

                    hackingData.s_WallData[9].f_CenterX = 0.5992f;
                    hackingData.s_WallData[9].f_CenterY = 0.519f;
                    hackingData.s_WallData[9].f_Width = 0.0994f;
                    hackingData.s_WallData[9].f_Height = 0.0891f;

                    hackingData.s_WallData[10].f_CenterX = 0.7266f;
                    hackingData.s_WallData[10].f_CenterY = 0.7504f;
                    hackingData.s_WallData[10].f_Width = 0.227f;
                    hackingData.s_WallData[10].f_Height = 0.2018f;

                    hackingData.s_WallData[11].f_CenterX = 0.7684f;
                    hackingData.s_WallData[11].f_CenterY = 0.495f;
                    hackingData.s_WallData[11].f_Width = 0.141f;
                    hackingData.s_WallData[11].f_Height = 0.1301f;

                    hackingData.s_WallData[12].f_CenterX = 0.7276f;
                    hackingData.s_WallData[12].f_CenterY = 0.2681f;
                    hackingData.s_WallData[12].f_Width = 0.225f;
                    hackingData.s_WallData[12].f_Height = 0.23f;

                    hackingData.s_WallData[13].f_CenterX = 0.4103f;
                    hackingData.s_WallData[13].f_CenterY = 0.246f;
                    hackingData.s_WallData[13].f_Width = 0.0704f;
                    hackingData.s_WallData[13].f_Height = 0.1924f;

                    hackingData.s_WallData[14].f_CenterX = 0.3368f;
                    hackingData.s_WallData[14].f_CenterY = 0.1981f;
                    hackingData.s_WallData[14].f_Width = 0.0743f;
                    hackingData.s_WallData[14].f_Height = 0.0938f;

                    hackingData.s_WallData[15].f_CenterX = 0.5345f;
                    hackingData.s_WallData[15].f_CenterY = 0.6472f;
                    hackingData.s_WallData[15].f_Width = 0.0653f;
                    hackingData.s_WallData[15].f_Height = 0.2456f;

                    hackingData.s_WallData[16].f_CenterX = 0.4531f;
                    hackingData.s_WallData[16].f_CenterY = 0.2952f;
                    hackingData.s_WallData[16].f_Width = 0.0225f;
                    hackingData.s_WallData[16].f_Height = 0.0954f;

                    // Zeroed from slot 17 on, for the same reason as in level 0.
                    hackingData.s_WallData[17].f_CenterX = 0f;
                    hackingData.s_WallData[17].f_CenterY = 0f;
                    hackingData.s_WallData[17].f_Width = 0f;
                    hackingData.s_WallData[17].f_Height = 0f;

                    hackingData.s_WallData[18].f_CenterX = 0f;
                    hackingData.s_WallData[18].f_CenterY = 0f;
                    hackingData.s_WallData[18].f_Width = 0f;
                    hackingData.s_WallData[18].f_Height = 0f;

                    hackingData.s_WallData[19].f_CenterX = 0f;
                    hackingData.s_WallData[19].f_CenterY = 0f;
                    hackingData.s_WallData[19].f_Width = 0f;
                    hackingData.s_WallData[19].f_Height = 0f;

                    hackingData.s_WallData[20].f_CenterX = 0f;
                    hackingData.s_WallData[20].f_CenterY = 0f;
                    hackingData.s_WallData[20].f_Width = 0f;
                    hackingData.s_WallData[20].f_Height = 0f;

                    hackingData.s_WallData[21].f_CenterX = 0f;
                    hackingData.s_WallData[21].f_CenterY = 0f;
                    hackingData.s_WallData[21].f_Width = 0f;
                    hackingData.s_WallData[21].f_Height = 0f;

                    hackingData.s_WallData[22].f_CenterX = 0f;
                    hackingData.s_WallData[22].f_CenterY = 0f;
                    hackingData.s_WallData[22].f_Width = 0f;
                    hackingData.s_WallData[22].f_Height = 0f;

                    hackingData.s_WallData[23].f_CenterX = 0f;
                    hackingData.s_WallData[23].f_CenterY = 0f;
                    hackingData.s_WallData[23].f_Width = 0f;
                    hackingData.s_WallData[23].f_Height = 0f;

                    hackingData.s_WallData[24].f_CenterX = 0f;
                    hackingData.s_WallData[24].f_CenterY = 0f;
                    hackingData.s_WallData[24].f_Width = 0f;
                    hackingData.s_WallData[24].f_Height = 0f;

                    hackingData.s_WallData[25].f_CenterX = 0f;
                    hackingData.s_WallData[25].f_CenterY = 0f;
                    hackingData.s_WallData[25].f_Width = 0f;
                    hackingData.s_WallData[25].f_Height = 0f;

                    hackingData.s_WallData[26].f_CenterX = 0f;
                    hackingData.s_WallData[26].f_CenterY = 0f;
                    hackingData.s_WallData[26].f_Width = 0f;
                    hackingData.s_WallData[26].f_Height = 0f;

                    hackingData.s_WallData[27].f_CenterX = 0f;
                    hackingData.s_WallData[27].f_CenterY = 0f;
                    hackingData.s_WallData[27].f_Width = 0f;
                    hackingData.s_WallData[27].f_Height = 0f;

                    hackingData.s_WallData[28].f_CenterX = 0f;
                    hackingData.s_WallData[28].f_CenterY = 0f;
                    hackingData.s_WallData[28].f_Width = 0f;
                    hackingData.s_WallData[28].f_Height = 0f;

                    hackingData.s_WallData[29].f_CenterX = 0f;
                    hackingData.s_WallData[29].f_CenterY = 0f;
                    hackingData.s_WallData[29].f_Width = 0f;
                    hackingData.s_WallData[29].f_Height = 0f;

                    hackingData.s_WallData[30].f_CenterX = 0f;
                    hackingData.s_WallData[30].f_CenterY = 0f;
                    hackingData.s_WallData[30].f_Width = 0f;
                    hackingData.s_WallData[30].f_Height = 0f;

                    hackingData.s_WallData[31].f_CenterX = 0f;
                    hackingData.s_WallData[31].f_CenterY = 0f;
                    hackingData.s_WallData[31].f_Width = 0f;
                    hackingData.s_WallData[31].f_Height = 0f;

                    hackingData.s_WallData[32].f_CenterX = 0f;
                    hackingData.s_WallData[32].f_CenterY = 0f;
                    hackingData.s_WallData[32].f_Width = 0f;
                    hackingData.s_WallData[32].f_Height = 0f;

                    hackingData.s_WallData[33].f_CenterX = 0f;
                    hackingData.s_WallData[33].f_CenterY = 0f;
                    hackingData.s_WallData[33].f_Width = 0f;
                    hackingData.s_WallData[33].f_Height = 0f;

                    hackingData.s_WallData[34].f_CenterX = 0f;
                    hackingData.s_WallData[34].f_CenterY = 0f;
                    hackingData.s_WallData[34].f_Width = 0f;
                    hackingData.s_WallData[34].f_Height = 0f;

                    hackingData.s_WallData[35].f_CenterX = 0f;
                    hackingData.s_WallData[35].f_CenterY = 0f;
                    hackingData.s_WallData[35].f_Width = 0f;
                    hackingData.s_WallData[35].f_Height = 0f;

                    hackingData.s_WallData[36].f_CenterX = 0f;
                    hackingData.s_WallData[36].f_CenterY = 0f;
                    hackingData.s_WallData[36].f_Width = 0f;
                    hackingData.s_WallData[36].f_Height = 0f;

                    hackingData.s_WallData[37].f_CenterX = 0f;
                    hackingData.s_WallData[37].f_CenterY = 0f;
                    hackingData.s_WallData[37].f_Width = 0f;
                    hackingData.s_WallData[37].f_Height = 0f;

                    hackingData.s_WallData[38].f_CenterX = 0f;
                    hackingData.s_WallData[38].f_CenterY = 0f;
                    hackingData.s_WallData[38].f_Width = 0f;
                    hackingData.s_WallData[38].f_Height = 0f;

                    hackingData.s_WallData[39].f_CenterX = 0f;
                    hackingData.s_WallData[39].f_CenterY = 0f;
                    hackingData.s_WallData[39].f_Width = 0f;
                    hackingData.s_WallData[39].f_Height = 0f;

                    break;
                // First level of the hard run: start at y 0.753, end port on the right at y 0.29,
                // obstacles in slots 5 to 20.
                case 3:
                    hackingData.s_SnakeData.f_StartX = 0.174f;
                    hackingData.s_SnakeData.f_StartY = 0.753f;

                    hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_StartX;
                    hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_StartY;

                    hackingData.s_SnakeData.i_StartDirection = 3;
                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_StartDirection;

                    hackingData.s_SnakeData.f_SpeedX = 0.088f;
                    hackingData.s_SnakeData.f_SpeedY = hackingData.s_SnakeData.f_SpeedX * hackingData.f_CurrentAspectRatio;

                    hackingData.s_SnakeData.f_EndX = 0.83f;
                    hackingData.s_SnakeData.f_EndY = 0.29f;
                    hackingData.s_SnakeData.f_EndWidth = 0.026f;
                    hackingData.s_SnakeData.f_EndHeight = 0.07f;

                    //Boundaries
                    hackingData.s_WallData[0].f_CenterX = 0.1573f;
                    hackingData.s_WallData[0].f_CenterY = 0.5f;
                    hackingData.s_WallData[0].f_Width = 0.007f;
                    hackingData.s_WallData[0].f_Height = 0.696f;

                    hackingData.s_WallData[1].f_CenterX = 0.8423f;
                    hackingData.s_WallData[1].f_CenterY = 0.5f;
                    hackingData.s_WallData[1].f_Width = 0.007f;
                    hackingData.s_WallData[1].f_Height = 0.696f;

                    hackingData.s_WallData[2].f_CenterX = 0.5003f;
                    hackingData.s_WallData[2].f_CenterY = 0.148f;
                    hackingData.s_WallData[2].f_Width = 0.6905f;
                    hackingData.s_WallData[2].f_Height = 0.01f;

                    hackingData.s_WallData[3].f_CenterX = 0.5005f;
                    hackingData.s_WallData[3].f_CenterY = 0.853f;
                    hackingData.s_WallData[3].f_Width = 0.691f;
                    hackingData.s_WallData[3].f_Height = 0.01f;

                    //Walls
                    hackingData.s_WallData[4].f_CenterX = 0.171f;
                    hackingData.s_WallData[4].f_CenterY = 0.753f;
                    hackingData.s_WallData[4].f_Width = 0.026f;
                    hackingData.s_WallData[4].f_Height = 0.078f;

                    hackingData.s_WallData[5].f_CenterX = 0.2406f;
                    hackingData.s_WallData[5].f_CenterY = 0.3722f;
                    hackingData.s_WallData[5].f_Width = 0.1605f;
                    hackingData.s_WallData[5].f_Height = 0.44f;

                    hackingData.s_WallData[6].f_CenterX = 0.329f;
                    hackingData.s_WallData[6].f_CenterY = 0.7922f;
                    hackingData.s_WallData[6].f_Width = 0.104f;
                    hackingData.s_WallData[6].f_Height = 0.1245f;

                    hackingData.s_WallData[7].f_CenterX = 0.4985f;
                    hackingData.s_WallData[7].f_CenterY = 0.606f;
                    hackingData.s_WallData[7].f_Width = 0.3826f;
                    hackingData.s_WallData[7].f_Height = 0.0964f;

                    hackingData.s_WallData[8].f_CenterX = 0.4807f;
                    hackingData.s_WallData[8].f_CenterY = 0.7167f;
                    hackingData.s_WallData[8].f_Width = 0.1194f;
                    hackingData.s_WallData[8].f_Height = 0.1268f;

                    hackingData.s_WallData[9].f_CenterX = 0.7102f;
                    hackingData.s_WallData[9].f_CenterY = 0.7833f;
                    hackingData.s_WallData[9].f_Width = 0.2629f;
                    hackingData.s_WallData[9].f_Height = 0.1297f;

                    hackingData.s_WallData[10].f_CenterX = 0.81f;
                    hackingData.s_WallData[10].f_CenterY = 0.578f;
                    hackingData.s_WallData[10].f_Width = 0.06f;
                    hackingData.s_WallData[10].f_Height = 0.363f;

                    hackingData.s_WallData[11].f_CenterX = 0.769f;
                    hackingData.s_WallData[11].f_CenterY = 0.453f;
                    hackingData.s_WallData[11].f_Width = 0.024f;
                    hackingData.s_WallData[11].f_Height = 0.043f;

                    hackingData.s_WallData[12].f_CenterX = 0.6691f;
                    hackingData.s_WallData[12].f_CenterY = 0.425f;
                    hackingData.s_WallData[12].f_Width = 0.1854f;
                    hackingData.s_WallData[12].f_Height = 0.1048f;

                    hackingData.s_WallData[13].f_CenterX = 0.6643f;
                    hackingData.s_WallData[13].f_CenterY = 0.304f;
                    hackingData.s_WallData[13].f_Width = 0.0429f;
                    hackingData.s_WallData[13].f_Height = 0.1461f;

                    hackingData.s_WallData[14].f_CenterX = 0.4955f;
                    hackingData.s_WallData[14].f_CenterY = 0.3611f;
                    hackingData.s_WallData[14].f_Width = 0.2535f;
                    hackingData.s_WallData[14].f_Height = 0.0936f;

                    hackingData.s_WallData[15].f_CenterX = 0.3947f;
                    hackingData.s_WallData[15].f_CenterY = 0.3276f;
                    hackingData.s_WallData[15].f_Width = 0.0519f;
                    hackingData.s_WallData[15].f_Height = 0.2157f;

                    hackingData.s_WallData[16].f_CenterX = 0.5282f;
                    hackingData.s_WallData[16].f_CenterY = 0.2075f;
                    hackingData.s_WallData[16].f_Width = 0.1359f;
                    hackingData.s_WallData[16].f_Height = 0.1086f;

                    hackingData.s_WallData[17].f_CenterX = 0.7504f;
                    hackingData.s_WallData[17].f_CenterY = 0.2068f;
                    hackingData.s_WallData[17].f_Width = 0.055f;
                    hackingData.s_WallData[17].f_Height = 0.112f;

                    hackingData.s_WallData[18].f_CenterX = 0.4298f;
                    hackingData.s_WallData[18].f_CenterY = 0.5236f;
                    hackingData.s_WallData[18].f_Width = 0.2205f;
                    hackingData.s_WallData[18].f_Height = 0.0686f;

                    hackingData.s_WallData[19].f_CenterX = 0.7586f;
                    hackingData.s_WallData[19].f_CenterY = 0.5968f;
                    hackingData.s_WallData[19].f_Width = 0.0431f;
                    hackingData.s_WallData[19].f_Height = 0.2474f;

                    hackingData.s_WallData[20].f_CenterX = 0.3614f;
                    hackingData.s_WallData[20].f_CenterY = 0.2587f;
                    hackingData.s_WallData[20].f_Width = 0.0174f;
                    hackingData.s_WallData[20].f_Height = 0.0782f;

                    // Zeroed from slot 21 on, for the same reason as in level 0.
                    hackingData.s_WallData[21].f_CenterX = 0f;
                    hackingData.s_WallData[21].f_CenterY = 0f;
                    hackingData.s_WallData[21].f_Width = 0f;
                    hackingData.s_WallData[21].f_Height = 0f;

                    hackingData.s_WallData[22].f_CenterX = 0f;
                    hackingData.s_WallData[22].f_CenterY = 0f;
                    hackingData.s_WallData[22].f_Width = 0f;
                    hackingData.s_WallData[22].f_Height = 0f;

                    hackingData.s_WallData[23].f_CenterX = 0f;
                    hackingData.s_WallData[23].f_CenterY = 0f;
                    hackingData.s_WallData[23].f_Width = 0f;
                    hackingData.s_WallData[23].f_Height = 0f;

                    hackingData.s_WallData[24].f_CenterX = 0f;
                    hackingData.s_WallData[24].f_CenterY = 0f;
                    hackingData.s_WallData[24].f_Width = 0f;
                    hackingData.s_WallData[24].f_Height = 0f;

                    hackingData.s_WallData[25].f_CenterX = 0f;
                    hackingData.s_WallData[25].f_CenterY = 0f;
                    hackingData.s_WallData[25].f_Width = 0f;
                    hackingData.s_WallData[25].f_Height = 0f;

                    hackingData.s_WallData[26].f_CenterX = 0f;
                    hackingData.s_WallData[26].f_CenterY = 0f;
                    hackingData.s_WallData[26].f_Width = 0f;
                    hackingData.s_WallData[26].f_Height = 0f;

                    hackingData.s_WallData[27].f_CenterX = 0f;
                    hackingData.s_WallData[27].f_CenterY = 0f;
                    hackingData.s_WallData[27].f_Width = 0f;
                    hackingData.s_WallData[27].f_Height = 0f;

                    hackingData.s_WallData[28].f_CenterX = 0f;
                    hackingData.s_WallData[28].f_CenterY = 0f;
                    hackingData.s_WallData[28].f_Width = 0f;
                    hackingData.s_WallData[28].f_Height = 0f;

                    hackingData.s_WallData[29].f_CenterX = 0f;
                    hackingData.s_WallData[29].f_CenterY = 0f;
                    hackingData.s_WallData[29].f_Width = 0f;
                    hackingData.s_WallData[29].f_Height = 0f;

                    hackingData.s_WallData[30].f_CenterX = 0f;
                    hackingData.s_WallData[30].f_CenterY = 0f;
                    hackingData.s_WallData[30].f_Width = 0f;
                    hackingData.s_WallData[30].f_Height = 0f;

                    hackingData.s_WallData[31].f_CenterX = 0f;
                    hackingData.s_WallData[31].f_CenterY = 0f;
                    hackingData.s_WallData[31].f_Width = 0f;
                    hackingData.s_WallData[31].f_Height = 0f;

                    hackingData.s_WallData[32].f_CenterX = 0f;
                    hackingData.s_WallData[32].f_CenterY = 0f;
                    hackingData.s_WallData[32].f_Width = 0f;
                    hackingData.s_WallData[32].f_Height = 0f;

                    hackingData.s_WallData[33].f_CenterX = 0f;
                    hackingData.s_WallData[33].f_CenterY = 0f;
                    hackingData.s_WallData[33].f_Width = 0f;
                    hackingData.s_WallData[33].f_Height = 0f;

                    hackingData.s_WallData[34].f_CenterX = 0f;
                    hackingData.s_WallData[34].f_CenterY = 0f;
                    hackingData.s_WallData[34].f_Width = 0f;
                    hackingData.s_WallData[34].f_Height = 0f;

                    hackingData.s_WallData[35].f_CenterX = 0f;
                    hackingData.s_WallData[35].f_CenterY = 0f;
                    hackingData.s_WallData[35].f_Width = 0f;
                    hackingData.s_WallData[35].f_Height = 0f;

                    hackingData.s_WallData[36].f_CenterX = 0f;
                    hackingData.s_WallData[36].f_CenterY = 0f;
                    hackingData.s_WallData[36].f_Width = 0f;
                    hackingData.s_WallData[36].f_Height = 0f;

                    hackingData.s_WallData[37].f_CenterX = 0f;
                    hackingData.s_WallData[37].f_CenterY = 0f;
                    hackingData.s_WallData[37].f_Width = 0f;
                    hackingData.s_WallData[37].f_Height = 0f;

                    hackingData.s_WallData[38].f_CenterX = 0f;
                    hackingData.s_WallData[38].f_CenterY = 0f;
                    hackingData.s_WallData[38].f_Width = 0f;
                    hackingData.s_WallData[38].f_Height = 0f;

                    hackingData.s_WallData[39].f_CenterX = 0f;
                    hackingData.s_WallData[39].f_CenterY = 0f;
                    hackingData.s_WallData[39].f_Width = 0f;
                    hackingData.s_WallData[39].f_Height = 0f;

                    break;
                // Starts near the top left at y 0.29 heading toward larger x; the end port is a
                // wider, shorter rectangle near the bottom at (0.791, 0.831), and obstacles fill
                // slots 5 to 32.
                case 4:
                    hackingData.s_SnakeData.f_StartX = 0.174f;
                    hackingData.s_SnakeData.f_StartY = 0.29f;

                    hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_StartX;
                    hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_StartY;

                    hackingData.s_SnakeData.i_StartDirection = 3;
                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_StartDirection;

                    hackingData.s_SnakeData.f_SpeedX = 0.088f;
                    hackingData.s_SnakeData.f_SpeedY = hackingData.s_SnakeData.f_SpeedX * hackingData.f_CurrentAspectRatio;

                    hackingData.s_SnakeData.f_EndX = 0.791f;
                    hackingData.s_SnakeData.f_EndY = 0.831f;
                    hackingData.s_SnakeData.f_EndWidth = 0.04f;
                    hackingData.s_SnakeData.f_EndHeight = 0.045f;

                    //Boundaries
                    hackingData.s_WallData[0].f_CenterX = 0.1573f;
                    hackingData.s_WallData[0].f_CenterY = 0.5f;
                    hackingData.s_WallData[0].f_Width = 0.007f;
                    hackingData.s_WallData[0].f_Height = 0.696f;

                    hackingData.s_WallData[1].f_CenterX = 0.8423f;
                    hackingData.s_WallData[1].f_CenterY = 0.5f;
                    hackingData.s_WallData[1].f_Width = 0.007f;
                    hackingData.s_WallData[1].f_Height = 0.696f;

                    hackingData.s_WallData[2].f_CenterX = 0.5003f;
                    hackingData.s_WallData[2].f_CenterY = 0.148f;
                    hackingData.s_WallData[2].f_Width = 0.6905f;
                    hackingData.s_WallData[2].f_Height = 0.01f;

                    hackingData.s_WallData[3].f_CenterX = 0.5005f;
                    hackingData.s_WallData[3].f_CenterY = 0.853f;
                    hackingData.s_WallData[3].f_Width = 0.691f;
                    hackingData.s_WallData[3].f_Height = 0.01f;

                    //Walls
                    hackingData.s_WallData[4].f_CenterX = 0.167f;
                    hackingData.s_WallData[4].f_CenterY = 0.29f;
                    hackingData.s_WallData[4].f_Width = 0.036f;
                    hackingData.s_WallData[4].f_Height = 0.078f;

                    hackingData.s_WallData[5].f_CenterX = 0.3475f;
                    hackingData.s_WallData[5].f_CenterY = 0.2064f;
                    hackingData.s_WallData[5].f_Width = 0.1869f;
                    hackingData.s_WallData[5].f_Height = 0.1068f;

                    hackingData.s_WallData[6].f_CenterX = 0.2903f;
                    hackingData.s_WallData[6].f_CenterY = 0.39f;
                    hackingData.s_WallData[6].f_Width = 0.0721f;
                    hackingData.s_WallData[6].f_Height = 0.287f;

                    hackingData.s_WallData[7].f_CenterX = 0.226f;
                    hackingData.s_WallData[7].f_CenterY = 0.476f;
                    hackingData.s_WallData[7].f_Width = 0.0601f;
                    hackingData.s_WallData[7].f_Height = 0.0735f;

                    hackingData.s_WallData[8].f_CenterX = 0.4322f;
                    hackingData.s_WallData[8].f_CenterY = 0.583f;
                    hackingData.s_WallData[8].f_Width = 0.356f;
                    hackingData.s_WallData[8].f_Height = 0.1035f;

                    hackingData.s_WallData[9].f_CenterX = 0.3125f;
                    hackingData.s_WallData[9].f_CenterY = 0.666f;
                    hackingData.s_WallData[9].f_Width = 0.1171f;
                    hackingData.s_WallData[9].f_Height = 0.0692f;

                    hackingData.s_WallData[10].f_CenterX = 0.1885f;
                    hackingData.s_WallData[10].f_CenterY = 0.6079f;
                    hackingData.s_WallData[10].f_Width = 0.0601f;
                    hackingData.s_WallData[10].f_Height = 0.0538f;

                    hackingData.s_WallData[11].f_CenterX = 0.2675f;
                    hackingData.s_WallData[11].f_CenterY = 0.807f;
                    hackingData.s_WallData[11].f_Width = 0.0726f;
                    hackingData.s_WallData[11].f_Height = 0.0892f;

                    hackingData.s_WallData[12].f_CenterX = 0.5352f;
                    hackingData.s_WallData[12].f_CenterY = 0.7972f;
                    hackingData.s_WallData[12].f_Width = 0.2359f;
                    hackingData.s_WallData[12].f_Height = 0.1064f;

                    hackingData.s_WallData[13].f_CenterX = 0.5231f;
                    hackingData.s_WallData[13].f_CenterY = 0.7283f;
                    hackingData.s_WallData[13].f_Width = 0.0537f;
                    hackingData.s_WallData[13].f_Height = 0.0467f;

                    hackingData.s_WallData[14].f_CenterX = 0.7517f;
                    hackingData.s_WallData[14].f_CenterY = 0.5701f;
                    hackingData.s_WallData[14].f_Width = 0.0219f;
                    hackingData.s_WallData[14].f_Height = 0.1489f;

                    hackingData.s_WallData[15].f_CenterX = 0.7182f;
                    hackingData.s_WallData[15].f_CenterY = 0.6725f;
                    hackingData.s_WallData[15].f_Width = 0.0486f;
                    hackingData.s_WallData[15].f_Height = 0.3545f;

                    hackingData.s_WallData[16].f_CenterX = 0.5527f;
                    hackingData.s_WallData[16].f_CenterY = 0.5174f;
                    hackingData.s_WallData[16].f_Width = 0.1125f;
                    hackingData.s_WallData[16].f_Height = 0.0673f;

                    hackingData.s_WallData[17].f_CenterX = 0.4222f;
                    hackingData.s_WallData[17].f_CenterY = 0.4538f;
                    hackingData.s_WallData[17].f_Width = 0.078f;
                    hackingData.s_WallData[17].f_Height = 0.0774f;

                    hackingData.s_WallData[18].f_CenterX = 0.4251f;
                    hackingData.s_WallData[18].f_CenterY = 0.3047f;
                    hackingData.s_WallData[18].f_Width = 0.0319f;
                    hackingData.s_WallData[18].f_Height = 0.1075f;

                    hackingData.s_WallData[19].f_CenterX = 0.4953f;
                    hackingData.s_WallData[19].f_CenterY = 0.3437f;
                    hackingData.s_WallData[19].f_Width = 0.0277f;
                    hackingData.s_WallData[19].f_Height = 0.083f;

                    hackingData.s_WallData[20].f_CenterX = 0.5222f;
                    hackingData.s_WallData[20].f_CenterY = 0.1977f;
                    hackingData.s_WallData[20].f_Width = 0.165f;
                    hackingData.s_WallData[20].f_Height = 0.0892f;

                    hackingData.s_WallData[21].f_CenterX = 0.554f;
                    hackingData.s_WallData[21].f_CenterY = 0.2726f;
                    hackingData.s_WallData[21].f_Width = 0.0439f;
                    hackingData.s_WallData[21].f_Height = 0.062f;

                    hackingData.s_WallData[22].f_CenterX = 0.5895f;
                    hackingData.s_WallData[22].f_CenterY = 0.2454f;
                    hackingData.s_WallData[22].f_Width = 0.0307f;
                    hackingData.s_WallData[22].f_Height = 0.018f;

                    hackingData.s_WallData[23].f_CenterX = 0.6824f;
                    hackingData.s_WallData[23].f_CenterY = 0.4f;
                    hackingData.s_WallData[23].f_Width = 0.2089f;
                    hackingData.s_WallData[23].f_Height = 0.0642f;

                    hackingData.s_WallData[24].f_CenterX = 0.6821f;
                    hackingData.s_WallData[24].f_CenterY = 0.2876f;
                    hackingData.s_WallData[24].f_Width = 0.0478f;
                    hackingData.s_WallData[24].f_Height = 0.178f;

                    hackingData.s_WallData[25].f_CenterX = 0.7637f;
                    hackingData.s_WallData[25].f_CenterY = 0.187f;
                    hackingData.s_WallData[25].f_Width = 0.0217f;
                    hackingData.s_WallData[25].f_Height = 0.0681f;

                    hackingData.s_WallData[26].f_CenterX = 0.829f;
                    hackingData.s_WallData[26].f_CenterY = 0.293f;
                    hackingData.s_WallData[26].f_Width = 0.0215f;
                    hackingData.s_WallData[26].f_Height = 0.0686f;

                    hackingData.s_WallData[27].f_CenterX = 0.778f;
                    hackingData.s_WallData[27].f_CenterY = 0.494f;
                    hackingData.s_WallData[27].f_Width = 0.0542f;
                    hackingData.s_WallData[27].f_Height = 0.1207f;

                    hackingData.s_WallData[28].f_CenterX = 0.824f;
                    hackingData.s_WallData[28].f_CenterY = 0.661f;
                    hackingData.s_WallData[28].f_Width = 0.0299f;
                    hackingData.s_WallData[28].f_Height = 0.0921f;

                    hackingData.s_WallData[29].f_CenterX = 0.3549f;
                    hackingData.s_WallData[29].f_CenterY = 0.744f;
                    hackingData.s_WallData[29].f_Width = 0.0322f;
                    hackingData.s_WallData[29].f_Height = 0.0864f;

                    hackingData.s_WallData[30].f_CenterX = 0.4358f;
                    hackingData.s_WallData[30].f_CenterY = 0.6514f;
                    hackingData.s_WallData[30].f_Width = 0.0691f;
                    hackingData.s_WallData[30].f_Height = 0.0428f;

                    hackingData.s_WallData[31].f_CenterX = 0.629f;
                    hackingData.s_WallData[31].f_CenterY = 0.5832f;
                    hackingData.s_WallData[31].f_Width = 0.0458f;
                    hackingData.s_WallData[31].f_Height = 0.1989f;

                    hackingData.s_WallData[32].f_CenterX = 0.5213f;
                    hackingData.s_WallData[32].f_CenterY = 0.3994f;
                    hackingData.s_WallData[32].f_Width = 0.0798f;
                    hackingData.s_WallData[32].f_Height = 0.0648f;

                    // Zeroed from slot 33 on, for the same reason as in level 0.
                    hackingData.s_WallData[33].f_CenterX = 0f;
                    hackingData.s_WallData[33].f_CenterY = 0f;
                    hackingData.s_WallData[33].f_Width = 0f;
                    hackingData.s_WallData[33].f_Height = 0f;

                    hackingData.s_WallData[34].f_CenterX = 0f;
                    hackingData.s_WallData[34].f_CenterY = 0f;
                    hackingData.s_WallData[34].f_Width = 0f;
                    hackingData.s_WallData[34].f_Height = 0f;

                    hackingData.s_WallData[35].f_CenterX = 0f;
                    hackingData.s_WallData[35].f_CenterY = 0f;
                    hackingData.s_WallData[35].f_Width = 0f;
                    hackingData.s_WallData[35].f_Height = 0f;

                    hackingData.s_WallData[36].f_CenterX = 0f;
                    hackingData.s_WallData[36].f_CenterY = 0f;
                    hackingData.s_WallData[36].f_Width = 0f;
                    hackingData.s_WallData[36].f_Height = 0f;

                    hackingData.s_WallData[37].f_CenterX = 0f;
                    hackingData.s_WallData[37].f_CenterY = 0f;
                    hackingData.s_WallData[37].f_Width = 0f;
                    hackingData.s_WallData[37].f_Height = 0f;

                    hackingData.s_WallData[38].f_CenterX = 0f;
                    hackingData.s_WallData[38].f_CenterY = 0f;
                    hackingData.s_WallData[38].f_Width = 0f;
                    hackingData.s_WallData[38].f_Height = 0f;

                    hackingData.s_WallData[39].f_CenterX = 0f;
                    hackingData.s_WallData[39].f_CenterY = 0f;
                    hackingData.s_WallData[39].f_Width = 0f;
                    hackingData.s_WallData[39].f_Height = 0f;

                    break;
                // Starts at the top right heading in direction 1, toward larger y, with the gate
                // block at (0.79, 0.169) just above the start; the end port is on the left at y
                // 0.244, and all 40 slots hold walls.
                case 5:
                    hackingData.s_SnakeData.f_StartX = 0.79f;
                    hackingData.s_SnakeData.f_StartY = 0.178f;

                    hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_StartX;
                    hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_StartY;

                    hackingData.s_SnakeData.i_StartDirection = 1;
                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_StartDirection;

                    hackingData.s_SnakeData.f_SpeedX = 0.088f;
                    hackingData.s_SnakeData.f_SpeedY = hackingData.s_SnakeData.f_SpeedX * hackingData.f_CurrentAspectRatio;

                    hackingData.s_SnakeData.f_EndX = 0.171f;
                    hackingData.s_SnakeData.f_EndY = 0.244f;
                    hackingData.s_SnakeData.f_EndWidth = 0.026f;
                    hackingData.s_SnakeData.f_EndHeight = 0.07f;

                    //Boundaries
                    hackingData.s_WallData[0].f_CenterX = 0.1573f;
                    hackingData.s_WallData[0].f_CenterY = 0.5f;
                    hackingData.s_WallData[0].f_Width = 0.007f;
                    hackingData.s_WallData[0].f_Height = 0.696f;

                    hackingData.s_WallData[1].f_CenterX = 0.8423f;
                    hackingData.s_WallData[1].f_CenterY = 0.5f;
                    hackingData.s_WallData[1].f_Width = 0.007f;
                    hackingData.s_WallData[1].f_Height = 0.696f;

                    hackingData.s_WallData[2].f_CenterX = 0.5003f;
                    hackingData.s_WallData[2].f_CenterY = 0.148f;
                    hackingData.s_WallData[2].f_Width = 0.6905f;
                    hackingData.s_WallData[2].f_Height = 0.01f;

                    hackingData.s_WallData[3].f_CenterX = 0.5005f;
                    hackingData.s_WallData[3].f_CenterY = 0.853f;
                    hackingData.s_WallData[3].f_Width = 0.691f;
                    hackingData.s_WallData[3].f_Height = 0.01f;

                    //Walls
                    hackingData.s_WallData[4].f_CenterX = 0.79f;
                    hackingData.s_WallData[4].f_CenterY = 0.169f;
                    hackingData.s_WallData[4].f_Width = 0.041f;
                    hackingData.s_WallData[4].f_Height = 0.053f;

                    hackingData.s_WallData[5].f_CenterX = 0.7227f;
                    hackingData.s_WallData[5].f_CenterY = 0.39f;
                    hackingData.s_WallData[5].f_Width = 0.05f;
                    hackingData.s_WallData[5].f_Height = 0.4769f;

                    hackingData.s_WallData[6].f_CenterX = 0.8089f;
                    hackingData.s_WallData[6].f_CenterY = 0.3596f;
                    hackingData.s_WallData[6].f_Width = 0.0587f;
                    hackingData.s_WallData[6].f_Height = 0.0819f;

                    hackingData.s_WallData[7].f_CenterX = 0.7713f;
                    hackingData.s_WallData[7].f_CenterY = 0.5076f;
                    hackingData.s_WallData[7].f_Width = 0.051f;
                    hackingData.s_WallData[7].f_Height = 0.1008f;

                    hackingData.s_WallData[8].f_CenterX = 0.687f;
                    hackingData.s_WallData[8].f_CenterY = 0.799f;
                    hackingData.s_WallData[8].f_Width = 0.3008f;
                    hackingData.s_WallData[8].f_Height = 0.1046f;

                    hackingData.s_WallData[9].f_CenterX = 0.7007f;
                    hackingData.s_WallData[9].f_CenterY = 0.7211f;
                    hackingData.s_WallData[9].f_Width = 0.106f;
                    hackingData.s_WallData[9].f_Height = 0.054f;

                    hackingData.s_WallData[10].f_CenterX = 0.5632f;
                    hackingData.s_WallData[10].f_CenterY = 0.6991f;
                    hackingData.s_WallData[10].f_Width = 0.0539f;
                    hackingData.s_WallData[10].f_Height = 0.094f;

                    hackingData.s_WallData[11].f_CenterX = 0.4796f;
                    hackingData.s_WallData[11].f_CenterY = 0.6816f;
                    hackingData.s_WallData[11].f_Width = 0.1175f;
                    hackingData.s_WallData[11].f_Height = 0.0587f;

                    hackingData.s_WallData[12].f_CenterX = 0.547f;
                    hackingData.s_WallData[12].f_CenterY = 0.625f;
                    hackingData.s_WallData[12].f_Width = 0.0442f;
                    hackingData.s_WallData[12].f_Height = 0.06f;

                    hackingData.s_WallData[13].f_CenterX = 0.5885f;
                    hackingData.s_WallData[13].f_CenterY = 0.555f;
                    hackingData.s_WallData[13].f_Width = 0.1268f;
                    hackingData.s_WallData[13].f_Height = 0.0837f;

                    hackingData.s_WallData[14].f_CenterX = 0.6261f;
                    hackingData.s_WallData[14].f_CenterY = 0.4294f;
                    hackingData.s_WallData[14].f_Width = 0.0519f;
                    hackingData.s_WallData[14].f_Height = 0.173f;

                    hackingData.s_WallData[15].f_CenterX = 0.6472f;
                    hackingData.s_WallData[15].f_CenterY = 0.2786f;
                    hackingData.s_WallData[15].f_Width = 0.037f;
                    hackingData.s_WallData[15].f_Height = 0.1251f;

                    hackingData.s_WallData[16].f_CenterX = 0.5127f;
                    hackingData.s_WallData[16].f_CenterY = 0.384f;
                    hackingData.s_WallData[16].f_Width = 0.1757f;
                    hackingData.s_WallData[16].f_Height = 0.082f;

                    hackingData.s_WallData[17].f_CenterX = 0.465f;
                    hackingData.s_WallData[17].f_CenterY = 0.3118f;
                    hackingData.s_WallData[17].f_Width = 0.024f;
                    hackingData.s_WallData[17].f_Height = 0.0629f;

                    hackingData.s_WallData[18].f_CenterX = 0.55f;
                    hackingData.s_WallData[18].f_CenterY = 0.2257f;
                    hackingData.s_WallData[18].f_Width = 0.0791f;
                    hackingData.s_WallData[18].f_Height = 0.1228f;

                    hackingData.s_WallData[19].f_CenterX = 0.4637f;
                    hackingData.s_WallData[19].f_CenterY = 0.1888f;
                    hackingData.s_WallData[19].f_Width = 0.0211f;
                    hackingData.s_WallData[19].f_Height = 0.0712f;

                    hackingData.s_WallData[20].f_CenterX = 0.3855f;
                    hackingData.s_WallData[20].f_CenterY = 0.3728f;
                    hackingData.s_WallData[20].f_Width = 0.0215f;
                    hackingData.s_WallData[20].f_Height = 0.0702f;

                    hackingData.s_WallData[21].f_CenterX = 0.3719f;
                    hackingData.s_WallData[21].f_CenterY = 0.201f;
                    hackingData.s_WallData[21].f_Width = 0.0425f;
                    hackingData.s_WallData[21].f_Height = 0.0995f;

                    hackingData.s_WallData[22].f_CenterX = 0.3269f;
                    hackingData.s_WallData[22].f_CenterY = 0.344f;
                    hackingData.s_WallData[22].f_Width = 0.0519f;
                    hackingData.s_WallData[22].f_Height = 0.3836f;

                    hackingData.s_WallData[23].f_CenterX = 0.3505f;
                    hackingData.s_WallData[23].f_CenterY = 0.6085f;
                    hackingData.s_WallData[23].f_Width = 0.051f;
                    hackingData.s_WallData[23].f_Height = 0.3014f;

                    hackingData.s_WallData[24].f_CenterX = 0.4005f;
                    hackingData.s_WallData[24].f_CenterY = 0.5702f;
                    hackingData.s_WallData[24].f_Width = 0.051f;
                    hackingData.s_WallData[24].f_Height = 0.0546f;

                    hackingData.s_WallData[25].f_CenterX = 0.4748f;
                    hackingData.s_WallData[25].f_CenterY = 0.5469f;
                    hackingData.s_WallData[25].f_Width = 0.0216f;
                    hackingData.s_WallData[25].f_Height = 0.1392f;

                    hackingData.s_WallData[26].f_CenterX = 0.2159f;
                    hackingData.s_WallData[26].f_CenterY = 0.8031f;
                    hackingData.s_WallData[26].f_Width = 0.114f;
                    hackingData.s_WallData[26].f_Height = 0.0896f;

                    hackingData.s_WallData[27].f_CenterX = 0.1826f;
                    hackingData.s_WallData[27].f_CenterY = 0.6674f;
                    hackingData.s_WallData[27].f_Width = 0.043f;
                    hackingData.s_WallData[27].f_Height = 0.1915f;

                    hackingData.s_WallData[28].f_CenterX = 0.2088f;
                    hackingData.s_WallData[28].f_CenterY = 0.5968f;
                    hackingData.s_WallData[28].f_Width = 0.014f;
                    hackingData.s_WallData[28].f_Height = 0.0503f;

                    hackingData.s_WallData[29].f_CenterX = 0.2506f;
                    hackingData.s_WallData[29].f_CenterY = 0.6819f;
                    hackingData.s_WallData[29].f_Width = 0.0216f;
                    hackingData.s_WallData[29].f_Height = 0.0688f;

                    hackingData.s_WallData[30].f_CenterX = 0.3119f;
                    hackingData.s_WallData[30].f_CenterY = 0.6508f;
                    hackingData.s_WallData[30].f_Width = 0.0286f;
                    hackingData.s_WallData[30].f_Height = 0.0921f;

                    hackingData.s_WallData[31].f_CenterX = 0.2752f;
                    hackingData.s_WallData[31].f_CenterY = 0.5175f;
                    hackingData.s_WallData[31].f_Width = 0.0497f;
                    hackingData.s_WallData[31].f_Height = 0.092f;

                    hackingData.s_WallData[32].f_CenterX = 0.1871f;
                    hackingData.s_WallData[32].f_CenterY = 0.422f;
                    hackingData.s_WallData[32].f_Width = 0.0526f;
                    hackingData.s_WallData[32].f_Height = 0.1849f;

                    hackingData.s_WallData[33].f_CenterX = 0.2287f;
                    hackingData.s_WallData[33].f_CenterY = 0.377f;
                    hackingData.s_WallData[33].f_Width = 0.0368f;
                    hackingData.s_WallData[33].f_Height = 0.094f;

                    hackingData.s_WallData[34].f_CenterX = 0.2924f;
                    hackingData.s_WallData[34].f_CenterY = 0.2899f;
                    hackingData.s_WallData[34].f_Width = 0.018f;
                    hackingData.s_WallData[34].f_Height = 0.0752f;

                    hackingData.s_WallData[35].f_CenterX = 0.236f;
                    hackingData.s_WallData[35].f_CenterY = 0.309f;
                    hackingData.s_WallData[35].f_Width = 0.0222f;
                    hackingData.s_WallData[35].f_Height = 0.0562f;

                    hackingData.s_WallData[36].f_CenterX = 0.2432f;
                    hackingData.s_WallData[36].f_CenterY = 0.1858f;
                    hackingData.s_WallData[36].f_Width = 0.0221f;
                    hackingData.s_WallData[36].f_Height = 0.0667f;

                    hackingData.s_WallData[37].f_CenterX = 0.8108f;
                    hackingData.s_WallData[37].f_CenterY = 0.6542f;
                    hackingData.s_WallData[37].f_Width = 0.0541f;
                    hackingData.s_WallData[37].f_Height = 0.0815f;

                    hackingData.s_WallData[38].f_CenterX = 0.6899f;
                    hackingData.s_WallData[38].f_CenterY = 0.6045f;
                    hackingData.s_WallData[38].f_Width = 0.0194f;
                    hackingData.s_WallData[38].f_Height = 0.0493f;

                    hackingData.s_WallData[39].f_CenterX = 0.4123f;
                    hackingData.s_WallData[39].f_CenterY = 0.7818f;
                    hackingData.s_WallData[39].f_Width = 0.1749f;
                    hackingData.s_WallData[39].f_Height = 0.0504f;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Undoes RequestAssetsMinigame and InitializeCircuitMinigame: player control, texture
        /// dictionaries, audio bank, text slot, movie, audio scene and both sound ids are given
        /// back. ResetCircuitMinigame then clears per-attempt flags and writes CHMS_RUNNING, and
        /// Update sends the next call back here while BSC_MinigameSolved or BS_MpHackFailed is
        /// still true.
        /// </summary>
        public void CleanupCircuitMinigame()
        {
            Players.SetPlayerControl(true, (Players.PlayerControlFlags)0);
            Graphics.SetStreamedTextureDictAsNoLongerNeeded(CHackTD);
            Graphics.SetStreamedTextureDictAsNoLongerNeeded(CHack2TD);
            Graphics.SetStreamedTextureDictAsNoLongerNeeded(CHack3TD);
            Audios.ReleaseNamedScriptAudioBank("DLC_MPHEIST/HEIST_HACK_SNAKE");
            // Help is cleared only when the HACK block is still loaded, before the slot itself is
            // cleared on the next line.
            if (HudHandler.HasThisAdditionalTextLoaded("HACK", MINIGAME_TEXT_SLOT))
            {
                HudHandler.ClearHelp(true);
            }
            HudHandler.ClearAdditionalText(MINIGAME_TEXT_SLOT, true);
            DeleteScaleform();
            Audios.StopAudioScene("DLC_HEISTS_SNAKE_HACKING_SCENE");
            // Each sound is stopped before its id is released, for both the background and the
            // trail sound.
            Audios.StopSound(hackingData.i_node);
            Audios.ReleaseSoundId(hackingData.i_node);
            Audios.StopSound(hackingData.i_hacking_sound);
            Audios.ReleaseSoundId(hackingData.i_hacking_sound);
            // The movie was deleted just above, so ScaleID is 0 when this reset sends its clearing
            // message.
            ResetCircuitMinigame();
            BSC_GameRunning = false;
        }

        /// <summary>
        /// Starts the texture dictionaries, movie and audio bank loading, removes player control
        /// and moves to CHMS_LAUNCHING in the same call. Player control is given back only in
        /// CleanupCircuitMinigame.
        /// </summary>
        public void RequestAssetsMinigame()
        {
            HudHandler.LoadTexureDict(CHackTD);
            RequestScaleform();
            Audios.RequestScriptAudioBank("DLC_MPHEIST/HEIST_HACK_SNAKE");
            HudHandler.LoadTexureDict(CHack2TD);
            HudHandler.LoadTexureDict(CHack3TD);
            // Control stays off for the whole run, through every level, result screen and retry.
            Players.SetPlayerControl(false, (Players.PlayerControlFlags)0);
            hackingData.i_CircuitPassedLevelTimer = 0;
            hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_LAUNCHING;
        }
        /// <summary>
        /// Reached from PassScreenMinigame after level 2, with i_WinScreenDelay stamped on entry.
        /// It keeps drawing the board and movie, sends the completion message once while the setup
        /// flag is clear, and after 7000 ms sets BSC_MinigameSolved, which makes the next Update
        /// run cleanup. The whole body, timer test included, is skipped while the pause menu is
        /// open.
        /// </summary>
        public void FinishedTutorialMinigame()
        {
            if(!HudHandler.IsPauseMenuActive())
            {
                DrawHackLevel();
                DrawFull();
                if (!BSC_ScaleformSetup)
                {
                    Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_DISPLAY");
                    Scaleforms.ScaleformMovieMethodAddParamInt(3);
                    Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("CIRCUIT COMPLETE");
                    Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Virtual Secure Tunneling Decode System Deployed");
                    Scaleforms.ScaleformMovieMethodAddParamInt(45);
                    Scaleforms.ScaleformMovieMethodAddParamInt(203);
                    Scaleforms.ScaleformMovieMethodAddParamInt(134);
                    Scaleforms.ScaleformMovieMethodAddParamBool(true);
                    Scaleforms.EndScaleformMovieMethod();
                    BSC_ScaleformSetup = true;
                }
                // The solved flag is tested inside the timer so help clearing, the sound stop and
                // the phone cue happen on one frame only.
                if (Game.GameTime - hackingData.i_WinScreenDelay > 7000)
                {
                    if (!BSC_MinigameSolved)
                    {
                        HudHandler.ClearHelp(true);
                        Audios.StopSound(hackingData.i_node);
                        if (MakePhoneSound)
                        {
                            Audios.PlaySoundFrontend(-1, "Put_Away", "Phone_SoundSet_Michael");
                        }
                        BSC_MinigameSolved = true;
                        BSC_GameRunning = false;
                    }
                }
            }
            
        }
        /// <summary>
        /// Final screen after level 5. Phase one, until BSC_DrawSysUnlocked: 1000 ms after entry
        /// the power-down sound plays and the four core lights fade in turn. Phase two: for hard
        /// games the lights are drawn lit, the hacked message is sent once, Success plays after 500
        /// ms, and from 5000 ms an accept press sets BSC_MinigameSolved. The movie is drawn last on
        /// each frame.
        /// </summary>
        public void SystemCrackedMinigame()
        {
            if(!HudHandler.IsPauseMenuActive())
            {
                // On the first frame here the setup flag is cleared, because PassScreenMinigame
                // left it set after the level 5 message; BSC_ScaleformReset stops this from
                // repeating on later frames.
                if(!BSC_ScaleformReset)
                {
                    BSC_ScaleformReset = true;
                    BSC_ScaleformSetup = false;
                }
                // While no message is set, SET_DISPLAY -1 is sent every frame, which keeps the
                // pass message off during the light sequence.
                if (!BSC_ScaleformSetup)
                {
                    Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_DISPLAY");
                    Scaleforms.ScaleformMovieMethodAddParamInt(-1);
                    Scaleforms.EndScaleformMovieMethod();
                }

                // Hard games cover the board with the CBFinalScreen sprite; otherwise the current
                // level is redrawn, with its trail test held off because BSC_MoveHead is false
                // after a goal.
                if (UseHardGames)
                {
                    Graphics.DrawSprite(CHackTD, "CBFinalScreen", 0.5f, 0.5f, 1.0f * hackingData.f_AspectRatioModifier, 1.0f, 0.0f, 255, 255, 255, 255);
                }
                else
                {
                    DrawHackLevel();
                }

                // Core lights are 0.01 wide and 0.01 times the aspect ratio high, square on
                // screen. speedUp is 700 alpha per Timestep unit, so one light falls from 255 to 0
                // in about 255 / 700 = 0.364 units.
                float pixelWidthX = 0.01f;
                float pixelWidthY = (0.01f) * hackingData.f_CurrentAspectRatio;
                float speedUp = 200.0f * 3.5f;

                if (!BSC_DrawSysUnlocked)
                {
                    if (!BSC_DropCoreLights)
                    {
                        // i_WinScreenDelay was stamped when PassScreenMinigame entered this state,
                        // so the drop starts 1000 ms later; the stamp is renewed here for the 500
                        // ms test further down.
                        if (Game.GameTime - hackingData.i_WinScreenDelay > 1000)
                        {
                            Audios.PlaySoundFrontend(-1, "Power_Down", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            BSC_DropCoreLights = true;
                            hackingData.i_WinScreenDelay = Game.GameTime;
                        }

                        // Before the drop, all four lights are drawn at their current alpha, 255
                        // after a reset, in the crashed trail colour at x offsets of 0.1883,
                        // 0.177, 0.166 and 0.155 left of centre.
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - 0.18830001f * hackingData.f_AspectRatioModifier, 0.6995f, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0f, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightOneColourA);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.177F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightTwoColourA);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.166F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightThreeColourA);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.155F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightFourColourA);
                    }
                    else
                    {
                        // Each light starts fading only once the previous one has reached 0 or
                        // less. Beep_Red plays on any frame where a light's alpha is still above
                        // 250 before its decrement, so the beep sounds as that light begins to
                        // fade.
                        hackingData.s_SnakeData.i_CoreLightOneColourA = Maths.Round(hackingData.s_SnakeData.i_CoreLightOneColourA - speedUp * Maths.Timestep());
                        if (!(hackingData.s_SnakeData.i_CoreLightOneColourA > 0))
                        {
                            if (hackingData.s_SnakeData.i_CoreLightTwoColourA > 250)
                            {
                                Audios.PlaySoundFrontend(-1, "Beep_Red", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            }
                            hackingData.s_SnakeData.i_CoreLightTwoColourA = Maths.Round(hackingData.s_SnakeData.i_CoreLightTwoColourA - speedUp * Maths.Timestep());
                        }

                        if (!(hackingData.s_SnakeData.i_CoreLightTwoColourA > 0))
                        {
                            if (hackingData.s_SnakeData.i_CoreLightThreeColourA > 250)
                            {
                                Audios.PlaySoundFrontend(-1, "Beep_Red", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            }
                            hackingData.s_SnakeData.i_CoreLightThreeColourA = Maths.Round(hackingData.s_SnakeData.i_CoreLightThreeColourA - speedUp * Maths.Timestep());
                        }

                        if (!(hackingData.s_SnakeData.i_CoreLightThreeColourA > 0))
                        {
                            if (hackingData.s_SnakeData.i_CoreLightFourColourA > 250)
                            {
                                Audios.PlaySoundFrontend(-1, "Beep_Red", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            }
                            hackingData.s_SnakeData.i_CoreLightFourColourA = Maths.Round(hackingData.s_SnakeData.i_CoreLightFourColourA - speedUp * Maths.Timestep());
                        }

                        if (hackingData.s_SnakeData.i_CoreLightFourColourA <= 0 && hackingData.i_WinScreenDelay == 0)
                        {
                            Audios.PlaySoundFrontend(-1, "Beep_Red", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            hackingData.i_WinScreenDelay = Game.GameTime;
                        }
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - 0.18830001f * hackingData.f_AspectRatioModifier, 0.6995f, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0f, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightOneColourA);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.177F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightTwoColourA);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.166F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightThreeColourA);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.155F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 188, 49, 43, hackingData.s_SnakeData.i_CoreLightFourColourA);

                        // Once the fourth light is out and more than 500 ms have passed since the
                        // last stamp, Beep_Green plays and phase two starts on the next frame.
                        if (hackingData.s_SnakeData.i_CoreLightFourColourA <= 0 && Game.GameTime - hackingData.i_WinScreenDelay > 500)
                        {
                            Audios.PlaySoundFrontend(-1, "Beep_Green", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            hackingData.i_WinScreenDelay = Game.GameTime;
                            BSC_DrawSysUnlocked = true;
                        }
                    }
                }
                else
                {
                    // In hard games all four lights are drawn at full alpha in the colour the live
                    // trail uses; otherwise no core lights are drawn in this phase.
                    if (UseHardGames)
                    {
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.18830001f * hackingData.f_AspectRatioModifier), 0.6995f, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0f, 45, 203, 134, 255);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.177F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 45, 203, 134, 255);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.166F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 45, 203, 134, 255);
                        Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.155F * hackingData.f_AspectRatioModifier), 0.6995F, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0F, 45, 203, 134, 255);
                    }

                    // Runs once per entry to phase two: sends the hacked message, re-arms the
                    // Success one-shot and restamps the delay that the 500 ms and 5000 ms tests
                    // below measure.
                    if (!BSC_ScaleformSetup)
                    {
                        Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_DISPLAY");
                        Scaleforms.ScaleformMovieMethodAddParamInt(4);
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("SYSTEM HACKED");
                        Scaleforms.ScaleformMovieMethodAddParamPlayerNameString("Unlock Protocol Downloaded");
                        Scaleforms.ScaleformMovieMethodAddParamInt(45);
                        Scaleforms.ScaleformMovieMethodAddParamInt(203);
                        Scaleforms.ScaleformMovieMethodAddParamInt(134);
                        Scaleforms.ScaleformMovieMethodAddParamBool(true);
                        Scaleforms.EndScaleformMovieMethod();
                        BSC_ScaleformSetup = true;
                        BSC_AudioOneshot = false;
                        hackingData.i_WinScreenDelay = Game.GameTime;
                    }

                    // Success plays once, 500 ms after the message, because the one-shot flag was
                    // cleared when the message was set.
                    if (Game.GameTime - hackingData.i_WinScreenDelay > 500)
                    {
                        if (!BSC_AudioOneshot)
                        {
                            Audios.PlaySoundFrontend(-1, "Success", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            BSC_AudioOneshot = true;
                        }
                    }

                    // From 5000 ms the continue prompt shows, in its keyboard-and-mouse or pad
                    // variant, and is shown again each frame until accepted.
                    if (Game.GameTime - hackingData.i_WinScreenDelay > 5000)
                    {
                        if (Pads.IsUsingKeyboardAndMouse(2))
                        {
                            HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_2_KM");
                        }
                        else
                        {
                            HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_2");
                        }
                        // Accept comes from the frontend accept control, or from cursor accept
                        // when on keyboard and mouse. Finishing sets BSC_MinigameSolved so the
                        // next Update runs cleanup, clears help and the movie message, and stops
                        // the background sound.
                        if (Pads.IsControlJustPressed(2, Control.FrontendAccept) || (Pads.IsUsingKeyboardAndMouse(2) && Pads.IsControlJustPressed(2, Control.CursorAccept)))
                        {
                            BSC_MinigameSolved = true;
                            HudHandler.ClearHelp(true);
                            Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_DISPLAY");
                            Scaleforms.ScaleformMovieMethodAddParamInt(-1);
                            Scaleforms.EndScaleformMovieMethod();
                            Audios.StopSound(hackingData.i_node);


                            if (MakePhoneSound)
                            {
                                Audios.PlaySoundFrontend(-1, "Put_Away", "Phone_SoundSet_Michael");
                            }
                            BSC_GameRunning = false;
                            BSC_AudioOneshot = false;
                        }
                    }
                }
                DrawFull();
            }
        }
        /// <summary>
        /// Shown after SnakeControl detects the goal. It draws the board and movie every frame,
        /// then from 1000 ms after the goal sends the pass message and Success once and routes by
        /// level: level 2 goes to the tutorial-finished screen, level 5 goes to the system-hacked
        /// screen after 3000 ms on accept or at 25000 ms, and other levels advance the same way.
        /// </summary>
        public void PassScreenMinigame()
        {
            if(!HudHandler.IsPauseMenuActive())
            {
                DrawHackLevel();
                DrawFull();
                // Both the message and the routing wait 1000 ms after the goal stamp;
                // DrawHackLevel turns the end-port lights steady at 500 ms, before this point.
                if (BSC_LevelPassed && Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 1000)
                {
                    if (!BSC_ScaleformSetup)
                    {
                        SetupScaleformPass();
                        BSC_ScaleformSetup = true;
                    }

                    // Each of these one-shot blocks runs once per attempt because
                    // ResetCircuitMinigame clears its flag.
                    if (!BSC_PlayPassAudio)
                    {
                        BSC_PlayPassAudio = true;
                        Audios.PlaySoundFrontend(-1, "Success", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                    }

                    // Level 2 ends the normal run right away; i_WinScreenDelay is stamped here so
                    // the 7000 ms wait on the next screen starts now.
                    if (hackingData.i_CircuitCurrentLevel == 2)
                    {
                        hackingData.i_WinScreenDelay = Game.GameTime;
                        hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_FINISHED_TUTORIAL;
                        return;
                    }
                    // Presses in the first 3000 ms after the goal are ignored for level 5, the
                    // same delay the other levels have before their prompt.
                    if (hackingData.i_CircuitCurrentLevel == 5)
                    {
                        if (Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 3000)
                        {
                            // 3000 + 22000 is 25000 ms after the goal, the same automatic limit
                            // the other levels use. The delay stamp starts the 1000 ms wait before
                            // the core lights drop.
                            if (Pads.IsControlJustPressed(2, Control.FrontendAccept) || (Pads.IsUsingKeyboardAndMouse(2) && Pads.IsControlJustPressed(2, Control.CursorAccept)) || Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 3000 + 22000)
                            {
                                hackingData.i_WinScreenDelay = Game.GameTime;
                                Audios.PlaySoundFrontend(-1, "Click", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                                hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_SYSTEM_HACKED;
                                return;
                            }
                        }
                    }
                    // For level 5 without a press this block only shows the prompt, since its
                    // press and timeout tests match the level 5 ones above, which return first.
                    if (!BSC_MinigameSolved)
                    {
                        if (Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 3000)
                        {
                            if (Pads.IsUsingKeyboardAndMouse(2))
                            {
                                HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_2_KM");
                            }
                            else
                            {
                                HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_2");
                            }
                            if (Pads.IsControlJustPressed(2, Control.FrontendAccept) || (Pads.IsUsingKeyboardAndMouse(2) && Pads.IsControlJustPressed(2, Control.CursorAccept)) || Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 25000)
                            {
                                // The level is raised first so GenerateLevelData loads the next
                                // layout and puts the head at its start, then ResetCircuitMinigame
                                // clears trail, flags and message and returns to running.
                                hackingData.i_CircuitCurrentLevel++;
                                Audios.PlaySoundFrontend(-1, "Click", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                                GenerateLevelData();
                                ResetCircuitMinigame();
                            }
                        }
                    }
                }
            }
            
        }
        /// <summary>
        /// Shown after a wall or trail hit. While BSC_KillScreen is set it plays the crash effect:
        /// a spark grows and fades at the head while head and trail fade out. After that it plays
        /// Failure, sends the fail message once, and from 2000 ms after the crash shows the retry
        /// prompt; accept or 25000 ms puts the head back at its start and resets the attempt on the
        /// same layout.
        /// </summary>
        public void FailScreenMinigame()
        {
            if(!HudHandler.IsPauseMenuActive())
            {
                DrawHackLevel();
                DrawFull();
                if (BSC_KillScreen)
                {
                    // The spark grows by 0.05 and loses 255 alpha per Timestep unit until its
                    // alpha falls below 15; its height is the width times the aspect ratio so it
                    // stays square on screen.
                    if (!(hackingData.s_SnakeData.i_SparkAlpha < 15))
                    {
                        hackingData.s_SnakeData.f_SparkWidth += 0.050f * Maths.Timestep();
                        float f_SparkHeight = 0.0f;
                        f_SparkHeight = hackingData.s_SnakeData.f_SparkWidth * hackingData.f_CurrentAspectRatio;
                        hackingData.s_SnakeData.i_SparkAlpha = Maths.Round(hackingData.s_SnakeData.i_SparkAlpha - 255 * Maths.Timestep());
                        Graphics.DrawSprite(CHackTD, "Spark", 0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_SparkWidth * hackingData.f_AspectRatioModifier, f_SparkHeight, hackingData.s_SnakeData.f_HeadRotation, 255, 255, 255, hackingData.s_SnakeData.i_SparkAlpha);
                    }
                    // Head and trail fade at 240 per unit, about 255 / 240 = 1.06 units from full,
                    // and snap to 0 once below 5.
                    if (hackingData.s_SnakeData.i_Alpha > 0)
                    {
                        hackingData.s_SnakeData.i_Alpha = Maths.Round(hackingData.s_SnakeData.i_Alpha - 240 * Maths.Timestep());
                    }
                    if (hackingData.s_SnakeData.i_Alpha < 5)
                    {
                        // Clearing BSC_KillScreen moves this screen to the fail message on the
                        // next frame and switches the head and trail back to the live colour, now
                        // drawn at alpha 0.
                        hackingData.s_SnakeData.i_Alpha = 0;
                        BSC_KillScreen = false;
                    }
                }
                else
                {
                    if (!BSC_PlayFailAudio)
                    {
                        BSC_PlayFailAudio = true;
                        Audios.PlaySoundFrontend(-1, "Failure", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                    }

                    // The message is sent once the crash effect has finished, not at the moment of
                    // the crash.
                    if (!BSC_ScaleformSetup)
                    {
                        SetupScaleformFail();
                        BSC_ScaleformSetup = true;
                    }

                    // i_CircuitPassedLevelTimer was stamped at the crash, so the prompt waits 2000
                    // ms and the automatic retry comes 25000 ms after the crash.
                    if (Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 2000)
                    {
                        if (Pads.IsUsingKeyboardAndMouse(2))
                        {
                            HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_3_KM");
                        }
                        else
                        {
                            HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_3");
                        }
                        if (Pads.IsControlJustPressed(2, Control.FrontendAccept) || (Pads.IsUsingKeyboardAndMouse(2) && Pads.IsControlJustPressed(2, Control.CursorAccept)) || Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 25000)
                        {
                            // Position and direction are restored here because
                            // ResetCircuitMinigame leaves them alone; the layout is not
                            // regenerated, so the same level is retried.
                            hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_StartDirection;
                            hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_StartX;
                            hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_StartY;
                            Audios.PlaySoundFrontend(-1, "Click", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                            if(!BSC_LevelFailed)
                            {
                                BSC_LevelFailed = true;
                            }
                            ResetCircuitMinigame();
                        }
                    }
                }
            }
            
        }
        /// <summary>
        /// Forwards duration and frequency to SetControlShake with the same first argument, 2, that
        /// every input read in this class uses; callers pass (1, 150) at start, (500, 50) on a goal
        /// and (1000, 100) on a crash.
        /// </summary>
        public void ShakePad(int duration, int frequency)
        {
            Pads.SetControlShake(2, duration, frequency);
        }

        #region Compression
        /// <summary>
        /// Inputs are expected between 0 and 1, so each half floors to a whole number from 0 to
        /// i_Precision - 1 and y stays below the multiplier, out of x's part. A point whose x and y
        /// are both below 1 / 4095 packs to 0, the value DrawHackLevel treats as an empty slot; the
        /// playfield never comes that close to the origin.
        /// </summary>
        public float FLOAT_COMPRESSION_PACK(float f_InputX, float f_InputY, int i_Precision)
        {
            float f_FloorX = Maths.ToFloat(Maths.Floor(f_InputX * (i_Precision - 1)));
            float f_FloorY = Maths.ToFloat(Maths.Floor(f_InputY * (i_Precision - 1)));
            return (f_FloorX * i_Precision + f_FloorY);
        }
        #endregion

        /// <summary>
        /// Axis-aligned test on centre and size. It returns false only when one rectangle lies
        /// wholly to one side of the other; the strict comparisons make edges that just touch count
        /// as overlap. Example: centres 0.5 and 0.7 with widths 0.2 give edges at 0.6 and 0.6, so
        /// 0.6 &lt; 0.6 is false and, with y overlapping, the result is true.
        /// </summary>
        public bool DO_RECTANGLES_OVERLAP(float f_CentreX1, float f_CentreY1, float f_Width1, float f_Height1, float f_CentreX2, float f_CentreY2, float f_Width2, float f_Height2)
        {
            //Check if one rectangle is on length is left of other
            if (f_CentreX1 + f_Width1 * 0.5 < f_CentreX2 - f_Width2 * 0.5)
            {
                return false;
            }
            if (f_CentreX2 + f_Width2 * 0.5 < f_CentreX1 - f_Width1 * 0.5)
            {
                return false;
            }
            //Check if one rectangle is on length above other
            if (f_CentreY1 + f_Height1 * 0.5 < f_CentreY2 - f_Height2 * 0.5)
            {
                return false;
            }
            if (f_CentreY2 + f_Height2 * 0.5 < f_CentreY1 - f_Height1 * 0.5)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts a fresh attempt on the current layout: clears the per-attempt flags, restamps
        /// i_CircuitPassedLevelTimer, empties the trail, restores alphas and spark, clears the
        /// movie message and sets the state to running. Position, direction, level and
        /// BSC_MinigameSolved are left as they are, so callers first restore the position, as
        /// FailScreenMinigame does, or regenerate the level, as PassScreenMinigame does.
        /// </summary>
        public void ResetCircuitMinigame()
        {
            BSC_MoveHead = false;
            BSC_EntryCollision = false;
            BSC_DisableVerticalTurning = false;
            BSC_ChangeDirection = false;
            BSC_LevelPassed = false;
            BSC_LevelFailed = false;
            BSC_RemoveHead = false;
            BSC_KillScreen = false;
            BSC_DrawSysUnlocked = false;
            BSC_PulseEndPortLights = false;
            BSC_PulseUp = false;
            BSC_PlayPassAudio = false;
            BSC_PlayFailAudio = false;
            BSC_DropCoreLights = false;
            BSC_AudioOneshot = false;
            BSC_ScaleformSetup = false;
            BSC_ScaleformReset = false;

            // The new stamp restarts the 500 ms end-port timing and gives the next goal or crash a
            // fresh reference point.
            hackingData.i_CircuitPassedLevelTimer = Game.GameTime;

            hackingData.s_SnakeData.i_TailIndex = 0;
            hackingData.s_SnakeData.i_Alpha = 255;
            // Every slot is zeroed, not only those in use, because DrawHackLevel stops at the
            // first slot that unpacks to (0, 0) and SnakeControl writes new points from index 0.
            for(int i = 0; i < NUM_MAX_TAIL_RECTS; i++)
            {
                hackingData.s_SnakeData.f_Tail[i] = 0.0f;
            }
            hackingData.s_SnakeData.f_SparkWidth = 0.018f;
            hackingData.s_SnakeData.i_SparkAlpha = 255;
            hackingData.s_SnakeData.i_CoreLightOneColourA = 255;
            hackingData.s_SnakeData.i_CoreLightTwoColourA = 255;
            hackingData.s_SnakeData.i_CoreLightThreeColourA = 255;
            hackingData.s_SnakeData.i_CoreLightFourColourA = 255;
            hackingData.s_SnakeData.i_StartPortLightColourA = 255;
            hackingData.s_SnakeData.i_EndPortLightColourA = 255;

            // Sends -1 to SET_DISPLAY so no pass or fail message stays up during the new attempt.
            Scaleforms.BeginScaleformMovieMethod(ScaleID, "SET_DISPLAY");
            Scaleforms.ScaleformMovieMethodAddParamInt(-1);
            Scaleforms.EndScaleformMovieMethod();
            hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_RUNNING;
        }
        /// <summary>
        /// Clears the listed bits in i_CircuitBitSet and sets
        /// BIT_SET_CIRCUIT_DISABLE_VERTICAL_TURNING; bits not listed, such as level failed, game
        /// running and start timer, are kept. It does not touch the BSC_ bool flags.
        /// </summary>
        public unsafe void ResetBitSets()
        {
            // Works on a local copy so ClearBit and SetBit can take its address. Each test reads
            // the unchanged field, so every decision uses the bits as they were on entry, and the
            // result is stored back at the end.
            int bitSet = hackingData.i_CircuitBitSet;
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_MINIGAME_SOLVED))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_MINIGAME_SOLVED);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_MOVE_HEAD))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_MOVE_HEAD);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_CHANGE_DIRECTION))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_CHANGE_DIRECTION);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_ENTRY_COLLISION))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_ENTRY_COLLISION);
            }
            // This one test is inverted: the bit is set when it is found clear, so after the call
            // it is always set.
            if (!Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_DISABLE_VERTICAL_TURNING))
            {
                Miscs.SetBit(&bitSet, BIT_SET_CIRCUIT_DISABLE_VERTICAL_TURNING);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_LEVEL_PASSED))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_LEVEL_PASSED);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_REMOVE_HEAD))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_REMOVE_HEAD);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_KILL_SCREEN))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_KILL_SCREEN);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_DRAW_SYS_UNLOCKED))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_DRAW_SYS_UNLOCKED);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_DRAWN_SYS_UNLOCKED_BKGROUND))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_DRAWN_SYS_UNLOCKED_BKGROUND);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_DRAW_UNLOCKED_LOCK))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_DRAW_UNLOCKED_LOCK);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_START_PHONE_UNLOCK))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_START_PHONE_UNLOCK);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_PULSE_END_PORT_LIGHTS))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_PULSE_END_PORT_LIGHTS);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_PULSE_UP))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_PULSE_UP);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_PLAY_PASS_AUDIO))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_PLAY_PASS_AUDIO);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_PLAY_FAIL_AUDIO))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_PLAY_FAIL_AUDIO);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_BLOCK_DEBUG_OUTPUT_SPEW))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_BLOCK_DEBUG_OUTPUT_SPEW);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_DROP_CORE_LIGHTS))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_DROP_CORE_LIGHTS);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_AUDIO_ONESHOT))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_AUDIO_ONESHOT);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_SCALEFORM_SET_UP))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_SCALEFORM_SET_UP);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_SCALEFORM_RESET))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_SCALEFORM_RESET);
            }
            if (Miscs.IsBitSet(hackingData.i_CircuitBitSet, BIT_SET_CIRCUIT_SAFE_TO_USE_PHONE))
            {
                Miscs.ClearBit(&bitSet, BIT_SET_CIRCUIT_SAFE_TO_USE_PHONE);
            }
            hackingData.i_CircuitBitSet = bitSet;
        }
        /// <summary>
        /// Handles one running frame in order: start prompt and trail-sound speed, turn input and
        /// trail recording, movement, then goal and wall tests. The head stays still until an
        /// accept press sets BSC_MoveHead. A goal switches to CHMS_PASS and a wall hit to
        /// CHMS_FAIL; the wall test runs after the goal test, so a frame with both ends in fail.
        /// </summary>
        public void SnakeControl()
        {
            if (!BSC_MoveHead)
            {
                if (Pads.IsUsingKeyboardAndMouse(2))
                {
                    HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_1_KM");
                }
                else
                {
                    HudHandler.DisplayHelpTextThisFrame("CIRC_HACK_1");
                }
                // The press also sets BSC_PulseEndPortLights, so DrawHackLevel holds the start
                // light on and pulses the end port instead, and starts the trail sound on
                // i_hacking_sound.
                if (Pads.IsControlJustPressed(2, Control.FrontendAccept) || (Pads.IsUsingKeyboardAndMouse(2) && Pads.IsControlJustPressed(2, Control.CursorAccept)))
                {
                    BSC_MoveHead = true;
                    BSC_PulseEndPortLights = true;
                    Audios.PlaySoundFrontend(-1, "Start", "DLC_HEIST_HACKING_SNAKE_SOUNDS", true);
                    // The trail sound is stopped on a goal or crash, which ends the SnakeSpeed
                    // updates below until the next start press.
                    Audios.PlaySoundFrontend(hackingData.i_hacking_sound, "Trail_Custom", "DLC_HEIST_HACKING_SNAKE_SOUNDS", true);
                    ShakePad(1, 150);
                }
            }
            // While the trail sound plays, its SnakeSpeed variable is set each frame to (level +
            // 1) / 6: level 0 gives 0.1667, level 2 gives 0.5 and level 5 gives 1.
            if (!Audios.HasSoundFinished(hackingData.i_hacking_sound))
            {
                switch (hackingData.i_CircuitCurrentLevel)
                {
                    case 0:
                        Audios.SetVariableOnSound(hackingData.i_hacking_sound, "SnakeSpeed", 0.166666667f);
                        break;
                    case 1:
                        Audios.SetVariableOnSound(hackingData.i_hacking_sound, "SnakeSpeed", 0.33333334f);
                        break;
                    case 2:
                        Audios.SetVariableOnSound(hackingData.i_hacking_sound, "SnakeSpeed", 0.5f);
                        break;
                    case 3:
                        Audios.SetVariableOnSound(hackingData.i_hacking_sound, "SnakeSpeed", 0.6666667f);
                        break;
                    case 4:
                        Audios.SetVariableOnSound(hackingData.i_hacking_sound, "SnakeSpeed", 0.8333333f);
                        break;
                    case 5:
                        Audios.SetVariableOnSound(hackingData.i_hacking_sound, "SnakeSpeed", 1f);
                        break;
                }
            }
            // Everything up to the goal test runs only while the head is moving; after a goal or
            // crash, turns, trail writes and movement stop.
            if (BSC_MoveHead)
            {
                // Kept so a turn applied this frame can be detected below and recorded as a
                // corner.
                int i_PreviousDirection = hackingData.s_SnakeData.i_Direction;
                float f_Lx = 0.0f;
                float f_Ly = 0.0f;
                // The two control values go into f_Lx and f_Ly; a magnitude above 0.8 on either
                // counts as a push in that direction.
                f_Lx = Pads.GetControlNormal(2, 218);
                f_Ly = Pads.GetControlNormal(2, 219);
                // && binds tighter than ||, so up is requested by a stick push toward negative y
                // alone, or by a just-pressed up button while not moving in direction 1 and while
                // vertical turning is allowed. The four tests run in order and the last one that
                // fires sets i_NewSnakeDirection.
                if (f_Ly < 0.0f && Maths.Absf(f_Ly) > 0.8f || Pads.IsControlJustPressed(2, Control.FrontendUp) && hackingData.s_SnakeData.i_Direction != 1 && !BSC_DisableVerticalTurning)
                {
                    if (!BSC_ChangeDirection)
                    {
                        BSC_ChangeDirection = true;
                    }
                    hackingData.s_SnakeData.i_NewSnakeDirection = 0;
                }
                if (f_Ly > 0.0f && Maths.Absf(f_Ly) > 0.8f || Pads.IsControlJustPressed(2, Control.FrontendDown) && hackingData.s_SnakeData.i_Direction != 0 && !BSC_DisableVerticalTurning)
                {
                    if (!BSC_ChangeDirection)
                    {
                        BSC_ChangeDirection = true;
                    }
                    hackingData.s_SnakeData.i_NewSnakeDirection = 1;
                }
                // Left and right follow the same pattern; for these, the button path refuses only
                // the exact reverse of the current direction, and vertical turning does not affect
                // them.
                if (f_Lx < 0.0f && Maths.Absf(f_Lx) > 0.8f || Pads.IsControlJustPressed(2, Control.FrontendLeft) && !(hackingData.s_SnakeData.i_Direction == 3))
                {
                    if (!BSC_ChangeDirection)
                    {
                        BSC_ChangeDirection = true;
                    }
                    hackingData.s_SnakeData.i_NewSnakeDirection = 2;
                }
                if (f_Lx > 0.0f && Maths.Absf(f_Lx) > 0.8f || Pads.IsControlJustPressed(2, Control.FrontendRight) && !(hackingData.s_SnakeData.i_Direction == 2))
                {
                    if (!BSC_ChangeDirection)
                    {
                        BSC_ChangeDirection = true;
                    }
                    hackingData.s_SnakeData.i_NewSnakeDirection = 3;
                }
                // A pending turn waits, and stays pending, until the head is far enough from the
                // last stored point. A vertical turn needs an x distance above f_Width * aspect *
                // 0.3, which is 0.016 * 1.7778 * 0.3 = 0.0085 on 16:9; a horizontal turn needs a y
                // distance above that times the aspect again, about 0.0152.
                if (BSC_ChangeDirection)
                {
                    // With no stored point the turn keeps waiting; the first point is written
                    // below on the first moving frame, so a turn pressed on that frame is applied
                    // no earlier than the next.
                    if (hackingData.s_SnakeData.i_TailIndex > 0)
                    {
                        float f_TestX = 0.0f;
                        float f_TestY = 0.0f;
                        FLOAT_COMPRESSION_UNPACK(hackingData.s_SnakeData.f_Tail[hackingData.s_SnakeData.i_TailIndex - 1], out f_TestX, out f_TestY, hackingData.s_SnakeData.i_CompressPrecisionValue);
                        switch (hackingData.s_SnakeData.i_NewSnakeDirection)
                        {
                            case 0:
                            case 1:
                                // Turning to 0 or 1 leaves the x axis, so the head must have
                                // travelled along x from the last corner.
                                if (Maths.Absf(hackingData.s_SnakeData.f_CenterX - f_TestX) > hackingData.s_SnakeData.f_Width * hackingData.f_CurrentAspectRatio * 0.3f)
                                {
                                    BSC_ChangeDirection = false;
                                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_NewSnakeDirection;
                                    Audios.PlaySoundFrontend(-1, "Turn", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                                }
                                break;
                            case 2:
                            case 3:
                                // Turning to 2 or 3 leaves the y axis, so the head must have
                                // travelled along y from the last corner.
                                if (Maths.Absf(hackingData.s_SnakeData.f_CenterY - f_TestY) > hackingData.s_SnakeData.f_Width * hackingData.f_CurrentAspectRatio * (0.3f * hackingData.f_CurrentAspectRatio))
                                {
                                    BSC_ChangeDirection = false;
                                    hackingData.s_SnakeData.i_Direction = hackingData.s_SnakeData.i_NewSnakeDirection;
                                    Audios.PlaySoundFrontend(-1, "Turn", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                // The first moving frame stores the start centre as trail point 0, which fixes the
                // far end of the first segment.
                if (hackingData.s_SnakeData.i_TailIndex == 0)
                {
                    hackingData.s_SnakeData.f_Tail[hackingData.s_SnakeData.i_TailIndex] = FLOAT_COMPRESSION_PACK(hackingData.s_SnakeData.f_CenterX, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.i_CompressPrecisionValue);
                    hackingData.s_SnakeData.i_TailIndex += 1;
                }
                // A turn stores the head centre as a corner. It is taken before this frame's
                // movement, so it lies where travel in the old direction ended.
                if (i_PreviousDirection != hackingData.s_SnakeData.i_Direction)
                {
                    // With all 60 slots used, each entry is replaced by its successor, unpacked
                    // and packed again, which drops the oldest point; the new corner goes into
                    // slot 59 and i_TailIndex stays at 60.
                    if (!(hackingData.s_SnakeData.i_TailIndex < NUM_MAX_TAIL_RECTS))
                    {
                        for (int i = 0; i < NUM_MAX_TAIL_RECTS; i++)
                        {
                            if (i == 59)
                            {
                                hackingData.s_SnakeData.f_Tail[i] = FLOAT_COMPRESSION_PACK(hackingData.s_SnakeData.f_CenterX, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.i_CompressPrecisionValue);
                            }
                            else
                            {
                                float f_TestX = 0.0f;
                                float f_TestY = 0.0f;
                                FLOAT_COMPRESSION_UNPACK(hackingData.s_SnakeData.f_Tail[i + 1], out f_TestX, out f_TestY, hackingData.s_SnakeData.i_CompressPrecisionValue);
                                hackingData.s_SnakeData.f_Tail[i] = FLOAT_COMPRESSION_PACK(f_TestX, f_TestY, hackingData.s_SnakeData.i_CompressPrecisionValue);
                            }
                        }
                    }
                    else 
                    {
                        hackingData.s_SnakeData.f_Tail[hackingData.s_SnakeData.i_TailIndex] = FLOAT_COMPRESSION_PACK(hackingData.s_SnakeData.f_CenterX, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.i_CompressPrecisionValue);
                        hackingData.s_SnakeData.i_TailIndex += 1;
                    }
                }
                // Moves the head by speed times Maths.Timestep() in the current direction and sets
                // the head sprite rotation to match.
                switch (hackingData.s_SnakeData.i_Direction)
                {
                    case 0:
                        hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_CenterY - hackingData.s_SnakeData.f_SpeedY * Maths.Timestep();
                        hackingData.s_SnakeData.f_HeadRotation = 0.0f;
                        break;
                    case 1:
                        hackingData.s_SnakeData.f_CenterY = hackingData.s_SnakeData.f_CenterY + hackingData.s_SnakeData.f_SpeedY * Maths.Timestep();
                        hackingData.s_SnakeData.f_HeadRotation = 180.0f;
                        break;
                    case 2:
                        hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_CenterX - hackingData.s_SnakeData.f_SpeedX * Maths.Timestep();
                        hackingData.s_SnakeData.f_HeadRotation = 270.0f;
                        break;
                    case 3:
                        hackingData.s_SnakeData.f_CenterX = hackingData.s_SnakeData.f_CenterX + hackingData.s_SnakeData.f_SpeedX * Maths.Timestep();
                        hackingData.s_SnakeData.f_HeadRotation = 90.0f;
                        break;
                    default:
                        break;
                }
            }

            //Level win or lose
            
            if (!BSC_LevelPassed && BSC_MoveHead)
            {
                // The goal test uses the head rectangle at 52% of its sprite size against the end
                // port, with x and widths squeezed by the aspect modifier as in drawing. On level
                // 0 at modifier 1.0 the head reaches the port once its centre x passes 0.817 -
                // 0.00416 = 0.8128, before it could reach the right boundary at 0.8388 - 0.00416 =
                // 0.8346.
                if (DO_RECTANGLES_OVERLAP(0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_Width * hackingData.f_AspectRatioModifier * 0.52f, hackingData.s_SnakeData.f_Height * 0.52f, 0.5f - (0.5f - hackingData.s_SnakeData.f_EndX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_EndY, hackingData.s_SnakeData.f_EndWidth * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_EndHeight))
                {
                    BSC_LevelPassed = true;
                    BSC_MoveHead = false;
                    if (!BSC_RemoveHead)
                    {
                        BSC_RemoveHead = true;
                    }
                    ShakePad(500, 50);
                    // This stamp starts the pass-screen timings and the 500 ms wait before the
                    // end-port lights turn steady.
                    hackingData.i_CircuitPassedLevelTimer = Game.GameTime;
                    Audios.PlaySoundFrontend(-1, "Goal", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                    Audios.StopSound(hackingData.i_hacking_sound);
                    hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_PASS;
                }
            }
            // The head starts inside wall slot 4, the start gate. Wall tests switch on at the
            // first frame the head no longer overlaps it, and from then on wall 4 counts like any
            // wall, so heading back into the gate fails.
            if (!BSC_EntryCollision)
            {
                if (!DO_RECTANGLES_OVERLAP(0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_Width * hackingData.f_AspectRatioModifier * 0.52f, hackingData.s_SnakeData.f_Height * 0.52f, 0.5f - (0.5f - hackingData.s_WallData[4].f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_WallData[4].f_CenterY, hackingData.s_WallData[4].f_Width * hackingData.f_AspectRatioModifier, hackingData.s_WallData[4].f_Height))
                {
                    BSC_EntryCollision = true;
                    BSC_DisableVerticalTurning = false;
                }
            }
            if (BSC_EntryCollision)
            {
                // All 40 slots are tested every frame without stopping at the first hit, so each
                // overlapping wall repeats the crash steps within the same frame.
                for (int i = 0; i < NUM_MAX_WALLS; i++)
                {
                    if (DO_RECTANGLES_OVERLAP(0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_Width * hackingData.f_AspectRatioModifier * 0.52f, hackingData.s_SnakeData.f_Height * 0.52f, 0.5f - (0.5f - hackingData.s_WallData[i].f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_WallData[i].f_CenterY, hackingData.s_WallData[i].f_Width * hackingData.f_AspectRatioModifier, hackingData.s_WallData[i].f_Height))
                    {
                        if (BSC_MoveHead)
                        {
                            BSC_MoveHead = false;
                        }
                        Audios.StopSound(hackingData.i_hacking_sound);
                        Audios.PlaySoundFrontend(-1, "Crash", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                        if (!BSC_KillScreen)
                        {
                            BSC_KillScreen = true;
                        }
                        ShakePad(1000, 100);
                        // The stamp times the fail screen's 2000 ms prompt and 25000 ms automatic
                        // retry.
                        hackingData.i_CircuitPassedLevelTimer = Game.GameTime;
                        hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_FAIL;
                    }
                }
            }
        }
        /// <summary>
        /// Starts from a default size, 1280 by 720 for hi-def or 720 by 480 otherwise, then lets
        /// GetActualScreenResolution write the real size over it and divides width by height. On
        /// the PC version a ratio above 4 is divided by 3: 5760 by 1080 gives 5.333, then 1.778.
        /// </summary>
        public unsafe float GET_CUSTOM_SCREEN_ASPECT_RATIO(HackingData hackingData)
        {
            int x = 0, y = 0;

            if (Graphics.GetIsHidef())
            {
                x = 1280;
                y = 720;
            }
            else
            {
                x = 720;
                y = 480;
            }

            // The native writes through the two addresses, so x and y hold the reported resolution
            // afterwards.
            Graphics.GetActualScreenResolution(&x, &y);
            float aspectRatio = Maths.ToFloat(x) / Maths.ToFloat(y);
            // Only ratios above 4 are changed; 21:9 at 2.33 and 32:9 at 3.56 pass through
            // unchanged.
            if (Miscs.IsPcVersion())
            {
                if (aspectRatio > 4.0F)
                {
                    aspectRatio /= 3.0F;
                }
            }

            return aspectRatio;
        }
        #region Compression
        /// <summary>
        /// Reverses FLOAT_COMPRESSION_PACK. The quotient gives x and the remainder gives y, each
        /// divided by i_Precision - 1. With 4096, 2919378 gives x = 712 / 4095 = 0.17387 and y =
        /// 3026 / 4095 = 0.73895.
        /// </summary>
        public void FLOAT_COMPRESSION_UNPACK(float f_CompressedInput, out float f_OutputX, out float f_OutputY, int i_Precision)
        {
            f_OutputX = Maths.ToFloat(Maths.Floor(f_CompressedInput / i_Precision));
            // The float remainder gives the y part exactly because packed values are whole numbers
            // no greater than 2^24 - 1.
            f_OutputY = f_CompressedInput % i_Precision;

            f_OutputX = f_OutputX / (i_Precision - 1);
            f_OutputY = f_OutputY / (i_Precision - 1);
        }
        /// <summary>
        /// Same as the x half of FLOAT_COMPRESSION_UNPACK, for callers needing one coordinate;
        /// DrawHackLevel uses this and the y version to find empty slots.
        /// </summary>
        public float FLOAT_COMPRESSION_UNPACK_RETURN_X(float f_CompressedInput, int i_Precision)
        {
            float f_OutputX = Maths.ToFloat(Maths.Floor(f_CompressedInput / i_Precision));
            f_OutputX = f_OutputX / (i_Precision - 1);
            return f_OutputX;
        }
        /// <summary>
        /// The remainder after division by i_Precision is the y grid step; dividing by i_Precision
        /// - 1 maps step 4095 back to 1.
        /// </summary>
        public float FLOAT_COMPRESSION_UNPACK_RETURN_Y(float f_CompressedInput, int i_Precision)
        {
            float f_OutputY = f_CompressedInput % i_Precision;
            f_OutputY = f_OutputY / (i_Precision - 1);
            return f_OutputY;
        }
        #endregion
        /// <summary>
        /// Draws one frame of the board and also runs the trail-hit test. It picks the background
        /// and port geometry by level, draws each segment between consecutive stored points with
        /// the last one running to the live head, then the head, both ports and their lights. It is
        /// called from running and from each result screen; the BSC_MoveHead guard on the trail
        /// test keeps those later redraws from failing the level again.
        /// </summary>
        public void DrawHackLevel()
        {
            int i_tail = 0;
            float f_GateX = 0.0f;
            float f_GateY = 0.0f;
            float f_GateWidth = 0.0f;
            float f_GateHeight = 0.0f;
            float f_GateRotation = 0.0f;
            float f_OutputPortX = 0.0f;
            float f_OutputPortY = 0.0f;
            float f_OutputPortWidth = 0.0f;
            float f_OutputPortHeight = 0.0f;
            float f_OutputPortRotation = 0.0f;
            // Port lights are 0.008 wide and 0.008 times the aspect ratio high, square on screen.
            float pixelWidthX = 0.008f;
            float pixelWidthY = (0.008f) * hackingData.f_CurrentAspectRatio;

            float f_PortLightEndPortX = 0.0f;
            float f_PortLightEndPortY = 0.0f;
            float f_PortLightEndPortCompleteX = 0.0f;
            float f_PortLightEndPortCompleteY = 0.0f;
            float f_PortLightStartPortX = 0.0f;
            float f_PortLightStartPortY = 0.0f;
            float f_PortLightStartPortBackX = 0.0f;
            float f_PortLightStartPortBackY = 0.0f;

            // Alpha change per Timestep unit for the pulsing port lights; a full swing from 255 to
            // 0 takes about 255 / 800 = 0.32 units.
            int port_pulse_speed = 800;

            // Port and light positions here are drawing coordinates only; the goal test uses
            // f_EndX and f_EndY from GenerateLevelData. A level outside 0 to 5 draws no background
            // and draws both ports at the origin with no size.
            switch (hackingData.i_CircuitCurrentLevel)
            {
                case 0:
                    Graphics.DrawSprite(CHack2TD, "CBLevel1", 0.5f, 0.5f, 1.0f * hackingData.f_AspectRatioModifier, 1.0f, 0.0f, 255, 255, 255, 255);
                    f_GateX = 0.171f;
                    f_GateY = 0.738f;
                    f_GateWidth = 0.03f;
                    f_GateHeight = 0.08f;
                    f_GateRotation = 0f;
                    f_OutputPortX = 0.829f;
                    f_OutputPortY = 0.232f;
                    f_OutputPortWidth = 0.03f;
                    f_OutputPortHeight = 0.08f;
                    // Port rotation: 180 for the right-side end ports, 0 for left-side ports and
                    // gates, 270 for level 4's bottom end port and 90 for level 5's top gate.
                    f_OutputPortRotation = 180f;
                    f_PortLightStartPortX = 0.1811f;
                    f_PortLightStartPortY = 0.7065f;
                    f_PortLightStartPortBackX = 0.181f;
                    f_PortLightStartPortBackY = 0.77f;
                    f_PortLightEndPortX = 0.8195f;
                    f_PortLightEndPortY = 0.2f;
                    f_PortLightEndPortCompleteX = 0.8195f;
                    f_PortLightEndPortCompleteY = 0.2640f;
                    break;
                case 1:
                    Graphics.DrawSprite(CHack2TD, "CBLevel2", 0.5f, 0.5f, 1.0f * hackingData.f_AspectRatioModifier, 1.0f, 0.0f, 255, 255, 255, 255);
                    f_GateX = 0.171f;
                    f_GateY = 0.738f;
                    f_GateWidth = 0.03f;
                    f_GateHeight = 0.08f;
                    f_GateRotation = 0f;
                    f_OutputPortX = 0.829f;
                    f_OutputPortY = 0.301f;
                    f_OutputPortWidth = 0.03f;
                    f_OutputPortHeight = 0.08f;
                    f_OutputPortRotation = 180f;
                    f_PortLightStartPortX = 0.1811f;
                    f_PortLightStartPortY = 0.7065f;
                    f_PortLightStartPortBackX = 0.181f;
                    f_PortLightStartPortBackY = 0.77f;
                    f_PortLightEndPortX = 0.8195f;
                    f_PortLightEndPortY = 0.2695f;
                    f_PortLightEndPortCompleteX = 0.8195f;
                    f_PortLightEndPortCompleteY = 0.3330f;
                    break;
                case 2:
                    Graphics.DrawSprite(CHack2TD, "CBLevel3", 0.5f, 0.5f, 1.0f * hackingData.f_AspectRatioModifier, 1.0f, 0.0f, 255, 255, 255, 255);
                    f_GateX = 0.171f;
                    f_GateY = 0.772f;
                    f_GateWidth = 0.03f;
                    f_GateHeight = 0.08f;
                    f_GateRotation = 0f;
                    f_OutputPortX = 0.171f;
                    f_OutputPortY = 0.23f;
                    f_OutputPortWidth = 0.03f;
                    f_OutputPortHeight = 0.08f;
                    f_OutputPortRotation = 0.0f;
                    f_PortLightStartPortX = 0.1811f;
                    f_PortLightStartPortY = 0.7405f;
                    f_PortLightStartPortBackX = 0.1811f;
                    f_PortLightStartPortBackY = 0.804f;
                    f_PortLightEndPortX = 0.1811f;
                    f_PortLightEndPortY = 0.1989f;
                    f_PortLightEndPortCompleteX = 0.1811f;
                    f_PortLightEndPortCompleteY = 0.2618f;
                    break;
                case 3:
                    // Levels 3 to 5 take their backgrounds from CHack3TD, levels 0 to 2 from
                    // CHack2TD.
                    Graphics.DrawSprite(CHack3TD, "CBLevel4", 0.5f, 0.5f, 1.0f * hackingData.f_AspectRatioModifier, 1.0f, 0.0f, 255, 255, 255, 255);
                    f_GateX = 0.171f;
                    f_GateY = 0.753f;
                    f_GateWidth = 0.03f;
                    f_GateHeight = 0.08f;
                    f_GateRotation = 0f;
                    f_OutputPortX = 0.829f;
                    f_OutputPortY = 0.29f;
                    f_OutputPortWidth = 0.03f;
                    f_OutputPortHeight = 0.08f;
                    f_OutputPortRotation = 180f;
                    f_PortLightStartPortX = 0.1811f;
                    f_PortLightStartPortY = 0.7215f;
                    f_PortLightStartPortBackX = 0.1811f;
                    f_PortLightStartPortBackY = 0.785f;
                    f_PortLightEndPortX = 0.8195f;
                    f_PortLightEndPortY = 0.2585f;
                    f_PortLightEndPortCompleteX = 0.8195f;
                    f_PortLightEndPortCompleteY = 0.3220f;
                    break;
                case 4:
                    Graphics.DrawSprite(CHack3TD, "CBLevel5", 0.5f, 0.5f, 1.0f * hackingData.f_AspectRatioModifier, 1.0f, 0.0f, 255, 255, 255, 255);
                    f_GateX = 0.171f;
                    f_GateY = 0.29f;
                    f_GateWidth = 0.03f;
                    f_GateHeight = 0.08f;
                    f_GateRotation = 0f;
                    f_OutputPortX = 0.79f;
                    f_OutputPortY = 0.83f;
                    f_OutputPortWidth = 0.0440f;
                    f_OutputPortHeight = 0.0530f;
                    f_OutputPortRotation = 270f;
                    f_PortLightStartPortX = 0.181f;
                    f_PortLightStartPortY = 0.2585f;
                    f_PortLightStartPortBackX = 0.181f;
                    f_PortLightStartPortBackY = 0.322f;
                    f_PortLightEndPortX = 0.773f;
                    f_PortLightEndPortY = 0.8128f;
                    f_PortLightEndPortCompleteX = 0.8082f;
                    f_PortLightEndPortCompleteY = 0.813f;
                    break;
                case 5:
                    Graphics.DrawSprite(CHack3TD, "CBLevel6", 0.5f, 0.5f, 1.0f * hackingData.f_AspectRatioModifier, 1.0f, 0.0f, 255, 255, 255, 255);
                    // Level 5's gate is at the top, matching a start heading in direction 1, so
                    // its two start lights sit side by side in x rather than one above the other.
                    f_GateX = 0.79f;
                    f_GateY = 0.171f;
                    f_GateWidth = 0.0440f;
                    f_GateHeight = 0.0530f;
                    f_GateRotation = 90f;
                    f_OutputPortX = 0.171f;
                    f_OutputPortY = 0.244f;
                    f_OutputPortWidth = 0.03f;
                    f_OutputPortHeight = 0.08f;
                    f_OutputPortRotation = 0f;
                    f_PortLightStartPortX = 0.7725f;
                    f_PortLightStartPortY = 0.189f;
                    f_PortLightStartPortBackX = 0.8075f;
                    f_PortLightStartPortBackY = 0.189f;
                    f_PortLightEndPortX = 0.1813f;
                    f_PortLightEndPortY = 0.212f;
                    f_PortLightEndPortCompleteX = 0.1813f;
                    f_PortLightEndPortCompleteY = 0.2755f;
                    break;
                default:
                    break;
            }
            //Tail
            i_tail = 0;
            float f_MidX = 0.0f;
            float f_MidY = 0.0f;
            float f_TailWidth = 0.0f;
            float f_TailHeight = 0.0f;
            float f_TailRotation = 0.0f;
            // Walks stored points from slot 0 up to the first slot that unpacks to (0, 0) or the
            // end of the buffer. Segment i runs from point i to point i + 1, or to the head centre
            // when i is the last stored point.
            while (i_tail < NUM_MAX_TAIL_RECTS && (FLOAT_COMPRESSION_UNPACK_RETURN_X(hackingData.s_SnakeData.f_Tail[i_tail], hackingData.s_SnakeData.i_CompressPrecisionValue) != 0.0f || FLOAT_COMPRESSION_UNPACK_RETURN_Y(hackingData.s_SnakeData.f_Tail[i_tail], hackingData.s_SnakeData.i_CompressPrecisionValue) != 0.0f))
            {
                float f_TestX1 = 0.0f;
                float f_TestY1 = 0.0f;
                float f_TestX2 = 0.0f;
                float f_TestY2 = 0.0f;
                // && binds tighter than ||, so the head is used when the buffer ends or the next
                // slot is empty.
                if (i_tail + 1 >= NUM_MAX_TAIL_RECTS || FLOAT_COMPRESSION_UNPACK_RETURN_X(hackingData.s_SnakeData.f_Tail[i_tail + 1], hackingData.s_SnakeData.i_CompressPrecisionValue) == 0.0f && FLOAT_COMPRESSION_UNPACK_RETURN_Y(hackingData.s_SnakeData.f_Tail[i_tail + 1], hackingData.s_SnakeData.i_CompressPrecisionValue) == 0.0f)
                {
                    f_TestX2 = hackingData.s_SnakeData.f_CenterX;
                    f_TestY2 = hackingData.s_SnakeData.f_CenterY;
                }
                else
                {
                    f_TestX2 = FLOAT_COMPRESSION_UNPACK_RETURN_X(hackingData.s_SnakeData.f_Tail[i_tail + 1], hackingData.s_SnakeData.i_CompressPrecisionValue);
                    f_TestY2 = FLOAT_COMPRESSION_UNPACK_RETURN_Y(hackingData.s_SnakeData.f_Tail[i_tail + 1], hackingData.s_SnakeData.i_CompressPrecisionValue);
                }
                FLOAT_COMPRESSION_UNPACK(hackingData.s_SnakeData.f_Tail[i_tail], out f_TestX1, out f_TestY1, hackingData.s_SnakeData.i_CompressPrecisionValue);
                // Each segment is drawn as a rectangle centred on its midpoint. Example: points
                // (0.2, 0.5) and (0.3, 0.5) give midpoint (0.25, 0.5), and the x branch below
                // gives width 0.1 + 0.0015 = 0.1015.
                f_MidX = f_TestX1 + (f_TestX2 - f_TestX1) * 0.5f;
                f_MidY = f_TestY1 + (f_TestY2 - f_TestY1) * 0.5f;
                if (Maths.Absf(f_TestX1 - f_TestX2) > 0.001f)
                {
                    f_TailRotation = 90f;
                    f_TailWidth = Maths.Absf(f_TestX2 - f_TestX1) + 0.0015f;
                    f_TailHeight = 0.003f * hackingData.f_CurrentAspectRatio;
                    // The trail uses the crashed colour while BSC_KillScreen is set, and its alpha
                    // follows the head's fade.
                    if (!BSC_KillScreen)
                    {
                        Graphics.DrawSprite(CHackTD, "Tail", 0.5f - (0.5f - f_MidX) * hackingData.f_AspectRatioModifier, f_MidY, f_TailWidth * hackingData.f_AspectRatioModifier, f_TailHeight, f_TailRotation, 45, 203, 134, hackingData.s_SnakeData.i_Alpha);
                    }
                    else
                    {
                        Graphics.DrawSprite(CHackTD, "Tail", 0.5f - (0.5f - f_MidX) * hackingData.f_AspectRatioModifier, f_MidY, f_TailWidth * hackingData.f_AspectRatioModifier, f_TailHeight, f_TailRotation, 188, 49, 43, hackingData.s_SnakeData.i_Alpha);
                    }
                }
                // A segment longer than 0.001 in y is drawn 0.003 wide with its y length plus
                // 0.0015 times the aspect ratio as height.
                if (Maths.Absf(f_TestY1 - f_TestY2) > 0.001f)
                {
                    f_TailRotation = 0.0f;
                    f_TailWidth = 0.003f;
                    f_TailHeight = Maths.Absf(f_TestY2 - f_TestY1) + 0.0015f * hackingData.f_CurrentAspectRatio;
                    if (!BSC_KillScreen)
                    {
                        Graphics.DrawSprite(CHackTD, "Tail", 0.5f - (0.5f - f_MidX) * hackingData.f_AspectRatioModifier, f_MidY, f_TailWidth * hackingData.f_AspectRatioModifier, f_TailHeight, f_TailRotation, 45, 203, 134, hackingData.s_SnakeData.i_Alpha);
                    }
                    else
                    {
                        Graphics.DrawSprite(CHackTD, "Tail", 0.5f - (0.5f - f_MidX) * hackingData.f_AspectRatioModifier, f_MidY, f_TailWidth * hackingData.f_AspectRatioModifier, f_TailHeight, f_TailRotation, 188, 49, 43, hackingData.s_SnakeData.i_Alpha);
                    }
                }
                // Self-hit test against this segment, with the test box trimmed to 95% of its
                // length and its thickness scaled by 0.565 times the aspect ratio; the head's
                // current direction decides which of width and height gets which factor.
                switch (hackingData.s_SnakeData.i_Direction)
                {
                    case 2:
                    case 3:
                        if (DO_RECTANGLES_OVERLAP(0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_Width * hackingData.f_AspectRatioModifier * 0.52f, hackingData.s_SnakeData.f_Height * 0.52f, 0.5f - (0.5f - f_MidX) * hackingData.f_AspectRatioModifier, f_MidY, (f_TailWidth * 0.95f) * hackingData.f_AspectRatioModifier, f_TailHeight * (0.565f * hackingData.f_CurrentAspectRatio)))
                        {
                            // Only segments with index below i_TailIndex - 3 can cause a hit, so
                            // the newest stretch near the head is ignored: with 6 stored points,
                            // segments 0 to 2 count and 3 to 5 do not. BSC_MoveHead must also be
                            // true, which keeps redraws on the result screens from failing again.
                            if (i_tail < hackingData.s_SnakeData.i_TailIndex - 3 && BSC_MoveHead)
                            {
                                if (BSC_MoveHead)
                                {
                                    BSC_MoveHead = false;
                                }
                                Audios.StopSound(hackingData.i_hacking_sound);
                                Audios.PlaySoundFrontend(-1, "Crash", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                                if (!BSC_KillScreen)
                                {
                                    BSC_KillScreen = true;
                                }
                                ShakePad(1000, 100);
                                hackingData.i_CircuitPassedLevelTimer = Game.GameTime;
                                hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_FAIL;
                            }
                        }
                        break;
                    case 0:
                    case 1:
                        if (DO_RECTANGLES_OVERLAP(0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_Width * hackingData.f_AspectRatioModifier * 0.52f, hackingData.s_SnakeData.f_Height * 0.52f, 0.5f - (0.5f - f_MidX) * hackingData.f_AspectRatioModifier, f_MidY, (f_TailWidth * (0.565f * hackingData.f_CurrentAspectRatio)) * hackingData.f_AspectRatioModifier, f_TailHeight * 0.95f))
                        {
                            if (i_tail < hackingData.s_SnakeData.i_TailIndex - 3 && BSC_MoveHead)
                            {
                                if (BSC_MoveHead)
                                {
                                    BSC_MoveHead = false;
                                }
                                Audios.StopSound(hackingData.i_hacking_sound);
                                Audios.PlaySoundFrontend(-1, "Crash", "DLC_HEIST_HACKING_SNAKE_SOUNDS");
                                if (!BSC_KillScreen)
                                {
                                    BSC_KillScreen = true;
                                }
                                ShakePad(1000, 100);
                                hackingData.i_CircuitPassedLevelTimer = Game.GameTime;
                                hackingData.e_CircuitHackingMinigameState = CircuitHackingMinigameState.CHMS_FAIL;
                            }
                        }
                        break;
                    default:
                        break;
                }

                i_tail++;
            }

            //Head
            if (!BSC_KillScreen)
            {
                // The head is drawn in the live colour until a goal sets BSC_RemoveHead, after
                // which it is hidden.
                if (!BSC_RemoveHead)
                {
                    Graphics.DrawSprite(CHackTD, "Head", 0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_Width * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_Height, hackingData.s_SnakeData.f_HeadRotation, 45, 203, 134, hackingData.s_SnakeData.i_Alpha);
                }
            }
            else
            {
                // After a crash the head is drawn in the crashed colour at the fading alpha,
                // whatever BSC_RemoveHead holds.
                Graphics.DrawSprite(CHackTD, "Head", 0.5f - (0.5f - hackingData.s_SnakeData.f_CenterX) * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_CenterY, hackingData.s_SnakeData.f_Width * hackingData.f_AspectRatioModifier, hackingData.s_SnakeData.f_Height, hackingData.s_SnakeData.f_HeadRotation, 188, 49, 43, hackingData.s_SnakeData.i_Alpha);
            }

            //Ports
            Graphics.DrawSprite(CHackTD, "GenericPort", 0.5f - (0.5f - f_GateX) * hackingData.f_AspectRatioModifier, f_GateY, f_GateWidth * hackingData.f_AspectRatioModifier, f_GateHeight, f_GateRotation, 255, 255, 255, 255);
            Graphics.DrawSprite(CHackTD, "GenericPort", 0.5f - (0.5f - f_OutputPortX) * hackingData.f_AspectRatioModifier, f_OutputPortY, f_OutputPortWidth * hackingData.f_AspectRatioModifier, f_OutputPortHeight, f_OutputPortRotation, 255, 255, 255, 255);
            // Before start, the start-port lights pulse; once BSC_PulseEndPortLights is set, the
            // start lights are held at 255 and the end-port lights pulse instead.
            if (!BSC_PulseEndPortLights)
            {
                // BSC_PulseUp flips at each end of the swing: down until alpha reaches 0 or less,
                // then up until 255 or more. The step is applied after the flip test, so the alpha
                // can pass a little beyond 0 or 255 for one frame before turning.
                if (!BSC_PulseUp)
                {
                    if (!(hackingData.s_SnakeData.i_StartPortLightColourA > 0))
                    {
                        BSC_PulseUp = true;
                    }
                    hackingData.s_SnakeData.i_StartPortLightColourA = Maths.Round(Maths.ToFloat(hackingData.s_SnakeData.i_StartPortLightColourA) - (Maths.ToFloat(port_pulse_speed)) * Maths.Timestep());
                }
                else
                {
                    if (!(hackingData.s_SnakeData.i_StartPortLightColourA < 255))
                    {
                        BSC_PulseUp = false;
                    }
                    hackingData.s_SnakeData.i_StartPortLightColourA = Maths.Round(Maths.ToFloat(hackingData.s_SnakeData.i_StartPortLightColourA) + (Maths.ToFloat(port_pulse_speed)) * Maths.Timestep());
                }
            }
            else
            {
                // The pulse direction flag is shared by both ports, so the end-port pulse starts
                // in whatever phase the start-port pulse had reached.
                hackingData.s_SnakeData.i_StartPortLightColourA = 255;
                if (!BSC_PulseUp)
                {
                    if (!(hackingData.s_SnakeData.i_EndPortLightColourA > 0))
                    {
                        BSC_PulseUp = true;
                    }
                    hackingData.s_SnakeData.i_EndPortLightColourA = Maths.Round(Maths.ToFloat(hackingData.s_SnakeData.i_EndPortLightColourA) - (Maths.ToFloat(port_pulse_speed)) * Maths.Timestep());
                }
                else
                {
                    if (!(hackingData.s_SnakeData.i_EndPortLightColourA < 255))
                    {
                        BSC_PulseUp = false;
                    }
                    hackingData.s_SnakeData.i_EndPortLightColourA = Maths.Round(Maths.ToFloat(hackingData.s_SnakeData.i_EndPortLightColourA) + (Maths.ToFloat(port_pulse_speed)) * Maths.Timestep());
                }
            }

            // Both start-port lights share one alpha, so they pulse together.
            Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.5f - f_PortLightStartPortX) * hackingData.f_AspectRatioModifier, f_PortLightStartPortY, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0.0f, 45, 203, 134, hackingData.s_SnakeData.i_StartPortLightColourA);
            Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.5f - f_PortLightStartPortBackX) * hackingData.f_AspectRatioModifier, f_PortLightStartPortBackY, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0, 45, 203, 134, hackingData.s_SnakeData.i_StartPortLightColourA);
            // 500 ms after the goal the end-port lights turn steady in the live colour; until
            // then, and on every other screen, they are drawn in the crashed colour at the pulsing
            // alpha.
            if (BSC_LevelPassed && Game.GameTime - hackingData.i_CircuitPassedLevelTimer > 500)
            {
                Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.5f - f_PortLightEndPortCompleteX) * hackingData.f_AspectRatioModifier, f_PortLightEndPortCompleteY, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0.0F, 45, 203, 134, 255);
                Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.5f - f_PortLightEndPortX) * hackingData.f_AspectRatioModifier, f_PortLightEndPortY, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0.0F, 45, 203, 134, 255);
            }
            else
            {
                Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.5f - f_PortLightEndPortCompleteX) * hackingData.f_AspectRatioModifier, f_PortLightEndPortCompleteY, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0, 188, 49, 43, hackingData.s_SnakeData.i_EndPortLightColourA);
                Graphics.DrawSprite(CHackTD, "Light", 0.5f - (0.5f - f_PortLightEndPortX) * hackingData.f_AspectRatioModifier, f_PortLightEndPortY, pixelWidthX * hackingData.f_AspectRatioModifier, pixelWidthY, 0, 188, 49, 43, hackingData.s_SnakeData.i_EndPortLightColourA);
            }
        }
    }
}
