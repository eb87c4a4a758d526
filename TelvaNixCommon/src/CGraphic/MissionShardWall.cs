/*
 * Shows a full-screen mission-passed message from the MP_BIG_MESSAGE_FREEMODE scaleform movie,
 * then rolls a background down and draws label/value rows, two white divider bars and an optional
 * bottom label over it. Callers set the public settings, usually through the constructor, fill
 * ShardChunks, and then call DisplayShardWall. That call blocks the script with Wait loops: it
 * loads an audio bank and the movie, shows the intro for TimeBeforeDrop ms, transitions up for 400
 * ms, then draws every frame for WallTime ms. Each frame's drawing shares dividerY, which
 * DrawTopDivider sets, DrawBottomDivider advances and DrawBottomLabel recomputes, so they must run
 * in that order.
 */
using System.Collections.Generic;
using System.Drawing;
using GTA.Native;

namespace TelvaNix.Common.CGraphic
{
    public class MissionShardWall
    {
        /// <summary>
        /// Handle of the loaded scaleform movie, or 0 when none is held; DeleteScaleformID sets it
        /// back to 0 after the release.
        /// </summary>
        private int scaleID = 0;

        /// <summary>
        /// Opacity of the overlay drawn after the background rolls down. DisplayShardWall resets it
        /// to 0 and raises it by 5 each frame, so it reaches 255 after 51 frames.
        /// </summary>
        private int alpha = 0;
        /// <summary>
        /// Vertical screen position shared by the divider and bottom label methods. It is rebuilt
        /// from the same base every frame rather than carried between frames.
        /// </summary>
        private float dividerY = 0f;
        private float fVar2 = 0f;
        private float fVar3 = 0f;
        private float fVar11 = 0f;
        private float fVar12 = 0f;
        private float fVar9 = 0f;
        private float fVar10 = 0f;
        private float fVar20 = 0f;
        private float fVar21 = 0f;
        private float fVar22 = 0f;
        /// <summary>
        /// Rows drawn below the top divider in list order. Null entries are skipped and do not take
        /// up a row slot.
        /// </summary>
        public List<ShardChunk> ShardChunks = new List<ShardChunk> { };
           
        public string Title = "";
        public string Subtitle = "";
        /// <summary>
        /// Both this and WallTime are in milliseconds of game time: the intro runs for this long
        /// before TRANSITION_UP, and WallTime is how long the rolled-down wall stays.
        /// </summary>
        public int TimeBeforeDrop = 1000;
        public int Wallalpha = 100;
        public int WallColor = 2;
        /// <summary>
        /// Selects the bottom divider and bottom label offsets for cases 0 to 15. It is not derived
        /// from ShardChunks.Count, so those positions follow NumStats even when the list length
        /// differs.
        /// </summary>
        public int NumStats = 5;
        public int StatOffset = 0;
        public int WallTime = 13000;
        public bool DisplayBottomLabel = false;
        public string BottomLabelLabel = "";
        public string BottomLabelValue = "";

        public MissionShardWall(string title, string subTitle, int timeBeforeDrop = 1000, int wallAlpha = 100, int wallColor = 2, int numStats = 5, int statOffset = 0, int wallTime = 13000, bool displayBottomLabel = false, string bottomLabelLabel = "", string bottomLabelValue = "")
        {
            Title = title;
            Subtitle = subTitle;
            TimeBeforeDrop = timeBeforeDrop;
            Wallalpha = wallAlpha;
            WallColor = wallColor;
            NumStats = numStats;
            StatOffset = statOffset;
            WallTime = wallTime;
            DisplayBottomLabel = displayBottomLabel;
            BottomLabelLabel = bottomLabelLabel;
            BottomLabelValue = bottomLabelValue;
        }

        public void ClearShardChunks()
        {
            if (ShardChunks.Count > 0)
            {
                ShardChunks.Clear();
            }
        }

        public void AddShardChunk(string label, string value)
        {
            ShardChunks.Add(new ShardChunk(label, value));
        }

        /// <summary>
        /// The native takes a pointer to the handle, so the address of a local copy is passed.
        /// scaleID is then set to 0 whether or not a movie was loaded.
        /// </summary>
        public unsafe void DeleteScaleformID()
        {
            int handle = scaleID;
            Function.Call(Hash.SET_SCALEFORM_MOVIE_AS_NO_LONGER_NEEDED, (void*)&handle);
            scaleID = 0;
        }

