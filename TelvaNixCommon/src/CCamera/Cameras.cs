/*
 * Wraps Grand Theft Auto V camera natives in static helpers, mostly by passing each argument
 * straight to Function.Call, with vectors split into X, Y, Z components. The enums are passed to
 * the natives in place of raw numbers. The cutscene helpers work as a set: CreateCutsceneCam
 * yields until the new camera exists, SetCutsceneCam or SetCutsceneCamAttach place it for a shot,
 * and CutsceneWait holds the shot. CreateCutsceneCam and CutsceneWait call Script.Wait, so they
 * must run from a script's own thread.
 */
using System;
using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CCamera
{
    public class Cameras
    {
        /// <summary>
        /// Members carry implicit values from 0 upward, so CAF_DEFAULT is 0 and CAF_LOOPING is 1;
        /// reordering or inserting members changes the number each caller sends.
        /// </summary>
        public enum CamAnimationFlags
        {
            CAF_DEFAULT,
            CAF_LOOPING
        }

        /// <summary>
        /// Values are implicit and positional, so GRAPH_TYPE_LINEAR is 0 and
        /// GRAPH_TYPE_SIN_ACCEL_DECEL is 1; keep the order, because any insertion shifts every
        /// later value passed to SET_CAM_ACTIVE_WITH_INTERP.
        /// </summary>
        public enum CamGraphType
        {
            GRAPH_TYPE_LINEAR,
            GRAPH_TYPE_SIN_ACCEL_DECEL,
            GRAPH_TYPE_ACCEL,
            GRAPH_TYPE_DECEL,
            GRAPH_TYPE_SLOW_IN,
            GRAPH_TYPE_SLOW_OUT,
            GRAPH_TYPE_SLOW_IN_OUT,
            GRAPH_TYPE_VERY_SLOW_IN,
            GRAPH_TYPE_VERY_SLOW_OUT,
            GRAPH_TYPE_VERY_SLOW_IN_SLOW_OUT,
            GRAPH_TYPE_SLOW_IN_VERY_SLOW_OUT,
            GRAPH_TYPE_VERY_SLOW_IN_VERY_SLOW_OUT,
            GRAPH_TYPE_EASE_IN,
            GRAPH_TYPE_EASE_OUT,
            GRAPH_TYPE_QUADRATIC_EASE_IN,
            GRAPH_TYPE_QUADRATIC_EASE_OUT,
            GRAPH_TYPE_QUADRATIC_EASE_IN_OUT,
            GRAPH_TYPE_CUBIC_EASE_IN,
            GRAPH_TYPE_CUBIC_EASE_OUT,
            GRAPH_TYPE_CUBIC_EASE_IN_OUT,
            GRAPH_TYPE_QUARTIC_EASE_IN,
            GRAPH_TYPE_QUARTIC_EASE_OUT,
            GRAPH_TYPE_QUARTIC_EASE_IN_OUT,
            GRAPH_TYPE_QUINTIC_EASE_IN,
            GRAPH_TYPE_QUINTIC_EASE_OUT,
            GRAPH_TYPE_QUINTIC_EASE_IN_OUT,
            GRAPH_TYPE_CIRCULAR_EASE_IN,
            GRAPH_TYPE_CIRCULAR_EASE_OUT,
            GRAPH_TYPE_CIRCULAR_EASE_IN_OUT,
            GRAPH_TYPE_MAX
        }

        /// <summary>
        /// RO_NO_OPTIONS is 0 and is the default that RenderScriptCams sends as its last argument.
        /// </summary>
        public enum RenderingOptionFlag
        {
            RO_NO_OPTIONS,
            RO_STOP_RENDERING_OPTION_WHEN_PLAYER_EXITS_INTO_COVER
        }

        /// <summary>
        /// Passes camName and the flag unchanged to CREATE_CAM and returns the resulting camera;
        /// CreateCutsceneCam relies on this with its default flag.
        /// </summary>
        public static Camera CreateCam(string camName, bool createCamera = true)
        {
            return Function.Call<Camera>(Hash.CREATE_CAM, new InputArgument[2]
            {
                camName,
                createCamera
            });
        }

        /// <summary>
        /// The position and rotation vectors are flattened into six floats in the order X, Y, Z,
        /// which is how the native expects them; rotOrder defaults to 2, the same default as the
        /// other rotation helpers here.
        /// </summary>
        public static Camera CreateCamWithParams(string camName, Vector3 vecPos, Vector3 vecRot, float fov = 65f, bool startActivated = false, int rotOrder = 2)
        {
            return Function.Call<Camera>(Hash.CREATE_CAM_WITH_PARAMS, new InputArgument[10]
            {
                camName,
                vecPos.X,
                vecPos.Y,
                vecPos.Z,
                vecRot.X,
                vecRot.Y,
                vecRot.Z,
                fov,
                startActivated,
                rotOrder
            });
        }

        public static float GetCamSplineNodePhase(Camera camera)
        {
            return Function.Call<float>(Hash.GET_CAM_SPLINE_NODE_PHASE, new InputArgument[1] { camera });
        }

        public static float GetCamAnimCurrentPhase(Camera cam)
        {
            return Function.Call<float>(Hash.GET_CAM_ANIM_CURRENT_PHASE, new InputArgument[1] { cam });
        }

        public static bool IsCamInterpolating(Camera cam)
        {
            return Function.Call<bool>(Hash.IS_CAM_INTERPOLATING, new InputArgument[1] { cam });
        }

        /// <summary>
        /// Both curve parameters default to GRAPH_TYPE_SIN_ACCEL_DECEL, so a caller giving only the
        /// two cameras and Duration gets the same curve for position and rotation.
        /// </summary>
        public static void SetCamActiveWithInterp(Camera DestinationCam, Camera OriginCam, int Duration, CamGraphType GraphTypePos = CamGraphType.GRAPH_TYPE_SIN_ACCEL_DECEL, CamGraphType GraphTypeRot = CamGraphType.GRAPH_TYPE_SIN_ACCEL_DECEL)
        {
            Function.Call(Hash.SET_CAM_ACTIVE_WITH_INTERP, new InputArgument[5]
            {
                DestinationCam,
                OriginCam,
                Duration,
                GraphTypePos,
                GraphTypeRot
            });
        }

        public static void ResetGamplayCam()
        {
            // A heading minus itself is 0, so this sets the relative heading to 0 whatever the
            // player faces; for example 135 - 135 gives 0. Together with the zero pitch below,
            // this returns the gameplay camera to its neutral angle behind the player.
            GameplayCamera.RelativeHeading = Game.Player.Character.Heading - Game.Player.Character.Heading;
            GameplayCamera.RelativePitch = 0f;
        }

        public static void SetGameplayCamRelativeHeading(float heading)
        {
            Function.Call(Hash.SET_GAMEPLAY_CAM_RELATIVE_HEADING, new InputArgument[1] { heading });
        }

        public static void SetGameplayCamRelativePitch(float angle, float scalingFactor)
        {
            Function.Call(Hash.SET_GAMEPLAY_CAM_RELATIVE_PITCH, new InputArgument[2]
            {
                angle,
                scalingFactor
            });
        }

        /// <summary>
        /// rotOrder defaults to 2 so the returned rotation matches the order used by
        /// CreateCamWithParams, SetCamRot and PlayCamAnim.
        /// </summary>
        public static Vector3 GetFinalRenderedCamRot(int rotOrder = 2)
        {
            return Function.Call<Vector3>(Hash.GET_FINAL_RENDERED_CAM_ROT, new InputArgument[1] { rotOrder });
        }

        /// <summary>
        /// Only render, ease and easeTime are required; the remaining three are forwarded with
        /// their defaults, with RenderingOptions sent as RO_NO_OPTIONS unless given.
        /// </summary>
        public static void RenderScriptCams(bool render, bool ease, int easeTime, bool bShouldLockInterpolationSourceFrame = true, bool bShouldApplyAcrossAllThreads = false, RenderingOptionFlag RenderingOptions = RenderingOptionFlag.RO_NO_OPTIONS)
        {
            Function.Call(Hash.RENDER_SCRIPT_CAMS, new InputArgument[6]
            {
                render,
                ease,
                easeTime,
                bShouldLockInterpolationSourceFrame,
                bShouldApplyAcrossAllThreads,
                RenderingOptions
            });
        }

        public static void RenderThisCam(Camera cam)
        {
            // Sets the wrapper's rendering-camera property rather than calling RENDER_SCRIPT_CAMS
            // with its easing arguments.
            World.RenderingCamera = cam;
        }

        public static bool PlaySynchronizedCamAnim(Camera cam, int sceneID, string animName, string animDict)
        {
            return Function.Call<bool>(Hash.PLAY_SYNCHRONIZED_CAM_ANIM, new InputArgument[4] { cam, sceneID, animName, animDict });
        }

        /// <summary>
        /// Typed overload: animFlags is limited to the CamAnimationFlags members.
        /// </summary>
        public static bool PlayCamAnim(Camera cam, string animName, string animDict, Vector3 pos, Vector3 rot, CamAnimationFlags animFlags, int rotOrder = 2)
        {
            return Function.Call<bool>(Hash.PLAY_CAM_ANIM, new InputArgument[11]
            {
                cam,
                animName,
                animDict,
                pos.X,
                pos.Y,
                pos.Z,
                rot.X,
                rot.Y,
                rot.Z,
                animFlags,
                rotOrder
            });
        }

        /// <summary>
        /// Same call as the overload above, but animFlags is a plain int, so a caller can pass a
        /// value that has no member in CamAnimationFlags.
        /// </summary>
        public static bool PlayCamAnim(Camera cam, string animName, string animDict, Vector3 pos, Vector3 rot, int animFlags, int rotOrder = 2)
        {
            return Function.Call<bool>(Hash.PLAY_CAM_ANIM, new InputArgument[11]
            {
                cam,
                animName,
                animDict,
                pos.X,
                pos.Y,
                pos.Z,
                rot.X,
                rot.Y,
                rot.Z,
                animFlags,
                rotOrder
            });
        }

        public static void SetScriptedCameraIsFirstPersonThisFrame(bool toggle)
        {
            Function.Call(Hash.SET_SCRIPTED_CAMERA_IS_FIRST_PERSON_THIS_FRAME, new InputArgument[1] { toggle });
        }

        public static bool DoesCamExist(Camera cam)
        {
            return Function.Call<bool>(Hash.DOES_CAM_EXIST, new InputArgument[1] { cam });
        }

        public static void SetCamRot(Camera cam, Vector3 rot, int rotationOrder = 2)
        {
            Function.Call(Hash.SET_CAM_ROT, new InputArgument[5]
            {
                cam,
                rot.X,
                rot.Y,
                rot.Z,
                rotationOrder
            });
        }

        public static void AttachCamToEntity(Camera cam, Entity ent, Vector3 offsetPos, bool isRelative)
        {
            Function.Call(Hash.ATTACH_CAM_TO_ENTITY, new InputArgument[6]
            {
                cam,
                ent,
                offsetPos.X,
                offsetPos.Y,
                offsetPos.Z,
                isRelative
            });
        }

        public static bool IsCamShaking(Camera cam)
        {
            return Function.Call<bool>(Hash.IS_CAM_SHAKING, new InputArgument[1] { cam });
        }

        /// <summary>
        /// SHAKE_CAM takes the shake's name, not the enum's number, so the camera's Shake passes
        /// the name for the enum value.
        /// </summary>
        public static bool ShakeCam(Camera cam, CameraShake shakeType, float amplitude)
        {
            // The result returned is read back through IS_CAM_SHAKING right after the shake is
            // applied, not taken from the shake call itself.
            cam.Shake(shakeType, amplitude);
            return IsCamShaking(cam);
        }

        /// <summary>
        /// Takes the shake name as a raw string, for shakes that the CameraShake enum does not
        /// list.
        /// </summary>
        public static bool ShakeCam(Camera cam, string shakeType, float amplitude)
        {
            return Function.Call<bool>(Hash.SHAKE_CAM, new InputArgument[3]
            {
                cam,
                shakeType,
                amplitude
            });
        }

        public static void SetFollowPedCamViewNode(int viewNode)
        {
            Function.Call(Hash.SET_FOLLOW_PED_CAM_VIEW_MODE, new InputArgument[1] { viewNode });
        }

        public static int GetFollowPedCamViewNode()
        {
            // The native takes no arguments; Array.Empty supplies an empty argument list without
            // allocating a new array.
            return Function.Call<int>(Hash.GET_FOLLOW_PED_CAM_VIEW_MODE, Array.Empty<InputArgument>());
        }

        /// <summary>
        /// Sends context first and viewNode second, the reverse of how a caller might read the
        /// method name.
        /// </summary>
        public static void SetPedCamViewNodeForContext(int context, int viewNode)
        {
            Function.Call(Hash.SET_CAM_VIEW_MODE_FOR_CONTEXT, new InputArgument[2]
            {
                context,
                viewNode
            });
        }

        public static int GetCamViewNodeForContext(int context)
        {
            return Function.Call<int>(Hash.GET_CAM_VIEW_MODE_FOR_CONTEXT, new InputArgument[1] { context });
        }

        public static int GetCamActiveViewNodeContext()
        {
            return Function.Call<int>(Hash.GET_CAM_ACTIVE_VIEW_MODE_CONTEXT, Array.Empty<InputArgument>());
        }

        public static Camera CreateCutsceneCam()
        {
            // Creates the camera with CreateCam's default flag.
            Camera camera = CreateCam("DEFAULT_SCRIPTED_CAMERA");
            // A null result skips the loop and is returned as is. Otherwise the script yields one
            // frame at a time until the handle reports it exists, so callers block here until
            // then.
            while (camera != null && !camera.Exists())
            {
                Script.Wait(0);
            }

            return camera;
        }

        public static void SetCutsceneCam(Camera cam, Vector3 pos, Vector3 rot, float fov, CameraShake camShakeType, float camShakeIntensity)
        {
            // Clears any attachment and point target left from a previous shot first, so the
            // camera is placed only by the position and rotation set next.
            cam.Detach();
            cam.StopPointing();
            cam.Position = pos;
            cam.Rotation = rot;
            // The field of view is set through SET_CAM_FOV rather than through a property on the
            // camera.
            Function.Call(Hash.SET_CAM_FOV, new InputArgument[2] { cam, fov });
            cam.Shake(camShakeType, camShakeIntensity);
        }

        public static void SetCutsceneCamAttach(Camera cam, Entity entAttach, Entity entPoint, Vector3 posOffset, Vector3 pointOffset, bool relativeAttach, bool relativePoint, float fov, CameraShake camShakeType, float camShakeIntensity)
        {
            // Clears the previous shot's attachment and target first, so the new attach and point
            // calls below start from a free camera.
            cam.Detach();
            cam.StopPointing();
            // posOffset is applied from entAttach, relative to that entity when relativeAttach is
            // true.
            Function.Call(Hash.ATTACH_CAM_TO_ENTITY, new InputArgument[6]
            {
                cam,
                entAttach,
                posOffset.X,
                posOffset.Y,
                posOffset.Z,
                relativeAttach
            });
            // Aims the camera at entPoint plus pointOffset, so it can follow one entity while
            // looking at another; pass the same entity for both to orbit and track it.
            Function.Call(Hash.POINT_CAM_AT_ENTITY, new InputArgument[6]
            {
                cam,
                entPoint,
                pointOffset.X,
                pointOffset.Y,
                pointOffset.Z,
                relativePoint
            });
            Function.Call(Hash.SET_CAM_FOV, new InputArgument[2] { cam, fov });
            // Applies the shake last, after the camera is placed and aimed.
            cam.Shake(camShakeType, camShakeIntensity);
        }

        public static void CutsceneWait(int duration)
        {
            // Works in Game.GameTime milliseconds; for example, at GameTime 10000 with a duration
            // of 2500, endTime is 12500 and the loop yields each frame until the game clock
            // reaches it. A duration of 0 or less returns without yielding.
            int endTime = Game.GameTime + duration;
            while (Game.GameTime < endTime)
            {
                Script.Wait(0);
            }
        }
    }
}
