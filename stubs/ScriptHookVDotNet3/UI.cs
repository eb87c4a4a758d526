// Stand-in for the game's script API (GTA.UI): nothing is drawn; the text that would be shown is
// recorded in Screen.Shown, in order.
using System.Collections.Generic;
using System.Drawing;

namespace GTA.UI
{
	public enum Font
	{
		ChaletLondon = 0,
	}

	public static class Screen
	{
		/// <summary>Every text shown (notifications, subtitles, drawn text), in order.</summary>
		public static readonly List<string> Shown = new List<string>();

		public static void ShowSubtitle(string message, int duration = 2500) => Shown.Add(message);

		public static void FadeIn(int time) { }
	}

	public static class Notification
	{
		public static int Show(string message, bool blinking = false)
		{
			Screen.Shown.Add(message);
			return Screen.Shown.Count;
		}
	}

	public class TextElement
	{
		public TextElement(string caption, PointF position, float scale, Color color, Font font)
		{
			Caption = caption;
		}

		public string Caption { get; set; }

		public void Draw() => Screen.Shown.Add(Caption);
	}
}
