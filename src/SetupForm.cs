/*
 * Main wizard window with fixed-position controls for the image path, the target folder, two
 * mutually exclusive mode options, an install button, a status line, a progress bar and a log
 * link, plus a side info panel. The constructor picks the Texts set from the english flag.
 * InstallAsync validates the paths, locks the inputs and runs Setup.Run on a worker thread. That
 * call gets two callbacks: one marshals each log line to the UI thread into logLines and any open
 * LogForm, and the other stores the child Process. The running flag is shared by SelectMode,
 * InstallAsync and OnClosing. OnClosing uses installProcess to kill the child when the user
 * confirms closing mid-run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DotmSetup
{
    internal sealed class SetupForm : ThemedForm
    {
        /// <summary>
        /// Chosen once in the constructor; every caption, prompt and the log window take their text
        /// from this set.
        /// </summary>
        private readonly Texts texts;
        private readonly FieldBox isoBox;
        private readonly FieldBox outBox;
        private readonly Label statusLabel;
        private readonly AccentButton installButton;
        private readonly ProgressBarEx progressBar;
        private readonly MenuOption modeRu;
        private readonly MenuOption modeOriginal;
        private readonly LinkLabel logLink;
        /// <summary>
        /// Collects every line reported by the current run; cleared at the start of each install
        /// and replayed into the log window by ShowLog.
        /// </summary>
        private readonly List<string> logLines = new List<string>();
        /// <summary>
        /// Null or disposed while no log window is open; ShowLog creates a new one on demand.
        /// </summary>
        private LogForm logForm;
        /// <summary>
        /// Written from the worker thread through the Setup.Run callback and reset to null after
        /// the run, so OnClosing sees a process only while an install is in progress.
        /// </summary>
        private Process installProcess;
        /// <summary>
        /// True from the moment validation passes until Setup.Run returns. It blocks re-entry into
        /// InstallAsync, mode changes and closing without confirmation.
        /// </summary>
        private bool running;

        public SetupForm(bool english)
        {
            texts = english ? Texts.En : Texts.Ru;
            Text = texts.WindowTitle;
            // Equal minimum and maximum sizes pin the window at 1280 by 720, which the absolute
            // coordinates here and in OnPaint rely on.
            ClientSize = new Size(1280, 720);
            MinimumSize = new Size(1280, 720);
            MaximumSize = new Size(1280, 720);

            var drag = new DragArea();
            // Stops 100 pixels short of the right edge so it ends at x 1180 and does not cover the
            // minimize button at x 1192 or the close button at x 1232.
            drag.SetBounds(0, 0, ClientSize.Width - 100, 92);
            Controls.Add(drag);

            var close = new WindowButton(true);
            close.SetBounds(ClientSize.Width - 48, 10, 38, 28);
            close.Click += (sender, args) => Close();
            Controls.Add(close);

            var minimize = new WindowButton(false);
            minimize.SetBounds(ClientSize.Width - 88, 10, 38, 28);
            minimize.Click += (sender, args) => WindowState = FormWindowState.Minimized;
            Controls.Add(minimize);

            var brand = new Label
            {
                Text = texts.Brand,
                Font = Theme.Hud,
                ForeColor = Theme.Cyan,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(56, 38)
            };
            Controls.Add(brand);

            AddSection("01", texts.IsoLabel, 56, 184);
            isoBox = new FieldBox
            {
                Location = new Point(56, 206),
                Size = new Size(552, 44),
                Cue = texts.IsoCue
            };
            Controls.Add(isoBox);

            var browseIso = new AccentButton
            {
                Text = texts.Browse,
                Filled = false,
                AccentColor = Theme.BlueHot,
                Font = Theme.Hud,
                Location = new Point(616, 206),
                Size = new Size(88, 44)
            };
            browseIso.Click += (sender, args) => BrowseIso();
            Controls.Add(browseIso);

            AddSection("02", texts.OutLabel, 56, 268);
            // Prefilled with a folder under local application data, so the destination check in
            // InstallAsync passes unless the user clears the box.
            outBox = new FieldBox
            {
                Location = new Point(56, 290),
                Size = new Size(552, 44),
                Cue = texts.OutCue,
                Text = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Transformers Dark of the Moon")
            };
            Controls.Add(outBox);

            var browseOut = new AccentButton
            {
                Text = texts.Browse,
                Filled = false,
                AccentColor = Theme.BlueHot,
                Font = Theme.Hud,
                Location = new Point(616, 290),
                Size = new Size(88, 44)
            };
            browseOut.Click += (sender, args) => BrowseOut();
            Controls.Add(browseOut);

            AddSection("03", texts.ModeLabel, 56, 354);
            // Starts selected, so InstallAsync passes "ru" unless the user picks the other option.
            modeRu = new MenuOption
            {
                IndexText = "A",
                TitleText = texts.ModeRuTitle,
                SubtitleText = texts.ModeRuSub,
                DescriptionText = texts.ModeRuHint,
                AccentColor = Theme.Red,
                Selected = true,
                Location = new Point(56, 376),
                Size = new Size(648, 76)
            };
            modeRu.Click += (sender, args) => SelectMode(true);
            Controls.Add(modeRu);

            modeOriginal = new MenuOption
            {
                IndexText = "B",
                TitleText = texts.ModeOrigTitle,
                SubtitleText = texts.ModeOrigSub,
                DescriptionText = texts.ModeOrigHint,
                AccentColor = Theme.BlueHot,
                Location = new Point(56, 462),
                Size = new Size(648, 76)
            };
            modeOriginal.Click += (sender, args) => SelectMode(false);
            Controls.Add(modeOriginal);

            installButton = new AccentButton
            {
                Text = texts.Install,
                AccentColor = Theme.Red,
                Location = new Point(56, 566),
                Size = new Size(282, 54)
            };
            // The async handler keeps the window responsive while InstallAsync awaits the worker
            // thread.
            installButton.Click += async (sender, args) => await InstallAsync();
            Controls.Add(installButton);

            statusLabel = new Label
            {
                Text = texts.StatusIdle,
                Font = Theme.Hud,
                ForeColor = Theme.Muted,
                BackColor = Color.Transparent,
                AutoSize = false,
                Location = new Point(364, 574),
                Size = new Size(340, 40),
                TextAlign = ContentAlignment.MiddleLeft
            };
            Controls.Add(statusLabel);

            progressBar = new ProgressBarEx { Location = new Point(56, 638), Size = new Size(648, 7) };
            Controls.Add(progressBar);

            logLink = new LinkLabel
            {
                Text = texts.Log,
                Font = Theme.Hud,
                LinkColor = Theme.Muted,
                ActiveLinkColor = Theme.Cyan,
                VisitedLinkColor = Theme.Muted,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(56, 654),
                LinkBehavior = LinkBehavior.HoverUnderline
            };
            logLink.LinkClicked += (sender, args) => ShowLog();
            Controls.Add(logLink);

            var footer = new Label
            {
                Text = texts.Footer,
                Font = Theme.Mono,
                ForeColor = Theme.Dim,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(56, 686)
            };
            Controls.Add(footer);

            var versionLabel = new Label
            {
                Text = "PC // " + texts.Version,
                Font = Theme.Mono,
                ForeColor = Theme.Dim,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(ClientSize.Width - 136, 686)
            };
            Controls.Add(versionLabel);

            // Sits to the right of the vertical divider painted at x 724. Its three sections come
            // from the chosen text set, with the legal text wrapped as a one-element array.
            var details = new InfoPanel
            {
                Location = new Point(744, 176),
                Size = new Size(480, 472),
                HeaderText = texts.Briefing,
                FooterText = "DOTM // " + texts.Version + "  //  NO GAME FILES"
            };
            details.Add(new InfoSection
            {
                Title = texts.RequirementsTitle,
                Lines = texts.Requirements,
                Accent = Theme.Cyan
            });
            details.Add(new InfoSection
            {
                Title = texts.PackageTitle,
                Lines = texts.Package,
                Accent = Theme.BlueHot
            });
            details.Add(new InfoSection
            {
                Title = texts.LegalTitle,
                Lines = new[] { texts.Legal },
                Accent = Theme.RedHot
            });
            Controls.Add(details);

            // Lets a close request made during an install be confirmed or cancelled.
            FormClosing += OnClosing;
        }

        /// <summary>
        /// Adds a numbered caption such as "01  //  text" and a 3 by 13 red bar at (x, y + 2). The
        /// label ends up at (x + 12, y - 2), so its text sits just right of the bar. Neither
        /// control is kept in a field.
        /// </summary>
        private void AddSection(string index, string text, int x, int y)
        {
            var label = new Label
            {
                Text = index + "  //  " + text,
                Font = Theme.Hud,
                ForeColor = Theme.Muted,
                BackColor = Color.Transparent,
                AutoSize = true,
                Location = new Point(x, y)
            };
            Controls.Add(label);

            var bar = new Panel
            {
                BackColor = Theme.Red,
                Location = new Point(x, y + 2),
                Size = new Size(3, 13)
            };
            Controls.Add(bar);

            label.Location = new Point(x + 12, y - 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Hud.Logo(e.Graphics, Width / 2, 20, true);

            Draw.Text(e.Graphics, texts.Subtitle, Theme.BodySmall, Theme.Muted,
                new Rectangle(0, 126, Width, 18), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix);

            // A 1-pixel-wide vertical gradient from fully transparent cyan at the top to alpha 150
            // at the bottom. It divides the form fields, which end at x 704, from the info panel,
            // which starts at x 744.
            using (var fade = new System.Drawing.Drawing2D.LinearGradientBrush(
                new Rectangle(724, 176, 1, 472),
                Color.FromArgb(0, Theme.Cyan), Color.FromArgb(150, Theme.Cyan),
                System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(fade, 724, 176, 1, 472);
            }

            using (var line = new Pen(Color.FromArgb(80, Theme.BorderHot)))
            {
                e.Graphics.DrawLine(line, 56, 676, 1224, 676);
            }

            // The corner marks frame the region from (28, 164) to (1252, 664), around both
            // columns.
            Hud.Corners(e.Graphics, new Rectangle(28, 164, 1224, 500), Theme.BorderHot);
        }

        /// <summary>
        /// Keeps the two options mutually exclusive and resets the status line to the idle text in
        /// the muted colour, replacing any done or error state from a previous run. Ignored while
        /// running, so the highlighted mode stays the one passed to Setup.Run.
        /// </summary>
        private void SelectMode(bool russian)
        {
            if (running) return;

            // Both options are repainted explicitly after their Selected flags change.
            modeRu.Selected = russian;
            modeOriginal.Selected = !russian;
            modeRu.Invalidate();
            modeOriginal.Invalidate();
            statusLabel.ForeColor = Theme.Muted;
            statusLabel.Text = texts.StatusIdle;
        }

        private void BrowseIso()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = texts.BrowseIsoTitle;
                dialog.Filter = texts.IsoFilter;
                // The box text changes only on OK, so cancelling keeps the previous path.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    isoBox.Text = dialog.FileName;
                }
            }
        }

        private void BrowseOut()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = texts.BrowseOutDesc;
                // Opens the dialog at the current destination text.
                dialog.SelectedPath = outBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    outBox.Text = dialog.SelectedPath;
                }
            }
        }

        private async Task InstallAsync()
        {
            if (running) return;

            // Trimmed values are copied into locals, and the worker lambda captures these locals
            // rather than reading the boxes.
            string iso = isoBox.Text.Trim();
            string destination = outBox.Text.Trim();
            // The image must exist as a file, while the destination only has to be non-empty;
            // whether the folder exists is not checked here.
            if (iso.Length == 0 || !File.Exists(iso))
            {
                DialogForm.Warning(this, texts.WarningTitle, texts.IsoInvalid, texts.Ok);
                return;
            }
            if (destination.Length == 0)
            {
                DialogForm.Warning(this, texts.WarningTitle, texts.OutInvalid, texts.Ok);
                return;
            }

            // The mode string passed to Setup.Run is "original" when the second option is selected
            // and "ru" otherwise.
            string mode = modeOriginal.Selected ? "original" : "ru";

            // Set before the first await, so a second click during the run returns at the guard
            // above.
            running = true;
            installButton.Enabled = false;
            isoBox.Enabled = false;
            outBox.Enabled = false;
            modeRu.Enabled = false;
            modeOriginal.Enabled = false;
            // Lines from a previous run are discarded here.
            logLines.Clear();
            progressBar.Start();
            statusLabel.ForeColor = Theme.Cyan;
            statusLabel.Text = texts.Installing;

            // Setup.Run runs on a thread-pool thread, and its int result becomes code. The line
            // callback is invoked on that thread, so it queues work with BeginInvoke, and logLines
            // and logForm are only touched on the UI thread; once a confirmed close has destroyed
            // the form, BeginInvoke throws and later lines reach only the log file. The process
            // callback writes installProcess directly from the worker.
            int code = await Task.Run(() => Setup.Run(iso, destination, mode,
                line =>
                {
                    try
                    {
                        BeginInvoke((Action)(() =>
                        {
                            logLines.Add(line);
                            if (logForm != null && !logForm.IsDisposed) logForm.Append(line);
                        }));
                    }
                    catch (InvalidOperationException) { }
                },
                process => installProcess = process));

            // Execution is back on the UI thread here. If the form was disposed, for example after
            // a confirmed close mid-run, nothing else is touched.
            installProcess = null;
            if (IsDisposed) return;

            progressBar.Stop();
            running = false;
            installButton.Enabled = true;
            isoBox.Enabled = true;
            outBox.Enabled = true;
            modeRu.Enabled = true;
            modeOriginal.Enabled = true;

            // Exit code 0 means success. Any other value, such as 1, takes the error branch, which
            // shows the message with Setup.LogPath appended and then opens the log window.
            if (code == 0)
            {
                statusLabel.ForeColor = Theme.Green;
                statusLabel.Text = texts.Done;
                if (DialogForm.Confirm(this, texts.WindowTitle, texts.SuccessPrompt, texts.Yes, texts.No))
                {
                    // The full path is quoted so that a destination containing spaces reaches
                    // explorer as a single argument.
                    Process.Start("explorer.exe", "\"" + Path.GetFullPath(destination) + "\"");
                }
            }
            else
            {
                statusLabel.ForeColor = Theme.RedHot;
                statusLabel.Text = texts.ErrorStatus;
                DialogForm.Warning(this, texts.ErrorTitle,
                    texts.ErrorPrompt + Setup.LogPath, texts.Ok);
                ShowLog();
            }
        }

        /// <summary>
        /// Reuses a live log window or creates a new one; the FormClosed handler clears the field
        /// so the next call builds a fresh window. SetLines replaces the window's contents with
        /// everything collected so far before it is shown, owned by this form.
        /// </summary>
        private void ShowLog()
        {
            if (logForm == null || logForm.IsDisposed)
            {
                logForm = new LogForm(texts, Setup.LogPath);
                logForm.FormClosed += (sender, args) => logForm = null;
            }
            logForm.SetLines(logLines);
            logForm.Show(this);
            logForm.BringToFront();
        }

        /// <summary>
        /// With no install running, closing goes ahead. During an install, a negative answer
        /// cancels the close. A positive answer kills the child process if it has not exited, and
        /// any exception from that check or the kill is swallowed so the form still closes.
        /// </summary>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            if (!running) return;

            if (!DialogForm.Confirm(this, texts.WindowTitle, texts.ClosingPrompt, texts.Yes, texts.No))
            {
                e.Cancel = true;
                return;
            }

            try
            {
                // Read once into a local because the worker thread may write the field.
                Process process = installProcess;
                if (process != null && !process.HasExited) process.Kill();
            }
            catch { }
        }
    }
}