        /// <summary>
        /// Yields one frame at a time until the movie reports loaded. There is no timeout, so a
        /// movie that never loads keeps the caller in this loop.
        /// </summary>
        public void RequestScaleformID()
        {
            scaleID = Function.Call<int>(Hash.REQUEST_SCALEFORM_MOVIE_WITH_IGNORE_SUPER_WIDESCREEN, "MP_BIG_MESSAGE_FREEMODE");
            while (!Scaleforms.HasScaleformMovieLoaded(scaleID))
            {
                GTA.Script.Wait(0);
            }
        }

        /// <summary>
        /// Draws the loaded movie full screen with a white, fully opaque tint, and skips the frame
        /// while the player character is dead.
        /// </summary>
        public void DrawShard()
        {
            if (!GTA.Game.Player.Character.IsDead)
                Function.Call(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN, scaleID, 255, 255, 255, 255, 0);
        }

        /// <summary>
        /// Converts an offset to screen units by a fixed factor. For example, 30 gives about
        /// 0.041667 and 6 gives about 0.008333; the comments below call this unit u.
        /// </summary>
        public float func_14613(float fParam0)
        {
            return fParam0 * 0.0013888889f;
        }

        /// <summary>
        /// Works like func_14613 with a smaller factor and sets the divider bar height: 1 gives a
        /// bar about 0.000926 high.
        /// </summary>
        public float func_14607(float fParam0)
        {
            return fParam0 * 0.0009259259f;
        }

        /// <summary>
        /// Returns 1 on every path, so every base of 0.3 * factor in these files works out to 0.3.
        /// </summary>
        public float func_14612()
        {
            float factor = 1f;
            if (Function.Call<bool>(Hash.IS_PC_VERSION))
            {

            }
            return factor;
        }

        /// <summary>
        /// Clamps fParam0 into the range fParam1 to fParam2, checking the upper bound first. With
        /// 5, 0, 1 it returns 1; with -2, 0, 1 it returns 0.
        /// </summary>
        public float func_2078(float fParam0, float fParam1, float fParam2)
        {
            if (fParam0 > fParam2)
            {
                return fParam2;
            }
            else if (fParam0 < fParam1)
            {
                return fParam1;
            }

            return fParam0;
        }

        public void DrawTopDivider()
        {
            // Worked base: 0.3 - 6u + 30u - 4u = 0.3 + 20u ≈ 0.327778. The bar is drawn 0.5u
            // higher, at about 0.327083, centred and 0.3 wide.
            dividerY = 0.3f * func_14612();
            dividerY -= func_14613(6f);
            dividerY += func_14613(30f) - func_14613(4f);
            Graphics.DrawRect(0.5f, dividerY - (func_14613(1.5f) - 0.0013888889f), 0.3f, func_14607(1f), 255, 255, 255, alpha);
        }

        public void DrawBottomDivider()
        {
            // Adds to the value DrawTopDivider set this frame, so it must run after that call;
            // otherwise the offsets pile onto whatever value was left over.
            dividerY += func_14613(0.6f);
            // Each extra stat moves the bar 23.76u lower, from 29.7u for 0 up to 386.1u for 15,
            // and a value outside 0 to 15 adds nothing. With 5, the base becomes 0.327778 + 149.1u
            // ≈ 0.534861, and the bar is drawn 1u lower at about 0.536250.
            switch (NumStats)
            {
                case 0:
                    dividerY += func_14613(29.7f);
                    break;
                case 1:
                    dividerY += func_14613(53.460003f);
                    break;
                case 2:
                    dividerY += func_14613(77.22f);
                    break;
                case 3:
                    dividerY += func_14613(100.98f);
                    break;
                case 4:
                    dividerY += func_14613(124.740005f);
                    break;
                case 5:
                    dividerY += func_14613(148.5f);
                    break;
                case 6:
                    dividerY += func_14613(172.26001f);
                    break;
                case 7:
                    dividerY += func_14613(196.01999f);
                    break;
                case 8:
                    dividerY += func_14613(219.78001f);
                    break;
                case 9:
                    dividerY += func_14613(243.54f);
                    break;
                case 10:
                    dividerY += func_14613(267.30002f);
                    break;
                case 11:
                    dividerY += func_14613(291.06f);
                    break;
                case 12:
                    dividerY += func_14613(314.82f);
                    break;
                case 13:
                    dividerY += func_14613(338.58f);
                    break;
                case 14:
                    dividerY += func_14613(362.34f);
                    break;
                case 15:
                    dividerY += func_14613(386.10004f);
                    break;
            }
            Graphics.DrawRect(0.5f, dividerY + func_14613(1f), 0.3f, func_14607(1f), 255, 255, 255, alpha);
        }

