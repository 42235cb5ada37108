/*
 * Text drawing shared by the painted controls and forms. Text goes through TextRenderer (GDI), so
 * painted captions match the Labels beside them and honour the same TextFormatFlags.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DotmSetup
{
	internal static class Draw
	{
		public static void Text(Graphics graphics, string text, Font font, Color color, Rectangle bounds, TextFormatFlags flags)
		{
			TextRenderer.DrawText(graphics, text, font, bounds, color, flags);
		}
	}
}
