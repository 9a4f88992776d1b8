/*
 * Walks a user through one update: on load it checks for a newer release, asks them to accept the
 * terms and start, then downloads, verifies, waits for the running app to exit, runs the installer
 * and reads back the installed version. The current stage lives in _step. Each transition sets it,
 * mostly through SetProgress or Fail, and then calls Render, which rebuilds the visible pane and
 * buttons, and PaintRail, which colours the four-cell step rail. One progress bar covers the whole
 * run, with its 0–100 range split among the stages by the Weight table. With the demo option the
 * same screens are replayed with timed waits and optional simulated failures instead of network
 * and installer calls. A shuffled tips panel rotates on a timer only while work is under way.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace CalreLio.Updater
{
    public partial class MainWindow : Window
    {
        readonly Options _opt;
        /// <summary>
        /// Localised text looked up by key; its Rtl flag also decides the window's flow direction.
        /// </summary>
        readonly Strings _s;

        /// <summary>
        /// Ticks every 7 seconds to show the next tip; RunAsync starts it and the done, failed and
        /// cancelled paths stop it.
        /// </summary>
        readonly DispatcherTimer _tipTimer = new DispatcherTimer();
        /// <summary>
        /// Each entry is a pair of title and body, shuffled once per window.
        /// </summary>
        readonly string[][] _tips;
        int _tipIdx;

        /// <summary>
        /// Stays null until a check succeeds or the demo invents a release; RunAsync re-runs the
        /// check while it is null.
        /// </summary>
        ReleaseInfo _info;
        /// <summary>
        /// Replaced at the start of every run; the Cancel button and Nap both use its token.
        /// </summary>
        CancellationTokenSource _cts;
        /// <summary>
        /// Text for the detail box on the Failed pane; cleared when a run starts.
        /// </summary>
        string _error = "";
        /// <summary>
        /// Set only when the check fails and applied after Render, because Render itself writes the
        /// generic failed hint into MessageHint.
        /// </summary>
        string _messageHintOverride;

        enum Step { Checking, Confirm, UpToDate, Download, Verify, Install, Done, Failed }
        Step _step;

        /// <summary>
        /// For each stage, the start and end of its share of the bar in percent, with the stage's
        /// own 0–100 progress mapped linearly between them. Install at 35 gives 85 + 12 × 0.35 =
        /// 89.2, so 89%; stages not listed leave the bar where it is.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<Step, int[]> Weight = new System.Collections.Generic.Dictionary<Step, int[]>
        {
            [Step.Download] = new[] { 0, 70 },
            [Step.Verify]   = new[] { 70, 85 },
            [Step.Install]  = new[] { 85, 97 },
            [Step.Done]     = new[] { 100, 100 },
        };

        /// <summary>
        /// Each name is used both for the doc_ text key and as the document id passed to
        /// LegalAsync.
        /// </summary>
        static readonly string[] Docs = { "terms", "privacy", "accessibility" };

        /// <summary>
        /// Both are recreated by every Render and are null when the current pane has no such
        /// button.
        /// </summary>
        Button _startButton, _cancelButton;

        public MainWindow(Options opt)
        {
            _opt = opt;
            _s = Strings.For(opt.Lang);
            // Any language other than "en" gets the Hebrew tips.
            _tips = Shuffled(opt.Lang == "en" ? Strings.TipsEn : Strings.TipsHe);

            InitializeComponent();
            Title = _s["window"];
            // Mirrors the whole window for right-to-left languages; elements that must not mirror
            // override this locally.
            FlowDirection = _s.Rtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

            MouseLeftButtonDown += (_, e) =>
            {
                // Lets a left-button drag anywhere on the window move it.
                if (e.ButtonState == MouseButtonState.Pressed) DragMove();
            };

            Closing += OnClosing;

            BuildRail();
            BuildHowList();
            BuildLegalLinks();

            AcceptText.Text = _s["accept"];
            LblWhatsNew.Text = _s["whats_new"];
            LblHow.Text = _s["how"];
            TipLabel.Text = _s["tip_label"];
            VerOld.Text = "v" + opt.CurrentVersion;

            // Start stays disabled until the terms box is ticked.
            Accept.Checked += (_, __) => SyncButtons();
            Accept.Unchecked += (_, __) => SyncButtons();

            if (opt.Demo)
            {
                DemoBand.Visibility = Visibility.Visible;
                DemoText.Text = _s["demo_band"];
            }

            _tipTimer.Interval = TimeSpan.FromSeconds(7);
            // ShowTip wraps the index, so incrementing past the last tip returns to the first.
            _tipTimer.Tick += (_, __) => ShowTip(_tipIdx + 1);

            ManualTitle.Text = _s["manual_title"];
            ManualText.Text = _s["manual_text"];
            // Displays the site address without its scheme; Open and Copy still use the full
            // address.
            ManualUrl.Text = "https://vendor.example".Replace("https://", "");
            ManualOpen.Content = _s["manual_open"];
            ManualCopy.Content = _s["manual_copy"];
            ManualOpen.Click += (_, __) => UpdateService.OpenSite();
            ManualCopy.Click += (_, __) =>
            {
                // A clipboard failure is swallowed and leaves the button label unchanged, so
                // "copied" appears only when the copy worked.
                try
                {
                    System.Windows.Clipboard.SetText("https://vendor.example");
                    ManualCopy.Content = _s["manual_copied"];
                }
                catch { }
            };

            // The check starts once the window is on screen, so the Checking pane is visible while
            // it waits.
            Loaded += async (_, __) => await CheckAsync();
        }

        // ---------- rail ----------

        // The steps shown on the rail. Checking is not one of them.
        sealed class RailCell
        {
            /// <summary>
            /// Before and After are the connector halves on either side of the dot; Halo is a ring
            /// drawn under the dot for the pulse.
            /// </summary>
            public Border Before, After, Dot, Halo;
            public Path Tick;
            public TextBlock Label;
            /// <summary>
            /// The running pulse storyboard, or null when the cell is not pulsing; SetPulse uses it
            /// to avoid starting a second one.
            /// </summary>
            public Storyboard Pulse;
        }

        /// <summary>
        /// Cells are stored in the order Download, Verify, Install, Done, and PaintRail indexes
        /// them by _step's position in that same order.
        /// </summary>
        readonly System.Collections.Generic.List<RailCell> _rail = new System.Collections.Generic.List<RailCell>();

        /// <summary>
        /// Each stage becomes a three-column grid made of a left line, a disc and a right line,
        /// with its label underneath; the outer ends' lines are hidden so the rail starts and ends
        /// at a dot.
        /// </summary>
        void BuildRail()
        {
            var steps = new[]
            {
                new Tuple<Step, string>(Step.Download, _s["step_download"]),
                new Tuple<Step, string>(Step.Verify, _s["step_verify"]),
                new Tuple<Step, string>(Step.Install, _s["step_install"]),
                new Tuple<Step, string>(Step.Done, _s["step_done"]),
            };

            for (var i = 0; i < steps.Length; i++)
            {
                var c = new RailCell();
                var g = new Grid();
                g.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                g.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                g.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                c.Before = new Border { Height = 2, VerticalAlignment = VerticalAlignment.Center };
                c.After = new Border { Height = 2, VerticalAlignment = VerticalAlignment.Center };
                if (i == 0) c.Before.Visibility = Visibility.Hidden;
                if (i == steps.Length - 1) c.After.Visibility = Visibility.Hidden;

                // Passed step: a check mark, not a bare dot.
                c.Tick = new Path
                {
                    Data = Geometry.Parse("M 3.5,8.5 L 7,12 L 14.5,4.5"),
                    StrokeThickness = 2.2,
                    StrokeStartLineCap = PenLineCap.Round,
                    StrokeEndLineCap = PenLineCap.Round,
                    StrokeLineJoin = PenLineJoin.Round,
                    Stretch = Stretch.None,
                    FlowDirection = FlowDirection.LeftToRight,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Visibility = Visibility.Collapsed,
                };

                // The centred scale transform is what the pulse breathes. The tick inside is
                // forced left-to-right so the check mark is not mirrored in the Hebrew layout.
                c.Dot = new Border
                {
                    Width = 32, Height = 32,
                    CornerRadius = new CornerRadius(16),
                    BorderThickness = new Thickness(2),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    RenderTransformOrigin = new Point(0.5, 0.5),
                    RenderTransform = new ScaleTransform(1, 1),
                    Child = c.Tick,
                };

                // Dims with the step's colour, so it can't look like the dot.
                c.Halo = new Border
                {
                    Width = 32, Height = 32,
                    CornerRadius = new CornerRadius(16),
                    BorderThickness = new Thickness(2),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    RenderTransformOrigin = new Point(0.5, 0.5),
                    RenderTransform = new ScaleTransform(1, 1),
                    Opacity = 0,
                    IsHitTestVisible = false,
                };

                // Halo goes in first so it draws beneath the dot and the dot stays on top while
                // the ring grows.
                var disc = new Grid();
                disc.Children.Add(c.Halo);
                disc.Children.Add(c.Dot);
                Grid.SetColumn(c.Before, 0);
                Grid.SetColumn(disc, 1);
                Grid.SetColumn(c.After, 2);
                g.Children.Add(c.Before);
                g.Children.Add(disc);
                g.Children.Add(c.After);

                c.Label = new TextBlock
                {
                    Text = steps[i].Item2,
                    FontSize = 12,
                    Margin = new Thickness(0, 8, 0, 0),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    TextAlignment = TextAlignment.Center,
                };

                var cell = new StackPanel();
                cell.Children.Add(g);
                cell.Children.Add(c.Label);
                _rail.Add(c);
                Rail.Children.Add(cell);
            }
        }

        /// <summary>
        /// Builds four numbered rows from the how_1 to how_4 texts. Each badge is tinted from the
        /// Accent2 colour, fading from alpha 110 at the top to 36 at the bottom, and is kept
        /// left-to-right so its numeral is not mirrored. Accent2 must be a SolidColorBrush or the
        /// cast throws.
        /// </summary>
        void BuildHowList()
        {
            var accent = ((SolidColorBrush)FindResource("Accent2")).Color;
            for (var i = 1; i <= 4; i++)
            {
                var row = new Grid { Margin = new Thickness(0, 0, 0, 9) };
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                var badge = new Border
                {
                    Width = 21, Height = 21,
                    CornerRadius = new CornerRadius(10.5),
                    Background = new LinearGradientBrush(
                        Color.FromArgb(110, accent.R, accent.G, accent.B),
                        Color.FromArgb(36, accent.R, accent.G, accent.B),
                        new Point(0.5, 0), new Point(0.5, 1)),
                    BorderBrush = new SolidColorBrush(Color.FromArgb(0xB0, accent.R, accent.G, accent.B)),
                    BorderThickness = new Thickness(1.2),
                    VerticalAlignment = VerticalAlignment.Top,
                    Effect = new DropShadowEffect { Color = accent, BlurRadius = 11, ShadowDepth = 0, Opacity = 0.65 },
                    FlowDirection = FlowDirection.LeftToRight,
                    Child = new TextBlock
                    {
                        Text = i.ToString(),
                        FontSize = 11.5,
                        FontWeight = FontWeights.Bold,
                        Foreground = Brushes.White,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        TextAlignment = TextAlignment.Center,
                    },
                };

                var text = new TextBlock
                {
                    Text = _s["how_" + i],
                    FontSize = 14,
                    LineHeight = 24,
                    Margin = new Thickness(9, 0, 9, 0),
                    VerticalAlignment = VerticalAlignment.Center,
                };

                Grid.SetColumn(badge, 0);
                Grid.SetColumn(text, 1);
                row.Children.Add(badge);
                row.Children.Add(text);
                HowList.Children.Add(row);
            }
        }

        /// <summary>
        /// Adds one link button per entry in Docs; each click handler captures its own doc.
        /// </summary>
        void BuildLegalLinks()
        {
            foreach (var doc in Docs)
            {
                var b = new Button { Content = _s["doc_" + doc], Style = (Style)FindResource("LinkButton") };
                b.Click += (_, __) => ShowLegal(doc);
                LegalLinks.Children.Add(b);
            }
        }

        /// <summary>
        /// Buttons are appended in call order. Render therefore adds the secondary button first and
        /// the primary one last.
        /// </summary>
        Button AddButton(string text, bool primary, Action onClick)
        {
            var b = new Button
            {
                Content = text,
                Style = (Style)FindResource(primary ? "PrimaryButton" : "GhostButton"),
                Margin = new Thickness(8, 0, 0, 0),
            };
            b.Click += (_, __) => onClick();
            Buttons.Children.Add(b);
            return b;
        }

        void SyncButtons()
        {
            // IsChecked is nullable, so only an explicit tick enables Start.
            if (_startButton != null) _startButton.IsEnabled = Accept.IsChecked == true;
        }

        // ---------- rendering ----------

        void Render()
        {
            // Buttons are rebuilt from scratch on every render, so the stored references must be
            // cleared to avoid pointing at removed buttons.
            Buttons.Children.Clear();
            _startButton = null;
            _cancelButton = null;
            // Restores the muted colour in case OnClosing left the hint in the warning colour.
            FootHint.Foreground = (Brush)FindResource("TextMuted");

            PaneMessage.Visibility = Visibility.Collapsed;
            PaneConfirm.Visibility = Visibility.Collapsed;
            PaneProgress.Visibility = Visibility.Collapsed;
            MessageDetailBox.Visibility = Visibility.Collapsed;
            ManualBox.Visibility = Visibility.Collapsed;
            RailBox.Visibility = Visibility.Collapsed;
            FootHint.Text = "";

            // These three stages share the "working" title and subtitle.
            var busy = _step == Step.Download || _step == Step.Verify || _step == Step.Install;
            HeadTitle.Text = _step == Step.Done ? _s["title_done"]
                : _step == Step.Failed ? _s["title_failed"]
                : _step == Step.UpToDate ? _s["up_to_date"]
                : busy ? _s["title_working"]
                : _s["title"];

            Subtitle.Text = _step == Step.Done ? string.Format(_s["sub_done"], _info?.Version ?? "")
                : _step == Step.Failed ? _s["sub_failed"]
                : _step == Step.UpToDate ? ""
                : busy ? _s["sub_working"]
                : _step == Step.Checking ? _s["checking"]
                : _s["sub"];

            // The old-to-new version row appears whenever a release is known, except on the
            // up-to-date screen.
            Versions.Visibility = _info != null && _step != Step.UpToDate ? Visibility.Visible : Visibility.Collapsed;
            if (_info != null) VerNew.Text = "v" + _info.Version;

            switch (_step)
            {
                case Step.Checking:
                    PaneMessage.Visibility = Visibility.Visible;
                    SetIcon("search");
                    MessageText.Text = _s["checking"];
                    MessageHint.Text = "";
                    break;

                case Step.UpToDate:
                    PaneMessage.Visibility = Visibility.Visible;
                    SetIcon("ok");
                    MessageText.Text = string.Format(_s["up_to_date_msg"], _opt.CurrentVersion);
                    MessageHint.Text = "";
                    AddButton(_s["close"], true, CloseAndLaunch);
                    break;

                case Step.Confirm:
                    PaneConfirm.Visibility = Visibility.Visible;
                    // Confirm is reached only after a check or the demo has filled _info.
                    var notes = _info.NotesFor(_opt.Lang);
                    Notes.Text = notes;
                    NotesSection.Visibility = string.IsNullOrWhiteSpace(notes) ? Visibility.Collapsed : Visibility.Visible;
                    // A size of zero or less hides the size row.
                    SizeRow.Visibility = _info.Size > 0 ? Visibility.Visible : Visibility.Collapsed;
                    SizeLabel.Text = _s["size"];
                    SizeValue.Text = FormatMb(_info.Size);
                    AddButton(_s["later"], false, CloseAndLaunch);
                    _startButton = AddButton(_s["start"], true, async () => await RunAsync());
                    // Re-applies the checkbox state, so a tick made before this render keeps Start
                    // enabled.
                    SyncButtons();
                    break;

                case Step.Download:
                    PaneProgress.Visibility = Visibility.Visible;
                    RailBox.Visibility = Visibility.Visible;
                    FootHint.Text = _s["dont_close"];
                    // Cancel exists only during Download, and SetProgress hides it once the stage
                    // moves on. Errors from cancelling are swallowed.
                    _cancelButton = AddButton(_s["cancel"], false, () => { try { _cts?.Cancel(); } catch { } });
                    break;

                // These stages offer no buttons, and OnClosing also refuses to close the window
                // during them.
                case Step.Verify:
                case Step.Install:
                    PaneProgress.Visibility = Visibility.Visible;
                    RailBox.Visibility = Visibility.Visible;
                    FootHint.Text = _s["dont_close"];
                    break;

                case Step.Done:
                    PaneMessage.Visibility = Visibility.Visible;
                    RailBox.Visibility = Visibility.Visible;
                    SetIcon("ok");
                    MessageText.Text = string.Format(_s["sub_done"], _info?.Version ?? "");
                    MessageHint.Text = "";
                    // Close leaves without launching the app; the primary button launches it and
                    // then closes.
                    AddButton(_s["close"], false, () => Close());
                    AddButton(_s["start_app"], true, CloseAndLaunch);
                    break;

                case Step.Failed:
                    PaneMessage.Visibility = Visibility.Visible;
                    SetIcon("warn");
                    MessageText.Text = _s["title_failed"];
                    SetDetail(_error);
                    MessageDetailBox.Visibility = string.IsNullOrWhiteSpace(_error) ? Visibility.Collapsed : Visibility.Visible;
                    MessageHint.Text = _s["failed_hint"];
                    ManualBox.Visibility = Visibility.Visible;
                    // Retry goes through RunAsync, which re-runs the check instead when no release
                    // is known yet.
                    AddButton(_s["close"], false, CloseAndLaunch);
                    AddButton(_s["retry"], true, async () => await RunAsync());
                    break;
            }

            PaintRail();
        }

        // Icon + tone. No emoji: they'd render in colour and ignore the palette.
        // The disc and the glyph both follow the step, so the state is
        // readable even to someone who can't tell the colours apart.
        void SetIcon(string kind)
        {
            // Each kind picks a tone and a glyph; any kind other than ok or warn gets the accent
            // search glyph. The tone must be a SolidColorBrush, because the disc reuses its colour
            // at alpha 36 of 255.
            string glyph;
            Brush tone;
            switch (kind)
            {
                case "ok":
                    tone = (Brush)FindResource("Success");
                    glyph = "M 2,9 L 7,14.5 L 18,2.5";
                    break;
                case "warn":
                    tone = (Brush)FindResource("Warning");
                    glyph = "M 10,2.5 L 10,11.5 M 10,15.6 L 10,16.2";
                    break;
                default:
                    tone = (Brush)FindResource("Accent");
                    glyph = "M 8,8 m -5.5,0 a 5.5,5.5 0 1,0 11,0 a 5.5,5.5 0 1,0 -11,0 M 12.2,12.2 L 16.5,16.5";
                    break;
            }

            var c = ((SolidColorBrush)tone).Color;
            IconDisc.Fill = new SolidColorBrush(Color.FromArgb(36, c.R, c.G, c.B));
            IconGlyph.Stroke = tone;
            IconGlyph.Data = Geometry.Parse(glyph);
        }

        // Hebrew wraps and right-aligns; English and codes stay left in mono.
        void SetDetail(string text)
        {
            // The first letter found decides the layout: a Hebrew letter switches to right-to-left
            // in the UI font, a Latin letter or no letter keeps left-to-right Consolas. Digits and
            // punctuation are skipped, so in "404 not found" the n decides.
            MessageDetail.Text = text ?? "";
            var hebrew = false;
            var t = text ?? "";
            for (var i = 0; i < t.Length; i++)
            {
                var ch = t[i];
                if (ch >= '\u0590' && ch <= '\u05FF') { hebrew = true; break; }
                if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z')) break;
            }
            MessageDetail.FlowDirection = hebrew ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            MessageDetail.FontFamily = hebrew ? (FontFamily)FindResource("UiFont") : new FontFamily("Consolas");
        }

        // The active step: a band widening and fading, plus a faint breath on
        // the disc. Off when client-area animation is turned off.
        void SetPulse(RailCell cell, bool on, Brush tone)
        {
            // Turning the pulse off also puts the halo and the dot's scale back at rest, so the
            // cell never stays frozen mid-pulse.
            if (!on || !SystemParameters.ClientAreaAnimation)
            {
                cell.Pulse?.Stop(this);
                cell.Pulse = null;
                cell.Halo.Opacity = 0;
                ((ScaleTransform)cell.Dot.RenderTransform).ScaleX = 1;
                ((ScaleTransform)cell.Dot.RenderTransform).ScaleY = 1;
                return;
            }
            // PaintRail runs on every progress update, so an already running pulse is left alone
            // rather than restarted from the beginning each time.
            if (cell.Pulse != null) return;

            cell.Halo.BorderBrush = tone;

            // The halo grows from 1 to 1.9 times its size while fading from 0.55 to 0 over one
            // 1.8-second period, then repeats.
            var sb = new Storyboard { RepeatBehavior = RepeatBehavior.Forever };
            var period = TimeSpan.FromSeconds(1.8);

            void Animate(DependencyObject target, string path, double from, double to, IEasingFunction ease)
            {
                var a = new DoubleAnimation(from, to, new Duration(period)) { EasingFunction = ease };
                Storyboard.SetTarget(a, target);
                Storyboard.SetTargetProperty(a, new PropertyPath(path));
                sb.Children.Add(a);
            }

            var e = new CubicEase { EasingMode = EasingMode.EaseOut };
            Animate(cell.Halo, "RenderTransform.ScaleX", 1, 1.9, e);
            Animate(cell.Halo, "RenderTransform.ScaleY", 1, 1.9, e);
            Animate(cell.Halo, "Opacity", 0.55, 0, e);

            // A small breath on the dot itself, so the filled circle is moving too.
            var breathe = new DoubleAnimation(1, 1.07, new Duration(TimeSpan.FromSeconds(0.9)))
            {
                AutoReverse = true,
                EasingFunction = new SineEase { EasingMode = EasingMode.EaseInOut },
            };
            foreach (var p in new[] { "RenderTransform.ScaleX", "RenderTransform.ScaleY" })
            {
                // Each clone gets its own target property; one timeline cannot carry two targets.
                var a = breathe.Clone();
                Storyboard.SetTarget(a, cell.Dot);
                Storyboard.SetTargetProperty(a, new PropertyPath(p));
                sb.Children.Add(a);
            }

            cell.Pulse = sb;
            // Started as controllable, which is what lets Stop(this) halt it later.
            sb.Begin(this, true);
        }

        void PaintRail()
        {
            // Same order as BuildRail, so an index here is also a rail cell index.
            var order = new[] { Step.Download, Step.Verify, Step.Install, Step.Done };
            // Done is past Install, so the whole line reads as finished.
            var effective = Array.IndexOf(order, _step);
            var done = (Brush)FindResource("Success");
            var current = (Brush)FindResource("Accent");
            var pending = (Brush)FindResource("Border");
            var atDone = _step == Step.Done;

            for (var i = 0; i < _rail.Count; i++)
            {
                var c = _rail[i];
                // For Install the index is 2: cells 0 and 1 are passed, cell 2 is current and cell
                // 3 is ahead. At Done every cell counts as passed and none as current.
                var passed = effective >= 0 && i < effective || atDone;
                var here = !atDone && effective == i;

                // Passed: solid disc with a check.
                // Here: a faint fill, ringed in the accent colour.
                // Ahead: empty, faint.
                c.Dot.Background = passed ? done : (Brush)FindResource("BgBase");
                c.Dot.BorderBrush = passed ? done : here ? current : pending;
                c.Tick.Stroke = Brushes.White;
                c.Tick.Visibility = passed ? Visibility.Visible : Visibility.Collapsed;
                if (here && !passed)
                    c.Dot.Background = new SolidColorBrush(Color.FromArgb(0x3D,
                        ((SolidColorBrush)current).Color.R,
                        ((SolidColorBrush)current).Color.G,
                        ((SolidColorBrush)current).Color.B));

                // The line runs from the start of the process, so it only fills
                // as far as the step reached.
                c.Before.Background = passed || here ? done : pending;
                c.After.Background = passed ? done : pending;

                c.Label.Foreground = passed ? done : here ? (Brush)FindResource("TextPrimary") : (Brush)FindResource("TextMuted");
                c.Label.FontWeight = here ? FontWeights.Bold : FontWeights.Normal;

                SetPulse(c, here && !passed && _step != Step.Done, current);
            }
        }

        /// <summary>
        /// The window can still be closed during Download; only Verify and Install refuse.
        /// </summary>
        void OnClosing(object sender, CancelEventArgs e)
        {
            if (_step != Step.Verify && _step != Step.Install) return;
            e.Cancel = true;

            // Say it where the eye already is, and flash it.
            FootHint.Text = _s["cant_close"];
            FootHint.Foreground = (Brush)FindResource("Warning");
            // Fades to 0.25 over 200 ms and back, done twice, for about 800 ms of flashing.
            FootHint.BeginAnimation(OpacityProperty, new DoubleAnimation(1, 0.25, TimeSpan.FromMilliseconds(200))
            {
                AutoReverse = true,
                RepeatBehavior = new RepeatBehavior(2),
            });
            App.Log("close refused during " + _step);
        }

        // ---------- progress ----------

        void SetProgress(Step step, double inner, string status)
        {
            // Sets the stage and moves the bar through its Weight range, clamping inner progress
            // to 0–100. Verify at 100 gives 70 + 15 = 85.
            _step = step;
            if (Weight.TryGetValue(step, out var w))
                Bar.Value = w[0] + (w[1] - w[0]) * Math.Max(0, Math.Min(100, inner)) / 100.0;
            StatusText.Text = status;
            // The percentage label rounds the bar value, so 89.2 shows as 89%.
            PctText.Text = ((int)Math.Round(Bar.Value)) + "%";
            PaintRail();
            // Hides Cancel as soon as the run leaves Download, without waiting for a re-render.
            if (_cancelButton != null && step != Step.Download)
                _cancelButton.Visibility = Visibility.Collapsed;
        }

        // A fade and a short drop-in. Setting the text on the same frame is
        // what made it read as a flicker, so the change happens at the low
        // point of the fade.
        void ShowTip(int index, bool animate = true)
        {
            // With no tips there is nothing to show, and the modulo below would divide by zero.
            if (_tips.Length == 0) return;
            // Wraps any index, including negative ones: with 5 tips, 5 becomes 0 and -1 becomes 4.
            _tipIdx = ((index % _tips.Length) + _tips.Length) % _tips.Length;

            // Passing null removes any running animation, so the local values set below actually
            // take effect.
            if (!animate)
            {
                ApplyTip();
                TipText.BeginAnimation(OpacityProperty, null);
                TipShift.BeginAnimation(TranslateTransform.YProperty, null);
                TipText.Opacity = 1;
                TipShift.Y = 0;
                return;
            }

            var ease = new QuadraticEase { EasingMode = EasingMode.EaseIn };
            var fadeOut = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(150)) { EasingFunction = ease };
            // The new text is applied only when the fade-out completes, while the tip is
            // invisible, before it fades in and drops 6 px into place.
            fadeOut.Completed += (_, __) =>
            {
                ApplyTip();
                var inE = new QuadraticEase { EasingMode = EasingMode.EaseOut };
                TipText.BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(220)) { EasingFunction = inE });
                TipShift.BeginAnimation(TranslateTransform.YProperty, new DoubleAnimation(6, 0, TimeSpan.FromMilliseconds(220)) { EasingFunction = inE });
            };
            TipText.BeginAnimation(OpacityProperty, fadeOut);
        }

        void ApplyTip()
        {
            TipTitle.Text = _tips[_tipIdx][0];
            TipBody.Text = _tips[_tipIdx][1];
        }

        /// <summary>
        /// Shuffles a copy by swapping each position with a random earlier or equal one, leaving
        /// the shared tip tables in their own order. The title and body pairs themselves are
        /// shared, not copied.
        /// </summary>
        static string[][] Shuffled(string[][] src)
        {
            var a = (string[][])src.Clone();
            var rnd = new Random();
            for (var i = a.Length - 1; i > 0; i--)
            {
                var j = rnd.Next(i + 1);
                var t = a[i]; a[i] = a[j]; a[j] = t;
            }
            return a;
        }

        // ---------- logic ----------

        async Task CheckAsync()
        {
            _step = Step.Checking;
            Render();

            // The demo invents a release one step above the current version, of 86,000,000 bytes,
            // and goes straight to Confirm.
            if (_opt.Demo)
            {
                _info = new ReleaseInfo
                {
                    Version = NextVersion(_opt.CurrentVersion),
                    Size = 86000000L,
                    NotesHe = _s["demo_notes"],
                    NotesEn = _s["demo_notes"],
                };
                _step = Step.Confirm;
                Render();
                return;
            }

            try
            {
                // The check runs with no token, so it cannot be cancelled. OnRetry reports each
                // further attempt on the status line.
                _info = await UpdateService.CheckAsync(OnRetry, CancellationToken.None);
                App.Log($"check: the server has {_info.Version} ({_info.Size} bytes), this machine has {_opt.CurrentVersion}");
                // Only a strictly newer server version offers an update; equal or older counts as
                // up to date.
                _step = UpdateService.Compare(_info.Version, _opt.CurrentVersion) > 0 ? Step.Confirm : Step.UpToDate;
            }
            catch (Exception ex)
            {
                var u = UpdateError.Classify(ex);
                App.Log("check failed: " + u.Code + " - " + ex.Message);
                var code = "err_" + u.Code;
                // The lookup is treated as returning the key itself when no text exists, and in
                // that case the generic message is used.
                _error = _s[code] == code ? _s["err_unknown"] : _s[code];
                _step = Step.Failed;
                _messageHintOverride = _s["err_check"];
            }
            Render();
            // Must come after Render, which would otherwise overwrite the hint with the generic
            // failed text.
            if (_messageHintOverride != null) { MessageHint.Text = _messageHintOverride; _messageHintOverride = null; }
        }

        /// <summary>
        /// Increments the last dotted part when it is numeric, so "2.3.9" becomes "2.3.10". A
        /// non-numeric last part is returned unchanged.
        /// </summary>
        static string NextVersion(string v)
        {
            var parts = (v ?? "").Split('.');
            if (parts.Length == 0) return "1.0.1";
            if (int.TryParse(parts[parts.Length - 1], out var last)) parts[parts.Length - 1] = (last + 1).ToString();
            return string.Join(".", parts);
        }

        /// <summary>
        /// Uses the current run's token, so Cancel during the demo throws out of the wait and into
        /// RunAsync's catch. It is valid only after RunAsync has created _cts.
        /// </summary>
        Task Nap(int ms) => Task.Delay(ms, _cts.Token);

        /// <summary>
        /// Rehearses the run in 40 download ticks. DemoFail chooses where it stops and which error
        /// text is shown.
        /// </summary>
        async Task RunDemoAsync()
        {
            var size = _info.Size;

            // Where the rehearsal should stop, in fortieths of the download;
            // past 40 means the download itself completes.
            int stopAt;
            void downloadPct(double pct) => SetProgress(Step.Download, pct, _s["st_download"]);

            if (!string.IsNullOrEmpty(_opt.DemoFail))
            {
                // "verify" finishes the download, and "install" also does (the loop caps it at 40)
                // but gets past Verify. Every other value, including "retry", stops at tick 17,
                // that is 42.5%.
                stopAt = _opt.DemoFail == "verify" ? 40
                       : _opt.DemoFail == "install" ? 41
                       : 17; // mid-download

                for (var i = 1; i <= Math.Min(stopAt, 40); i++)
                {
                    await Nap(70);
                    downloadPct(i * 100.0 / 40);
                    // Integer division on the byte count: with 86,000,000 bytes, tick 17 reads
                    // 36,550,000 bytes, shown as "34.9 MB".
                    BytesText.Text = FormatMb(size * i / 40) + " / " + FormatMb(size);
                }

                if (_opt.DemoFail == "retry")
                {
                    // Retries announced as they happen, then a clean finish.
                    for (var at = 2; at <= UpdateService.MaxAttempts; at++) { OnRetry(at); await Nap(1600); }
                    for (var i = stopAt + 1; i <= 40; i++)
                    {
                        await Nap(70);
                        downloadPct(i * 100.0 / 40);
                        BytesText.Text = FormatMb(size * i / 40) + " / " + FormatMb(size);
                    }
                    SetProgress(Step.Verify, 100, _s["st_verify"]);
                    BytesText.Text = "";
                    await Nap(1000);
                    SetProgress(Step.Install, 35, _s["st_install"]);
                    await Nap(1800);
                    _tipTimer.Stop();
                    SetProgress(Step.Done, 100, _s["st_done"]);
                    _step = Step.Done;
                    Render();
                    return;
                }

                if (_opt.DemoFail == "verify")
                {
                    SetProgress(Step.Verify, 100, _s["st_verify"]);
                    BytesText.Text = "";
                    await Nap(1200);
                    _error = _s["err_corrupt"];
                }
                else if (_opt.DemoFail == "install")
                {
                    SetProgress(Step.Verify, 100, _s["st_verify"]);
                    await Nap(800);
                    SetProgress(Step.Install, 35, _s["st_install"]);
                    await Nap(1800);
                    _error = _s["err_install_1223"];
                }
                else
                {
                    // Any other value is looked up as err_ plus that value, falling back to the
                    // generic text.
                    var code = "err_" + _opt.DemoFail;
                    _error = _s[code] == code ? _s["err_unknown"] : _s[code];
                }

                Fail();
                return;
            }

            // Healthy walkthrough. Waits are wall-clock paced on purpose:
            // it's a person watching a bar, not a profiler.
            for (var i = 1; i <= 40; i++)
            {
                await Nap(90);
                var got = size * i / 40;
                downloadPct(i * 100.0 / 40);
                BytesText.Text = FormatMb(got) + " / " + FormatMb(size);
            }

            SetProgress(Step.Verify, 100, _s["st_verify"]);
            BytesText.Text = "";
            await Nap(1100);

            SetProgress(Step.Install, 35, _s["st_install"]);
            await Nap(2600);

            SetProgress(Step.Install, 90, _s["st_check"]);
            await Nap(900);

            _tipTimer.Stop();
            SetProgress(Step.Done, 100, _s["st_done"]);
            _step = Step.Done;
            Render();
        }

        async Task RunAsync()
        {
            // Reached from Retry after a failed check: check again instead of downloading.
            if (_info == null) { await CheckAsync(); return; }

            _error = "";
            // The previous run's source is disposed before it is replaced.
            _cts?.Dispose();
            _cts = new CancellationTokenSource();
            // The first tip appears immediately, without a fade, before the timer takes over.
            ShowTip(0, false);
            _tipTimer.Start();
            SetProgress(Step.Download, 0, _s["st_download"]);
            // Render builds the Download pane and its Cancel button. The bar itself was already
            // set by the SetProgress above.
            Render();
            SetProgress(Step.Download, 0, _s["st_download"]);

            try
            {
                // The demo runs inside the same try block, so its cancellation and failures take
                // the same path as a real run.
                if (_opt.Demo) { await RunDemoAsync(); return; }

                App.Log("downloading " + _info.Version + " from " + _info.Url);
                var path = await UpdateService.DownloadAsync(_info,
                    (received, total) =>
                    {
                        // The progress callback may arrive off the UI thread, so it is marshalled,
                        // at Background priority. An unknown total shows 0%.
                        Dispatcher.Invoke(new Action(() =>
                        {
                            var pct = total > 0 ? received * 100.0 / total : 0;
                            SetProgress(Step.Download, pct, _s["st_download"]);
                            BytesText.Text = FormatMb(received) + " / " + FormatMb(total);
                        }), DispatcherPriority.Background);
                    }, OnRetry, _cts.Token);

                SetProgress(Step.Verify, 100, _s["st_verify"]);
                BytesText.Text = "";
                App.Log("downloaded, verifying sha256");
                // Any exception thrown here lands in the catch below and is shown through its
                // classified error text.
                await UpdateService.VerifyAsync(path, _info.Sha256);
                App.Log("checksum ok");

                // Wait for the app to exit by its pid, then make sure nothing
                // started from its path is still running before installing.
                SetProgress(Step.Install, 10, _s["st_wait_exit"]);
                // True only when a pid was given and that process is still running after 30
                // seconds.
                var outlived = _opt.AppPid > 0;
                if (outlived) outlived = !await UpdateService.WaitForExitAsync(_opt.AppPid, TimeSpan.FromSeconds(30));
                if (outlived) App.Log($"pid {_opt.AppPid} outlived its timeout; checking by path instead");

                // The check by executable path runs whether or not the pid wait succeeded, and
                // catches other instances started from the same file.
                if (UpdateService.AnyRunning(_opt.AppExe))
                {
                    StatusText.Text = _s["st_close_app"];
                    // After 90 more seconds with an instance still open, the run fails with
                    // still_running.
                    if (!await UpdateService.WaitForAppClosedAsync(_opt.AppExe, TimeSpan.FromSeconds(90)))
                        throw new UpdateException("still_running");
                }
                App.Log("no instances left; running the installer");

                SetProgress(Step.Install, 35, _s["st_install"]);
                // The downloaded file must still exist at the moment the installer is launched.
                if (!System.IO.File.Exists(path)) throw new UpdateException("missing");

                // If the installer runs longer than eight minutes, say so
                // instead of leaving the earlier status frozen on screen.
                var installTask = UpdateService.InstallAsync(path);
                // If the delay wins, the status text changes, but the installer is still awaited
                // below without any limit.
                if (await Task.WhenAny(installTask, Task.Delay(TimeSpan.FromMinutes(8))) != installTask)
                {
                    App.Log("the installer has been running for 8 minutes");
                    StatusText.Text = _s["st_slow"];
                }
                var exit = await installTask;
                App.Log($"installer exited with {exit}");
                if (exit != 0)
                {
                    // 1223 is somebody saying no at the UAC prompt.
                    _error = exit == 1223 ? _s["err_install_1223"] : string.Format(_s["err_install"], exit);
                    Fail();
                    return;
                }

                // Trust the installed file rather than the installer's exit code alone.
                SetProgress(Step.Install, 90, _s["st_check"]);
                // A short pause before reading the installed file's version.
                await Task.Delay(900);
                var now = UpdateService.InstalledVersion(_opt.AppExe);
                App.Log("installed version now reads '" + now + "' (wanted " + _info.Version + ")");
                // An empty reading counts as success; only a version older than the release fails.
                // For example, wanting 2.4.0 but reading 2.3.9 fails.
                if (!string.IsNullOrEmpty(now) && UpdateService.Compare(now, _info.Version) < 0)
                {
                    _error = string.Format(_s["err_version"], _info.Version, now);
                    Fail();
                    return;
                }

                // The downloaded installer is discarded only on this success path.
                UpdateService.DiscardInstaller(path);
                _tipTimer.Stop();
                SetProgress(Step.Done, 100, _s["st_done"]);
                _step = Step.Done;
                Render();
                App.Log("update complete");
            }
            catch (Exception ex)
            {
                var u = UpdateError.Classify(ex);
                App.Log("failed: " + u.Code + " - " + ex);
                // Cancelling is not an error: the timer stops and the user is returned to Confirm,
                // with no message, to start again.
                if (u.Code == "cancelled") { _tipTimer.Stop(); _step = Step.Confirm; Render(); return; }
                var code = "err_" + u.Code;
                _error = _s[code] == code ? _s["err_unknown"] : _s[code];
                Fail();
            }
        }

        void OnRetry(int attempt)
        {
            // May be called from a background thread, so the status update is marshalled to the UI
            // thread.
            Dispatcher.Invoke(() => StatusText.Text = string.Format(_s["st_retry"], attempt, UpdateService.MaxAttempts));
        }

        void Fail()
        {
            // Callers set _error first; Render shows it in the detail box.
            App.Log("stopping on: " + _error);
            _tipTimer.Stop();
            _step = Step.Failed;
            Render();
        }

        void CloseAndLaunch()
        {
            // In demo mode, or without an executable path, it only closes.
            if (!_opt.Demo && !string.IsNullOrWhiteSpace(_opt.AppExe))
                UpdateService.Launch(_opt.AppExe);
            Close();
        }

        /// <summary>
        /// The dialog opens at once with its title, and its content is filled once fetched. Any
        /// failure, including a missing document, shows the dialog's error state instead, since
        /// nothing may escape this async void method.
        /// </summary>
        async void ShowLegal(string doc)
        {
            var dlg = new LegalWindow(_s, _s["doc_" + doc]) { Owner = this };
            dlg.Show();
            try
            {
                var (title, body) = await UpdateService.LegalAsync(doc, _opt.Lang);
                dlg.SetContent(title, body);
            }
            catch { dlg.SetError(); }
        }

        /// <summary>
        /// Divides by 1024², so 86,000,000 bytes reads "82.0 MB". The invariant culture keeps a dot
        /// as the decimal point in every language.
        /// </summary>
        static string FormatMb(long bytes) => (bytes / (1024.0 * 1024.0)).ToString("0.0", CultureInfo.InvariantCulture) + " MB";
    }
}
