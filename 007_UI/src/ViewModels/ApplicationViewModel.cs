/*
 * Drives the WiX bootstrapper's wizard window. It chooses which page view model is shown, reacts
 * to Burn engine events to update progress, messages and Sentry spans, and turns the user's
 * choices into plan, cancel and exit actions. Page changes all go through ChangeViewModel.
 * FindNextPage picks the next page, and GotoNextPage then acts on whichever page is current.
 * Cancellation state is shared with the engine callbacks through CancelButtonPressed and
 * CancelConfirmed: the first pauses progress callbacks while the user decides, and the second
 * makes every later cancellable callback set Cancel. PowerPoint detection, a force-quit path and
 * telemetry reporting are built into the same navigation flow.
 */
using Microsoft.ApplicationInsights;
using Sentry;
using Shared.Sentry;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using UI.Bootstrapper;
using UI.Helper;
using UI.Telemetry;
using UI.Telemetry.Amplitude;
using WixToolset.BootstrapperApplicationApi;

namespace UI.ViewModels
{
    /// <summary>
    /// View model bound to the setup window. It derives from BootstrapperManager, which supplies
    /// LaunchAction, Status, BurnInstallationState, PlanAction, ShutDownWithCode and the Burn
    /// variable helpers used here.
    /// </summary>
    public class ApplicationViewModel : BootstrapperManager
    {
        # region Private Fields

        /// <summary>
        /// Latest OverallPercentage from the cache-acquire callback. SetProgress averages it with
        /// executeProgress.
        /// </summary>
        private int cacheProgress;
        /// <summary>
        /// A registry InstallationPath containing this folder name is not copied into the Burn
        /// variable (see GotoInstallationView).
        /// </summary>
        private const string LegacyInstalltionFolderName = "MelneRia";
        private int executeProgress;
        private PageViewModel currentPageViewModel;
        /// <summary>
        /// One-shot timer. It is started when PowerPoint is found running on the PowerPoint page,
        /// and its first tick plays the ding and stops it.
        /// </summary>
        private DispatcherTimer powerPointSoundTimer;
        private string dingSoundFilePath;
        private string windowTitle;
        private ISpan _executePackageSpan; // Sentry: spans WiX ExecutePackageBegin→Complete

        # endregion Private Fields

        #region Public Properties

        public ICommand CloseWindowCommand { get; private set; }
        public PageViewModel CurrentPageViewModel
        {
            get
            {
                return currentPageViewModel;
            }
            set
            {
                if (currentPageViewModel != value)
                {
                    // On the very first assignment there is no current page, so the previous page
                    // becomes the new page itself rather than null. This gives GotoBackPage and
                    // FindNextPage a non-null value to read.
                    PreviousPageViewModel = currentPageViewModel ?? value;
                    currentPageViewModel = value;
                    OnPropertyChanged("CurrentPageViewModel");
                    // Falls back to "Timeline" when the page is null or has no title of its own.
                    WindowTitle = currentPageViewModel?.WindowTitle ?? "Timeline";
                }
            }
        }
        public string WindowTitle
        {
            get { return windowTitle; }
            set
            {
                if (windowTitle != value)
                {
                    windowTitle = value;
                    OnPropertyChanged("WindowTitle");
                }
            }
        }

        public PageViewModel PreviousPageViewModel { get; set; }

        public WizardType PageCanceledFrom { get; set; }
        public PowerPointStateViewModel PowerPointStateView { get; set; }
        public PowerPointErrorViewModel PowerPointErrorView { get; set; }
        public WelcomeViewModel WelcomeView { get; set; }
        public ProgressPageViewModel ProgressPageView { get; set; }
        public FinishPageViewModel FinishPageView { get; set; }
        public LicenseViewModel LicenseView { get; set; }
        public SystemRestartViewModel SystemRestartView { get; set; }
        public UninstallWelcomeViewModel UninstallWelcomeView { get; set; }
        public CancellationViewModel CancellationView { get; set; }
        public ErrorPageViewModel ErrorPageView { get; set; }
        public PrerequisitesCheckViewModel PrerequisitesCheckView { get; set; }
        public NoInternetConnectionForMelratecSurveyViewModel NoInternetConnectionForMelratecSurveyView { get; set; }
        public RetryViewModel RetryView { get; set; }
        public FeedbackViewModel FeedbackView { get; set; }

        #endregion Public Properties

