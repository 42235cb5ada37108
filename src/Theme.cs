/*
 * The installer's shared palette and fonts. The colours continue the literal ones used across the
 * controls: dark navy backgrounds, light blue text, and red, blue and cyan accents with a brighter
 * "hot" variant each for hover and emphasis. Every font is created once and shared, so callers
 * must not dispose them.
 */
using System.Drawing;

namespace DotmSetup
{
	internal static class Theme
	{
		public static readonly Color Red = Color.FromArgb(200, 40, 40);

		public static readonly Color RedHot = Color.FromArgb(240, 76, 76);

		public static readonly Color Blue = Color.FromArgb(44, 118, 200);

		public static readonly Color BlueHot = Color.FromArgb(84, 160, 238);

		public static readonly Color Cyan = Color.FromArgb(70, 212, 238);

		public static readonly Color Green = Color.FromArgb(76, 206, 122);

		public static readonly Color Text = Color.FromArgb(218, 235, 248);

		public static readonly Color Muted = Color.FromArgb(140, 170, 194);

		public static readonly Color Dim = Color.FromArgb(86, 110, 130);

		public static readonly Color Border = Color.FromArgb(38, 68, 94);

		public static readonly Color BorderHot = Color.FromArgb(64, 124, 166);

		public static readonly Font Hud = new Font("Segoe UI", 8.5f, FontStyle.Bold);

		public static readonly Font TitleSmall = new Font("Segoe UI", 15f, FontStyle.Bold);

		public static readonly Font Heading = new Font("Segoe UI", 11.5f, FontStyle.Bold);

		public static readonly Font Body = new Font("Segoe UI", 10.5f);

		public static readonly Font BodySmall = new Font("Segoe UI", 9f);

		public static readonly Font Mono = new Font(FontFamily.GenericMonospace, 8.5f);

		public static readonly Font Button = new Font("Segoe UI", 11f, FontStyle.Bold);
	}
}
