// Stand-in for the game's script API (GTA.Native): no game behind it. Every native call is
// logged; what a native returns comes from a handler registered for its hash, from the few
// natives below that are plain arithmetic or the clock, or else default(T).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GTA.Math;

namespace GTA.Native
{
	public class InputArgument
	{
		/// <summary>The value as the caller passed it (number, bool, string, enum, entity, pointer...).</summary>
		public virtual object Value { get; }

		public InputArgument(object value) { Value = value; }

		public static implicit operator InputArgument(bool value) => new InputArgument(value);
		public static implicit operator InputArgument(int value) => new InputArgument(value);
		public static implicit operator InputArgument(uint value) => new InputArgument(value);
		public static implicit operator InputArgument(long value) => new InputArgument(value);
		public static implicit operator InputArgument(ulong value) => new InputArgument(value);
		public static implicit operator InputArgument(float value) => new InputArgument(value);
		public static implicit operator InputArgument(double value) => new InputArgument(value);
		public static implicit operator InputArgument(string value) => new InputArgument(value);
		public static implicit operator InputArgument(Enum value) => new InputArgument(value);
		public static implicit operator InputArgument(PoolObject value) => new InputArgument(value);
		public static implicit operator InputArgument(Player value) => new InputArgument(value);
		public static implicit operator InputArgument(Model value) => new InputArgument(value);
		public static unsafe implicit operator InputArgument(void* value) => new InputArgument(new IntPtr(value));

		public override string ToString() => Function.Format(Value);
	}

	/// <summary>A slot a native writes into: a handler sets Result, the caller reads GetResult.</summary>
	public class OutputArgument : InputArgument
	{
		public object Result { get; set; }

		public OutputArgument() : base(null) { }

		/// <summary>
		/// A handler gets this slot itself among its arguments, where the library passes the game a
		/// pointer to memory that it reads back.
		/// </summary>
		public override object Value => this;

		public T GetResult<T>() => Function.ConvertResult<T>(Result);

		public override string ToString() => "out";
	}

	public static class Function
	{
		public class NativeCall
		{
			public Hash Hash { get; }
			public object[] Args { get; }

			public NativeCall(Hash hash, object[] args) { Hash = hash; Args = args; }

			public override string ToString() =>
				(Enum.IsDefined(typeof(Hash), Hash) ? Hash.ToString() : "0x" + ((ulong)Hash).ToString("X16")) +
				"(" + string.Join(", ", Args.Select(Format)) + ")";
		}

		/// <summary>Every call made, in order. A caller may read and clear it.</summary>
		public static readonly List<NativeCall> Log = new List<NativeCall>();

		static readonly Dictionary<Hash, Func<object[], object>> handlers = new Dictionary<Hash, Func<object[], object>>();

		/// <summary>
		/// A fixed seed, which Reset restores, makes the random natives give the same numbers on
		/// every run, unlike the game.
		/// </summary>
		static Random random = new Random(1);

		/// <summary>Answers the native with this handler from now on; it gets the argument values.</summary>
		public static void SetHandler(Hash hash, Func<object[], object> handler) => handlers[hash] = handler;

		/// <summary>Clears the log and every handler.</summary>
		public static void Reset()
		{
			Log.Clear();
			handlers.Clear();
			random = new Random(1);
		}

		/// <summary>The calls made to one native, each as its argument values.</summary>
		public static List<object[]> CallsOf(Hash hash) => Log.Where(c => c.Hash == hash).Select(c => c.Args).ToList();

		public static void Call(Hash hash, params InputArgument[] arguments) => Invoke(hash, arguments);

		public static T Call<T>(Hash hash, params InputArgument[] arguments) => ConvertResult<T>(Invoke(hash, arguments));

		static object Invoke(Hash hash, InputArgument[] arguments)
		{
			object[] args = (arguments ?? new InputArgument[0]).Select(a => a?.Value).ToArray();
			Log.Add(new NativeCall(hash, args));
			if (handlers.TryGetValue(hash, out var handler))
				return handler(args);
			return Compute(hash, args);
		}