        #region Constructor
        /// <summary>
        /// Event handlers are wired before any page exists. Welcome, License and UninstallWelcome
        /// are created later, in GotoInstallationView or GotoUninstallationView, so GetPageView
        /// returns null for them until one of those runs.
        /// </summary>
        public ApplicationViewModel(WixBootstrapper bootstrapper)
            : base(bootstrapper)
        {
            WireUpEventHandlers();
            
            CancellationView = new CancellationViewModel(this);
            ErrorPageView = new ErrorPageViewModel(this);
            PowerPointStateView = new PowerPointStateViewModel(this);
            PowerPointErrorView = new PowerPointErrorViewModel(this);
            ProgressPageView = new ProgressPageViewModel(this);
            FinishPageView = new FinishPageViewModel(this);
            SystemRestartView = new SystemRestartViewModel(this);
            PrerequisitesCheckView = new PrerequisitesCheckViewModel(this);
            NoInternetConnectionForMelratecSurveyView = new NoInternetConnectionForMelratecSurveyViewModel(this);
            RetryView = new RetryViewModel(this);
            FeedbackView = new FeedbackViewModel(this);


            WindowTitle = "Timeline";
            CloseWindowCommand = new RelayCommand(CloseWindowCommandMethod);

            SetSoundPathAndTimer();
        }

        /// <summary>
        /// The 350 ms interval delays the ding slightly after PowerPoint is detected. The wav file
        /// is expected next to the executing assembly, and a missing file is handled in the tick
        /// handler.
        /// </summary>
        private void SetSoundPathAndTimer()
        {
            powerPointSoundTimer = new DispatcherTimer();
            powerPointSoundTimer.Tick += powerPointSoundTimer_Tick;
            powerPointSoundTimer.Interval = TimeSpan.FromMilliseconds(350);

            dingSoundFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                                + "\\Windows_Ding.wav";
        }

