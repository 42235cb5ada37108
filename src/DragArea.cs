/*
 * Transparent band that moves its borderless form: a left press releases the mouse capture and
 * sends the form WM_NCLBUTTONDOWN with HT_CAPTION, so the system runs the drag as if the title bar
 * were pressed. When it is first created, after its form has added all its controls, it goes to
 * the back of the z-order, so the captions and window buttons laid over the band stay visible
 * and clickable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DotmSetup
{
	internal class DragArea : Control
	{
		public DragArea()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			BackColor = Color.Transparent;
			TabStop = false;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			SendToBack();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Form form = FindForm();
			if (e.Button == MouseButtons.Left && form != null)
			{
				Native.ReleaseCapture();
				Native.SendMessage(form.Handle, Native.WM_NCLBUTTONDOWN, (IntPtr)Native.HT_CAPTION, IntPtr.Zero);
			}
		}
	}
}