		static float F(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

		static int I(object value) => Convert.ToInt32(value, CultureInfo.InvariantCulture);

		static Vector3 V(object[] a, int i) => new Vector3(F(a[i]), F(a[i + 1]), F(a[i + 2]));

		static object Compute(Hash hash, object[] a)
		{
			switch (hash)
			{
				case Hash.ABSF: return System.Math.Abs(F(a[0]));
				case Hash.FLOOR: return (int)System.Math.Floor(F(a[0]));
				case Hash.ROUND: return (int)System.Math.Round(F(a[0]), MidpointRounding.AwayFromZero);
				case Hash.TO_FLOAT: return (float)I(a[0]);
				// The frame time here is the fixed FrameMilliseconds divided by 1000, for example
				// 0.033 at 33 ms, not a measured time as in the game.
				case Hash.TIMESTEP:
				case Hash.GET_FRAME_TIME: return Game.LastFrameTime;
				case Hash.GET_GAME_TIMER: return Game.GameTime;
				case Hash.GET_RANDOM_INT_IN_RANGE: return I(a[1]) > I(a[0]) ? random.Next(I(a[0]), I(a[1])) : I(a[0]);
				case Hash.GET_RANDOM_FLOAT_IN_RANGE: return F(a[0]) + (float)random.NextDouble() * (F(a[1]) - F(a[0]));
				case Hash.VMAG: return V(a, 0).Length();
				case Hash.GET_DISTANCE_BETWEEN_COORDS:
					Vector3 from = V(a, 0), to = V(a, 3);
					if (a.Length > 6 && !Convert.ToBoolean(a[6])) { from.Z = 0; to.Z = 0; }
					return (to - from).Length();
				case Hash.IS_BIT_SET: return ((I(a[0]) >> I(a[1])) & 1) != 0;
				case Hash.GET_HASH_KEY: return (Hash)Game.GenerateHash((string)a[0]);
				// These create the object for any model, loaded or not, where the game creates
				// nothing for a model that has not loaded.
				case Hash.CREATE_PED: return new Ped(ToModel(a[1]), V(a, 2), F(a[5]));
				case Hash.CREATE_VEHICLE: return new Vehicle(ToModel(a[0]), V(a, 1), F(a[4]));
				case Hash.CREATE_OBJECT_NO_OFFSET: return new Prop(ToModel(a[0]), V(a, 1), 0f);
				case Hash.CREATE_CAM: return new Camera();
				case Hash.CREATE_CAM_WITH_PARAMS: return new Camera { Position = V(a, 1), Rotation = V(a, 4), FieldOfView = F(a[7]) };
			}
			return null;
		}

		static Model ToModel(object value) => value is Model model ? model : new Model(unchecked((int)(value is Enum ? Convert.ToUInt64(value) : (ulong)Convert.ToInt64(value))));

		internal static T ConvertResult<T>(object result)
		{
			if (result is T same)
				return same;
			if (result == null)
				return default(T);
			Type type = typeof(T);
			if (typeof(PoolObject).IsAssignableFrom(type))
				return (T)(object)PoolObject.FromHandle(I(result));
			if (type.IsEnum)
				return (T)Enum.ToObject(type, result is Enum ? Convert.ToUInt64(result) : unchecked((ulong)Convert.ToInt64(result)));
			return (T)Convert.ChangeType(result, type, CultureInfo.InvariantCulture);
		}

		internal static string Format(object value)
		{
			switch (value)
			{
				case null: return "null";
				case string text: return "\"" + text + "\"";
				case float number: return number.ToString("0.###", CultureInfo.InvariantCulture);
				case double number: return number.ToString("0.###", CultureInfo.InvariantCulture);
				case bool flag: return flag ? "true" : "false";
				case IntPtr pointer: return "0x" + pointer.ToString("X");
				case Hash hash when !Enum.IsDefined(typeof(Hash), hash): return "0x" + ((ulong)hash).ToString("X");
				default: return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}
	}
}