        /// <summary>
        /// Maps a page type to its view model instance. It returns null for None or any unlisted
        /// type, and also for Welcome, License or UninstallWelcome before they are created.
        /// </summary>
        private PageViewModel GetPageView(WizardType wizardType)
        {
            switch (wizardType)
            {
                case WizardType.PowerPointState:
                    {
                        return PowerPointStateView;
                    }
                case WizardType.PowerPointError:
                    {
                        return PowerPointErrorView;
                    }

                case WizardType.Welcome:
                    {
                        return WelcomeView;
                    }

                case WizardType.LicenseInfo:
                    {
                        return LicenseView;
                    }

                case WizardType.Progress:
                    {
                        return ProgressPageView;
                    }

                case WizardType.Finish:
                    {
                        return FinishPageView;
                    }

                case WizardType.SystemRestart:
                    {
                        return SystemRestartView;
                    }

                case WizardType.UninstallWelcome:
                    {
                        return UninstallWelcomeView;
                    }

                case WizardType.Cancellation:
                    {
                        return CancellationView;
                    }

                case WizardType.Error:
                    {
                        return ErrorPageView;
                    }

                case WizardType.PrerequisitesCheck:
                    {
                        return PrerequisitesCheckView;
                    }

                case WizardType.NoInternetConnectionForMelratecSurvey:
                    {
                        return NoInternetConnectionForMelratecSurveyView;
                    }

                case WizardType.Retry:
                    {
                        return RetryView;
                    }

                case WizardType.Feedback:
                    {
                        return FeedbackView;
                    }

                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// The single place where the visible page changes. Re-selecting the current page is a
        /// no-op: silent for custom-check pages, so repeated checks can keep returning the same
        /// page, and logged otherwise. A null view model also leaves the page unchanged.
        /// </summary>
        private void ChangeViewModel(WizardType wizardType)
        {
            if (CurrentPageViewModel != null && CurrentPageViewModel.PageType == wizardType)
            {
                if (CurrentPageViewModel.IsCustomCheckPageType)
                {
                    return;
                }
                else
                {
                    LogMessage($"Trying to set the same wizard - {CurrentPageViewModel.PageType}", LogLevel.Debug);
                    if (Debugger.IsAttached)
                    {
                        // The message box appears only under a debugger, so release users never
                        // see it.
                        MessageBox.Show($"Trying to set the same wizard - {CurrentPageViewModel.PageType}");
                    }
                    return;
                }
            }

            PageViewModel pageView = GetPageView(wizardType);
            if (pageView == null)
            {
                return;
            }

            CurrentPageViewModel = pageView;
            // Records a memory sample tagged with the page, for example "wizard_Progress".
            SentryPerformance.RecordMemorySample("wizard_" + wizardType);

            // Only these three screens report a screen view. GotoNextPage reports "continued" for
            // the same three.
            if (wizardType == WizardType.PowerPointState || wizardType == WizardType.PowerPointError || wizardType == WizardType.PrerequisitesCheck)
            {
                SetupTelemetry.ReportInstallerScreen(wizardType.ToString(), DisplayVersion, LaunchAction);
            }
        }

        /// <summary>
        /// Decides the next page from the current one and does not switch to it. WizardType.None
        /// means "stay here", and GotoNextPage then acts on the current page.
        /// </summary>
        private WizardType FindNextPage()
        {
            switch (currentPageViewModel.PageType)
            {
                case WizardType.Welcome:
                case WizardType.LicenseInfo:
                case WizardType.PowerPointState:
                case WizardType.PrerequisitesCheck:
                    {
                        return FindNextPageByCustomCheck();
                    }
                case WizardType.UninstallWelcome:
                    {
                        // The uninstall welcome page selects the launch action. Repair takes
                        // priority if both flags are set, and neither flag returns None, which
                        // leaves the user on the page.
                        if (UninstallWelcomeView.IsRepair)
                        {
                            LaunchAction = LaunchAction.Repair;
                            return FindNextPageByCustomCheck();
                        }
                        if (UninstallWelcomeView.IsUninstall)
                        {
                            LaunchAction = LaunchAction.Uninstall;
                            return FindNextPageByCustomCheck();
                        }
                        return WizardType.None;
                    }
                case WizardType.Cancellation:
                    // During an install, cancelling leads on to the feedback page, unless the user
                    // cancelled from the uninstall welcome page (that page is
                    // PreviousPageViewModel here). Other cases return None, so GotoNextPage
                    // applies the cancellation itself.
                    if (LaunchAction == LaunchAction.Install && PreviousPageViewModel.PageType != WizardType.UninstallWelcome)
                    {
                        return WizardType.Feedback;
                    }
                    return WizardType.None;
                case WizardType.Error:
                    {
                        return WizardType.None;
                    }
                case WizardType.NoInternetConnectionForMelratecSurvey:
                case WizardType.Retry:
                    return FindNextPageByCustomCheck();
                default:
                    {
                        return WizardType.None;
                    }
            }
        }

        /// <summary>
        /// Kills every process named POWERPNT on a worker thread, with the button shown disabled
        /// and a busy indicator during the attempt. It returns false if a kill throws. Any
        /// processes after the failing one are not attempted. The button state is restored
        /// afterwards whatever the outcome.
        /// </summary>
        private async Task<bool> ForceQuitPpAsync()
        {
            bool succeeded = true;
            await Task.Run(() =>
            {
                PowerPointStateView.IsForceQuitPpButtonEnable = false;
                PowerPointStateView.IsRedProcessVisible = true;
                PowerPointStateView.ForceQuitPpButtonText = string.Empty;
                try
                {
                    var processesById = Process.GetProcessesByName("POWERPNT");
                    foreach (var process in processesById)
                    {
                        process.Kill();
                        LogMessage("Success to force quit PowerPoint", LogLevel.Debug);
                    }

                    // Gives the killed processes a second to exit before the caller checks again
                    // for running PowerPoint.
                    Thread.Sleep(1000);
                }
                catch (System.ComponentModel.Win32Exception win32Ex) when (win32Ex.NativeErrorCode == 5)
                {
                    LogMessage("Cannot force quit PowerPoint (access denied): " + win32Ex.Message, LogLevel.Debug);
                    succeeded = false;
                }
                catch (Exception ex)
                {
                    LogMessage("Failed to force quit PowerPoint " + ex.Message, LogLevel.Error);
                    TrackException(ex);
                    succeeded = false;
                }
            });

            PowerPointStateView.IsForceQuitPpButtonVisible = false;
            PowerPointStateView.IsForceQuitPpButtonEnable = true;
            PowerPointStateView.IsRedProcessVisible = false;
            PowerPointStateView.ForceQuitPpButtonText = "Force quit PowerPoint";
            return succeeded;
        }

        /// <summary>
        /// Shared gate for moving forward. A missing prerequisite with no connection routes to the
        /// prerequisites page, except during uninstall. A running PowerPoint routes to the
        /// PowerPoint page, and otherwise setup proceeds to Progress.
        /// </summary>
        private WizardType FindNextPageByCustomCheck()
        {
            if (LaunchAction != LaunchAction.Uninstall
                && !IsPrerequisitesPresent
                && !CheckInternetConnection(5000))
            {
                return WizardType.PrerequisitesCheck;
            }

            if (Process.GetProcessesByName("POWERPNT").Any())
            {
                // When the user is already on the PowerPoint page and PowerPoint is still running,
                // the page switches to its "still running" state with a force-quit button and
                // plays the ding. ChangeViewModel then sees the same custom-check page and returns
                // silently.
                if (currentPageViewModel.PageType == WizardType.PowerPointState)
                {
                    PowerPointStateView.IsNextButtonEnable = false;
                    PowerPointStateView.IsProcessVisible = true;
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += ChangePowerPointButtonState;
                    bw.RunWorkerAsync();
                    powerPointSoundTimer.Start();
                }
                return WizardType.PowerPointState;
            }

            return WizardType.Progress;
        }

        /// <summary>
        /// Plays the ding once if the file exists, then stops the timer so the sound is not
        /// repeated.
        /// </summary>
        private void powerPointSoundTimer_Tick(object sender, EventArgs e)
        {
            if (File.Exists(dingSoundFilePath))
            {
                Uri uri = new Uri(dingSoundFilePath, UriKind.RelativeOrAbsolute);
                MediaPlayer player = new MediaPlayer();
                player.Open(uri);
                player.Play();
            }

            powerPointSoundTimer.Stop();
        }

        /// <summary>
        /// Runs on the BackgroundWorker started in FindNextPageByCustomCheck. It swaps the
        /// PowerPoint page's content to the force-quit variant and hides the navigation link.
        /// </summary>
        private void ChangePowerPointButtonState(object sender, DoWorkEventArgs e)
        {
            PowerPointStateView.IsNextButtonEnable = true;
            PowerPointStateView.IsProcessVisible = false;

            PowerPointStateView.PowerPointStateTitle = "PowerPoint is still running";
            PowerPointStateView.PowerPointStateMessage =
                "If you're having trouble closing it, click 'Force quit PowerPoint' below. This should end its background " +
                "processes, but you may also lose unsaved work.";

            PowerPointStateView.NavigationUri = string.Empty;
            PowerPointStateView.NavigationText = string.Empty;
            PowerPointStateView.IsNavigationContentVisible = false;

            PowerPointStateView.PowerPointStateImagePath = "/UI;component/Resources/Images/Illustration/force_quit_pp.png";
            PowerPointStateView.IsForceQuitPpButtonVisible = true;
        }

        /// <summary>
        /// Display name of the bundle package with this id, or the id itself when there is no match
        /// or the name is empty. For example, an unknown "PkgA" is shown as "PkgA".
        /// </summary>
        private string GetPackageName(string packageId)
        {
            var packageName = BundleData.Data.Packages.Where(p => p.Id == packageId).FirstOrDefault()?.DisplayName;
            if (!string.IsNullOrEmpty(packageName))
            {
                return packageName;
            }
            else
            {
                return packageId;
            }
        }

        public bool CheckInternetConnection(int timeoutMs = 10000, string url = null)
        {
            return true;
        }

        /// <summary>
        /// Blocks the calling engine callback until the user leaves the cancellation prompt.
        /// Dispatcher.PushFrame runs a nested message loop on the current thread, so the window
        /// keeps responding. The frame ends when the worker's completion handler sets Continue to
        /// false.
        /// </summary>
        private void PauseSetupProgress()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += WaitForUserConfirmation;
            DispatcherFrame frame = new DispatcherFrame();

            worker.RunWorkerCompleted += (sender, args) =>
            {
                frame.Continue = false;
            };
            worker.RunWorkerAsync();
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Polls once per second on the worker thread. CancelButtonPressed is cleared by
        /// GotoBackPage, GotoNextPage or RequestCancellation when the user decides.
        /// </summary>
        private void WaitForUserConfirmation(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            while (CancelButtonPressed)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Closing the window is treated as a cancel request, not a direct exit.
        /// </summary>
        private void CloseWindowCommandMethod(object obj)
        {
            RequestCancellation();
        }

        void WelcomeView_ShowLicensePageEvent(WizardType pageType)
        {
            ChangeViewModel(pageType);
        }

        /// <summary>
        /// CallerMemberName fills actionName with the calling method's name, for example
        /// "StartPostInstallChain". A failure in either reporter is only logged, so tracking never
        /// throws into the caller.
        /// </summary>
        private void TrackException(Exception ex, [CallerMemberName] string actionName = null)
        {
            try
            {
                SetupTelemetry.ReportSetupHandledException(ex, DisplayVersion, actionName);
                SetupAmplitude.ReportSetupHandledException(ex, actionName);
            }
            catch (Exception trackingEx)
            {
                LogMessage($"Error in TrackException: {trackingEx}", LogLevel.Error);
            }
        }

        #region Bootstrapper Event Handlers

        private void WireUpEventHandlers()
        {
            Bootstrapper.ExecuteProgress += Bootstrapper_ExecuteProgress;
            Bootstrapper.ExecutePackageBegin += Bootstrapper_ExecutePackageBegin;
            Bootstrapper.ExecutePackageComplete += Bootstrapper_ExecutePackageComplete;
            Bootstrapper.CacheAcquireProgress += Bootstrapper_CacheAcquireProgress;
            Bootstrapper.Progress += Bootstrapper_Progress;
        }

        /// <summary>
        /// While the cancellation page is open during apply, this call holds the engine's progress
        /// callback until the user chooses. After that, a confirmed cancel sets Cancel on the
        /// event.
        /// </summary>
        private void Bootstrapper_Progress(object sender, ProgressEventArgs e)
        {
            if (CancelButtonPressed)
            {
                PauseSetupProgress();
            }

            HandleCancellation(e);
        }

        /// <summary>
        /// Stores the execute percentage, refreshes the combined progress, then passes on a
        /// confirmed cancel.
        /// </summary>
        void Bootstrapper_ExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            executeProgress = e.OverallPercentage;
            SetProgress(sender);
            HandleCancellation(e);
        }

        private void Bootstrapper_ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            // Each package gets its own span — previous span (if any) is finished first.
            SentryPerformance.FinishPhaseSpan(_executePackageSpan);
            _executePackageSpan = SentryPerformance.StartPhaseSpan("setup.execute_package", e.PackageId ?? string.Empty);

            // Sample tag, for example "execute_package_begin_PkgA_Install".
            SentryPerformance.RecordMemorySample($"execute_package_begin_{e.PackageId}_{LaunchAction}");

            // Track that package execution has started (for UAC cancel detection)
            InstallationSecurityContext.TrackFirstPackageExecution();

            var packageName = GetPackageName(e.PackageId);

            string message = "Installing: {0}";

            // Message by action: Uninstall gives "Uninstalling", Repair gives "Repairing", and
            // Install gives "Installing" unless this package is being removed as part of the
            // install. Any other launch action keeps "Installing".
            switch (LaunchAction)
            {
                case LaunchAction.Uninstall:
                {
                    message = "Uninstalling: {0}";
                    break;
                }

                case LaunchAction.Install:
                {
                    if (e.Action == ActionState.Uninstall)
                    {
                        message = "Uninstalling: {0}";
                    }
                    else
                    {
                        message = "Installing: {0}";
                    }
                    break;
                }
                case LaunchAction.Repair:
                {
                    message = "Repairing: {0}";
                    break;
                }
            }

            ProgressPageView.ProgressMessage = string.Format(message, packageName);
            HandleCancellation(e);
        }

        private void Bootstrapper_ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            // Finalize performance span for this package; inspect status for error classification.
            SpanStatus spanStatus;
            // A confirmed cancel takes precedence over the package status. A negative status is
            // marked as an internal error.
            if (CancelConfirmed) spanStatus = SpanStatus.Cancelled;
            else if (e.Status < 0) spanStatus = SpanStatus.InternalError;
            else spanStatus = SpanStatus.Ok;

            SentryPerformance.FinishPhaseSpan(_executePackageSpan, spanStatus);
            _executePackageSpan = null;

            SentryPerformance.RecordMemorySample($"execute_package_complete_{e.PackageId}_{spanStatus}");

            // After a confirmed cancel, HResult is set to 2 and that value is recorded for the
            // package instead of e.Status.
            if (CancelConfirmed)
            {
                e.HResult = 2;
                PrerequisitesTrackingService.RecordInstallationResult(e.PackageId, e.HResult);
                return;
            }
            PrerequisitesTrackingService.RecordInstallationResult(e.PackageId, e.Status);
        }

