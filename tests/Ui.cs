/*
 * Test helpers for the windows: a click on a painted control as a person's click raises it, and
 * an action run from a WinForms Timer once a modal window's loop is pumping, to answer it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DotmSetup.Tests
{
	internal static class Ui
	{
		public static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		public static void After(int milliseconds, Action action)
		{
			var timer = new Timer { Interval = milliseconds };
			timer.Tick += (sender, args) => { timer.Dispose(); action(); };
			timer.Start();
		}
	}
}
