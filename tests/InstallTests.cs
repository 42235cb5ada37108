/*
 * Install runs the stand-in payload's builder from the setup window; success turns the status
 * green and offers the folder, a failing builder turns it red, warns with the log path and opens
 * the log window, the log window follows the run and opens the log file, and closing mid-run asks
 * before it kills the builder, and a line that comes after the close is only logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DotmSetup.Tests
{
	public class InstallTests
	{
		private static Task Install(SetupForm form, string image, string output, Action<DialogForm> answer)
		{
			Ui.UseStubs();
			Ui.Get<FieldBox>(form, "isoBox").Text = image;
			Ui.Get<FieldBox>(form, "outBox").Text = output;
			Task run = null;
			Ui.After(100, () => run = (Task)Ui.Call(form, "InstallAsync"));
			Ui.OnDialog(answer);
			form.ShowDialog();
			return run;
		}

		[Fact]
		public void SuccessTurnsGreenAndOpensFolderOnYes()
		{
			string output = Ui.NewFolder();
			using (var form = new SetupForm(true))
			{
				string status = null;
				Install(form, Ui.Image(4096), output, dialog =>
				{
					status = Ui.Get<Label>(form, "statusLabel").Text;
					Ui.Click(Ui.Button(dialog, Texts.En.Yes));
					form.Close();
				}).Wait();
				Assert.Equal(Texts.En.Done, status);
			}
			Assert.Contains("--mode ru --ruplan", File.ReadAllText(Setup.LogPath));
			Assert.Contains("language=12", File.ReadAllText(Path.Combine(output, "install.txt")));
			Directory.Delete(output, true);
		}

		[Fact]
		public void BuilderFailureWarnsWithLogPathAndShowsLog()
		{
			using (var form = new SetupForm(false))
			{
				string message = null, log = null;
				Install(form, Ui.Image(100), Ui.NewFolder(), dialog =>
				{
					message = dialog.Controls.OfType<Label>().Last().Text;
					Ui.Click(Ui.Button(dialog, Texts.Ru.Ok));
					Ui.After(300, () =>
					{
						log = Ui.Get<TextBox>(Ui.Get<LogForm>(form, "logForm"), "box").Text;
						form.Close();
					});
				}).Wait();
				Assert.EndsWith(Setup.LogPath, message);
				Assert.Equal(Texts.Ru.ErrorStatus, Ui.Get<Label>(form, "statusLabel").Text);
				Assert.Contains("error:", log);
			}
		}

		[Fact]
		public void LogWindowFollowsRunOpensFileAndCloses()
		{
			string opened = Path.Combine(Path.GetTempPath(), "DotmSetup.Tests.opened");
			File.Delete(opened);
			Ui.WithCommand("notepad.exe", "echo \"$1\" > \"" + opened + "\"", () =>
			{
				using (var form = new SetupForm(true))
				{
					string log = null;
					var link = Ui.Get<LinkLabel>(form, "logLink");
					Ui.After(150, () => Ui.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0])));
					Install(form, Ui.Image(2048), Ui.NewFolder(), dialog =>
					{
						var logForm = Ui.Get<LogForm>(form, "logForm");
						log = Ui.Get<TextBox>(logForm, "box").Text;
						Ui.Click(Ui.Button(dialog, Texts.En.No));
						Ui.After(100, () =>
						{
							Environment.CurrentDirectory = Path.GetTempPath();
							Ui.Click(Ui.Button(logForm, Texts.En.LogOpen));
							Ui.Click(Ui.Button(logForm, Texts.En.LogClose));
							form.Close();
						});
					}).Wait();
					Assert.Contains("installed ru (language 12)", log);
					Assert.Null(Ui.Get<LogForm>(form, "logForm"));
				}
			});
			// notepad.exe is started, not waited for, so its file may still be being written.
			Assert.True(SpinWait.SpinUntil(() => File.Exists(opened) && File.ReadAllText(opened).Trim() == Setup.LogPath, 5000));
		}

		[Fact]
		public void ClosingMidRunAsksAndYesKillsBuilder()
		{
			bool keptOpen = false;
			Ui.WithCommand("python3", "(sleep 1; echo late) & exec sleep 30", () =>
			{
				using (var form = new SetupForm(true))
				{
					Ui.When(() => Ui.Get<Process>(form, "installProcess") != null, form.Close);
					Install(form, Ui.Image(2048), Ui.NewFolder(), dialog =>
					{
						Ui.Click(Ui.Button(dialog, Texts.En.No));
						keptOpen = form.Visible;
						Ui.OnDialog((DialogForm confirm) => Ui.Click(Ui.Button(confirm, Texts.En.Yes)));
						Ui.After(100, () => form.Close());
					});
				}
			});
			Assert.True(keptOpen);
			// Read with write sharing, so the setup's append of the result is not refused while the log is open.
			Assert.True(SpinWait.SpinUntil(() =>
			{
				using (var log = new StreamReader(new FileStream(Setup.LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
					return log.ReadToEnd().Contains("RESULT: FAIL");
			}, 5000));
		}
	}
}
