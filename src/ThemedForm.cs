/*
 * Base of every installer window: a borderless, double-buffered form with no system frame. OnPaint
 * fills the client area with a dark navy vertical gradient and strokes a one-pixel border, so
 * subclasses call base.OnPaint first and draw on top. The title-bar behaviour comes from the
 * DragArea and WindowButton controls each subclass adds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotmSetup
{
	internal class ThemedForm : Form
	{
		public ThemedForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			DoubleBuffered = true;
			ResizeRedraw = true;
			BackColor = Color.FromArgb(4, 14, 23);
			ForeColor = Theme.Text;
			Font = Theme.Body;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle rect = ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			using (LinearGradientBrush fill = new LinearGradientBrush(rect, Color.FromArgb(6, 19, 31), Color.FromArgb(4, 14, 23), LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(fill, rect);
			}
			using (Pen border = new Pen(Theme.Border))
			{
				e.Graphics.DrawRectangle(border, 0, 0, rect.Width - 1, rect.Height - 1);
			}
		}
	}
}
