/*
 * Test helpers for the windows: a click on a painted control as a person's click raises it, an
 * action run from a WinForms Timer once a modal window's loop is pumping, to answer it, and the
 * private parts of a window that a person sees or starts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DotmSetup.Tests
{
	internal static class Ui
	{
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary>
		/// The repository's stubs/ folder: the working directory where the setup finds the stand-in
		/// payload, and on PATH for the explorer.exe and notepad.exe stand-ins.
		/// </summary>
		public static string UseStubs()
		{
			string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));
			Environment.CurrentDirectory = stubs;
			string path = Environment.GetEnvironmentVariable("PATH");
			if (!path.Contains(stubs)) Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
			return stubs;
		}

		public static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
		}

		public static void After(int milliseconds, Action action)
		{
			var timer = new Timer { Interval = milliseconds };
			timer.Tick += (sender, args) => { timer.Dispose(); action(); };
			timer.Start();
		}

		/// <summary>
		/// Checks on the UI thread every 100 ms, without blocking it, and runs the action once ready.
		/// </summary>
		public static void When(Func<bool> ready, Action action)
		{
			After(100, () => { if (ready()) action(); else When(ready, action); });
		}

		/// <summary>
		/// Waits on the UI thread for a window of type T open over the setup window, then hands it
		/// to the answer.
		/// </summary>
		public static void OnDialog<T>(Action<T> answer) where T : Form
		{
			T dialog = null;
			When(() => (dialog = Application.OpenForms.OfType<T>().LastOrDefault(form => form.Visible && !(form is SetupForm))) != null,
				() => answer(dialog));
		}

		public static string Image(int bytes)
		{
			string image = Path.GetTempFileName();
			File.WriteAllBytes(image, new byte[bytes]);
			return image;
		}

		/// <summary>
		/// A path under the temp folder that does not exist yet, with a space in its name.
		/// </summary>
		public static string NewFolder()
		{
			return Path.Combine(Path.GetTempPath(), "dotm " + Guid.NewGuid());
		}

		/// <summary>
		/// Runs the action from the stubs folder with a shell script of that name first on PATH, in
		/// place of a command that the setup or the stand-ins start, and removes it afterwards.
		/// </summary>
		public static void WithCommand(string name, string script, Action action)
		{
			string folder = Path.Combine(Path.GetTempPath(), "DotmSetup.Tests.bin");
			string command = Path.Combine(Directory.CreateDirectory(folder).FullName, name);
			File.WriteAllText(command, "#!/bin/sh\n" + script + "\n");
			Process.Start("chmod", "+x \"" + command + "\"").WaitForExit();
			UseStubs();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
			try { action(); }
			finally { File.Delete(command); Environment.SetEnvironmentVariable("PATH", path); }
		}

		public static AccentButton Button(Form form, string text)
		{
			return form.Controls.OfType<AccentButton>().Single(button => button.Text == text);
		}

		public static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Private).GetValue(owner);
		}

		public static object Call(object owner, string name, params object[] arguments)
		{
			return owner.GetType().GetMethod(name, Private).Invoke(owner, arguments);
		}
	}
}
