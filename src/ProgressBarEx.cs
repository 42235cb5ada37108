/*
 * Paints a thin track and, while Marquee is set, a gradient segment that loops across it, moved by
 * a timer ticking every 30 ms. Start and Stop set Marquee and run or halt the timer together.
 * Setting Marquee alone shows or hides the segment but does not move it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal class ProgressBarEx : Control
	{
		public bool Marquee { get; set; }

		private readonly Timer timer;

		private float offset;

		public ProgressBarEx()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			Height = 7;
			timer = new Timer();
			timer.Interval = 30;
			timer.Tick += delegate
			{
				// Each tick adds 0.018, so one pass from 0 to past 1 takes 56 ticks, about 1.7
				// seconds.
				offset += 0.018f;
				if (offset > 1f)
				{
					offset = 0f;
				}
				Invalidate();
			};
		}

		public void Start()
		{
			Marquee = true;
			timer.Start();
			Invalidate();
		}

		public void Stop()
		{
			Marquee = false;
			timer.Stop();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			RectangleF rect = new RectangleF(0f, 0f, Width, Height);
			using (SolidBrush track = new SolidBrush(Color.FromArgb(210, 9, 24, 37)))
			{
				Hud.FillAngular(e.Graphics, rect, 3f, track);
			}
			using (Pen border = new Pen(Color.FromArgb(100, Theme.Border)))
			{
				Hud.DrawAngular(e.Graphics, rect, 3f, border);
			}
			if (!Marquee)
			{
				return;
			}
			float width = Math.Max(90f, Width * 0.28f);
			// Maps offset 0 to a segment fully left of the track and offset 1 to one fully right
			// of it; for Width 300, width is 90 and x runs from -90 to 300.
			float x = offset * (Width + width) - width;
			RectangleF sweep = new RectangleF(x, 0f, width, Height);
			using (LinearGradientBrush fill = new LinearGradientBrush(new RectangleF(0f, 0f, Math.Max(2, Width), Height), Theme.Cyan, Theme.Red, LinearGradientMode.Horizontal))
			using (GraphicsPath clip = Hud.Angular(rect, 3f))
			{
				// Saving and restoring the graphics state removes the clip once the segment is
				// filled.
				GraphicsState state = e.Graphics.Save();
				e.Graphics.SetClip(clip);
				e.Graphics.FillRectangle(fill, sweep);
				e.Graphics.Restore(state);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