        private void Bootstrapper_CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            cacheProgress = e.OverallPercentage;
            SetProgress(sender);
            HandleCancellation(e);
        }

        /// <summary>
        /// Cancel is set only after the user confirmed on the cancellation page. Until then
        /// callbacks continue, possibly paused by PauseSetupProgress.
        /// </summary>
        private void HandleCancellation(CancellableHResultEventArgs e)
        {
            if (CancelConfirmed)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Post-install launch failures are caught inside StartPostInstallChain, so the setup still
        /// closes.
        /// </summary>
        private void StartPostInstallChainAndClose()
        {
            StartPostInstallChain();
            CloseSetup();
        }

        private void StartPostInstallChain()
        {
            // The executable is resolved under the InstallationPath Burn variable's value.
            string path = Path.Combine(GetBurnVariable("InstallationPath", true), "Brabetro.RefreshLicense.exe");
            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                LogMessage("Failed to start PostInstallChain " + ex.Message, LogLevel.Error);
                TrackException(ex);
            }
        }

        /// <summary>
        /// Overall progress is the integer mean of the cache and execute phases. For example, cache
        /// 100 and execute 45 gives 145 / 2 = 72. Synthetic progress args are then routed through
        /// Bootstrapper_Progress so the cancel pause also applies to these callbacks.
        /// </summary>
        private void SetProgress(object sender)
        {
            var _progress = (cacheProgress + executeProgress) / 2;
            ProgressPageView.Progress = _progress;
            ProgressEventArgs args = new ProgressEventArgs(0, _progress, true);
            Bootstrapper_Progress(sender, args);
        }

