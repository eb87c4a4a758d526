/*
 * Wraps the game's scaleform natives so scripts can invoke methods on a movie and draw it. A
 * method call is bracketed: a begin native opens it, parameters are pushed one by one, and an end
 * native closes it. CallFunction and its variants do this in one step through pushArgs, while the
 * one-native wrappers let callers build the same sequence by hand. Value-returning calls end with
 * a result handle, poll until it is ready, then read it. The class stores no state; the open call
 * lives in the game between natives.
 */
using System;
using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CGraphic;

public class Scaleforms
{
	/// <summary>
	/// Members are 0, 1 and 2 by position. The draw methods take a plain int, so callers cast one
	/// of these.
	/// </summary>
	public enum StereoFlags
	{
		SF_NO_STEREO,
		SF_RETICULE_STEREO,
		SF_NORMAL_STEREO
	}

	/// <summary>
	/// If the frontend begin native returns false, nothing is pushed and no end is issued, so the
	/// call is silently dropped.
	/// </summary>
	public static void CallFunctionFrontend(string name, params object[] args)
	{
		if (Function.Call<bool>(Hash.BEGIN_SCALEFORM_MOVIE_METHOD_ON_FRONTEND, new InputArgument[1] { name }))
		{
			pushArgs(args);
			Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
		}
	}

	public static void CallFunctionFrontendHeader(string name, params object[] args)
	{
		if (Function.Call<bool>(Hash.BEGIN_SCALEFORM_MOVIE_METHOD_ON_FRONTEND_HEADER, new InputArgument[1] { name }))
		{
			pushArgs(args);
			Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
		}
	}

