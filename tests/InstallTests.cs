/*
 * J6 and J8: Install runs the stand-in payload's builder from the setup window; success turns the
 * status green and offers the folder, a failing builder turns it red, warns with the log path and
 * opens the log window.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DotmSetup.Tests
{
	public class InstallTests
	{
		private static string Image(int bytes)
		{
			string image = Path.GetTempFileName();
			File.WriteAllBytes(image, new byte[bytes]);
			return image;
		}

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
			string output = Path.Combine(Path.GetTempPath(), "dotm install " + Guid.NewGuid());
			using (var form = new SetupForm(true))
			{
				string status = null;
				Install(form, Image(4096), output, dialog =>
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
				Install(form, Image(100), Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), dialog =>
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
	}
}
