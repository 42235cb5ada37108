/*
 * Draws a selectable option card with an index label, a title, a subtitle, an optional wrapped
 * description and a chevron, all painted from public properties. Pointer enter and leave toggle a
 * private hover flag, any mouse press takes focus, and Return or Space raise Click, so callers
 * decide what a choice means. Selected has no repaint of its own, so code that changes it must
 * invalidate the control for the new look to show.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal class MenuOption : Control
	{
		public string IndexText { get; set; }

		public string TitleText { get; set; }

		public string SubtitleText { get; set; }

		public string DescriptionText { get; set; }

		public Color AccentColor { get; set; }

		public bool Selected { get; set; }

		private bool hot;

		public MenuOption()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			AccentColor = Theme.Red;
			Cursor = Cursors.Hand;
			TabStop = true;
			Size = new Size(480, 72);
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

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			base.OnMouseDown(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
			{
				OnClick(EventArgs.Empty);
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			RectangleF rect = new RectangleF(1f, 1f, Width - 2, Height - 2);
			Color color = Enabled ? AccentColor : Color.FromArgb(70, 88, 104);
			// Background alpha is 238 when selected, 228 when hovered and 200 otherwise; the top
			// color is (8, 27, 43) when selected and (5, 15, 25) otherwise, fading to (3, 9, 16).
			int alpha = Selected ? 238 : (hot ? 228 : 200);
			Color fill = Color.FromArgb(alpha, Selected ? 8 : 5, Selected ? 27 : 15, Selected ? 43 : 25);
			// A disabled card replaces only the top color with a fixed alpha-190 tone; the bottom
			// keeps the alpha chosen above.
			if (!Enabled)
			{
				fill = Color.FromArgb(190, 5, 14, 22);
			}
			using (LinearGradientBrush background = new LinearGradientBrush(rect, fill, Color.FromArgb(alpha, 3, 9, 16), 90f))
			{
				Hud.FillAngular(e.Graphics, rect, 12f, background);
			}
			using (Pen borderPen = new Pen(Selected ? Color.FromArgb(235, color) : Color.FromArgb(hot ? 185 : 110, Theme.Border), Selected ? 1.5f : 1f))
			{
				Hud.DrawAngular(e.Graphics, rect, 12f, borderPen);
			}
			if (Selected)
			{
				using (SolidBrush marker = new SolidBrush(color))
				{
					e.Graphics.FillRectangle(marker, 15, 15, 3, Height - 30);
				}
				// A 2-pixel line along the top edge starts at x 18, spans Width minus 36 and fades
				// from transparent on the left to alpha 200 on the right.
				using (LinearGradientBrush sweep = new LinearGradientBrush(new RectangleF(18f, 1f, Width - 36, 2f), Color.FromArgb(0, color), Color.FromArgb(200, color), 0f))
				{
					e.Graphics.FillRectangle(sweep, 18, 1, Width - 36, 2);
				}
			}
			Color detailColor = Enabled ? (Selected ? Color.White : Color.FromArgb(218, 235, 248)) : Theme.Dim;
			// The index sits at x 25, while the title, subtitle and description share x 58 and a
			// width of Width minus 104, which leaves room for the chevron; null texts draw as
			// empty strings.
			Draw.Text(e.Graphics, IndexText ?? "", Theme.Mono, Selected ? Color.FromArgb(220, color) : Theme.Dim, new Rectangle(25, 12, 32, 18), TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
			Draw.Text(e.Graphics, TitleText ?? "", Theme.Heading, detailColor, new Rectangle(58, 8, Width - 104, 22), TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			Draw.Text(e.Graphics, SubtitleText ?? "", Theme.Hud, Color.FromArgb(220, color), new Rectangle(58, 30, Width - 104, 17), TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			if (!String.IsNullOrEmpty(DescriptionText))
			{
				// The description box is Height minus 54 tall, so at the default height of 72 only
				// 18 pixels remain for wrapped text.
				Draw.Text(e.Graphics, DescriptionText, Theme.BodySmall, Enabled ? Theme.Muted : Theme.Dim, new Rectangle(58, 48, Width - 104, Height - 54), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
			}
			int x = Width - 28;
			int y = Height / 2;
			using (Pen chevron = new Pen(Selected ? color : Color.FromArgb(120, Theme.Muted), 1.4f))
			{
				// The two strokes meet at (x + 1, y), starting five pixels above and five pixels
				// below the center.
				e.Graphics.DrawLine(chevron, x - 4, y - 5, x + 1, y);
				e.Graphics.DrawLine(chevron, x + 1, y, x - 4, y + 5);
			}
			if (Focused)
			{
				using (Pen focus = new Pen(Color.FromArgb(145, Theme.Cyan), 1f))
				{
					Hud.DrawAngular(e.Graphics, new RectangleF(ClientRectangle.X + 5, ClientRectangle.Y + 5, ClientRectangle.Width - 10, ClientRectangle.Height - 10), 8f, focus);
				}
			}
		}
	}
}
