// Stand-in for the game's script API (GTA.Script, GTA.Game): no game behind it. A game clock
// that moves only when a script waits, the events the script hook raises, and the player.
using System;
using System.Windows.Forms;
using GTA.Native;

namespace GTA
{
	public abstract class Script
	{
		public event EventHandler Tick;
		public event EventHandler Aborted;
		public event KeyEventHandler KeyDown;

		/// <summary>What the script hook does once a frame.</summary>
		public void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);

		/// <summary>What the script hook does on a key press.</summary>
		public void RaiseKeyDown(Keys key) => KeyDown?.Invoke(this, new KeyEventArgs(key));

		/// <summary>What the script hook does when the script is unloaded.</summary>
		public void RaiseAborted() => Aborted?.Invoke(this, EventArgs.Empty);

		/// <summary>Runs at least one frame and moves the clock by max(ms, one frame).</summary>
		public static void Wait(int ms)
		{
			int left = System.Math.Max(ms, Game.FrameMilliseconds);
			while (left > 0)
			{
				int step = System.Math.Min(left, Game.FrameMilliseconds);
				Game.GameTime += step;
				left -= step;
				Game.RaiseFrame();
			}
		}

		public static void Yield() => Wait(0);
	}

	public static class Game
	{
		/// <summary>Milliseconds since the game started; moved by Script.Wait.</summary>
		public static int GameTime { get; internal set; }

		/// <summary>The length of one frame; a caller may change it.</summary>
		public static int FrameMilliseconds { get; set; } = 33;

		public static float LastFrameTime => FrameMilliseconds / 1000f;

		/// <summary>Raised once each frame a script waits through, so a caller can change what the game reports.</summary>
		public static event Action Frame;

		internal static void RaiseFrame() => Frame?.Invoke();

		static Player player;

		public static Player Player => player ?? (player = new Player());

		/// <summary>Clears every native handler, the call log, the entities, the player, the shown text and the frame hooks.</summary>
		public static void Reset()
		{
			Function.Reset();
			PoolObject.Clear();
			UI.Screen.Shown.Clear();
			World.CrosshairEntity = null;
			World.RenderingCamera = null;
			Frame = null;
			player = null;
		}

		public static bool IsControlPressed(Control control) => Function.Call<bool>(Hash.IS_DISABLED_CONTROL_PRESSED, 0, (int)control);

		public static bool IsControlJustPressed(Control control) => Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)control);

		/// <summary>The game's one-at-a-time hash of the lower-cased text.</summary>
		public static uint GenerateHash(string input)
		{
			uint hash = 0;
			foreach (char c in (input ?? "").ToLowerInvariant())
			{
				hash += c;
				hash += hash << 10;
				hash ^= hash >> 6;
			}
			hash += hash << 3;
			hash ^= hash >> 11;
			hash += hash << 15;
			return hash;
		}
	}

	public sealed class Player
	{
		public int Handle => 0;

		public Ped Character { get; set; } = new Ped(new Model(PedHash.FreemodeMale01), Math.Vector3.Zero, 0f);

		public bool ChangeModel(Model model)
		{
			Character.Model = model;
			return true;
		}

		public override string ToString() => "Player(" + Handle + ")";
	}

	public static class GameplayCamera
	{
		public static float RelativeHeading { get; set; }
		public static float RelativePitch { get; set; }
	}

	public static class Audio
	{
		public static void SetAudioFlag(AudioFlags flag, bool toggle) => Function.Call(Hash.SET_AUDIO_FLAG, flag.ToString(), toggle);
	}
}