        public void DrawBottomLabel()
        {
            // Draws BottomLabelLabel and BottomLabelValue on one line below the rows. They are two
            // text items with the same native set-up calls, placed at x positions 0.45 and 0.55.
            if (DisplayBottomLabel)
            {
                // Recomputes the same base as DrawTopDivider because dividerY has already been
                // advanced by DrawBottomDivider.
                dividerY = 0.3f * func_14612();
                dividerY -= func_14613(6f);
                dividerY += func_14613(30f) - func_14613(4f);
                fVar9 = 0.30500004f;
                fVar10 = 0.693f;
                fVar20 = fVar9;
                // With factor 1 this is 0.30500004 + 0.119 / 2.5 = 0.3526. It is passed with
                // fVar21 to the next call.
                fVar20 = fVar9 + (0.119f / func_14612()) / 2.5f;
                Function.Call(unchecked((Hash)(-4725643803099155390L)), 255, 255, 255, alpha);
                Function.Call((Hash)7139434236170869360L, fVar20, fVar21);
                Function.Call((Hash)5623137247512493770L, 0);
                Function.Call(Hash.SET_TEXT_SCALE, 1f, 0.4f);
                Function.Call(unchecked((Hash)(-4598371208749279093L)), false);
                Function.Call((Hash)0x66E0276CC5F6B9DA, 0);
                Function.Call((Hash)2736978246810207435L, "STRING");
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, BottomLabelLabel);
                // The default of 44u applies only when NumStats is outside 0 to 15. The case steps
                // are not uniform, ranging from 18.7u to 26.18u. With 5 the label sits at 0.327778
                // + 157.08u ≈ 0.545944, just under that count's divider at about 0.536250.
                float labelY = dividerY + func_14613(44f);
                switch (NumStats)
                {
                    case 0:
                        labelY = dividerY + func_14613(37.4f);
                        break;
                    case 1:
                        labelY = dividerY + func_14613(59.84f);
                        break;
                    case 2:
                        labelY = dividerY + func_14613(82.28001f);
                        break;
                    case 3:
                        labelY = dividerY + func_14613(108.46001f);
                        break;
                    case 4:
                        labelY = dividerY + func_14613(130.90001f);
                        break;
                    case 5:
                        labelY = dividerY + func_14613(157.08f);
                        break;
                    case 6:
                        labelY = dividerY + func_14613(179.52002f);
                        break;
                    case 7:
                        labelY = dividerY + func_14613(205.70001f);
                        break;
                    case 8:
                        labelY = dividerY + func_14613(228.14f);
                        break;
                    case 9:
                        labelY = dividerY + func_14613(250.58f);
                        break;
                    case 10:
                        labelY = dividerY + func_14613(276.76f);
                        break;
                    case 11:
                        labelY = dividerY + func_14613(299.2f);
                        break;
                    case 12:
                        labelY = dividerY + func_14613(325.38f);
                        break;
                    case 13:
                        labelY = dividerY + func_14613(351.56f);
                        break;
                    case 14:
                        labelY = dividerY + func_14613(370.26f);
                        break;

                    case 15:
                        labelY = dividerY + func_14613(388.96002f);
                        break;

                }
                Function.Call(unchecked((Hash)(-3674552073055540649L)), 0.45f, labelY, 0); //Pos
                // Works out to 0.5 + 0.143 = 0.643 and goes, with fVar20, to the call before the
                // value text.
                fVar21 = 0.5f;
                fVar21 += 0.143f;
                fVar22 = fVar21;
                fVar22 -= 0.286f;
                Function.Call(unchecked((Hash)(-4725643803099155390L)), 255, 255, 255, alpha);
                Function.Call((Hash)7139434236170869360L, fVar20, fVar21);
                Function.Call((Hash)5623137247512493770L, 0);
                Function.Call(Hash.SET_TEXT_SCALE, 1f, 0.4f);
                Function.Call(unchecked((Hash)(-4598371208749279093L)), false);
                Function.Call((Hash)0x66E0276CC5F6B9DA, 0);
                Function.Call((Hash)2736978246810207435L, "STRING");
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, BottomLabelValue);
                Function.Call(unchecked((Hash)(-3674552073055540649L)), 0.55f, labelY, 0); //Pos
            }
        }

        /// <summary>
        /// Runs the whole sequence on the calling script and returns after about 1000 +
        /// TimeBeforeDrop + 400 + WallTime ms plus load waits. With the defaults that is at least
        /// 15.4 s.
        /// </summary>
        public void DisplayShardWall()
        {
            // Retries one frame at a time until the audio bank request succeeds; a bank that never
            // loads keeps this loop running.
            while (!CAudio.Audios.RequestScriptAudioBank("HUD_321_GO", false, -1))
            {
                GTA.Script.Wait(0);
            }
            // The first release drops any movie still held from an earlier run. The second runs on
            // scaleID 0, because the first one already cleared it.
            DeleteScaleformID();
            GTA.Script.Wait(500);
            DeleteScaleformID();
            RequestScaleformID();
            GTA.Script.Wait(500);
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "WINNER", "CELEBRATION_SOUNDSET", true);
            // The fifth argument is NumStats + StatOffset, so StatOffset changes what the movie
            // receives without moving the overlay, whose offsets use NumStats alone.
            Scaleforms.CallFunction(scaleID, "SHOW_MISSION_PASSED_MESSAGE", new object[]
                {
                        Title,
                        Subtitle,
                        Wallalpha,
                        true,
                        NumStats + StatOffset,
                        false,
                        WallColor
                });
            Graphics.AnimpostfxPlay("SuccessNeutral", 1000);
            // Each phase draws every frame until the game clock passes start plus duration, so a
            // TimeBeforeDrop of 0 or less goes straight to the transition.
            int gametimer = GTA.Game.GameTime + TimeBeforeDrop;

            while (GTA.Game.GameTime < gametimer)
            {
                Scaleforms.DrawScaleformMovieFullscreen(scaleID);
                GTA.Script.Wait(0);
            }

            Scaleforms.CallFunction(scaleID, "TRANSITION_UP", new object[]
            {
                        0.15f,
                        true
            });

            gametimer = GTA.Game.GameTime + 400;

            while (GTA.Game.GameTime < gametimer)
            {
                Scaleforms.DrawScaleformMovieFullscreen(scaleID);
                GTA.Script.Wait(0);
            }

            Scaleforms.CallFunction(scaleID, "ROLL_DOWN_BACKGROUND", new object[0]);
            // The overlay starts fully transparent when the background rolls down and then fades
            // in.
            alpha = 0;
            gametimer = GTA.Game.GameTime + WallTime;

            while (GTA.Game.GameTime < gametimer)
            {
                // Steps of 5 from 0 land exactly on 255 after 51 frames, and this guard then holds
                // alpha there.
                if (alpha < 255)
                {
                    alpha += 5;
                }
                Scaleforms.DrawScaleformMovieFullscreen(scaleID);
                DrawTopDivider();
                if (ShardChunks.Count > 0)
                {
                    // Row offsets start at 2 and grow by 12, and DrawChunk doubles them, so the
                    // first three rows sit 4u, 28u and 52u below the base.
                    float _coord = 2.00f;
                    for (int _iterator = 0; _iterator < ShardChunks.Count; _iterator++)
                    {
                        if (ShardChunks[_iterator] != null)
                        {
                            ShardChunks[_iterator].DrawChunk(alpha, _coord);
                            _coord += 12.00f;
                        }
                    }
                }
                DrawBottomDivider();
                DrawBottomLabel();
                GTA.Script.Wait(0);
            }

            // Reached only after the wall time ends. Cleanup can also release the bank, but only
            // when its own request for the bank succeeds.
            CAudio.Audios.ReleaseNamedScriptAudioBank("HUD_321_GO");
            DeleteScaleformID();
        }

        /// <summary>
        /// Requests the bank before releasing it, so the release happens only when that request
        /// reports success; the rows are cleared in either case.
        /// </summary>
        public void Cleanup()
        {
            if (CAudio.Audios.RequestScriptAudioBank("HUD_321_GO", false, -1))
            {
                CAudio.Audios.ReleaseNamedScriptAudioBank("HUD_321_GO");
            }

            ClearShardChunks();
        }
    }
}
