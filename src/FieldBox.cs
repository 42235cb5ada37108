/*
 * Wraps a borderless TextBox in a custom-painted panel, so the panel draws the frame and the
 * TextBox only holds the text. Text, Enabled and Cue pass through to the inner box. The box's
 * focus events trigger a repaint that switches the border and the side marker to the focus color,
 * and OnResize recenters the box inside the frame.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal class FieldBox : Panel
	{
		private readonly TextBox box;

		public new string Text
		{
			get
			{
				return box.Text;
			}
			set
			{
				box.Text = value;
			}
		}

		public string Cue
		{
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					// Reading box.Handle creates the native text box if it does not exist yet; a
					// null or empty value sends nothing and leaves any earlier value in place.
					Native.SendMessage(box.Handle, Native.EM_SETCUEBANNER, (IntPtr)1, value);
				}
			}
		}

		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				if (box != null)
				{
					box.Enabled = value;
					box.ForeColor = value ? Theme.Text : Theme.Dim;
				}
			}
		}

		public FieldBox()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			Height = 44;
			box = new TextBox();
			box.BorderStyle = BorderStyle.None;
			box.BackColor = Color.FromArgb(6, 19, 31);
			box.ForeColor = Theme.Text;
			box.Font = Theme.Body;
			box.GotFocus += delegate
			{
				Invalidate();
			};
			box.LostFocus += delegate
			{
				Invalidate();
			};
			Controls.Add(box);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Setting Height in the constructor raises a resize before box is assigned, so this
			// early return is reached at least once.
			if (box == null)
			{
				return;
			}
			// Example: with Height 44 and a preferred height of 20, the box sits at y 12, with 16
			// pixels kept on each side and a width of at least 20.
			box.SetBounds(16, Math.Max(7, (Height - box.PreferredHeight) / 2), Math.Max(20, Width - 32), box.PreferredHeight);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			RectangleF rect = new RectangleF(1f, 1f, Width - 2, Height - 2);
			using (SolidBrush fill = new SolidBrush(Color.FromArgb(226, 5, 17, 28)))
			{
				Hud.FillAngular(e.Graphics, rect, 7f, fill);
			}
			using (Pen borderPen = new Pen(box.Focused ? Theme.Cyan : Theme.Border, box.Focused ? 1.4f : 1f))
			{
				Hud.DrawAngular(e.Graphics, rect, 7f, borderPen);
			}
			using (SolidBrush marker = new SolidBrush(box.Focused ? Theme.Cyan : Color.FromArgb(110, Theme.Blue)))
			{
				e.Graphics.FillRectangle(marker, 5, Height / 2 - 8, 2, 16);
			}
		}
	}
}
