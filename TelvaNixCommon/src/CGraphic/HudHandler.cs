using GTA;
using GTA.Native;

namespace TelvaNix.Common.CGraphic
{
    /// <summary>
    /// Static wrappers over the HUD, help text, additional text and pause menu natives.
    /// </summary>
    public static class HudHandler
    {
        public static void ClearAdditionalText(int slot, bool clearPreviousMessages) => Function.Call(Hash.CLEAR_ADDITIONAL_TEXT, slot, clearPreviousMessages);

        public static void ClearHelp(bool toggle) => Function.Call(Hash.CLEAR_HELP, toggle);

        /// <summary>
        /// Takes a text label, not literal text, so the label must be in a loaded text slot.
        /// </summary>
        public static void DisplayHelpTextThisFrame(string label) => Function.Call(Hash.DISPLAY_HELP_TEXT_THIS_FRAME, label, false);

        public static int GetPauseMenuState() => Function.Call<int>(Hash.GET_PAUSE_MENU_STATE);

        public static bool HasThisAdditionalTextLoaded(string textName, int slot) => Function.Call<bool>(Hash.HAS_THIS_ADDITIONAL_TEXT_LOADED, textName, slot);

        public static void HideHudAndRadarThisFrame() => Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);

        public static void HudandRadar(bool hud, bool radar)
        {
            Function.Call(Hash.DISPLAY_HUD, hud);
            Function.Call(Hash.DISPLAY_RADAR, radar);
        }

        public static bool IsPauseMenuActive() => Function.Call<bool>(Hash.IS_PAUSE_MENU_ACTIVE);

        /// <summary>
        /// Blocks the calling script, one frame per pass, until the dictionary has loaded. There is
        /// no timeout, so a dictionary that never loads keeps this loop running forever.
        /// </summary>
        public static void LoadTexureDict(string textureDict)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            while (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Script.Yield();
            }
        }

        public static void RequestAdditionalText(string textName, int slot) => Function.Call(Hash.REQUEST_ADDITIONAL_TEXT, textName, slot);

        public static void SetBlipShowCone(int blip, bool toggle, int hudColour) => Function.Call(Hash.SET_BLIP_SHOW_CONE, blip, toggle, hudColour);

        public static void SetMiniMapHideFow(bool toggle) => Function.Call(Hash.SET_MINIMAP_HIDE_FOW, toggle);

        /// <summary>
        /// Shown through the API's subtitle call, which takes only the text and the duration, so
        /// drawImmediately is not passed on.
        /// </summary>
        public static void ShowSubtitle(string text, int duration, bool drawImmediately) => GTA.UI.Screen.ShowSubtitle(text, duration);
    }
}