        #endregion Bootstrapper Event Handlers

        #endregion Constructor

        #region Bootstrapper Overrides

        /// <summary>
        /// Creates the install-only pages, then restores a previous install location from the
        /// current user's registry unless it is empty or under the legacy folder name. After a
        /// reboot resume it skips the welcome page and plans the install directly.
        /// </summary>
        protected override void GotoInstallationView()
        {
            WelcomeView = new WelcomeViewModel(this);
            LicenseView = new LicenseViewModel(this);

            string installationPath = Helper.Common.GetValueFromRegistry("SOFTWARE\\MelneRia", "InstallationPath", "", Microsoft.Win32.RegistryHive.CurrentUser);
            if (!string.IsNullOrEmpty(installationPath) && !installationPath.Contains(LegacyInstalltionFolderName))
                SetBurnVariable("InstallationPath", installationPath);

            if (Bootstrapper.Command.Resume == ResumeType.Reboot)
            {
                ChangeViewModel(WizardType.Progress);
                ExecuteInstall();
                return;
            }

            // Subscribed here and removed in GotoNextPage when the install starts, so later
            // welcome-page events no longer change pages.
            WelcomeView.ShowLicensePageEvent += WelcomeView_ShowLicensePageEvent;
            ChangeViewModel(WizardType.Welcome);
        }

