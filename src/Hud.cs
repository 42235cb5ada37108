/*
 * Drawing helpers for the angular HUD look. Angular builds the outline of a rectangle whose top-left
 * and bottom-right corners are cut off at 45 degrees, and FillAngular and DrawAngular fill and
 * stroke that outline. Corners draws short L-shaped marks at the four corners of a frame. Logo
 * draws the title logo in code, without an image file, from the game name the window titles hold.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal static class Hud
	{
		/// <summary>
		/// The cut is limited to half the shorter side, so a thin rectangle such as the 7-pixel
		/// progress track still gives a closed, convex outline. The caller disposes the path.
		/// </summary>
		public static GraphicsPath Angular(RectangleF rect, float cut)
		{
			float c = Math.Max(0f, Math.Min(cut, Math.Min(rect.Width, rect.Height) / 2f));
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(new PointF[]
			{
				new PointF(rect.Left + c, rect.Top),
				new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Bottom - c),
				new PointF(rect.Right - c, rect.Bottom),
				new PointF(rect.Left, rect.Bottom),
				new PointF(rect.Left, rect.Top + c)
			});
			return path;
		}

		public static void FillAngular(Graphics graphics, RectangleF rect, float cut, Brush brush)
		{
			using (GraphicsPath path = Angular(rect, cut))
			{
				graphics.FillPath(brush, path);
			}
		}

		public static void DrawAngular(Graphics graphics, RectangleF rect, float cut, Pen pen)
		{
			using (GraphicsPath path = Angular(rect, cut))
			{
				graphics.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// Each mark has two 14-pixel arms, 2 pixels thick, running along the frame's edges inward
		/// from the corner.
		/// </summary>
		public static void Corners(Graphics graphics, Rectangle rect, Color color)
		{
			const int arm = 14;
			int left = rect.Left;
			int top = rect.Top;
			int right = rect.Right - 1;
			int bottom = rect.Bottom - 1;
			using (Pen pen = new Pen(color, 2f))
			{
				graphics.DrawLines(pen, new Point[] { new Point(left, top + arm), new Point(left, top), new Point(left + arm, top) });
				graphics.DrawLines(pen, new Point[] { new Point(right - arm, top), new Point(right, top), new Point(right, top + arm) });
				graphics.DrawLines(pen, new Point[] { new Point(left, bottom - arm), new Point(left, bottom), new Point(left + arm, bottom) });
				graphics.DrawLines(pen, new Point[] { new Point(right - arm, bottom), new Point(right, bottom), new Point(right, bottom - arm) });
			}
		}

		/// <summary>
		/// Draws the game name from the English window title, "Transformers: Dark of the Moon — Setup":
		/// the part before the colon as the large word mark, the part up to the dash as the line
		/// beneath it between two red rules. Compact fits the 106 pixels above the setup window's
		/// subtitle; the full size uses about 140 pixels, as above the language window's title.
		/// </summary>
		public static void Logo(Graphics graphics, int centerX, int top, bool compact)
		{
			string[] parts = Texts.En.WindowTitle.Split(':', '—');
			string mark = parts[0].Trim().ToUpperInvariant();
			string line = parts[1].Trim().ToUpperInvariant();
			float size = compact ? 34f : 46f;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Font markFont = new Font("Segoe UI", size, FontStyle.Bold, GraphicsUnit.Pixel))
			using (Font lineFont = new Font("Segoe UI", compact ? 13f : 17f, FontStyle.Bold, GraphicsUnit.Pixel))
			{
				Size markSize = TextRenderer.MeasureText(mark, markFont, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
				Rectangle markRect = new Rectangle(centerX - markSize.Width / 2, top, markSize.Width, markSize.Height);
				Draw.Text(graphics, mark, markFont, Theme.Text, markRect, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
				int y = markRect.Bottom + (compact ? 6 : 10);
				Size lineSize = TextRenderer.MeasureText(line, lineFont, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
				Rectangle lineRect = new Rectangle(centerX - lineSize.Width / 2, y, lineSize.Width, lineSize.Height);
				Draw.Text(graphics, line, lineFont, Theme.Cyan, lineRect, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
				int rule = compact ? 60 : 90;
				int middle = y + lineSize.Height / 2;
				using (Pen red = new Pen(Theme.Red, 2f))
				{
					graphics.DrawLine(red, lineRect.Left - 16 - rule, middle, lineRect.Left - 16, middle);
					graphics.DrawLine(red, lineRect.Right + 16, middle, lineRect.Right + 16 + rule, middle);
				}
			}
		}
	}
}
