/*
 * Painted title-bar button of the borderless windows: a cross when built as a close button, a
 * minimize bar otherwise. Hovering fills it, red for close and the border tone for minimize, and
 * brightens the glyph. It only paints; callers decide what a Click does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal class WindowButton : Control
	{
		private readonly bool close;

		private bool hot;

		public WindowButton(bool close)
		{
			this.close = close;
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			Cursor = Cursors.Hand;
			TabStop = false;
			Size = new Size(38, 28);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			hot = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hot = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			if (hot)
			{
				using (SolidBrush fill = new SolidBrush(close ? Color.FromArgb(200, Theme.Red) : Color.FromArgb(200, Theme.Border)))
				{
					Hud.FillAngular(e.Graphics, new RectangleF(0f, 0f, Width, Height), 6f, fill);
				}
			}
			int x = Width / 2;
			int y = Height / 2;
			using (Pen glyph = new Pen(hot ? Color.White : Theme.Muted, 1.5f))
			{
				if (close)
				{
					e.Graphics.DrawLine(glyph, x - 5, y - 5, x + 5, y + 5);
					e.Graphics.DrawLine(glyph, x + 5, y - 5, x - 5, y + 5);
				}
				else
				{
					e.Graphics.DrawLine(glyph, x - 6, y + 4, x + 6, y + 4);
				}
			}
		}
	}
}
