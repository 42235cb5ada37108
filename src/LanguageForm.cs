/*
 * Shows a start window with two language options and returns the choice through DialogResult and
 * the English property. Clicking either option sets English, sets DialogResult to OK and closes
 * the form. The close button sets Cancel instead, so a caller should read English only after an OK
 * result. OnPaint draws the logo and the captions around the option controls, always from the Ru
 * text set whichever option is later picked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DotmSetup
{
    // Первый этап мастера: выбор языка интерфейса установщика в том же визуальном стиле.
    internal sealed class LanguageForm : ThemedForm
    {
        /// <summary>
        /// Stays false unless the second option is clicked, so a Cancel result also leaves it
        /// false.
        /// </summary>
        public bool English { get; private set; }

        public LanguageForm()
        {
            ClientSize = new Size(1000, 620);
            Text = "Transformers: Dark of the Moon";

            // Covers the full width of the top 74 pixels, the band in which OnPaint draws the logo
            // at y 44.
            var drag = new DragArea();
            drag.SetBounds(0, 0, ClientSize.Width, 74);
            Controls.Add(drag);

            var close = new WindowButton(true);
            close.SetBounds(ClientSize.Width - 48, 10, 38, 28);
            // Cancel lets the caller tell a dismissed window apart from a language choice.
            close.Click += (sender, args) => { DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(close);

            // Selected only highlights this option as the default; English already starts as
            // false, so nothing else changes until a click.
            var ru = new MenuOption
            {
                IndexText = "01",
                TitleText = Texts.Ru.LanguageRu,
                SubtitleText = Texts.Ru.LanguageRuSub,
                AccentColor = Theme.Red,
                Selected = true,
                Location = new Point(250, 260),
                Size = new Size(500, 68)
            };
            ru.Click += (sender, args) =>
            {
                English = false;
                // DialogResult is set before Close so that a ShowDialog caller receives OK.
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(ru);

            var en = new MenuOption
            {
                IndexText = "02",
                TitleText = Texts.En.LanguageEn,
                SubtitleText = Texts.En.LanguageEnSub,
                AccentColor = Theme.Blue,
                Location = new Point(250, 340),
                Size = new Size(500, 68)
            };
            en.Click += (sender, args) =>
            {
                English = true;
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(en);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The logo is centred horizontally at half the form width.
            Hud.Logo(e.Graphics, Width / 2, 44, false);

            Draw.Text(e.Graphics, Texts.Ru.LanguageTitle, Theme.Hud, Theme.Text,
                new Rectangle(0, 196, Width, 18), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix);
            Draw.Text(e.Graphics, Texts.Ru.LanguageSubtitle, Theme.BodySmall, Theme.Dim,
                new Rectangle(0, 214, Width, 18), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix);

            // Drawn at x 250 and 500 pixels wide to line up with the two option controls, which
            // use the same x and width at y 260 and 340.
            Draw.Text(e.Graphics, "01  /  02", Theme.Mono, Theme.Dim,
                new Rectangle(250, 236, 500, 16), TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
            Draw.Text(e.Graphics, Texts.Ru.HintSelect, Theme.Hud, Theme.Muted,
                new Rectangle(0, 448, Width, 18), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix);

            // This string and the next share the row at y 556: the first is centred across the
            // whole width and the second starts at x 40.
            Draw.Text(e.Graphics, "Transformers: Dark of the Moon  //  2011", Theme.Mono, Theme.Dim,
                new Rectangle(0, 556, Width, 18), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix);
            Draw.Text(e.Graphics, "v1.3.0", Theme.Mono, Theme.Dim,
                new Rectangle(40, 556, 120, 18), TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
        }
    }
}
