/*
 * Draws a custom-painted, focusable button whose look follows pointer hover, left-button press,
 * keyboard focus and Enabled. The mouse and key overrides only set two private flags and call
 * Invalidate. OnPaint reads those flags together with Filled and AccentColor to choose colors. It
 * then draws, in order, a shadow, the body, its edge, the centered text and a focus outline.
 * Return and Space go through OnClick, so the keyboard and the mouse reach the same Click
 * handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal class AccentButton : Control
	{
		public Color AccentColor { get; set; }

		public bool Filled { get; set; }

		/// <summary>
		/// True while the pointer is over the control.
		/// </summary>
		private bool hot;

		/// <summary>
		/// Set only by a left-button press and cleared on mouse up or on leave, so dragging off the
		/// button drops the pressed look.
		/// </summary>
		private bool down;

		public AccentButton()
		{
			// SupportsTransparentBackColor must be set before BackColor becomes Transparent a few
			// lines down, or that assignment throws; the painting styles move all drawing into a
			// buffered OnPaint.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			AccentColor = Theme.Red;
			Filled = true;
			BackColor = Color.Transparent;
			Font = Theme.Button;
			Cursor = Cursors.Hand;
			TabStop = true;
			Size = new Size(160, 44);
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
			down = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				down = true;
				Focus();
				Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			down = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
			{
				// Each Return or Space key-down raises Click once, and key repeats count as
				// separate key-downs.
				OnClick(EventArgs.Empty);
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			RectangleF rect = new RectangleF(1f, 1f, Width - 2, Height - 2);
			Color color = Enabled ? AccentColor : Color.FromArgb(66, 86, 104);
			// The pressed state moves both the body and its shadow one pixel down.
			if (down)
			{
				rect.Y += 1f;
			}
			using (SolidBrush shadow = new SolidBrush(Color.FromArgb(120, 0, 3, 8)))
			{
				Hud.FillAngular(e.Graphics, new RectangleF(rect.X + 3, rect.Y + 4, rect.Width, rect.Height), 9f, shadow);
			}
			if (Filled)
			{
				// Example: a hovered accent of (200, 40, 40) gives a gradient from (230, 70, 70)
				// to (208, 48, 48); without hover it runs from (200, 40, 40) to (168, 8, 8).
				Color top = Enabled ? (hot ? Lighten(color, 30) : color) : Color.FromArgb(42, 53, 66);
				Color bottom = Enabled ? (hot ? Lighten(color, 8) : Darken(color, 32)) : Color.FromArgb(28, 37, 48);
				using (LinearGradientBrush fill = new LinearGradientBrush(rect, top, bottom, 90f))
				{
					Hud.FillAngular(e.Graphics, rect, 9f, fill);
				}
				using (Pen edge = new Pen(Color.FromArgb(hot ? 220 : 140, Lighten(color, 90)), 1f))
				{
					Hud.DrawAngular(e.Graphics, rect, 9f, edge);
				}
				using (Pen highlight = new Pen(Color.FromArgb(90, Color.White), 1f))
				{
					e.Graphics.DrawLine(highlight, rect.Left + 12, rect.Top + 4, rect.Right - 12, rect.Top + 4);
				}
			}
			else
			{
				using (SolidBrush fill = new SolidBrush(hot ? Color.FromArgb(110, color) : Color.FromArgb(120, 4, 15, 25)))
				{
					Hud.FillAngular(e.Graphics, rect, 9f, fill);
				}
				using (Pen stroke = new Pen(Color.FromArgb(hot ? 235 : 150, color), 1.2f))
				{
					Hud.DrawAngular(e.Graphics, rect, 9f, stroke);
				}
			}
			Color textColor = Enabled ? Color.White : Theme.Dim;
			Draw.Text(e.Graphics, Text, Font, textColor, ClientRectangle, TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
			if (Focused)
			{
				using (Pen focus = new Pen(Color.FromArgb(165, Theme.Cyan), 1f))
				{
					// The focus outline is inset 5 pixels from every client edge.
					Hud.DrawAngular(e.Graphics, new RectangleF(ClientRectangle.X + 5, ClientRectangle.Y + 5, ClientRectangle.Width - 10, ClientRectangle.Height - 10), 6f, focus);
				}
			}
		}

		/// <summary>
		/// Adds amount to each of R, G and B with a ceiling of 255 and keeps alpha; Darken below
		/// mirrors it with a floor of 0.
		/// </summary>
		private static Color Lighten(Color color, int amount)
		{
			return Color.FromArgb(color.A, Math.Min(255, color.R + amount), Math.Min(255, color.G + amount), Math.Min(255, color.B + amount));
		}

		private static Color Darken(Color color, int amount)
		{
			return Color.FromArgb(color.A, Math.Max(0, color.R - amount), Math.Max(0, color.G - amount), Math.Max(0, color.B - amount));
		}
	}
}
