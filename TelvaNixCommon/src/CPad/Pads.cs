/*
 * Static wrappers over the game's control-input natives. Each takes a control index first and
 * forwards its arguments unchanged through Function.Call. Most queries come in two overloads, one
 * taking the Control enum and one a raw int action, and both call the same native. Nothing is
 * cached, so every call reads the current input state.
 */
using GTA;
using GTA.Native;

namespace TelvaNix.Common.CPad
{
    public class Pads
    {
        /// <summary>
        /// Only this method gives control a default, 2; every other method needs the control index.
        /// </summary>
        public static bool IsUsingKeyboardAndMouse(int control = 2) => Function.Call<bool>(Hash.IS_USING_KEYBOARD_AND_MOUSE, control);
        public static bool IsUsingCursor(int control) => Function.Call<bool>(Hash.IS_USING_CURSOR, control);
        public static bool IsControlJustPressed(int control, Control action) => Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, control, action);
        public static bool IsControlJustPressed(int control, int action) => Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, control, action);
        public static bool IsControlPressed(int control, Control action) => Function.Call<bool>(Hash.IS_CONTROL_PRESSED, control, action);
        public static bool IsControlPressed(int control, int action) => Function.Call<bool>(Hash.IS_CONTROL_PRESSED, control, action);
        public static float GetControlUnboundNormal(int control, Control action) => Function.Call<float>(Hash.GET_CONTROL_UNBOUND_NORMAL, control, action);
        public static float GetControlUnboundNormal(int control, int action) => Function.Call<float>(Hash.GET_CONTROL_UNBOUND_NORMAL, control, action);
        public static float GetControlNormal(int control, Control action) => Function.Call<float>(Hash.GET_CONTROL_NORMAL, control, action);
        public static float GetControlNormal(int control, int action) => Function.Call<float>(Hash.GET_CONTROL_NORMAL, control, action);
        /// <summary>
        /// Reads an action's value even after DisableControlAction has disabled it for the frame,
        /// which GetControlNormal would report as zero.
        /// </summary>
        public static float GetDisabledControlNormal(int control, Control action) => Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, control, action);
        public static float GetDisabledControlNormal(int control, int action) => Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, control, action);
        public static void SetControlShake(int control, int duration, int frequency) => Function.Call(Hash.SET_CONTROL_SHAKE, control, duration, frequency);
        /// <summary>
        /// Disabling lasts only for the current frame, so callers repeat this every tick to keep an
        /// action blocked.
        /// </summary>
        public static void DisableControlAction(int control, Control action, bool disable) => Function.Call(Hash.DISABLE_CONTROL_ACTION, control, action, disable);
        public static void DisableControlAction(int control, int action, bool disable) => Function.Call(Hash.DISABLE_CONTROL_ACTION, control, action, disable);
        public static void AllowAlternativeScriptControlsLayout(int control) => Function.Call(Hash.ALLOW_ALTERNATIVE_SCRIPT_CONTROLS_LAYOUT, control);
        /// <summary>
        /// These two switch every action of one control index off or back on, and the same
        /// per-frame rule applies.
        /// </summary>
        public static void DisableAllControlActions(int control) => Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, control);
        public static void EnableAllControlActions(int control) => Function.Call(Hash.ENABLE_ALL_CONTROL_ACTIONS, control);
    }
}
