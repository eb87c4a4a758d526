/*
 * Wraps game native functions as static methods: each wrapper passes its arguments unchanged, in
 * order, to Function.Call with a fixed native hash, and reads the native's result back as a float
 * or bool where a return value exists. The class keeps no state, so nothing here requires calls in
 * a set order. Two helpers do pure string work instead, turning a Color into a six-digit hex code
 * and wrapping text in a font-colour tag built from that code.
 */
using GTA.Native;
using System.Drawing;

namespace TelvaNix.Common.CGraphic
{
    public class Graphics
    {
        /// <summary>
        /// Start the animpostfx process.
        /// </summary>
        public static void AnimpostfxPlay(string effectName, int duration, bool looped = false) => Function.Call((Hash)0x2206BF9A37B7F724, effectName, duration, looped);
        public static void SetTransitionTimecycleModifier(string modName, float transitionTime) => Function.Call((Hash)0x3BCF567485E1971C, modName, transitionTime);
        public static void AnimpostfxStopAll() => Function.Call((Hash)0xB4EDDC19532BFB85);
        public static void ClearTimecycleModifier() => Function.Call((Hash)0x0F07E7745A236711);
        public static string ColorToHex(Color color)
        {
            // Each channel is written as two uppercase hex digits and alpha is dropped, so
            // Color.FromArgb(255, 128, 0) gives FF8000.
            return string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
        public static string ToColorHexString(Color thisColor, string text)
        {
            // The tag is built by plain string concatenation, so Color.Red with text Hi yields
            // <FONT COLOR='#FF0000'>Hi</FONT>.
            return "<FONT COLOR='#" + ColorToHex(thisColor) + "'>" + text + "</FONT>";
        }
        public static void DrawRect(float x, float y, float width, float height, int r, int g, int b, int a, bool stereo = false) => Function.Call((Hash)0x3A618A217E5154F0, x, y, width, height, r, g, b, a, stereo);
        public static void DrawSprite(string txtDict, string txtName, float screenX, float screenY, float width, float height, float rotation, int r, int g, int b, int a, bool doStereorize = false, bool useNearest = false) => Function.Call((Hash)0xE7FFAE5EBF23D890, txtDict, txtName, screenX, screenY, width, height, rotation, r, g, b, a, doStereorize, useNearest);
        public static void SetScriptGfxDrawBehindPauseMenu(bool toggle) => Function.Call((Hash)0xC6372ECD45D73BCD, toggle);
        public static void SetScriptGfxDrawOrder(int drawOrder) => Function.Call((Hash)0x61BB1D9B3A95D802, drawOrder);
        public static void ForceGroundSnowPass(bool toggle) => Function.Call((Hash)0x6E9EF3A33C8899F8, toggle);
        /// <summary>
        /// Returns the aspect ratio of the current running resolution.
        /// </summary>
        public static float GetScreenAspectRatio() => Function.Call<float>((Hash)0xB2EBE8CBC58B90E9);
        public static float GetAspectRatio(bool physicalAspect) => Function.Call<float>((Hash)0xF1307EF624A80D87, physicalAspect);
        public static void GetScreenResolution(OutputArgument x, OutputArgument y) => Function.Call((Hash)0x888D57E407E63624, x, y);
        /// <summary>
        /// The two values come back through the OutputArgument objects, which the caller reads
        /// after the call returns.
        /// </summary>
        public static void GetActualScreenResolution(OutputArgument x, OutputArgument y) => Function.Call((Hash)0x873C9F3104101DD3, x, y);
        /// <summary>
        /// Calls the same native as the overload above, but writes the results straight into the
        /// ints the pointers refer to, so both pointers must address writable memory that stays
        /// valid for the call.
        /// </summary>
        public static unsafe void GetActualScreenResolution(int* x, int* y) => Function.Call((Hash)0x873C9F3104101DD3, (void*)x, (void*)y);
        public static bool GetIsHidef() => Function.Call<bool>((Hash)0x84ED31191CC5D2C9);
        public static void SetStreamedTextureDictAsNoLongerNeeded(string txtDict) => Function.Call((Hash)0xBE2CACCF5A8AA805, txtDict);
        public static void TogglePausedRenderphases(bool toggle) => Function.Call((Hash)0xDFC252D8A3E15AB7, toggle);
        public static bool GetTogglePausedRenderphasesStatus() => Function.Call<bool>((Hash)0xEB3DAC2C86001E5E);
        public static void ResetPausedRenderphases() => Function.Call((Hash)0xE1C8709406F2C41C);
    }
}
