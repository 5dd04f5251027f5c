/*
 * Drives a WiX Burn bootstrapper session. The constructor copies the command line's action, resume
 * type and display mode, then attaches handlers to the engine's detect, plan, apply and shutdown
 * events. Detection sets IsInstalled, VersionStatus and the update state, and DetectComplete then
 * picks the installation, uninstallation or error view through empty virtual hooks that a derived
 * class can override. A caller starts with PlanAction; PlanComplete then runs Engine.Apply, and
 * ApplyComplete records the result and either moves to the complete phase or shuts the dispatcher
 * down with an exit code. View changes go through WixBootstrapper.Dispatcher, and each handler
 * logs and reports an exception before rethrowing it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using UI.Helper;
using UI.Telemetry;
using UI.Telemetry.Amplitude;
using Sentry;
using SentryPerformance = Shared.Sentry.SentryPerformance;
using WixToolset.BootstrapperApplicationApi;
using UI;

namespace UI.Bootstrapper
{
    public class BootstrapperManager : ObservableObject
    {
        /// <summary>
        /// Last exit status, set by ApplyComplete or by ShutDownWithCode.
        /// </summary>
        public int FinalResult { get; private set; }
        public WixBootstrapper Bootstrapper { get; }
        public BootstrapperBundleData BundleData { get; set; }
        /// <summary>
        /// Parsed from the BuildVersion Burn variable on every read, so each comparison below
        /// queries the engine again.
        /// </summary>
        public Version Version => new Version(GetBurnVariable("BuildVersion", false));
        public string BundleName => GetBurnVariable("WixBundleName", false);
        protected Stopwatch InstallationDurationTimer;
        private int status = 0;
        /// <summary>
        /// Window handle passed to Engine.Apply. It stays zero until SetWindowHandle runs or
        /// DetectComplete's uninstall-from-Arp path creates one.
        /// </summary>
        private nint hwnd;
        /// <summary>
        /// Open Sentry spans for the apply and detect phases; each is null when its phase is not
        /// running.
        /// </summary>
        private ISpan _applyPhaseSpan;
        private ISpan _detectPhaseSpan;
        /// <summary>
        /// Created on the first apply and reused on later ones; samples memory while the engine
        /// applies.
        /// </summary>
        private DispatcherTimer _applyingMemoryHeartbeatTimer;
        /// <summary>
        /// Session transaction opened by the first PlanAction and closed by
        /// FinishSetupExecutionTransaction.
        /// </summary>
        private IDisposable _setupExecutionTransaction;
        /// <summary>
        /// Only Full display counts as interactive. Passive is visible but not interactive, so it
        /// skips the update check and exits straight after apply.
        /// </summary>
        protected bool IsInteractive => DisplayType == Display.Full;
        public bool IsVisible => DisplayType == Display.Full || DisplayType == Display.Passive;
        private LaunchAction launchAction;
        public LaunchAction LaunchAction
        {
            get
            {
                return launchAction;
            }
            set
            {
                // PropertyChanged is raised only on a real change, so repeated assignments don't
                // refresh bindings.
                if (launchAction != value)
                {
                    launchAction = value;
                    OnPropertyChanged(nameof(LaunchAction));
                }
            }
        }
        public ResumeType ResumeType { get; set; }
        public Display DisplayType { get; set; }
        public VersionStatus VersionStatus { get; set; }
        public bool CancelConfirmed { get; set; }
        public bool CancelButtonPressed { get; set; }
        public bool RestartRequired { get; set; }
        public bool RestartConfirmed { get; set; }
        public string BootstrapperUpdateLocation { get; set; }
        public string DisplayVersion { get; set; }
        private InstallationState burnInstallationState;
        public InstallationState BurnInstallationState
        {
            get
            {
                return burnInstallationState;
            }
            set
            {
                if (burnInstallationState != value)
                {
                    burnInstallationState = value;
                    OnPropertyChanged(nameof(BurnInstallationState));
                    // Each real change is also written to the Burn log.
                    LogMessage($"{nameof(BurnInstallationState)} changed: {BurnInstallationState}");
                }
            }
        }
        public bool IsInstalled { get; set; }
        public bool IsPrerequisitesPresent { get; set; }
        private UpdateState burnUpdateState;
        public UpdateState BurnUpdateState
        {
            get
            {
                return burnUpdateState;
            }
            set
            {
                if (burnUpdateState != value)
                {
                    burnUpdateState = value;
                    OnPropertyChanged(nameof(BurnUpdateState));
                    LogMessage($"{nameof(BurnUpdateState)} changed: {BurnUpdateState}");
                }
            }
        }
        public int Status
        {
            get { return status; }
            set
            {
                if (status != value)
                {
                    status = value;
                    OnPropertyChanged(nameof(Status));
                    // Logged as eight hex digits; for example, 5 is logged as 00000005.
                    LogMessage($"{nameof(Status)} changed: {Status:X8}");
                }
            }
        }

        /// <summary>
        /// Reads the command line into LaunchAction, ResumeType and DisplayType before any engine
        /// event can fire. IsPrerequisitesPresent starts true and only DetectPackageComplete clears
        /// it.
        /// </summary>
        public BootstrapperManager(WixBootstrapper bootstrapper)
        {

            Bootstrapper = bootstrapper;
            BundleData = new BootstrapperBundleData();
            hwnd = IntPtr.Zero;
            LaunchAction = Bootstrapper.Command.Action;
            ResumeType = Bootstrapper.Command.Resume;
            DisplayType = Bootstrapper.Command.Display;
            IsPrerequisitesPresent = true;
            // Minor and build are padded to two digits; for example, BuildVersion 3.5.7 gives
            // "3.05.07".
            DisplayVersion = $"{Version.Major}.{Version.Minor:D2}.{Version.Build:D2}";
            // Handlers are attached once here. PlanComplete is the only one removed later, and it
            // removes itself.
            Bootstrapper.DetectUpdateBegin += Bootstrapper_DetectUpdateBegin;
            Bootstrapper.DetectUpdate += Bootstrapper_DetectUpdate;
            Bootstrapper.DetectUpdateComplete += Bootstrapper_DetectUpdateComplete;
            Bootstrapper.DetectBegin += Bootstrapper_DetectBegin;
            Bootstrapper.DetectComplete += Bootstrapper_DetectComplete;
            Bootstrapper.DetectPackageComplete += Bootstrapper_DetectPackageComplete;
            Bootstrapper.Shutdown += Bootstrapper_Shutdown;
            Bootstrapper.CacheAcquireResolving += Bootstrapper_CacheAcquireResolving;
            Bootstrapper.ApplyBegin += Bootstrapper_ApplyBegin;
            Bootstrapper.ApplyComplete += Bootstrapper_ApplyComplete;
            Bootstrapper.PlanComplete += Bootstrapper_PlanComplete;
            Bootstrapper.DetectRelatedBundle += Bootstrapper_DetectRelatedBundle;
            Bootstrapper.PlanRelatedBundle += HandlePlanRelatedBundle;
        }

        /// <summary>
        /// Records an exception raised inside a Burn callback handler: writes it to the Burn log
        /// and reports it to Sentry and Amplitude together with the handler name.
        /// </summary>
        private void HandleEventHandlerException(Exception ex, [CallerMemberName] string actionName = null)
        {
            LogMessage($"Exception in {actionName}: {ex.Message}", LogLevel.Error);
            LogMessage($"Stack trace: {ex.StackTrace}", LogLevel.Error);

            SetupTelemetry.ReportSetupHandledException(ex, DisplayVersion, actionName);
            SetupAmplitude.ReportSetupHandledException(ex, actionName);
        }

        private void Bootstrapper_DetectUpdateBegin(object sender, DetectUpdateBeginEventArgs e)
        {
            try
            {
                LogMessage($"{nameof(Bootstrapper_DetectUpdateBegin)} called", LogLevel.Debug);
                // Only an interactive, non-uninstall run that started fresh or from Arp checks for
                // updates, and not after a check has failed. In every other case e.Cancel keeps
                // the value Burn supplied.
                if (IsInteractive && (ResumeType == ResumeType.None || ResumeType == ResumeType.Arp) && BurnUpdateState != UpdateState.Failed && LaunchAction != LaunchAction.Uninstall)
                {
                    BurnUpdateState = UpdateState.Checking;
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_DetectUpdate(object sender, DetectUpdateEventArgs e)
        {
            try
            {
                LogMessage($"{nameof(Bootstrapper_DetectUpdate)} called", LogLevel.Debug);
                LogMessage($"Bootstrapper found bundle version {e.Version} at \"{e.UpdateLocation}\", current version: {Version}");

                // A feed version that is strictly newer is registered with the engine through
                // SetUpdate. An equal or older one cancels the update and marks the bundle
                // current; for example, feed 2.1.0 against a running 2.0.5 gives Available.
                var newVersion = new Version(e.Version);
                if (newVersion > Version)
                {
                    BootstrapperUpdateLocation = e.UpdateLocation;
                    Bootstrapper.Engine.SetUpdate(null, e.UpdateLocation, e.Size, e.HashAlgorithm, e.Hash, string.Empty);
                    BurnUpdateState = UpdateState.Available;
                    e.Cancel = false;
                }
                else if (newVersion <= Version)
                {
                    BurnUpdateState = UpdateState.Current;
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_DetectUpdateComplete(object sender, DetectUpdateCompleteEventArgs e)
        {
            try
            {
                LogMessage($"{nameof(Bootstrapper_DetectUpdateComplete)} called", LogLevel.Debug);
                // A negative status means update detection failed. Failed is set before
                // Engine.Detect runs again, so DetectUpdateBegin skips the update check on that
                // second pass.
                if (BurnUpdateState != UpdateState.Failed && e.Status < 0)
                {
                    LogMessage($"Failed to detect updates, status: {e.Status:X8}");
                    BurnUpdateState = UpdateState.Failed;
                    Bootstrapper.Engine.Detect();
                }
                else if (LaunchAction == LaunchAction.Uninstall || BurnUpdateState == UpdateState.Initializing || BurnUpdateState == UpdateState.Checking || !IsInteractive)
                {
                    // Reached when no update was found (the state is still Initializing or
                    // Checking), or for uninstall or non-interactive runs. Current and Available
                    // are kept otherwise.
                    BurnUpdateState = UpdateState.Unknown;
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_DetectBegin(object sender, DetectBeginEventArgs e)
        {
            try
            {
                // Closes any span left by an earlier pass, since DetectUpdateComplete can start
                // Detect again, before a new span opens.
                SentryPerformance.FinishPhaseSpan(_detectPhaseSpan);
                _detectPhaseSpan = SentryPerformance.StartPhaseSpan("setup.detect_phase", "DetectBegin→DetectComplete");
                LogMessage($"{nameof(Bootstrapper_DetectBegin)} called", LogLevel.Debug);

                // Only a Full registration counts as installed. DetectPackageComplete can still
                // clear IsInstalled later in the same pass.
                if (e.RegistrationType != RegistrationType.Full)
                {
                    LogMessage("Bootstrapper Detect resulted: DetectedAbsent");
                    IsInstalled = false;
                    BurnInstallationState = InstallationState.Detected;
                    return;
                }
                LogMessage("Bootstrapper Detect resulted: DetectedPresent");
                IsInstalled = true;
                BurnInstallationState = InstallationState.Detected;
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            try
            {
                SentryPerformance.FinishPhaseSpan(_detectPhaseSpan);
                _detectPhaseSpan = null;
                LogMessage($"{nameof(Bootstrapper_DetectComplete)} called", LogLevel.Debug);

                // An uninstall started from Arp with the product present goes straight to the
                // uninstall view.
                if (LaunchAction == LaunchAction.Uninstall && IsInstalled && ResumeType == ResumeType.Arp)
                {
                    // A WinForms form that is never shown supplies a window handle for ApplyAction
                    // to pass to Engine.Apply.
                    hwnd = new System.Windows.Forms.Form().Handle;
                    ExecuteOnDispatcher(GotoUninstallationView);
                }
                else if (VersionStatus == VersionStatus.NewerAlreadyInstalled)
                {
                    BurnInstallationState = InstallationState.DetectedNewer;
                    LogMessage("An attempt to downgrade the application was made.");
                    Status = 15622;
                    ExecuteOnDispatcher(GotoErrorView);
                }
                else
                {
                    LogMessage($"Details (DetectComplete) - " +
                                $"Resume: {ResumeType}, " +
                                $"VersionStatus: {VersionStatus}, " +
                                $"Display: {DisplayType}, " +
                                $"LaunchAction: {LaunchAction}");

                    // Routing: if not installed and launched fresh or after a reboot to install,
                    // or not installed from Arp, the install view opens. If installed from Arp, or
                    // repairing after a reboot, the uninstall view opens. Anything else is an
                    // error.
                    if (!IsInstalled && LaunchAction == LaunchAction.Install && (ResumeType == ResumeType.None || ResumeType == ResumeType.Reboot))
                    {
                        ExecuteOnDispatcher(GotoInstallationView);
                    }
                    else if (!IsInstalled && ResumeType == ResumeType.Arp)
                    {
                        ExecuteOnDispatcher(GotoInstallationView);
                    }
                    else if (IsInstalled && ResumeType == ResumeType.Arp)
                    {
                        ExecuteOnDispatcher(GotoUninstallationView);
                    }
                    else if (IsInstalled && ResumeType == ResumeType.Reboot && LaunchAction == LaunchAction.Repair)
                    {
                        ExecuteOnDispatcher(GotoUninstallationView);
                    }
                    else
                    {
                        LogMessage($"An unexpected error occurred (DetectComplete Method). IsInstalled - {IsInstalled}, " +
                                    $"VersionStatus - {VersionStatus}", LogLevel.Error);
                        // Fixed error status for an unmatched case, such as an installed product
                        // launched with a plain Install and no Arp resume.
                        Status = -2147418113;
                        ExecuteOnDispatcher(GotoErrorView);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_DetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
            try
            {
                // A missing NetFx48Web package marks prerequisites as absent; nothing here sets
                // the flag back to true.
                if (e.State != PackageState.Present && e.PackageId == "NetFx48Web")
                {
                    IsPrerequisitesPresent = false;
                }
                // If the package is registered as Present but its folder is gone or holds no DLLs,
                // this overrides DetectBegin. DetectComplete can then route to the install view to
                // reinstall.
                if (e.PackageId == "BrabetroSetup" && e.State == PackageState.Present && !IsBrabetroInstallationIntact())
                {
                    LogMessage("BrabetroSetup is registered as Present but installation files are missing — treating as absent to force reinstall.");
                    IsInstalled = false;
                }
                // Every package's initial state is recorded, present or not, before the telemetry
                // filter runs.
                PrerequisitesTrackingService.RecordInitialState(e.PackageId, e.State);
                SendTelemetry(e);
                LogMessage($"Package detection complete: {e.PackageId}, State: {e.State}", LogLevel.Debug);
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        // Checks that the installation folder exists and still contains assemblies.
        private bool IsBrabetroInstallationIntact()
        {
            try
            {
                // Formatted mode expands the variable through FormatString as
                // "[InstallationPath]".
                var installationPath = GetBurnVariable("InstallationPath", true);
                if (string.IsNullOrEmpty(installationPath))
                {
                    // With no known path the check can't decide, so the installation counts as
                    // intact.
                    return true;
                }

                // Only the top folder is searched; for example, a folder holding only config files
                // has no *.dll and yields false.
                return Directory.Exists(installationPath) && Directory.GetFiles(installationPath, "*.dll").Length != 0;
            }
            catch
            {
                return true; // never fail setup on a probe error.
            }
        }

        private void SendTelemetry(DetectPackageCompleteEventArgs e)
        {
            // Reports only missing packages. BrabetroSetup is excluded because its absence is the
            // normal state before the first install.
            if (e.State == PackageState.Present)
            {
                return;
            }

            if (e.PackageId == "BrabetroSetup")
            {
                return;
            }

            var version = DisplayVersion;
            SetupTelemetry.ReportMissingPackage(e.PackageId, version);
        }

        private void Bootstrapper_Shutdown(object sender, ShutdownEventArgs e)
        {
            try
            {
                // Burn asks which shutdown action to take; a confirmed restart turns it into a
                // machine restart.
                if (RestartConfirmed)
                {
                    //restart computer
                    e.Action = BOOTSTRAPPER_SHUTDOWN_ACTION.Restart;
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_CacheAcquireResolving(object sender, CacheAcquireResolvingEventArgs e)
        {
            try
            {
                // Only a package with no local copy and a download URL triggers the resolve-source
                // view.
                if (!e.FoundLocal && !string.IsNullOrEmpty(e.DownloadUrl))
                {
                    var packageId = e.PackageOrContainerId;
                    SentryPerformance.RunInSpan("setup.cache_resolve", packageId ?? string.Empty, () =>
                    {
                        // Invoke is synchronous, so the view change finishes inside the span
                        // before the handler returns.
                        ExecuteOnDispatcher(() => TransitionToResolveSourcePhase(packageId));
                    });

                    // Set after the view change; this value goes back to Burn as the callback's
                    // result.
                    e.HResult = 101;
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_ApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            try
            {
                LogMessage($"{nameof(Bootstrapper_ApplyBegin)} called", LogLevel.Debug);
                BurnInstallationState = InstallationState.Applying;
                // The span stays open until ApplyComplete finishes it with Ok or InternalError.
                _applyPhaseSpan = SentryPerformance.StartPhaseSpan("setup.apply", "ApplyBegin→ApplyComplete");
                EnsureApplyingMemoryHeartbeatStarted();
                SetupTelemetry.ReportApplyBegin(DisplayVersion, LaunchAction);
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            try
            {
                // Teardown runs before the result is stored: the heartbeat stops, the phase span
                // closes according to the status sign, then the duration timer and the session
                // transaction end.
                StopApplyingMemoryHeartbeat();
                SentryPerformance.FinishPhaseSpan(_applyPhaseSpan, e.Status >= 0 ? SpanStatus.Ok : SpanStatus.InternalError);
                _applyPhaseSpan = null;
                if (InstallationDurationTimer != null && InstallationDurationTimer.IsRunning)
                {
                    InstallationDurationTimer.Stop();
                }

                FinishSetupExecutionTransaction();
                FinalResult = e.Status;
                LogMessage($"Bootstrapper ApplyComplete with status {e.Status:X8}, restart required: {e.Restart}, previous burn state: {BurnInstallationState}", LogLevel.Error);
                // The state update and the exit choice run under a lock on this instance.
                lock (this)
                {
                    // A successful UpdateReplace exits at once with the engine status and leaves
                    // Status and BurnInstallationState unchanged.
                    if (e.Status >= 0 && LaunchAction == LaunchAction.UpdateReplace)
                    {
                        ShutDownWithCode(e.Status);
                        return;
                    }
                    Status = e.Status;

                    // The sign decides the outcome: a status of 0 gives Applied, and any negative
                    // status gives Failed.
                    BurnInstallationState = Status >= 0
                        ? InstallationState.Applied
                        : InstallationState.Failed;
                    // Both a required and an already initiated restart set RestartRequired.
                    // Bootstrapper_Shutdown restarts only if RestartConfirmed is set as well.
                    RestartRequired = e.Restart == ApplyRestart.RestartRequired || e.Restart == ApplyRestart.RestartInitiated;

                    // Interactive runs show the completion view; passive and silent runs exit with
                    // the status.
                    if (IsInteractive)
                    {
                        ExecuteOnDispatcher(TransitionToCompletePhase);
                    }
                    else
                    {
                        ShutDownWithCode(Status);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            try
            {
                LogMessage($"{nameof(Bootstrapper_PlanComplete)} called", LogLevel.Debug);
                // After a confirmed cancel, the plan status becomes the exit code and nothing is
                // applied.
                if (CancelConfirmed)
                {
                    ShutDownWithCode(e.Status);
                }
                else
                {
                    // Unsubscribing means that after the first plan that isn't cancelled, later
                    // PlanComplete events no longer call ApplyAction.
                    Bootstrapper.PlanComplete -= Bootstrapper_PlanComplete;
                    // Apply is skipped if one has already begun; otherwise the duration stopwatch
                    // starts just before Engine.Apply.
                    if (BurnInstallationState != InstallationState.Applying)
                    {
                        InstallationDurationTimer = Stopwatch.StartNew();
                        SentryPerformance.RunInSpan("setup.engine_apply", "Engine.Apply", ApplyAction);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void Bootstrapper_DetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            try
            {
                LogMessage($"{nameof(Bootstrapper_DetectRelatedBundle)} called", LogLevel.Debug);
                LogMessage($"Details: Bundle {e.ProductCode}, RelationType: {e.RelationType}, Version: {e.Version} ");
                // Only upgrade-related bundles affect VersionStatus, and each call overwrites it,
                // so the last one reported decides. For example, an installed 2.1.0 against a
                // running 2.0.0 gives NewerAlreadyInstalled.
                if(e.RelationType != RelationType.Upgrade)
                {
                    return;
                }
                var bundleVersion = new Version(e.Version);
                if (bundleVersion > Version)
                {
                    VersionStatus = VersionStatus.NewerAlreadyInstalled;
                }
                else if (bundleVersion < Version)
                {
                    VersionStatus = VersionStatus.OlderInstalled;
                }
                else if (bundleVersion == Version)
                {
                    VersionStatus = VersionStatus.Current;
                }
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void HandlePlanRelatedBundle(object sender, PlanRelatedBundleEventArgs e)
        {
            try
            {
                LogMessage($"{nameof(HandlePlanRelatedBundle)} called", LogLevel.Debug);
                // Every related bundle is planned as Absent, so Burn's plan requests its removal.
                e.State = RequestState.Absent;
            }
            catch (Exception ex)
            {
                HandleEventHandlerException(ex);
                throw;
            }
        }

        private void EnsureApplyingMemoryHeartbeatStarted()
        {
            // Without a dispatcher no timer starts, so no memory samples are taken.
            if (WixBootstrapper.Dispatcher == null)
            {
                return;
            }
            if (_applyingMemoryHeartbeatTimer == null)
            {
                // Created once and restarted on later applies; it ticks every 45 seconds until
                // ApplyComplete stops it.
                _applyingMemoryHeartbeatTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(45) };
                _applyingMemoryHeartbeatTimer.Tick += (s, ev) => SentryPerformance.RecordMemorySample("applying_heartbeat");
            }
            _applyingMemoryHeartbeatTimer.Start();
        }

        private void StopApplyingMemoryHeartbeat()
        {
            _applyingMemoryHeartbeatTimer?.Stop();
        }

        public void SetWindowHandle(Window view)
        {
            var interopHelper = new WindowInteropHelper(view);
            // The handle reads zero if the window's handle has not been created yet; ApplyAction
            // uses whatever value is stored.
            hwnd = interopHelper.Handle;
        }

        public void ExecuteOnDispatcher(Action action)
        {
            // Invoke blocks the calling thread until the action has run on the dispatcher.
            WixBootstrapper.Dispatcher.Invoke(action);
        }

        public void ExecuteOnDispatcherIfInteractive(Action action)
        {
            if (IsInteractive)
            {
                ExecuteOnDispatcher(action);
            }
        }

        public void PlanAction(LaunchAction action)
        {
            // Opens the session transaction only once; later plans reuse it.
            EnsureSetupExecutionTransactionStarted();
            if (action == LaunchAction.Install)
            {
                // Telemetry reports an install over an older version as UpdateReplace, while the
                // engine is still planned with Install.
                if (VersionStatus == VersionStatus.OlderInstalled)
                {
                    SetupTelemetry.ReportPlanningAction(LaunchAction.UpdateReplace, DisplayVersion);
                }
                else
                {
                    SetupTelemetry.ReportPlanningAction(action, DisplayVersion);
                }
                SetupAmplitude.ReportInstallStarted();
            }
            else
            {
                SetupTelemetry.ReportPlanningAction(action, DisplayVersion);
            }

            // Burn answers with PlanComplete, and that handler starts Apply.
            SentryPerformance.RunInSpan("setup.plan", "Engine.Plan", () => Bootstrapper.Engine.Plan(action));
        }

        public void ApplyAction()
        {
            Bootstrapper.Engine.Apply(hwnd);
        }

        public void LogMessage(string message, LogLevel logLevel = LogLevel.Standard)
        {
            try
            {
                // COM errors from the engine are swallowed, so logging never breaks a handler.
                Bootstrapper.Engine.Log(LogLevel.Standard, message);
            }
            catch (COMException) { }
        }

        public void SetBurnVariable(string variableName, string value)
        {
            try
            {
                // Stored as a formatted string; a COM error is ignored, so a failed set goes
                // unnoticed.
                Bootstrapper.Engine.SetVariableString(variableName, value, true);
            }
            catch (COMException) { }
        }

        public string GetBurnVariable(string variableName, bool isFormattedString = false)
        {
            try
            {
                // Formatted mode wraps the name in brackets and expands it; for example,
                // "InstallationPath" becomes "[InstallationPath]". Otherwise the raw value is
                // read. Any exception is logged and returns an empty string.
                return isFormattedString ? Bootstrapper.Engine.FormatString($"[{variableName}]") : Bootstrapper.Engine.GetVariableString(variableName);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message, LogLevel.Error);
                return "";
            }
        }

        public void CloseSetup()
        {
            // Ends the session and stops the dispatcher without changing FinalResult, unlike
            // ShutDownWithCode.
            FinishSetupExecutionTransaction();
            SetupTelemetry.ReportSetupFinished(DisplayVersion, LaunchAction);
            SetupAmplitude.ShutdownWithFlush();
            WixBootstrapper.Dispatcher.InvokeShutdown();
        }

        public void ShutDownWithCode(int exitCode)
        {
            FinishSetupExecutionTransaction();
            SetupTelemetry.ReportSetupFinished(exitCode, DisplayVersion, LaunchAction);
            SetupAmplitude.ShutdownWithFlush();
            // FinalResult is set before InvokeShutdown, so the exit code is in place once the
            // dispatcher stops.
            FinalResult = exitCode;
            WixBootstrapper.Dispatcher.InvokeShutdown();
        }

        private void EnsureSetupExecutionTransactionStarted()
        {
            if (_setupExecutionTransaction != null)
            {
                return;
            }

            _setupExecutionTransaction = SentryPerformance.BeginTransaction("setup.session", "setup.run");
        }

        private void FinishSetupExecutionTransaction()
        {
            // Clearing the field makes a second call do nothing, since ApplyComplete and the
            // shutdown methods can both reach it.
            _setupExecutionTransaction?.Dispose();
            _setupExecutionTransaction = null;
        }

        /// <summary>
        /// These hooks are empty here; a derived class overrides them to change views. They are
        /// called through ExecuteOnDispatcher.
        /// </summary>
        protected virtual void TransitionToCompletePhase()
        {

        }

        protected virtual void TransitionToResolveSourcePhase(string packageId)
        {

        }

        protected virtual void GotoInstallationView()
        {

        }

        protected virtual void GotoUninstallationView()
        {

        }

        protected virtual void GotoErrorView()
        {

        }
    }
}
