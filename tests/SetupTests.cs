/*
 * Setup.Run's rules under the install jobs: an unknown mode leaves the log alone, each setup
 * failure returns 1 with its error line, a builder's exit code passes through with every line of
 * both its streams in the log, and the command line prefers ruplan over pack, picks the language
 * from the mode and quotes paths with spaces.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace DotmSetup.Tests
{
	public class SetupTests
	{
		[Fact]
		public void UnknownModeReturnsTwoAndSetupFailuresReturnOne()
		{
			string image = Ui.Image(2048);
			Ui.UseStubs();
			File.WriteAllText(Setup.LogPath, "previous run");
			Assert.Equal(2, Setup.Run(image, Ui.NewFolder(), "x", null));
			Assert.Equal("previous run", File.ReadAllText(Setup.LogPath));
			Assert.Equal(1, Setup.Run(image + ".missing", Ui.NewFolder(), "ru", null));
			Assert.Contains("error: ISO not found", File.ReadAllText(Setup.LogPath));
			Assert.Equal(1, Setup.Run(image, Path.GetTempPath(), "ru", null));
			Assert.Contains("error: Destination folder is not empty", File.ReadAllText(Setup.LogPath));
			Environment.CurrentDirectory = Path.GetTempPath();
			Assert.Equal(1, Setup.Run(image, Ui.NewFolder(), "ru", null));
			Assert.Contains("error: payload folder not found", File.ReadAllText(Setup.LogPath));
		}

		[Fact]
		public void BuilderExitCodePassesThroughWithEveryLineLogged()
		{
			Ui.WithCommand("python3", "for i in $(seq 300); do echo out $i; echo err $i >&2; done; exit 7", () => Assert.Equal(7, Setup.Run(Ui.Image(2048), Ui.NewFolder(), "ru", null)));
			Assert.Equal(600, File.ReadAllLines(Setup.LogPath).Count(line => line.StartsWith("out ") || line.StartsWith("err ")));
		}

		[Fact]
		public void CommandLinePrefersRuplanPicksLanguageAndQuotesSpaces()
		{
			string root = Ui.NewFolder(), payload = Path.Combine(root, "payload");
			Directory.CreateDirectory(Path.Combine(payload, "pack"));
			Process.Start("cp", "-r \"" + Path.Combine(Ui.UseStubs(), "payload") + "\" \"" + root + "\"").WaitForExit();
			File.WriteAllText(Path.Combine(payload, "pack", "manifest.json"), "{\"files\": []}");
			Environment.CurrentDirectory = root;
			string output = Path.Combine(root, "game out");
			Assert.Equal(0, Setup.Run(Ui.Image(2048), output, "original", null));
			string command = File.ReadAllLines(Setup.LogPath).Single(line => line.StartsWith("> "));
			Assert.Contains("--out \"" + output + "\" --mode original --ruplan ", command);
			Assert.EndsWith("--language 1", command);
			File.Delete(Path.Combine(payload, "ruplan", "manifest.json"));
			Assert.Equal(0, Setup.Run(Ui.Image(2048), Path.Combine(root, "ru"), "ru", null));
			Assert.Contains("--mode ru --pack ", File.ReadAllText(Setup.LogPath));
			Directory.Delete(root, true);
		}
	}
}