	/// <summary>
	/// The begin result is ignored here, so parameters are pushed and the end native is called
	/// whether or not the method was opened.
	/// </summary>
	public static void CallFunction(int Handle, string name, params object[] args)
	{
		Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[2] { Handle, name });
		pushArgs(args);
		Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
	}

	/// <summary>
	/// Ending with END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE yields a handle that the game fills
	/// later. The loop yields the script each pass until the handle is ready, so this call can span
	/// several ticks.
	/// </summary>
	public static bool CallFunctionBool(int Handle, string name, params object[] args)
	{
		Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[2] { Handle, name });
		pushArgs(args);
		int returnValue = Function.Call<int>(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, Array.Empty<InputArgument>());
		while (!Function.Call<bool>(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, new InputArgument[1] { returnValue }))
		{
			Script.Yield();
		}
		return Function.Call<bool>(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_BOOL, new InputArgument[1] { returnValue });
	}

	/// <summary>
	/// Same sequence as CallFunctionBool; only the final read differs.
	/// </summary>
	public static int CallFunctionInt(int Handle, string name, params object[] args)
	{
		Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[2] { Handle, name });
		pushArgs(args);
		int returnValue = Function.Call<int>(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, Array.Empty<InputArgument>());
		while (!Function.Call<bool>(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, new InputArgument[1] { returnValue }))
		{
			Script.Yield();
		}
		return Function.Call<int>(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_INT, new InputArgument[1] { returnValue });
	}

	public static string CallFunctionString(int Handle, string name, params object[] args)
	{
		Function.Call(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[2] { Handle, name });
		pushArgs(args);
		int returnValue = Function.Call<int>(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, Array.Empty<InputArgument>());
		while (!Function.Call<bool>(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, new InputArgument[1] { returnValue }))
		{
			Script.Yield();
		}
		return Function.Call<string>(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_STRING, new InputArgument[1] { returnValue });
	}

	/// <summary>
	/// Pushes arguments in array order by exact runtime type. A null element throws
	/// NullReferenceException at GetType. Any unlisted type, such as long or an enum, pushes
	/// nothing, so the method receives fewer parameters than were passed.
	/// </summary>
	protected static void pushArgs(object[] args)
	{
		foreach (object arg in args)
		{
			if (arg.GetType() == typeof(int))
			{
				Function.Call<int>(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[1] { (int)arg });
				continue;
			}
			if (arg.GetType() == typeof(float))
			{
				Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_FLOAT, new InputArgument[1] { (float)arg });
				continue;
			}
			// Only the float native is used, so doubles are narrowed; for example, 0.1 becomes the
			// nearest float.
			if (arg.GetType() == typeof(double))
			{
				Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_FLOAT, new InputArgument[1] { (float)(double)arg });
				continue;
			}
			if (arg.GetType() == typeof(bool))
			{
				Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_BOOL, new InputArgument[1] { (bool)arg });
				continue;
			}
			// A string is built as a STRING text command holding one player-name substring, nested
			// inside the already opened method call.
			if (arg.GetType() == typeof(string))
			{
				Function.Call(Hash.BEGIN_TEXT_COMMAND_SCALEFORM_STRING, new InputArgument[1] { "STRING" });
				Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, new InputArgument[1] { (string)arg });
				Function.Call(Hash.END_TEXT_COMMAND_SCALEFORM_STRING);
				continue;
			}
			// The char becomes a one-character string and is pushed like a string.
			if (arg.GetType() == typeof(char))
			{
				Function.Call(Hash.BEGIN_TEXT_COMMAND_SCALEFORM_STRING, new InputArgument[1] { "STRING" });
				Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, new InputArgument[1] { ((char)arg).ToString() });
				Function.Call(Hash.END_TEXT_COMMAND_SCALEFORM_STRING);
				continue;
			}
		}
	}

	/// <summary>
	/// The wrappers below add no checks. To repeat what CallFunction does, callers issue them in
	/// order: begin, then pushes or a text block, then one end native.
	/// </summary>
	public static bool BeginScaleformMovieMethod(int scaleID, string methodName)
	{
		return Function.Call<bool>(Hash.BEGIN_SCALEFORM_MOVIE_METHOD, new InputArgument[2] { scaleID, methodName });
	}

	public static void EndScaleformMovieMethod()
	{
		Function.Call(Hash.END_SCALEFORM_MOVIE_METHOD);
	}

	public static void BeginTextCommandScaleformString(string componentType)
	{
		Function.Call(Hash.BEGIN_TEXT_COMMAND_SCALEFORM_STRING, new InputArgument[1] { componentType });
	}

	public static void AddTextComponentSubstringPlayerName(string text)
	{
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, new InputArgument[1] { text });
	}

	public static void AddTextComponentSubstringPhoneNumber(string text, int p1 = -1)
	{
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PHONE_NUMBER, new InputArgument[2] { text, p1 });
	}

	public static void AddTextComponentSubstringTextLabel(string text)
	{
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_TEXT_LABEL, new InputArgument[1] { text });
	}

	public static void EndTextCommandScaleformString()
	{
		Function.Call(Hash.END_TEXT_COMMAND_SCALEFORM_STRING);
	}

	public static void ScaleformMovieMethodAddParamInt(int value)
	{
		Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_INT, new InputArgument[1] { value });
	}

	public static void ScaleformMovieMethodAddParamBool(bool value)
	{
		Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_BOOL, new InputArgument[1] { value });
	}

	public static void ScaleformMovieMethodAddParamPlayerNameString(string value)
	{
		Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_PLAYER_NAME_STRING, new InputArgument[1] { value });
	}

	public static void ScaleformMovieMethodAddParamTextureNameString(string value)
	{
		Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_TEXTURE_NAME_STRING, new InputArgument[1] { value });
	}

	public static void ScaleformMovieMethodAddParamLiteralString(string value)
	{
		Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_LITERAL_STRING, new InputArgument[1] { value });
	}

	public static void ScaleformMovieMethodAddParamLatestBriefString(string value)
	{
		Function.Call(Hash.SCALEFORM_MOVIE_METHOD_ADD_PARAM_LATEST_BRIEF_STRING, new InputArgument[1] { value });
	}

	/// <summary>
	/// Returns the handle that the Is/Get return-value wrappers take. Nothing here waits, so the
	/// caller polls before reading.
	/// </summary>
	public static int EndScaleformMovieMethodReturnValue()
	{
		return Function.Call<int>(Hash.END_SCALEFORM_MOVIE_METHOD_RETURN_VALUE, Array.Empty<InputArgument>());
	}

	public static bool IsScaleformMovieMethodReturnValueReady(int methodReturn)
	{
		return Function.Call<bool>(Hash.IS_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_READY, new InputArgument[1] { methodReturn });
	}

	public static int GetScaleformMovieMethodReturnValueInt(int methodReturn)
	{
		return Function.Call<int>(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_INT, new InputArgument[1] { methodReturn });
	}

	public static bool GetScaleformMovieMethodReturnValueBool(int methodReturn)
	{
		return Function.Call<bool>(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_BOOL, new InputArgument[1] { methodReturn });
	}

	public static string GetScaleformMovieMethodReturnValueString(int methodReturn)
	{
		return Function.Call<string>(Hash.GET_SCALEFORM_MOVIE_METHOD_RETURN_VALUE_STRING, new InputArgument[1] { methodReturn });
	}

	/// <summary>
	/// One native call carries five floats, then five strings, with no separate begin, push or end
	/// steps.
	/// </summary>
	public static void CallScaleformMovieMethodWithNumberAndString(int scaleID, string methodName, float fP1, float fP2, float fP3, float fP4, float fP5, string sP1, string sP2, string sP3, string sP4, string sP5)
	{
		Function.Call(Hash.CALL_SCALEFORM_MOVIE_METHOD_WITH_NUMBER_AND_STRING, new InputArgument[12]
		{
			scaleID, methodName, fP1, fP2, fP3, fP4, fP5, sP1, sP2, sP3,
			sP4, sP5
		});
	}

	/// <summary>
	/// Same native, but the last four trailing arguments go as ints rather than strings.
	/// </summary>
	public static void CallScaleformMovieMethodWithNumberAndString(int scaleID, string methodName, float fP1, float fP2, float fP3, float fP4, float fP5, string sP1, int sP2, int sP3, int sP4, int sP5)
	{
		Function.Call(Hash.CALL_SCALEFORM_MOVIE_METHOD_WITH_NUMBER_AND_STRING, new InputArgument[12]
		{
			scaleID, methodName, fP1, fP2, fP3, fP4, fP5, sP1, sP2, sP3,
			sP4, sP5
		});
	}

	/// <summary>
	/// By default the movie is drawn white at full alpha (255 each) with stereo flag 0,
	/// SF_NO_STEREO.
	/// </summary>
	public static void DrawScaleformMovieFullscreen(int scaleID, int r = 255, int g = 255, int b = 255, int alpha = 255, int stereoFlag = 0)
	{
		Function.Call(Hash.DRAW_SCALEFORM_MOVIE_FULLSCREEN, new InputArgument[6] { scaleID, r, g, b, alpha, stereoFlag });
	}

	public static void DrawScaleformMovie(int scaleID, Vector2 screenPos, Vector2 screenSize, int r, int g, int b, int alpha, int stereoFlag)
	{
		Function.Call(Hash.DRAW_SCALEFORM_MOVIE, new InputArgument[10]
		{
			scaleID, screenPos.X, screenPos.Y, screenSize.X, screenSize.Y, r, g, b, alpha, stereoFlag
		});
	}

	/// <summary>
	/// No method in this class calls this, so CallFunction and the draw methods never wait for
	/// loading.
	/// </summary>
	public static bool HasScaleformMovieLoaded(int scaleID)
	{
		return Function.Call<bool>(Hash.HAS_SCALEFORM_MOVIE_LOADED, new InputArgument[1] { scaleID });
	}
}