        /// <summary>
        /// A maintenance run started from Add/Remove Programs with uninstall and no visible UI
        /// uninstalls immediately, without showing any page. A reboot resume continues with a
        /// repair. Otherwise the repair/uninstall choice page is shown.
        /// </summary>
        protected override void GotoUninstallationView()
        {
            if (LaunchAction == LaunchAction.Uninstall &&
                Bootstrapper.Command.Resume == ResumeType.Arp &&
                !IsVisible)
            {
                ExecuteUninstall();
                return;
            }

            UninstallWelcomeView = new UninstallWelcomeViewModel(this);

            if (Bootstrapper.Command.Resume == ResumeType.Reboot)
            {
                ChangeViewModel(WizardType.Progress);
                ExecuteRepair();
                return;
            }

            ChangeViewModel(WizardType.UninstallWelcome);
        }

        /// <summary>
        /// Shown while the engine resolves a package source, using the display name fallback from
        /// GetPackageName.
        /// </summary>
        protected override void TransitionToResolveSourcePhase(string packageId)
        {
            var packageName = GetPackageName(packageId);
            ProgressPageView.ProgressMessage = string.Format("Downloading: {0}", packageName);
        }

        protected override void TransitionToCompletePhase()
        {
            // The restart page inherits the last progress message and value, so it continues from
            // where the progress page stopped.
            if (RestartRequired)
            {
                SystemRestartView.ProgressMessage = ProgressPageView.ProgressMessage;
                SystemRestartView.Progress = ProgressPageView.Progress;
                ChangeViewModel(WizardType.SystemRestart);
            }
            else if (Status < 0) // Failure
            {
                // Only count as real UAC cancel if package execution had NOT started yet
                bool packageExecutionStarted = InstallationSecurityContext.HasAnyPackageExecutionStarted;
                bool isOperationCancelled = Status == -2147023294; // 0x80070642
                bool isUAIClose = Status == -2147023673 && !packageExecutionStarted; // 0x800704C7
                // Example: Status -2147023294 before any package ran is a UAC refusal. The same
                // status after a package began is reported as "UserExit". -2147023673 before any
                // package ran is "UAIClose", and anything else is "Error".
                bool isRealUACCancel = isOperationCancelled && !packageExecutionStarted;

                if (isRealUACCancel)
                {
                    InstallationSecurityContext.SetUACCancelled();
                    SetupTelemetry.ReportUACDeclined(DisplayVersion, LaunchAction, Status);
                }

                string reason = isOperationCancelled
                    ? (packageExecutionStarted ? "UserExit" : "UACDecline")
                    : isUAIClose ? "UAIClose"
                    : "Error";
                SetupTelemetry.ReportAbandoned(reason, DisplayVersion, LaunchAction, Status);

                // An install the user cancelled and confirmed exits at once with the failure
                // status, without showing an error page.
                if (LaunchAction == LaunchAction.Install && CancelConfirmed)
                {
                    ShutDownWithCode(Status);
                    return;
                }

                // A UAC refusal during install shows the feedback survey instead of the error
                // page.
                if (isRealUACCancel && LaunchAction == LaunchAction.Install)
                {
                    FeedbackView.Initialize(FeedbackScenario.UACDecline);
                    ChangeViewModel(WizardType.Feedback);
                    return;
                }

                ChangeViewModel(WizardType.Error);
            }
            else
            {
                if (this.LaunchAction == LaunchAction.Uninstall)
                {
                    // A hidden uninstall closes without showing the finish page.
                    if (IsVisible == false)
                    {
                        this.CloseSetup();
                        return;
                    }
                    else
                    {
                        FinishPageView.NextButtonText = "Close";
                    }
                }
                else
                {
                    // Completion with its elapsed time is reported only when the engine state is
                    // Applied. Flush sends it before the user can close setup.
                    if (BurnInstallationState == InstallationState.Applied)
                    {
                        SetupAmplitude.ReportInstallCompleted(InstallationDurationTimer.ElapsedMilliseconds);
                        SetupAmplitude.Flush();
                    }
                    FinishPageView.NextButtonText = "Done";
                }
                ChangeViewModel(WizardType.Finish);
            }
        }
        protected override void GotoErrorView()
        {
            this.GotoPage(WizardType.Error);
        }
        #endregion Bootstrapper Overrides

