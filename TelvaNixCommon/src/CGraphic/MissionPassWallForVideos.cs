/*
 * Shows a full-screen mission-passed wall with a caller-supplied title and header, and holds the
 * calling script until the wall has finished. Three celebration movies are loaded one after
 * another, each gets the same sequence of wall-building calls, and all three are drawn together
 * every frame: the background masked by the foreground, then the main movie over them. The
 * duration reported by the background movie sets how long the drawing continues. Afterwards the
 * screen effect and HUD are restored, the movies are released and the audio helper stops audio
 * scenes.
 */
namespace TelvaNix.Common.CGraphic
{
    using System.Drawing;
    using TelvaNix.Common.CAudio;
    using GTA.Native;

    public class MissionPassWallForVideos
    {
        /// <summary>
        /// Yields and waits across many frames, so it has to run from a script that may block. The
        /// handles are locals so that the release calls at the end can take their addresses.
        /// </summary>
        public static unsafe void MissionPass(string title, string header)
        {
            int backgroundHandle = 0;
            int foregroundHandle = 0;
            int mainHandle = 0;

            GTA.Script.Yield();

            backgroundHandle = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "MP_CELEBRATION_BG");
            // Each load is polled once per frame, and the next movie is requested only after the
            // previous one has loaded.
            while (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, backgroundHandle))
                GTA.Script.Wait(0);

            foregroundHandle = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "MP_CELEBRATION_FG");

            while (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, foregroundHandle))
                GTA.Script.Wait(0);

            mainHandle = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE, "MP_CELEBRATION");

            while (!Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, mainHandle))
                GTA.Script.Wait(0);

            Graphics.AnimpostfxStopAll();

            Graphics.AnimpostfxPlay("HeistCelebPass", 0, true);

            //Start a celebration scene too
            Function.Call(Hash.START_AUDIO_SCENE, "CREATOR_SCENES_AMBIENCE");
            Function.Call(Hash.START_AUDIO_SCENE, "MP_LEADERBOARD_SCENE");
            // The countdown sound bank is released and then requested again.
            Function.Call(Hash.RELEASE_NAMED_SCRIPT_AUDIO_BANK, "HUD_321_GO");
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_321_GO", false, -1);
            // HUD and radar stay hidden for the whole wall and are switched back on only after the
            // timed loop ends.
            HudHandler.HudandRadar(false,false);
            GTA.Script.Wait(500);

            // Every wall call goes to all three movies with the same wall id, in the order
            // cleanup, create, add result, add background and show.
            Scaleforms.CallFunction(backgroundHandle, "CLEANUP", "CELEB_MISSION");
            Scaleforms.CallFunction(foregroundHandle, "CLEANUP", "CELEB_MISSION");
            Scaleforms.CallFunction(mainHandle, "CLEANUP", "CELEB_MISSION");

            Scaleforms.CallFunction(backgroundHandle, "CREATE_STAT_WALL", "CELEB_MISSION", "HUD_COLOUR_BLACK");
            Scaleforms.CallFunction(foregroundHandle, "CREATE_STAT_WALL", "CELEB_MISSION", "HUD_COLOUR_BLACK");
            Scaleforms.CallFunction(mainHandle, "CREATE_STAT_WALL", "CELEB_MISSION", "HUD_COLOUR_BLACK");

            // The result row takes the title and header, an empty third text and three true flags.
            Scaleforms.CallFunction(backgroundHandle, "ADD_MISSION_RESULT_TO_WALL", "CELEB_MISSION", title, header, "", true, true, true);
            Scaleforms.CallFunction(foregroundHandle, "ADD_MISSION_RESULT_TO_WALL", "CELEB_MISSION", title, header, "", true, true, true);
            Scaleforms.CallFunction(mainHandle, "ADD_MISSION_RESULT_TO_WALL", "CELEB_MISSION", title, header, "", true, true, true);

            Scaleforms.CallFunction(backgroundHandle, "ADD_BACKGROUND_TO_WALL", "CELEB_MISSION", 75, 0);
            Scaleforms.CallFunction(foregroundHandle, "ADD_BACKGROUND_TO_WALL", "CELEB_MISSION", 75, 0);
            Scaleforms.CallFunction(mainHandle, "ADD_BACKGROUND_TO_WALL", "CELEB_MISSION", 75, 0);

            Scaleforms.CallFunction(backgroundHandle, "SHOW_STAT_WALL", "CELEB_MISSION");
            Scaleforms.CallFunction(foregroundHandle, "SHOW_STAT_WALL", "CELEB_MISSION");
            Scaleforms.CallFunction(mainHandle, "SHOW_STAT_WALL", "CELEB_MISSION");

            // Only the background movie is asked for the total duration, and the call returns a
            // ticket rather than the value.
            Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, backgroundHandle, "GET_TOTAL_WALL_DURATION");
            int durationTicket = Function.Call<int>(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE);
            int showTimeLeft = 0;

            // Frames keep being drawn while the ticket is pending, so the wall stays on screen
            // while the value is not yet ready.
            while (!Function.Call<bool>(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, durationTicket))
            {
                // A full-screen rectangle is drawn first on each frame, under the movies.
                Graphics.DrawRect(0.5f, 0.5f, 1f, 1f, 0, 255, 0, 255, false);
                Function.Call(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN_MASKED, backgroundHandle, foregroundHandle, 255, 255, 255, 255);
                Function.Call(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN, mainHandle, 255, 255, 255, 255, 0);
                GTA.Script.Wait(0);
            }

            showTimeLeft = Scaleforms.GetScaleformMovieMethodReturnValueInt(durationTicket);

            // Deadline example: at game time 10000 with 6000 returned, drawing stops once game
            // time reaches 16000.
            int wallClock = GTA.Game.GameTime + showTimeLeft;


            // Repeats the three draws from the ticket loop, one set per frame, until the deadline
            // passes.
            while (GTA.Game.GameTime < wallClock)
            {
                Graphics.DrawRect(0.5f, 0.5f, 1f, 1f, 0, 255, 0, 255, false);
                Function.Call(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN_MASKED, backgroundHandle, foregroundHandle, 255, 255, 255, 255);
                Function.Call(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN, mainHandle, 255, 255, 255, 255, 0);
                GTA.Script.Wait(0);
            }

            // The looped celebration filter and the three movies end with the wall, and the HUD
            // and radar come back. The movie release native takes each handle by pointer.
            Graphics.AnimpostfxStopAll();
            HudHandler.HudandRadar(true, true);
            Function.Call(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, &backgroundHandle);
            Function.Call(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, &foregroundHandle);
            Function.Call(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, &mainHandle);
            // Audio cleanup is handed to the audio helper as the final step.
            Audios.StopAudioScenes();

        }
    }
}
