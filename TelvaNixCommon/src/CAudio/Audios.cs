/*
 * Wraps the game's audio natives as static methods, one native hash per method, covering streams,
 * music events, one-shot sounds, script audio banks, ped pain and speech, audio scenes, ambient
 * zones and static emitters. Each method forwards its arguments through Function.Call and returns
 * the native's result, or nothing. The class holds no state, so any call order, such as between
 * the stream methods or the sound-id methods, is up to the caller. AudDamageReason values go to
 * PLAY_PAIN as they are, while SpeechParams values become strings in GetSpeechParam before they
 * reach the speech native. Only LoadStream loops and yields; every other method returns after a
 * single native call.
 */
using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CAudio
{
    public class Audios
    {
        /// <summary>
        /// Damage reasons passed to PlayPain. No member sets an explicit value, so they number in
        /// declaration order from zero. Reordering, inserting or removing a member shifts the
        /// number sent for every member after it.
        /// </summary>
        public enum AudDamageReason
        {
            /// <summary>
            /// First member, so its value is 0; the default of the enum type is this member.
            /// </summary>
            AUD_DAMAGE_REASON_DEFAULT,
            AUD_DAMAGE_REASON_FALLING,
            AUD_DAMAGE_REASON_SUPER_FALLING,
            AUD_DAMAGE_REASON_SCREAM_PANIC,
            AUD_DAMAGE_REASON_SCREAM_PANIC_SHORT,
            AUD_DAMAGE_REASON_SCREAM_SCARED,
            AUD_DAMAGE_REASON_SCREAM_SHOCKED,
            AUD_DAMAGE_REASON_SCREAM_TERROR,
            AUD_DAMAGE_REASON_ON_FIRE,
            AUD_DAMAGE_REASON_DROWNING,
            AUD_DAMAGE_REASON_SURFACE_DROWNING,
            AUD_DAMAGE_REASON_INHALE,
            AUD_DAMAGE_REASON_EXHALE,
            AUD_DAMAGE_REASON_POST_FALL_GRUNT,
            AUD_DAMAGE_REASON_ENTERING_RAGDOLL_DEATH,
            AUD_DAMAGE_REASON_EXPLOSION,
            AUD_DAMAGE_REASON_MELEE,
            AUD_DAMAGE_REASON_SHOVE,
            AUD_DAMAGE_REASON_WHEEZE,
            AUD_DAMAGE_REASON_COUGH,
            AUD_DAMAGE_REASON_TAZER,
            AUD_DAMAGE_REASON_EXHAUSTION,
            AUD_DAMAGE_REASON_CLIMB_LARGE,
            AUD_DAMAGE_REASON_CLIMB_SMALL,
            AUD_DAMAGE_REASON_JUMP,
            AUD_DAMAGE_REASON_COWER,
            AUD_DAMAGE_REASON_WHIMPER,
            AUD_DAMAGE_REASON_DYING_MOAN,
            AUD_DAMAGE_REASON_CYCLING_EXHALE,
            AUD_DAMAGE_REASON_PAIN_RAPIDS,
            AUD_DAMAGE_REASON_SNEEZE,
            AUD_DAMAGE_REASON_MELEE_SMALL_GRUNT,
            AUD_DAMAGE_REASON_MELEE_LARGE_GRUNT,
            /// <summary>
            /// Last of 34 members, so its value is 33; the int overload of PlayPain accepts any
            /// value, including ones outside 0..33.
            /// </summary>
            AUD_DAMAGE_REASON_POST_FALL_GRUNT_LOW,
        }

        /// <summary>
        /// Speech modes for PlayPedAmbientSpeechWithVoiceNative. The native receives the string
        /// name produced by GetSpeechParam, not the enum's number. Adding a member without a
        /// matching case there makes it fall back to the standard string.
        /// </summary>
        public enum SpeechParams
        {
            SPEECH_PARAMS_STANDARD,
            SPEECH_PARAMS_ALLOW_REPEAT,
            SPEECH_PARAMS_BEAT,
            SPEECH_PARAMS_FORCE,
            SPEECH_PARAMS_FORCE_FRONTEND,
            SPEECH_PARAMS_FORCE_NO_REPEAT_FRONTEND,
            SPEECH_PARAMS_FORCE_NORMAL,
            SPEECH_PARAMS_FORCE_NORMAL_CLEAR,
            SPEECH_PARAMS_FORCE_NORMAL_CRITICAL,
            SPEECH_PARAMS_FORCE_SHOUTED,
            SPEECH_PARAMS_FORCE_SHOUTED_CLEAR,
            SPEECH_PARAMS_FORCE_SHOUTED_CRITICAL,
            SPEECH_PARAMS_FORCE_PRELOAD_ONLY,
            SPEECH_PARAMS_MEGAPHONE,
            SPEECH_PARAMS_HELI,
            SPEECH_PARAMS_FORCE_MEGAPHONE,
            SPEECH_PARAMS_FORCE_HELI,
            SPEECH_PARAMS_INTERRUPT,
            SPEECH_PARAMS_INTERRUPT_SHOUTED,
            SPEECH_PARAMS_INTERRUPT_SHOUTED_CLEAR,
            SPEECH_PARAMS_INTERRUPT_SHOUTED_CRITICAL,
            SPEECH_PARAMS_INTERRUPT_NO_FORCE,
            SPEECH_PARAMS_INTERRUPT_FRONTEND,
            SPEECH_PARAMS_INTERRUPT_NO_FORCE_FRONTEND,
            SPEECH_PARAMS_ADD_BLIP,
            SPEECH_PARAMS_ADD_BLIP_ALLOW_REPEAT,
            SPEECH_PARAMS_ADD_BLIP_FORCE,
            SPEECH_PARAMS_ADD_BLIP_SHOUTED,
            SPEECH_PARAMS_ADD_BLIP_SHOUTED_FORCE,
            SPEECH_PARAMS_ADD_BLIP_INTERRUPT,
            SPEECH_PARAMS_ADD_BLIP_INTERRUPT_FORCE,
            SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED,
            SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED_CLEAR,
            SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED_CRITICAL,
            SPEECH_PARAMS_SHOUTED,
            SPEECH_PARAMS_SHOUTED_CLEAR,
            SPEECH_PARAMS_SHOUTED_CRITICAL,
        }

        /// <summary>
        /// Blocks the calling script until LOAD_STREAM reports true for this name and dictionary,
        /// then returns the dictionary argument unchanged so the call can be used inline.
        /// Script.Yield hands control back to the game on each pass, so this must run on a script's
        /// own execution path. The loop has no exit other than a true result.
        /// </summary>
        public static string LoadStream(string name, string dict)
        {
            // The condition itself issues a LOAD_STREAM call, so each pass calls the native twice:
            // once here, where the result is checked, and once in the body.
            while (!Function.Call<bool>(Hash.LOAD_STREAM, name, dict))
            {
                // The result of this call is discarded; only the next check in the loop condition
                // decides whether the loop ends.
                Function.Call(Hash.LOAD_STREAM, name, dict);
                Script.Yield();
            }
            // The argument is returned as given; nothing about the stream comes back from this
            // method.
            return dict;
        }

        /// <summary>
        /// Same blocking loop as the string overload, but the dictionary is an int that is passed
        /// to LOAD_STREAM and returned unchanged.
        /// </summary>
        public static int LoadStream(string name, int dict)
        {
            while (!Function.Call<bool>(Hash.LOAD_STREAM, name, dict))
            {
                Function.Call(Hash.LOAD_STREAM, name, dict);
                Script.Yield();
            }
            return dict;
        }

        /// <summary>
        /// Reports the native's answer on whether a stream is currently playing; no stream name is
        /// involved.
        /// </summary>
        public static bool IsStreamPlaying()
        {
            return Function.Call<bool>(Hash.IS_STREAM_PLAYING);
        }

        /// <summary>
        /// Returns the stream play time exactly as the native gives it, with no unit conversion.
        /// </summary>
        public static int GetStreamPlayTime()
        {
            return Function.Call<int>(Hash.GET_STREAM_PLAY_TIME);
        }

        public static void PlayStreamFrontend()
        {
            Function.Call(Hash.PLAY_STREAM_FRONTEND);
        }

        /// <summary>
        /// Sends a music event by name and passes back the native's bool result.
        /// </summary>
        public static bool TRIGGER_MUSIC_EVENT(string musicevent)
        {
            return Function.Call<bool>(Hash.TRIGGER_MUSIC_EVENT, musicevent);
        }

        /// <summary>
        /// Calls the same native as PREPARE_MUSIC_EVENT_BOOL but drops its result; use the _BOOL
        /// variant when the outcome matters.
        /// </summary>
        public static void PREPARE_MUSIC_EVENT(string musicevent)
        {
            Function.Call(Hash.PREPARE_MUSIC_EVENT, musicevent);
        }

        /// <summary>
        /// Same native call as PREPARE_MUSIC_EVENT, with the bool result returned to the caller.
        /// </summary>
        public static bool PREPARE_MUSIC_EVENT_BOOL(string musicevent)
        {
            return Function.Call<bool>(Hash.PREPARE_MUSIC_EVENT, musicevent);
        }

        /// <summary>
        /// Plays a named sound attached to an entity. The soundID is an int handle, the kind
        /// GetSoundId returns, and the same id is what StopSound, HasSoundFinished,
        /// SetVariableOnSound and ReleaseSoundId take.
        /// </summary>
        public static void PlaySoundFromEntity(
            int soundID,
            string soundName,
            Entity ent,
            string soundDict,
            bool overNetwork,
            int networkRange
        )
        {
            Function.Call(
                Hash.PLAY_SOUND_FROM_ENTITY,
                soundID,
                soundName,
                ent,
                soundDict,
                overNetwork,
                networkRange
            );
        }

        /// <summary>
        /// Plays a sound with no world position. The p3 argument defaults to true and is forwarded
        /// as it stands.
        /// </summary>
        public static void PlaySoundFrontend(
            int soundID,
            string soundName,
            string soundDict,
            bool p3 = true
        )
        {
            Function.Call(Hash.PLAY_SOUND_FRONTEND, soundID, soundName, soundDict, p3);
        }

        /// <summary>
        /// Plays a sound at a world position. isExteriorLoc defaults to false, so callers that omit
        /// it always send false.
        /// </summary>
        public static void PlaySoundFromCoord(
            int soundID,
            string soundName,
            Vector3 pos,
            string soundDict,
            bool isNetwork,
            int range,
            bool isExteriorLoc = false
        )
        {
            // The native takes three separate floats, so the Vector3 is split into X, Y and Z in
            // that order, between soundName and soundDict.
            Function.Call(
                Hash.PLAY_SOUND_FROM_COORD,
                soundID,
                soundName,
                pos.X,
                pos.Y,
                pos.Z,
                soundDict,
                isNetwork,
                range,
                isExteriorLoc
            );
        }

        /// <summary>
        /// Requests a script audio bank and returns the native's bool. By default overNetwork is
        /// false and playerBits is -1; both are passed through unchanged.
        /// </summary>
        public static bool RequestScriptAudioBank(
            string audioBank,
            bool overNetwork = false,
            int playerBits = -1
        )
        {
            return Function.Call<bool>(
                Hash.REQUEST_SCRIPT_AUDIO_BANK,
                audioBank,
                overNetwork,
                playerBits
            );
        }

        /// <summary>
        /// Releases a bank by the same name given to RequestScriptAudioBank and returns the
        /// native's bool.
        /// </summary>
        public static bool ReleaseNamedScriptAudioBank(string audioBank)
        {
            return Function.Call<bool>(Hash.RELEASE_NAMED_SCRIPT_AUDIO_BANK, audioBank);
        }

        /// <summary>
        /// Assigns an ambient voice name to the ped; the name string is sent as given.
        /// </summary>
        public static void SetAmbientVoiceName(Ped ped, string voiceName)
        {
            Function.Call(Hash.SET_AMBIENT_VOICE_NAME, ped, voiceName);
        }

        /// <summary>
        /// Passes the toggle to the native for this ped; the method keeps no record of the setting.
        /// </summary>
        public static void DisablePedPainAudio(Ped ped, bool toggle)
        {
            Function.Call(Hash.DISABLE_PED_PAIN_AUDIO, ped, toggle);
        }

        /// <summary>
        /// Enum overload: the damage reason goes to PLAY_PAIN as its ordinal, for example
        /// AUD_DAMAGE_REASON_MELEE is 16. rawDamage defaults to 0 and syncOverNetwork to false.
        /// </summary>
        public static void PlayPain(
            Ped ped,
            AudDamageReason damageReason,
            float rawDamage = 0.0f,
            bool syncOverNetwork = false
        )
        {
            Function.Call(Hash.PLAY_PAIN, ped, damageReason, rawDamage, syncOverNetwork);
        }

        /// <summary>
        /// Int overload for reasons given as raw numbers. The value is not checked against the
        /// enum, so any int reaches the native.
        /// </summary>
        public static void PlayPain(
            Ped ped,
            int damageReason,
            float rawDamage = 0.0f,
            bool syncOverNetwork = false
        )
        {
            Function.Call(Hash.PLAY_PAIN, ped, damageReason, rawDamage, syncOverNetwork);
        }

        public static void StopPedSpeaking(Ped ped, bool toggle)
        {
            Function.Call(Hash.STOP_PED_SPEAKING, ped, toggle);
        }

        public static void SetPedVoiceFull(Ped ped)
        {
            Function.Call(Hash.SET_PED_VOICE_FULL, ped);
        }

        /// <summary>
        /// Maps each SpeechParams member to a string spelled exactly like the member's name. For
        /// example, SPEECH_PARAMS_FORCE_SHOUTED returns "SPEECH_PARAMS_FORCE_SHOUTED". Adding a
        /// member needs a new case here, or the default branch sends the standard string instead.
        /// </summary>
        public static string GetSpeechParam(SpeechParams mood)
        {
            switch (mood)
            {
                case SpeechParams.SPEECH_PARAMS_STANDARD:
                    return "SPEECH_PARAMS_STANDARD";
                case SpeechParams.SPEECH_PARAMS_ALLOW_REPEAT:
                    return "SPEECH_PARAMS_ALLOW_REPEAT";
                case SpeechParams.SPEECH_PARAMS_BEAT:
                    return "SPEECH_PARAMS_BEAT";
                case SpeechParams.SPEECH_PARAMS_FORCE:
                    return "SPEECH_PARAMS_FORCE";
                case SpeechParams.SPEECH_PARAMS_FORCE_FRONTEND:
                    return "SPEECH_PARAMS_FORCE_FRONTEND";
                case SpeechParams.SPEECH_PARAMS_FORCE_NO_REPEAT_FRONTEND:
                    return "SPEECH_PARAMS_FORCE_NO_REPEAT_FRONTEND";
                case SpeechParams.SPEECH_PARAMS_FORCE_NORMAL:
                    return "SPEECH_PARAMS_FORCE_NORMAL";
                case SpeechParams.SPEECH_PARAMS_FORCE_NORMAL_CLEAR:
                    return "SPEECH_PARAMS_FORCE_NORMAL_CLEAR";
                case SpeechParams.SPEECH_PARAMS_FORCE_NORMAL_CRITICAL:
                    return "SPEECH_PARAMS_FORCE_NORMAL_CRITICAL";
                case SpeechParams.SPEECH_PARAMS_FORCE_SHOUTED:
                    return "SPEECH_PARAMS_FORCE_SHOUTED";
                case SpeechParams.SPEECH_PARAMS_FORCE_SHOUTED_CLEAR:
                    return "SPEECH_PARAMS_FORCE_SHOUTED_CLEAR";
                case SpeechParams.SPEECH_PARAMS_FORCE_SHOUTED_CRITICAL:
                    return "SPEECH_PARAMS_FORCE_SHOUTED_CRITICAL";
                case SpeechParams.SPEECH_PARAMS_FORCE_PRELOAD_ONLY:
                    return "SPEECH_PARAMS_FORCE_PRELOAD_ONLY";
                case SpeechParams.SPEECH_PARAMS_MEGAPHONE:
                    return "SPEECH_PARAMS_MEGAPHONE";
                case SpeechParams.SPEECH_PARAMS_HELI:
                    return "SPEECH_PARAMS_HELI";
                case SpeechParams.SPEECH_PARAMS_FORCE_MEGAPHONE:
                    return "SPEECH_PARAMS_FORCE_MEGAPHONE";
                case SpeechParams.SPEECH_PARAMS_FORCE_HELI:
                    return "SPEECH_PARAMS_FORCE_HELI";
                case SpeechParams.SPEECH_PARAMS_INTERRUPT:
                    return "SPEECH_PARAMS_INTERRUPT";
                case SpeechParams.SPEECH_PARAMS_INTERRUPT_SHOUTED:
                    return "SPEECH_PARAMS_INTERRUPT_SHOUTED";
                case SpeechParams.SPEECH_PARAMS_INTERRUPT_SHOUTED_CLEAR:
                    return "SPEECH_PARAMS_INTERRUPT_SHOUTED_CLEAR";
                case SpeechParams.SPEECH_PARAMS_INTERRUPT_SHOUTED_CRITICAL:
                    return "SPEECH_PARAMS_INTERRUPT_SHOUTED_CRITICAL";
                case SpeechParams.SPEECH_PARAMS_INTERRUPT_NO_FORCE:
                    return "SPEECH_PARAMS_INTERRUPT_NO_FORCE";
                case SpeechParams.SPEECH_PARAMS_INTERRUPT_FRONTEND:
                    return "SPEECH_PARAMS_INTERRUPT_FRONTEND";
                case SpeechParams.SPEECH_PARAMS_INTERRUPT_NO_FORCE_FRONTEND:
                    return "SPEECH_PARAMS_INTERRUPT_NO_FORCE_FRONTEND";
                case SpeechParams.SPEECH_PARAMS_ADD_BLIP:
                    return "SPEECH_PARAMS_ADD_BLIP";
                case SpeechParams.SPEECH_PARAMS_ADD_BLIP_ALLOW_REPEAT:
                    return "SPEECH_PARAMS_ADD_BLIP_ALLOW_REPEAT";
                case SpeechParams.SPEECH_PARAMS_ADD_BLIP_FORCE:
                    return "SPEECH_PARAMS_ADD_BLIP_FORCE";
                case SpeechParams.SPEECH_PARAMS_ADD_BLIP_SHOUTED:
                    return "SPEECH_PARAMS_ADD_BLIP_SHOUTED";
                case SpeechParams.SPEECH_PARAMS_ADD_BLIP_SHOUTED_FORCE:
                    return "SPEECH_PARAMS_ADD_BLIP_SHOUTED_FORCE";
                case SpeechParams.SPEECH_PARAMS_ADD_BLIP_INTERRUPT:
                    return "SPEECH_PARAMS_ADD_BLIP_INTERRUPT";
                case SpeechParams.SPEECH_PARAMS_ADD_BLIP_INTERRUPT_FORCE:
                    return "SPEECH_PARAMS_ADD_BLIP_INTERRUPT_FORCE";
                case SpeechParams.SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED:
                    return "SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED";
                case SpeechParams.SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED_CLEAR:
                    return "SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED_CLEAR";
                case SpeechParams.SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED_CRITICAL:
                    return "SPEECH_PARAMS_FORCE_PRELOAD_ONLY_SHOUTED_CRITICAL";
                case SpeechParams.SPEECH_PARAMS_SHOUTED:
                    return "SPEECH_PARAMS_SHOUTED";
                case SpeechParams.SPEECH_PARAMS_SHOUTED_CLEAR:
                    return "SPEECH_PARAMS_SHOUTED_CLEAR";
                case SpeechParams.SPEECH_PARAMS_SHOUTED_CRITICAL:
                    return "SPEECH_PARAMS_SHOUTED_CRITICAL";
                // Reached only by values outside the declared members, such as a cast integer like
                // 99. These return the standard string instead of throwing.
                default:
                    return "SPEECH_PARAMS_STANDARD";
            }
        }

        /// <summary>
        /// Typed overload: the enum goes through GetSpeechParam, so an undeclared value plays with
        /// standard params. syncOverNetwork defaults to false.
        /// </summary>
        public static void PlayPedAmbientSpeechWithVoiceNative(
            Ped ped,
            string context,
            string voiceName,
            SpeechParams speechParams,
            bool syncOverNetwork = false
        )
        {
            Function.Call(
                Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE,
                ped,
                context,
                voiceName,
                GetSpeechParam(speechParams),
                syncOverNetwork
            );
        }

        /// <summary>
        /// String overload: the params string is sent verbatim, so callers can pass names the
        /// SpeechParams enum does not list.
        /// </summary>
        public static void PlayPedAmbientSpeechWithVoiceNative(
            Ped ped,
            string context,
            string voiceName,
            string speechParams,
            bool syncOverNetwork = false
        )
        {
            Function.Call(
                Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE,
                ped,
                context,
                voiceName,
                speechParams,
                syncOverNetwork
            );
        }

        /// <summary>
        /// Passes the toggle for this vehicle's sirens straight to the native.
        /// </summary>
        public static void SetVehicleHasMutedSirens(Vehicle veh, bool toggle)
        {
            Function.Call(Hash.SET_VEHICLE_HAS_MUTED_SIRENS, veh, toggle);
        }

        /// <summary>
        /// Stops the sound played under this id. Stopping does not release the id; ReleaseSoundId
        /// is a separate call.
        /// </summary>
        public static void StopSound(int soundID)
        {
            Function.Call(Hash.STOP_SOUND, soundID);
        }

        /// <summary>
        /// Hands the id back to the native; after this call the same int should not be used with
        /// the other sound methods.
        /// </summary>
        public static void ReleaseSoundId(int soundID)
        {
            Function.Call(Hash.RELEASE_SOUND_ID, soundID);
        }

        /// <summary>
        /// Obtains a sound id from the native, for use as the soundID argument of the play methods
        /// here.
        /// </summary>
        public static int GetSoundId()
        {
            return Function.Call<int>(Hash.GET_SOUND_ID);
        }

        /// <summary>
        /// Returns the native's bool for whether the sound under this id has finished.
        /// </summary>
        public static bool HasSoundFinished(int soundID)
        {
            return Function.Call<bool>(Hash.HAS_SOUND_FINISHED, soundID);
        }

        /// <summary>
        /// Sets a named float variable on a sound that is already playing under soundId.
        /// </summary>
        public static void SetVariableOnSound(
            int soundId,
            string variableName,
            float value
        )
        {
            Function.Call(Hash.SET_VARIABLE_ON_SOUND, soundId, variableName, value);
        }

        /// <summary>
        /// Changes an ambient zone's persistent state by name. forceUpdate defaults to false.
        /// </summary>
        public static void SetAmbientZoneStatePersistent(
            string zoneName,
            bool enabled,
            bool forceUpdate = false
        )
        {
            Function.Call(
                Hash.SET_AMBIENT_ZONE_STATE_PERSISTENT,
                zoneName,
                enabled,
                forceUpdate
            );
        }

        /// <summary>
        /// Starts a named audio scene and returns the native's bool. Pair it with StopAudioScene
        /// using the same name.
        /// </summary>
        public static bool StartAudioScene(string scene)
        {
            return Function.Call<bool>(Hash.START_AUDIO_SCENE, scene);
        }

        public static void StopAudioScene(string scene)
        {
            Function.Call(Hash.STOP_AUDIO_SCENE, scene);
        }

        /// <summary>
        /// Takes no name and passes nothing but the hash, unlike StopAudioScene, which targets one
        /// scene.
        /// </summary>
        public static void StopAudioScenes()
        {
            Function.Call(Hash.STOP_AUDIO_SCENES);
        }

        /// <summary>
        /// Returns the native's bool for whether the named scene is active.
        /// </summary>
        public static bool IsAudioSceneActive(string scene)
        {
            return Function.Call<bool>(Hash.IS_AUDIO_SCENE_ACTIVE, scene);
        }

        /// <summary>
        /// Sends a fixed event name through TRIGGER_MUSIC_EVENT and discards its bool result,
        /// unlike the TRIGGER_MUSIC_EVENT wrapper above.
        /// </summary>
        public static void Stop_Music_Event()
        {
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "GTA_ONLINE_STOP_SCORE");
        }

        /// <summary>
        /// Enables or disables a static emitter by name.
        /// </summary>
        public static void SetStaticEmitterEnabled(string emitterName, bool toggle)
        {
            Function.Call(Hash.SET_STATIC_EMITTER_ENABLED, emitterName, toggle);
        }

        /// <summary>
        /// Sets the radio station of a named emitter. The toggle is forwarded as the native's third
        /// argument.
        /// </summary>
        public static void SetEmitterRadioStation(
            string emitterName,
            string radioStation,
            bool toggle
        )
        {
            Function.Call(
                Hash.SET_EMITTER_RADIO_STATION,
                emitterName,
                radioStation,
                toggle
            );
        }
    }
}