        #region Internal Methods

        /// <summary>
        /// Public entry for other view models to switch pages, for example the error page via
        /// GotoErrorView.
        /// </summary>
        public void GotoPage(WizardType wizardType)
        {
            ChangeViewModel(wizardType);
        }

        /// <summary>
        /// The three Execute methods differ only in the launch action passed to PlanAction.
        /// </summary>
        public void ExecuteInstall()
        {
            PlanAction(LaunchAction.Install);
        }

        public void ExecuteUninstall()
        {
            PlanAction(LaunchAction.Uninstall);
        }

        public void ExecuteRepair()
        {
            PlanAction(LaunchAction.Repair);
        }

        /// <summary>
        /// Back navigation exists only for the license, restart and cancellation pages. Any other
        /// page ignores it.
        /// </summary>
        public void GotoBackPage()
        {
            switch (CurrentPageViewModel.PageType)
            {
                case WizardType.LicenseInfo:
                    {
                        ChangeViewModel(WizardType.Welcome);
                        break;
                    }

                case WizardType.SystemRestart:
                    {
                        // Back on the restart page means "restart later". Setup exits with code
                        // 3010 and does not reboot.
                        ShutDownWithCode(3010);
                        break;
                    }
                case WizardType.Cancellation:
                    {
                        // Cancel back button was pressed
                        CancelButtonPressed = false;
                        if (PreviousPageViewModel == null)
                        {
                            LogMessage($"PreviousPageViewModel is null", LogLevel.Debug);
                            if (Debugger.IsAttached)
                            {
                                MessageBox.Show($"PreviousPageViewModel is null");
                            }
                            break;
                        }

                        ChangeViewModel(PreviousPageViewModel.PageType);
                        break;
                    }
            }
        }

        /// <summary>
        /// async void, so an exception after the await cannot be caught by the caller. The finally
        /// block still closes the Sentry span. On success, outside the cancellation page, normal
        /// navigation re-checks for PowerPoint.
        /// </summary>
        public async void ForceQuitPp()
        {
            var span = SentryPerformance.StartPhaseSpan("setup.force_quit_powerpoint", "ForceQuitPp");
            try
            {
                var forcedQuit = await ForceQuitPpAsync();
                if (forcedQuit && CurrentPageViewModel.PageType != WizardType.Cancellation)
                {
                    GotoNextPage();
                    return;
                }

                // Reached on failure or from the cancellation page. A PowerPoint process that is
                // still alive shows the error page. Otherwise Progress is selected so GotoNextPage
                // plans the launch action, and the cancellation page is shown again on top.
                if (Process.GetProcessesByName("POWERPNT").Any())
                {
                    ChangeViewModel(WizardType.PowerPointError);
                }
                else
                {
                    ChangeViewModel(WizardType.Progress);
                    GotoNextPage();
                    ChangeViewModel(WizardType.Cancellation);
                }
            }
            finally
            {
                SentryPerformance.FinishPhaseSpan(span);
            }
        }

