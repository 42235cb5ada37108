/*
 * The setup window shows its texts and paints its logo, the browse dialogs fill the boxes, the
 * version options exclude each other, bad input is refused with a warning, and the window buttons
 * and drag band work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DotmSetup.Tests
{
	/// <summary>
	/// Drives SetupForm through the Ui helpers, reading its private fields and calling its private
	/// methods by reflection, and clicking painted controls by raising OnClick directly. Steps that
	/// need a pumping message loop are queued with Ui.After before form.ShowDialog, which then
	/// blocks until a queued step closes the window. Where a private method itself opens a modal
	/// dialog, Ui.OnDialog registers the answer first, so its timer can fire from inside that
	/// dialog's loop.
	/// </summary>
	public class SetupFormTests
	{
		[Fact]
		public void ShowsChosenTextsAndPaintsLogo()
		{
			using (var form = new SetupForm(false))
			using (var bitmap = new Bitmap(1280, 720))
			{
				form.Show();
				// Rendering into the bitmap lets the logo check below read the pixels that were
				// actually painted.
				form.DrawToBitmap(bitmap, new Rectangle(0, 0, 1280, 720));
				var labels = form.Controls.OfType<Label>().Select(label => label.Text).ToList();
				Assert.Contains(Texts.Ru.Brand, labels);
				Assert.Contains("01  //  " + Texts.Ru.IsoLabel, labels);
				Assert.Contains(Texts.Ru.Footer, labels);
				Assert.Contains("PC // " + Texts.Ru.Version, labels);
				var panel = form.Controls.OfType<InfoPanel>().Single();
				Assert.Equal(Texts.Ru.Briefing, panel.HeaderText);
				Assert.Equal(new[] { Texts.Ru.RequirementsTitle, Texts.Ru.PackageTitle, Texts.Ru.LegalTitle },
					Ui.Get<List<InfoSection>>(panel, "sections").Select(section => section.Title));
				// The navy background has a brightness near 0.07 and Theme.Text about 0.91, so any
				// pixel in x 560 to 719 on row 40 above 0.6 shows the logo was drawn.
				Assert.Contains(Enumerable.Range(560, 160), x => bitmap.GetPixel(x, 40).GetBrightness() > 0.6);
			}
		}

		[Fact]
		public void BrowseIsoTakesOkAndKeepsTextOnCancel()
		{
			string image = Ui.Image(2048), cancelled = null;
			using (var form = new SetupForm(true))
			{
				var isoBox = Ui.Get<FieldBox>(form, "isoBox");
				isoBox.Text = "old.iso";
				Ui.After(100, () =>
				{
					// The answer is queued before BrowseIso because that call does not return
					// until the file dialog is closed.
					Ui.OnDialog((Form dialog) => dialog.Controls.OfType<Button>().Single(button => button.Text == "Cancel").PerformClick());
					Ui.Call(form, "BrowseIso");
					cancelled = isoBox.Text;
					Ui.OnDialog((Form dialog) =>
					{
						// The path goes into the dialog's last ComboBox of exactly that type,
						// ignoring derived box types.
						dialog.Controls.OfType<ComboBox>().Last(box => box.GetType() == typeof(ComboBox)).Text = image;
						dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
					});
					Ui.Call(form, "BrowseIso");
					form.Close();
				});
				form.ShowDialog();
				Assert.Equal("old.iso", cancelled);
				Assert.Equal(image, isoBox.Text);
			}
		}

		[Fact]
		public void BrowseOutOpensAtFolderText()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DotmSetup.Tests.out")).FullName;
			using (var form = new SetupForm(true))
			{
				var outBox = Ui.Get<FieldBox>(form, "outBox");
				outBox.Text = folder;
				Ui.After(100, () =>
				{
					// Pressing OK without picking anything shows that the folder dialog starts at
					// the box's text and hands it back unchanged.
					Ui.OnDialog((Form dialog) => dialog.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick());
					Ui.Call(form, "BrowseOut");
					form.Close();
				});
				form.ShowDialog();
				Assert.Equal(folder, outBox.Text);
			}
		}

		[Fact]
		public void VersionOptionsExcludeEachOtherUnlessInstalling()
		{
			using (var form = new SetupForm(true))
			{
				var modeRu = Ui.Get<MenuOption>(form, "modeRu");
				var modeOriginal = Ui.Get<MenuOption>(form, "modeOriginal");
				var status = Ui.Get<Label>(form, "statusLabel");
				// The status is set away from idle first, so the reset that a mode click causes
				// can be seen.
				status.Text = Texts.En.Done;
				Ui.Click(modeOriginal);
				Assert.True(modeOriginal.Selected);
				Assert.False(modeRu.Selected);
				Assert.Equal(Texts.En.StatusIdle, status.Text);
				// Setting the private running flag imitates an install in progress without
				// starting the builder, so the next click must leave the selection unchanged.
				typeof(SetupForm).GetField("running", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
				Ui.Click(modeRu);
				Assert.True(modeOriginal.Selected);
			}
		}

		[Fact]
		public void MissingImageOrEmptyFolderWarnsAndRunsNothing()
		{
			var messages = new List<string>();
			// Closing the warning lets the blocked InstallAsync call return before the next case
			// starts.
			Action<DialogForm> answer = dialog => { messages.Add(dialog.Controls.OfType<Label>().Last().Text); dialog.Close(); };
			using (var form = new SetupForm(true))
			{
				Ui.Get<FieldBox>(form, "isoBox").Text = "missing.iso";
				Ui.OnDialog(answer);
				Ui.Call(form, "InstallAsync");
				Ui.Get<FieldBox>(form, "isoBox").Text = Ui.Image(2048);
				// A single space is refused like an empty folder and gives OutInvalid.
				Ui.Get<FieldBox>(form, "outBox").Text = " ";
				Ui.OnDialog(answer);
				Ui.Call(form, "InstallAsync");
				Assert.Equal(new[] { Texts.En.IsoInvalid, Texts.En.OutInvalid }, messages);
				Assert.Equal(Texts.En.StatusIdle, Ui.Get<Label>(form, "statusLabel").Text);
			}
		}

		[Fact]
		public void WindowButtonsMinimizeAndCloseAndBandStartsDrag()
		{
			using (var form = new SetupForm(true))
			{
				var buttons = form.Controls.OfType<WindowButton>().ToList();
				// buttons[1] is taken as minimize and buttons[0] as close, in the order the form
				// added them.
				Ui.Click(buttons[1]);
				Assert.Equal(FormWindowState.Minimized, form.WindowState);
				Ui.After(100, () =>
				{
					Ui.Call(form.Controls.OfType<DragArea>().Single(), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
					Ui.Click(buttons[0]);
				});
				form.ShowDialog();
				// A modal form that is closed is hidden rather than disposed, so Visible being
				// false shows the close button worked.
				Assert.False(form.Visible);
			}
		}
	}
}
