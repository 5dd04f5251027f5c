/*
 * Drives the diagnostic window: the user picks a tenant, then runs either every check or only
 * sign-in plus the licence query, and each CheckResult is gathered into _results, shown on its
 * label and passed to Diagnoser for the verdict banner. Checks run one after another, each awaited
 * before the next, and all share one CancellationTokenSource that the Cancel button trips. The
 * sign-in check's AuthenticationResult is handed to the licence query, so sign-in must run first.
 * The tenant choice lives in the static B2CProdSettings.SelectedMode, so the picker is locked
 * while a run or cleanup is in progress. Cleanup backs up and clears local caches, then re-runs
 * the desktop state check and appends that result for the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Identity.Client;
using GalleNex.Diagnostics;

namespace GalleNex
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Results in the order checks finished. RunAsync clears this at its start, cleanup appends
        /// to it without clearing, and Diagnoser and ReportWriter both read it.
        /// </summary>
        private readonly List<CheckResult> _results = new List<CheckResult>();
        /// <summary>
        /// Status label for each check, keyed by display name. SetCheckRunning and Record look
        /// labels up by name, so a result whose Name matches no key is still recorded but updates
        /// no label.
        /// </summary>
        private readonly Dictionary<string, TextBlock> _checkLabels = new Dictionary<string, TextBlock>();
        /// <summary>
        /// Non-null only while a run or cleanup is in progress. The buttons that start either are
        /// disabled meanwhile, so at most one source exists at a time, and each finally block
        /// disposes and clears it.
        /// </summary>
        private CancellationTokenSource _cts;

        // Selected/unselected visuals for the click-to-select tenant cards. Kept
        // in sync by RefreshTenantUi.
        private static readonly Brush SelectedCardBorder = new SolidColorBrush(Color.FromRgb(0x0A, 0x66, 0xC2));
        private static readonly Brush SelectedCardBackground = new SolidColorBrush(Color.FromRgb(0xF0, 0xF6, 0xFC));
        private static readonly Brush UnselectedCardBorder = new SolidColorBrush(Color.FromRgb(0xCC, 0xCC, 0xCC));
        private static readonly Brush UnselectedCardBackground = new SolidColorBrush(Color.FromRgb(0xFA, 0xFB, 0xFC));

        public MainWindow()
        {
            InitializeComponent();

            // Reflect the currently selected mode; see B2CProdSettings.SelectedMode.
            if (B2CProdSettings.IsEntra)
            {
                EntraRadio.IsChecked = true;
            }
            else
            {
                B2CRadio.IsChecked = true;
            }

            // Setting IsChecked above raises TenantRadio_Checked, which stores the same mode back
            // and refreshes; this explicit call repeats that refresh and changes nothing further.
            RefreshTenantUi();

            // Pre-create labels for every check we might run.
            foreach (var name in new[]
            {
                "Network & DNS",
                "ABLAS health (no auth)",
                "Loopback listener",
                "B2C interactive sign-in",
                "ABLAS license query",
                "System & proxy snapshot",
                "Desktop add-in state",
            })
            {
                // Labels start in the default colour with a Pending tag. These names must match
                // both the strings passed to SetCheckRunning and the Name each check reports,
                // since both are looked up in _checkLabels.
                var tb = new TextBlock
                {
                    Text = "[Pending] " + name,
                    Margin = new Thickness(0, 2, 0, 2),
                };
                ChecksPanel.Children.Add(tb);
                // Indexer assignment means a repeated name would replace the earlier entry instead
                // of throwing.
                _checkLabels[name] = tb;
            }
        }

        #region Tenant UI

        // Fires whenever a tenant radio gets checked — both from a manual click on
        // the radio and from the card-click handlers, which simply call
        // RadioButton.IsChecked = true so the two paths can never drift.
        private void TenantRadio_Checked(object sender, RoutedEventArgs e)
        {
            // A Checked event raised by anything other than a RadioButton is ignored.
            var rb = sender as RadioButton;
            if (rb == null)
            {
                return;
            }

            // The mode is chosen by control name, so any radio other than EntraRadio selects
            // AzureAdB2C. Every derived setting in B2CProdSettings reads SelectedMode, so this one
            // write switches authority, client, scopes and licence URL for all later reads.
            B2CProdSettings.SelectedMode = rb.Name == "EntraRadio"
                ? TenantMode.Entra
                : TenantMode.AzureAdB2C;

            RefreshTenantUi();
        }

        /// <summary>
        /// A click anywhere on the card goes through the radio. The IsEnabled test stops card
        /// clicks from switching tenant while the picker is locked.
        /// </summary>
        private void B2CCard_Click(object sender, MouseButtonEventArgs e)
        {
            if (B2CRadio.IsEnabled)
            {
                B2CRadio.IsChecked = true;
            }
        }

        /// <summary>
        /// Same routing as the B2C card, so a card click and a radio click take one path.
        /// </summary>
        private void EntraCard_Click(object sender, MouseButtonEventArgs e)
        {
            if (EntraRadio.IsEnabled)
            {
                EntraRadio.IsChecked = true;
            }
        }

        // Reads the currently-effective settings and pushes them into both the
        // tenant picker's "selected" visuals and the read-only
        // "2. Configuration that will be used" block.
        private void RefreshTenantUi()
        {
            // May be called from the RadioButton.Checked handler before
            // InitializeComponent has finished wiring the named elements.
            if (B2CCard == null || EntraCard == null || ConfigHeading == null || ConfigLine1 == null
                || ConfigLine2 == null || ConfigLine3 == null)
            {
                return;
            }

            // Card visuals and config lines come from the stored mode, not from the radios, so
            // they show what later reads of B2CProdSettings will return.
            bool isEntra = B2CProdSettings.IsEntra;

            B2CCard.BorderBrush = isEntra ? UnselectedCardBorder : SelectedCardBorder;
            B2CCard.Background = isEntra ? UnselectedCardBackground : SelectedCardBackground;
            // The selected card gets a 2-pixel border and the other a 1-pixel border; the widths
            // swap when the selection changes.
            B2CCard.BorderThickness = isEntra ? new Thickness(1) : new Thickness(2);

            EntraCard.BorderBrush = isEntra ? SelectedCardBorder : UnselectedCardBorder;
            EntraCard.Background = isEntra ? SelectedCardBackground : UnselectedCardBackground;
            EntraCard.BorderThickness = isEntra ? new Thickness(2) : new Thickness(1);

            ConfigHeading.Text = "2. Configuration that will be used (" + (isEntra ? "Entra" : "B2C") + ")";
            ConfigLine1.Text = "Authority:   " + B2CProdSettings.Authority;
            ConfigLine2.Text = "ClientId:    " + B2CProdSettings.ClientId + "    ABLAS: " + B2CProdSettings.UrlAblas;
            // Scopes are joined with commas. For example, the Entra pair is shown as "openid,
            // profile".
            ConfigLine3.Text = "RedirectUri: " + B2CProdSettings.SystemBrowserRedirectUri + "    Scopes: " + string.Join(", ", B2CProdSettings.ApiScopes);
        }

        /// <summary>
        /// Locks the tenant choice during runs and cleanup. Changing SelectedMode mid-run would
        /// give later checks different settings from earlier ones. Opacity 0.55 dims both cards
        /// while they are locked.
        /// </summary>
        private void SetTenantPickerEnabled(bool enabled)
        {
            B2CRadio.IsEnabled = enabled;
            EntraRadio.IsEnabled = enabled;
            B2CCard.IsEnabled = enabled;
            EntraCard.IsEnabled = enabled;
            B2CCard.Opacity = enabled ? 1.0 : 0.55;
            EntraCard.Opacity = enabled ? 1.0 : 0.55;
        }

        #endregion

        #region Button handlers

        /// <summary>
        /// Runs every check, in the fixed order RunAsync defines.
        /// </summary>
        private async void RunAllButton_Click(object sender, RoutedEventArgs e)
        {
            await RunAsync(
                includeNetwork: true,
                includeAblasPing: true,
                includeLoopback: true,
                includeSignIn: true,
                includeAblas: true,
                includeSystem: true,
                includeDesktopState: true);
        }

        /// <summary>
        /// Skips the environment checks and runs only sign-in, then the licence query, which
        /// receives the sign-in result.
        /// </summary>
        private async void SignInOnlyButton_Click(object sender, RoutedEventArgs e)
        {
            await RunAsync(
                includeNetwork: false,
                includeAblasPing: false,
                includeLoopback: false,
                includeSignIn: true,
                includeAblas: true,
                includeSystem: false,
                includeDesktopState: false);
        }

        /// <summary>
        /// Only requests cancellation. The running check observes the token, and the catch in
        /// RunAsync or in the cleanup handler reports it. The null-conditional covers a click when
        /// no source exists.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _cts?.Cancel();
        }

        /// <summary>
        /// An async void event handler has no caller to receive exceptions, so every failure is
        /// caught here and shown to the user.
        /// </summary>
        private async void CleanStateButton_Click(object sender, RoutedEventArgs e)
        {
            var confirm = MessageBox.Show(
                this,
                "This will back up and remove the local Office Timeline sign-in caches " +
                "(MSAL cache, WebView2 user data, and IdentityService cache).\n\n" +
                "A backup zip will be saved to your Desktop. To restore, extract the zip " +
                "back to its original locations.\n\n" +
                "What will NOT be touched: your tracking ID, your registry settings, the " +
                "PowerPoint add-in registration, and your offline license.\n\n" +
                "Close PowerPoint before continuing. Continue?",
                "Clean local sign-in state",
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);
            // Any answer but Yes, including closing the dialog, exits before any UI state changes.
            if (confirm != MessageBoxResult.Yes)
            {
                return;
            }

            // Same lockout as RunAsync, except SaveReportButton is left as it is, so results from
            // an earlier run stay saveable during cleanup.
            RunAllButton.IsEnabled = false;
            SignInOnlyButton.IsEnabled = false;
            CleanStateButton.IsEnabled = false;
            SetTenantPickerEnabled(false);
            CancelButton.IsEnabled = true;

            _cts = new CancellationTokenSource();
            var ct = _cts.Token;

            try
            {
                AppendLog("");
                AppendLog("================ Clean local sign-in state ================");
                // Returns lists of removed, skipped and failed items, a byte count of what was
                // backed up, and the backup zip path, which may be null.
                var cleanup = await CleanLocalState.RunAsync(AppendLog, ct);

                // Re-probe Desktop state so the UI shows the post-cleanup picture.
                AppendLog("");
                AppendLog("================ Desktop state after cleanup ================");
                // The post-cleanup result is appended without clearing, so a later report holds
                // the earlier run's results plus this one. Its label is set by hand, not through
                // Record, so it can carry the "(after cleanup)" suffix.
                var desktop = await DesktopStateCheck.RunAsync(AppendLog, ct);
                _results.Add(desktop);
                if (_checkLabels.TryGetValue("Desktop add-in state", out var desktopLabel))
                {
                    desktopLabel.Text = string.Format(
                        "[{0}] {1} (after cleanup)  —  {2}  ({3:0.0}s)",
                        desktop.Status, desktop.Name, desktop.Summary, desktop.Duration.TotalSeconds);
                    // Same colour mapping as Record: Ok is green, Warning goldenrod, Failed red,
                    // and any other status black.
                    desktopLabel.Foreground = desktop.Status == CheckStatus.Ok
                        ? Brushes.DarkGreen
                        : desktop.Status == CheckStatus.Warning ? Brushes.DarkGoldenrod
                        : desktop.Status == CheckStatus.Failed ? Brushes.DarkRed
                        : Brushes.Black;
                }
                // The desktop result was just added, so this always enables saving here.
                SaveReportButton.IsEnabled = _results.Count > 0;

                // The final part of the message has three cases: a zip path is shown with restart
                // advice; no path and nothing removed reads as nothing present; no path but items
                // removed points to the log. For example, 2048 backed-up bytes show as "Backed up:
                // 2.0 KB".
                var verdict = "Cleanup complete.\n\n"
                    + string.Format("  Removed:  {0}\n", cleanup.Removed.Count)
                    + string.Format("  Skipped:  {0} (not present)\n", cleanup.Skipped.Count)
                    + string.Format("  Errors:   {0}\n", cleanup.Errors.Count)
                    + string.Format("  Backed up: {0:0.0} KB\n\n", cleanup.TotalBytesBackedUp / 1024.0)
                    + (cleanup.BackupZipPath != null
                        ? "Backup zip:\n" + cleanup.BackupZipPath + "\n\nClose PowerPoint (if open), reopen it, and try sign-in again."
                        : cleanup.Removed.Count == 0
                            ? "Nothing to remove — no caches were present."
                            : "No backup zip was created — see log for details.");
                // The status bar follows the same three-way choice as the message.
                StatusBar.Text = cleanup.BackupZipPath != null
                    ? "Backup zip: " + cleanup.BackupZipPath
                    : cleanup.Removed.Count == 0 ? "Nothing to clean." : "Cleanup completed with errors.";
                MessageBox.Show(this, verdict, "Clean local sign-in state", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (OperationCanceledException)
            {
                // Cancellation skips the summary dialog; log lines already written stay in the
                // log.
                StatusBar.Text = "Cleanup cancelled.";
            }
            catch (Exception ex)
            {
                AppendLog("UNHANDLED: " + ex);
                MessageBox.Show(this, "Cleanup failed:\n" + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Re-enables every control and drops the token source, whether cleanup finished,
                // was cancelled or threw. No diagnosis is run after cleanup.
                RunAllButton.IsEnabled = true;
                SignInOnlyButton.IsEnabled = true;
                CleanStateButton.IsEnabled = true;
                SetTenantPickerEnabled(true);
                CancelButton.IsEnabled = false;
                _cts?.Dispose();
                _cts = null;
            }
        }

        /// <summary>
        /// Writes whatever _results holds and shows the returned path. On failure the whole
        /// exception text, not just its message, is shown.
        /// </summary>
        private void SaveReportButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var path = ReportWriter.Write(_results);
                StatusBar.Text = "Report saved to: " + path;
                MessageBox.Show(this,
                    "Report saved to:\n" + path + "\n\nPlease attach this file to your support ticket.",
                    "Report saved",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, $"Failed to save report:\n{ex}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Runner

        /// <summary>
        /// The flags choose which checks run. Those that run always follow this order, one at a
        /// time. Sign-in comes before the licence query because the query receives its
        /// AuthenticationResult; when sign-in is skipped, the query receives null.
        /// </summary>
        private async Task RunAsync(
            bool includeNetwork,
            bool includeAblasPing,
            bool includeLoopback,
            bool includeSignIn,
            bool includeAblas,
            bool includeSystem,
            bool includeDesktopState)
        {
            // Each run starts fresh: earlier results and log text are discarded, so a report saved
            // afterwards covers only this run.
            _results.Clear();
            LogBox.Clear();
            SaveReportButton.IsEnabled = false;
            RunAllButton.IsEnabled = false;
            SignInOnlyButton.IsEnabled = false;
            CleanStateButton.IsEnabled = false;
            SetTenantPickerEnabled(false);
            CancelButton.IsEnabled = true;

            _cts = new CancellationTokenSource();
            var ct = _cts.Token;

            try
            {
                AuthenticationResult auth = null;

                if (includeNetwork)
                {
                    SetCheckRunning("Network & DNS");
                    // Each result is recorded as soon as its check returns, so labels show
                    // progress. An exception from any check skips every check after it.
                    Record(await NetworkCheck.RunAsync(AppendLog, ct));
                }

                if (includeAblasPing)
                {
                    SetCheckRunning("ABLAS health (no auth)");
                    var ablas = await AblasPingCheck.RunAsync(AppendLog, ct);
                    Record(ablas);
                }

                if (includeLoopback)
                {
                    SetCheckRunning("Loopback listener");
                    var loopback = await LoopbackCheck.RunAsync(AppendLog, openBrowserForVisualConfirmation: true, ct: ct);
                    Record(loopback);
                }

                if (includeSignIn)
                {
                    SetCheckRunning("B2C interactive sign-in");
                    // The check result and the sign-in token come back together in one outcome.
                    var outcome = await B2CSignInCheck.RunAsync(AppendLog, ct);
                    Record(outcome.Check);
                    auth = outcome.AuthResult;
                }

                if (includeAblas)
                {
                    SetCheckRunning("ABLAS license query");
                    // auth is null whenever sign-in was not part of this run.
                    var ablasQuery = await AblasCheck.RunAsync(auth, AppendLog, ct);
                    Record(ablasQuery);
                }

                if (includeSystem)
                {
                    SetCheckRunning("System & proxy snapshot");
                    var system = await SystemSnapshot.RunAsync(AppendLog, ct);
                    Record(system);
                }

                if (includeDesktopState)
                {
                    SetCheckRunning("Desktop add-in state");
                    var desktop = await DesktopStateCheck.RunAsync(AppendLog, ct);
                    Record(desktop);
                }

                StatusBar.Text = "Done. Click Save report... and attach the .txt file to your ticket.";
            }
            catch (OperationCanceledException)
            {
                // Cancellation ends the run at the current check. Results already recorded stay in
                // _results and are still diagnosed and saveable.
                StatusBar.Text = "Cancelled.";
            }
            catch (Exception ex)
            {
                // Any other exception also stops the run. Its message goes to the status bar and
                // the full text to the log, and results gathered so far are kept.
                StatusBar.Text = "Unhandled error: " + ex.Message;
                AppendLog("UNHANDLED: " + ex);
            }
            finally
            {
                RunAllButton.IsEnabled = true;
                SignInOnlyButton.IsEnabled = true;
                CleanStateButton.IsEnabled = true;
                SetTenantPickerEnabled(true);
                CancelButton.IsEnabled = false;
                // Saving is enabled only if at least one check recorded a result. For example,
                // cancelling during the first check leaves it disabled.
                SaveReportButton.IsEnabled = _results.Count > 0;
                _cts?.Dispose();
                _cts = null;

                // Always run the signature-matcher so the user sees a verdict
                // even when only a subset of checks ran (or a check left an
                // error result behind). The banner is hidden again on a clean
                // green run so it never lingers stale.
                var diag = Diagnoser.Diagnose(_results);
                ShowDiagnosis(diag);
            }
        }

        /// <summary>
        /// A null result or the None category hides the banner and writes nothing to the log.
        /// Otherwise the banner is filled in, coloured by category, and the verdict is appended to
        /// the log.
        /// </summary>
        private void ShowDiagnosis(DiagnosisResult result)
        {
            if (result == null || result.Category == DiagnosisCategory.None)
            {
                DiagnosisBanner.Visibility = Visibility.Collapsed;
                return;
            }

            DiagnosisHeadline.Text = result.Headline;
            DiagnosisDetail.Text = result.Detail;
            // The action label may be empty; its line is then collapsed and no "Next step" log
            // line is written.
            var actionLabel = Diagnoser.GetActionLabel(result.Action);
            DiagnosisActionLine.Text = actionLabel;
            DiagnosisActionLine.Visibility = string.IsNullOrEmpty(actionLabel)
                ? Visibility.Collapsed
                : Visibility.Visible;

            // Tone: green for success, amber for user-action categories, red
            // for everything else.
            var palette = GetBannerPalette(result.Category);
            DiagnosisBanner.Background = palette.Background;
            DiagnosisBanner.BorderBrush = palette.Border;
            DiagnosisHeadline.Foreground = palette.Text;
            DiagnosisDetail.Foreground = palette.Text;
            DiagnosisActionLine.Foreground = palette.Text;
            DiagnosisBanner.Visibility = Visibility.Visible;

            // Mirror the verdict into the log too — Save Report only includes
            // CheckResult entries, so adding it as a log line is what
            // surfaces it in the .txt for ticket attachments.
            AppendLog("");
            AppendLog("================ Diagnosis ================");
            AppendLog($"  Category: {result.Category}");
            AppendLog("  " + result.Headline);
            AppendLog("  " + result.Detail);
            if (!string.IsNullOrEmpty(actionLabel))
            {
                AppendLog("  Next step: " + actionLabel);
            }
        }

        /// <summary>
        /// Builds new brushes on every call. Success is green, the three categories that need the
        /// user to act are amber, and every other category falls to the red default.
        /// </summary>
        private static (Brush Background, Brush Border, Brush Text) GetBannerPalette(DiagnosisCategory category)
        {
            switch (category)
            {
                case DiagnosisCategory.Success:
                    return (
                        new SolidColorBrush(Color.FromRgb(0xE6, 0xF4, 0xEA)),   // background
                        new SolidColorBrush(Color.FromRgb(0x1B, 0x80, 0x3F)),   // border
                        new SolidColorBrush(Color.FromRgb(0x0B, 0x4B, 0x21)));  // text
                case DiagnosisCategory.UserCanceled:
                case DiagnosisCategory.AccountLinkRequired:
                case DiagnosisCategory.AccountNotRegistered:
                    return (
                        new SolidColorBrush(Color.FromRgb(0xFF, 0xF4, 0xCE)),
                        new SolidColorBrush(Color.FromRgb(0xC0, 0x8B, 0x00)),
                        new SolidColorBrush(Color.FromRgb(0x5A, 0x3E, 0x00)));
                default:
                    return (
                        new SolidColorBrush(Color.FromRgb(0xFD, 0xEC, 0xEA)),
                        new SolidColorBrush(Color.FromRgb(0xB3, 0x26, 0x1E)),
                        new SolidColorBrush(Color.FromRgb(0x5B, 0x10, 0x0B)));
            }
        }

        /// <summary>
        /// Marks a check as running and writes a section header to the log before the check starts,
        /// so the check's own log lines appear under it.
        /// </summary>
        private void SetCheckRunning(string name)
        {
            if (_checkLabels.TryGetValue(name, out var tb))
            {
                tb.Text = "[Running] " + name;
                tb.Foreground = Brushes.DarkOrange;
            }
            AppendLog("");
            AppendLog("================ " + name + " ================");
        }

        /// <summary>
        /// Adds the result even if no label matches its Name. The label shows status, name, summary
        /// and seconds to one decimal. For example, an Ok check taking 2.34 s reads "[Ok] name —
        /// summary (2.3s)" in dark green.
        /// </summary>
        private void Record(CheckResult r)
        {
            _results.Add(r);
            if (_checkLabels.TryGetValue(r.Name, out var tb))
            {
                tb.Text = string.Format("[{0}] {1}  —  {2}  ({3:0.0}s)",
                    r.Status, r.Name, r.Summary, r.Duration.TotalSeconds);
                tb.Foreground = r.Status == CheckStatus.Ok
                    ? Brushes.DarkGreen
                    : r.Status == CheckStatus.Warning ? Brushes.DarkGoldenrod
                    : r.Status == CheckStatus.Failed ? Brushes.DarkRed
                    : Brushes.Black;
            }
        }

        /// <summary>
        /// Calls from other threads are passed to the UI dispatcher and re-enter this method there.
        /// Invoke blocks the caller until the line is appended, so lines keep their order.
        /// </summary>
        private void AppendLog(string line)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => AppendLog(line));
                return;
            }
            LogBox.AppendText(line + Environment.NewLine);
            LogBox.ScrollToEnd();
        }

        #endregion
    }
}