        /// <summary>
        /// Two steps. First move to the page FindNextPage chooses, if it is not None. Then perform
        /// the action tied to the page that is now current. For example, on the finish page
        /// FindNextPage returns None, so this call launches the post-install tool and closes.
        /// </summary>
        public void GotoNextPage()
        {

            WizardType currentPage = CurrentPageViewModel != null ? CurrentPageViewModel.PageType : WizardType.None;
            var nextPageType = FindNextPage();
            if (nextPageType != WizardType.None)
            {
                if (currentPage == WizardType.PrerequisitesCheck || currentPage == WizardType.PowerPointState || currentPage == WizardType.PowerPointError)
                {
                    SetupTelemetry.ReportInstallerScreenContinued(currentPage.ToString(), nextPageType.ToString(), DisplayVersion, LaunchAction);
                }
                ChangeViewModel(nextPageType);
            }

            // This reads CurrentPageViewModel without a null check, so a page must already be
            // showing.
            switch (CurrentPageViewModel.PageType)
            {
                case WizardType.Feedback:
                    FeedbackView.Initialize(FeedbackScenario.UserCancellation);
                    break;

                case WizardType.Progress:
                    switch (LaunchAction)
                    {
                        case LaunchAction.Install:
                            WelcomeView.ShowLicensePageEvent -= WelcomeView_ShowLicensePageEvent;
                            // The Burn variable is "0" when telemetry is enabled and "1" when
                            // disabled. The uninstall path does not set it.
                            SetBurnVariable("DisableTelemetry", SetupTelemetry.IsEnabled ? "0" : "1");
                            ExecuteInstall();
                            break;

                        case LaunchAction.Uninstall:
                            ExecuteUninstall();
                            break;

                        case LaunchAction.Repair:
                            SetBurnVariable("DisableTelemetry", SetupTelemetry.IsEnabled ? "0" : "1");
                            ExecuteRepair();
                            break;
                    }
                    break;

                case WizardType.Finish:
                    switch (LaunchAction)
                    {
                        case LaunchAction.Install:
                        case LaunchAction.Repair:
                            StartPostInstallChainAndClose();
                            break;
                        case LaunchAction.Uninstall:
                            CloseSetup();
                            break;
                    }
                    break;

                // Confirming the restart page sets RestartConfirmed and exits with code 1641.
                case WizardType.SystemRestart:
                    RestartConfirmed = true;
                    ShutDownWithCode(1641);
                    break;

                case WizardType.Cancellation:
                    {
                        CancelButtonPressed = false;
                        // While the engine is applying, a cancel can only be requested: the flag
                        // makes the next cancellable callback set Cancel. Outside apply, setup
                        // exits with code 1602 at once.
                        if (BurnInstallationState == InstallationState.Applying)
                        {
                            CancelConfirmed = true;
                        }
                        else
                        {
                            ShutDownWithCode(1602);
                        }

                        break;
                    }
                case WizardType.Error:
                    {
                        // Exits with the engine's failure status as the process exit code.
                        ShutDownWithCode(this.Status);
                        break;
                    }

                case WizardType.PowerPointError:
                    CloseSetup();
                    break;
            }
        }

        /// <summary>
        /// Window close and Cancel both come here. On the cancellation, error or feedback pages it
        /// finishes the cancel. On the finish page it acts like Done or Close. From any other page
        /// it opens the cancellation prompt, pausing the engine if it is applying.
        /// </summary>
        public void RequestCancellation()
        {
            if (CurrentPageViewModel == null)
            {
                // Without a page there is nothing to prompt on, so setup closes directly.
                MessageBox.Show("CurrentPageViewModel Null. Closing setup...");
                CloseSetup();
                return;
            }


            if (CurrentPageViewModel.PageType == WizardType.Cancellation || CurrentPageViewModel.PageType == WizardType.Error || CurrentPageViewModel.PageType == WizardType.Feedback)
            {
                if (CurrentPageViewModel.PageType == WizardType.Feedback)
                {
                    FeedbackView.ReportSurveyDismissedFromWindowClose();
                }

                CancelButtonPressed = false;
                if (BurnInstallationState == InstallationState.Applying)
                {
                    CancelConfirmed = true;
                }
                else
                {
                    ShutDownWithCode(1602);
                }
                return;
            }

            if (CurrentPageViewModel.PageType == WizardType.Finish)
            {
                if (LaunchAction == LaunchAction.Install ||
                    LaunchAction == LaunchAction.Repair)
                {
                    StartPostInstallChainAndClose();
                    return;
                }
                else if (LaunchAction == LaunchAction.Uninstall)
                {
                    CloseSetup();
                    return;
                }
            }

            // Only set while applying, because PauseSetupProgress is triggered only from engine
            // callbacks.
            if (BurnInstallationState == InstallationState.Applying)
            {
                CancelButtonPressed = true;
            }

            // The page that was showing is recorded before the cancellation page replaces it, and
            // reported with telemetry.
            PageCanceledFrom = CurrentPageViewModel.PageType;

            SetupTelemetry.ReportCancelRequested(PageCanceledFrom.ToString(), BurnInstallationState == InstallationState.Applying, DisplayVersion, LaunchAction);

            CancellationView.UpdateButtonVisibility();
            ChangeViewModel(WizardType.Cancellation);
        }

        /// <summary>
        /// Triggers internet connection retry
        /// </summary>
        internal void RetryInternetConnection()
        {
            // Reports the page the retry started from, or "None" when no page is showing.
            SetupTelemetry.ReportInternetRetryStarted(CurrentPageViewModel != null ? CurrentPageViewModel.PageType.ToString() : WizardType.None.ToString(), DisplayVersion, LaunchAction);

            // The retry page is shown, then the feedback page replaces it in the same call. The
            // feedback view is disposed before it is shown and initialized only afterwards, so it
            // reopens as a user-cancellation survey.
            ChangeViewModel(WizardType.Retry);

            FeedbackView.Dispose();
            ChangeViewModel(WizardType.Feedback);
            FeedbackView.Initialize(FeedbackScenario.UserCancellation);
        }

        #endregion Internal Methods
    }
}
