/*
 * Entry point: the language window comes first, shown modally. Only when a language was picked
 * (DialogResult.OK) does the setup window open in that language; closing the language window ends
 * the program.
 */
using System;
using System.Windows.Forms;

namespace DotmSetup
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			bool english;
			using (var language = new LanguageForm())
			{
				if (language.ShowDialog() != DialogResult.OK) return;
				english = language.English;
			}
			Application.Run(new SetupForm(english));
		}
	}
}
