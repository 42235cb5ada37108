/*
 * The language window returns the chosen language, and its close button, clicked where it
 * shows over the drag band, a Cancel.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DotmSetup.Tests
{
	public class LanguageFormTests
	{
		[Fact]
		public void OptionPicksLanguageAndCloseCancels()
		{
			using (var form = new LanguageForm())
			{
				Ui.After(200, () => Ui.Click(form.Controls.OfType<MenuOption>().Last()));
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				Assert.True(form.English);
			}
			using (var form = new LanguageForm())
			{
				Control hit = null;
				Ui.After(200, () => Ui.Click(hit = form.GetChildAtPoint(new Point(975, 20))));
				Assert.Equal(DialogResult.Cancel, form.ShowDialog());
				Assert.False(form.English);
				Assert.IsType<WindowButton>(hit);
			}
		}
	}
}
