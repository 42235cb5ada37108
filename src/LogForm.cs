/*
 * Secondary window that shows install log lines in a read-only monospace text box. One button
 * opens the log file path in Notepad and another closes the window. SetupForm fills it in two
 * ways: SetLines replaces the whole contents and scrolls to the end, while Append adds one line at
 * a time and reposts itself to the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DotmSetup
{
    // Полный журнал установки.
    internal sealed class LogForm : ThemedForm
    {
        private readonly TextBox box;
        /// <summary>
        /// Log file path supplied by the caller; only the Notepad button uses it.
        /// </summary>
        private readonly string path;

        public LogForm(Texts texts, string path)
        {
            this.path = path;
            Text = texts.LogTitle;
            ClientSize = new Size(960, 600);
            StartPosition = FormStartPosition.CenterParent;
            // Kept out of the taskbar; it is shown with SetupForm as its owner.
            ShowInTaskbar = false;

            var drag = new DragArea();
            drag.SetBounds(0, 0, ClientSize.Width - 60, 66);
            Controls.Add(drag);

            var close = new WindowButton(true);
            close.SetBounds(ClientSize.Width - 48, 10, 38, 28);
            close.Click += (sender, args) => Close();
            Controls.Add(close);

            var title = new Label
            {
                Text = texts.LogTitle.ToUpperInvariant(),
                Font = Theme.TitleSmall,
                ForeColor = Theme.Text,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(40, 34)
            };
            Controls.Add(title);

            var rule = new Panel
            {
                BackColor = Theme.Red,
                Location = new Point(40, 68),
                Size = new Size(120, 2)
            };
            Controls.Add(rule);

            // Word wrap is off and only a vertical scrollbar is shown, so long lines are not
            // wrapped.
            box = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                WordWrap = false,
                BackColor = Color.FromArgb(4, 14, 23),
                ForeColor = Color.FromArgb(186, 215, 234),
                Font = Theme.Mono,
                BorderStyle = BorderStyle.FixedSingle,
                Location = new Point(40, 88),
                Size = new Size(880, 418)
            };
            Controls.Add(box);

            var open = new AccentButton
            {
                Text = texts.LogOpen,
                Filled = false,
                AccentColor = Theme.BlueHot,
                Font = Theme.Hud,
                Location = new Point(40, 530),
                Size = new Size(220, 42)
            };
            open.Click += (sender, args) =>
            {
                // The path is quoted so spaces survive. Any failure to start Notepad is swallowed,
                // in which case the button does nothing.
                try { Process.Start("notepad.exe", "\"" + path + "\""); }
                catch { }
            };
            Controls.Add(open);

            var ok = new AccentButton
            {
                Text = texts.LogClose,
                AccentColor = Theme.Red,
                Font = Theme.Hud,
                Location = new Point(780, 530),
                Size = new Size(140, 42)
            };
            ok.Click += (sender, args) => Close();
            Controls.Add(ok);
        }

        public void Append(string line)
        {
            // Can be called from any thread: off the UI thread it requeues itself with BeginInvoke
            // and returns at once.
            if (InvokeRequired) { BeginInvoke((Action)(() => Append(line))); return; }
            box.AppendText(line + Environment.NewLine);
        }

        /// <summary>
        /// Unlike Append, this has no thread check; SetupForm calls it from ShowLog on the UI
        /// thread. Clearing first means calling it twice with the same list does not duplicate
        /// lines.
        /// </summary>
        public void SetLines(IEnumerable<string> lines)
        {
            box.Clear();
            foreach (string line in lines) box.AppendText(line + Environment.NewLine);
            // Moves the caret to the end and scrolls there so the latest line is visible.
            box.SelectionStart = box.TextLength;
            box.ScrollToCaret();
        }
    }
}
