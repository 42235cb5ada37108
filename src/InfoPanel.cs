/*
 * InfoSection holds a titled group of text lines with an accent color. InfoPanel paints a framed
 * card with a header line, a divider, then every added section in the order of Add calls, and an
 * optional footer. Add appends and repaints; sections cannot be removed. The layout is recomputed
 * from the top on each paint rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal sealed class InfoSection
	{
		public string Title;

		public string[] Lines;

		public Color Accent;
	}

	internal class InfoPanel : Control
	{
		public string HeaderText { get; set; }

		public string FooterText { get; set; }

		private readonly List<InfoSection> sections = new List<InfoSection>();

		public InfoPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
		}

		public void Add(InfoSection section)
		{
			sections.Add(section);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			RectangleF rect = new RectangleF(1f, 1f, Width - 2, Height - 2);
			using (LinearGradientBrush fill = new LinearGradientBrush(rect, Color.FromArgb(225, 6, 22, 36), Color.FromArgb(225, 3, 12, 21), 90f))
			{
				Hud.FillAngular(e.Graphics, rect, 16f, fill);
			}
			using (Pen borderPen = new Pen(Color.FromArgb(160, Theme.BorderHot)))
			{
				Hud.DrawAngular(e.Graphics, rect, 16f, borderPen);
			}
			Hud.Corners(e.Graphics, Rectangle.Round(rect), Theme.Cyan);
			// Content keeps a 24-pixel margin on both sides.
			int x = 24;
			int width = Width - 48;
			Draw.Text(e.Graphics, HeaderText ?? "", Theme.Hud, Theme.Cyan, new Rectangle(x, 19, width, 18), TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
			using (Pen divider = new Pen(Color.FromArgb(110, Theme.BorderHot)))
			{
				e.Graphics.DrawLine(divider, x, 45, x + width, 45);
			}
			// A 46-pixel red segment is drawn over the start of the divider at y 45.
			using (Pen accent = new Pen(Theme.Red, 2f))
			{
				e.Graphics.DrawLine(accent, x, 45, x + 46, 45);
			}
			// Sections start at y 62; each title row takes 21 pixels, each line its measured
			// height plus 2, and 14 pixels separate sections.
			int y = 62;
			foreach (InfoSection section in sections)
			{
				using (SolidBrush rail = new SolidBrush(section.Accent))
				{
					e.Graphics.FillRectangle(rail, x, y + 1, 3, 12);
				}
				Draw.Text(e.Graphics, section.Title, Theme.Hud, section.Accent, new Rectangle(x + 10, y - 2, width - 10, 18), TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
				y += 21;
				foreach (string line in section.Lines)
				{
					// The 1000-pixel height bound lets a line wrap to many rows; the measured
					// height sets both the drawn box and the advance to the next line.
					Size size = TextRenderer.MeasureText(line, Theme.BodySmall, new Size(width - 10, 1000), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
					Draw.Text(e.Graphics, line, Theme.BodySmall, Theme.Muted, new Rectangle(x + 10, y, width - 10, size.Height + 2), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
					y += size.Height + 2;
				}
				y += 14;
			}
			if (!String.IsNullOrEmpty(FooterText))
			{
				// The footer is pinned 28 pixels above the bottom edge, wherever the sections end.
				Draw.Text(e.Graphics, FooterText, Theme.Mono, Theme.Dim, new Rectangle(x, Height - 28, width, 18), TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
			}
		}
	}
}
