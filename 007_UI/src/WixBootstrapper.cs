using System;
using System.Windows;
using System.Windows.Threading;
using Autofac;
using Shared.Amplitude;
using Shared.FeatureFlags;
using Shared.Sentry;
using UI.FeatureFlags;
using UI.Helper;
using UI.Telemetry;
using UI.Telemetry.Amplitude;
using UI.ViewModels;
using UI.Views;
using WixToolset.BootstrapperApplicationApi;
using LogLevel = WixToolset.BootstrapperApplicationApi.LogLevel;
using Display = WixToolset.BootstrapperApplicationApi.Display;
using ResumeType = WixToolset.BootstrapperApplicationApi.ResumeType;

namespace UI
{
    public class WixBootstrapper : BootstrapperApplication
    {
        private IContainer _currentContainer;
        private ApplicationViewModel _viewModel;

        public static Dispatcher Dispatcher { get; private set; }

        public IBootstrapperCommand Command { get; private set; }
        public IEngine Engine
        {
            get
            {
                return this.engine;
            }
        }

        protected override void OnCreate(CreateEventArgs args)
        {
            // Everything below runs before Run, so services set up here exist when the UI starts.
            base.OnCreate(args);

            this.Command = args.Command;
            
            // Initialize feature flags as early as possible in the startup process
            // This must happen before any other code that might use feature flags
            FeatureFlags.FeatureFlags.Initialize();
            
            // Initialize Application Insights
            AppInsightsTelemetry.Init();
            
            // Initialize Amplitude analytics service
            AmplitudeTelemetry.Init(GetAmplitudeConfig());
            
            // Initialize user ID helper with the bootstrapper engine
            // This must be done before viewmodel creation to ensure UserId is available
            UserIdHelper.Init(this.Engine);

            // Initialize installation security context cache (one-time at startup)
            InstallationSecurityContext.Initialize();
        }

        protected override void Run()
        {
            // Captured on the thread that will later run Dispatcher.Run, so handlers and the timer
            // share this thread.
            Dispatcher = Dispatcher.CurrentDispatcher;

            this.RegisterContainer();

            this._viewModel = new ApplicationViewModel(this);
            var formattedVersion = _viewModel.DisplayVersion;

            // Initialize Sentry Service FIRST so the singleton is available for
            // all subsequent method calls. SetupTelemetry calls are intentionally
            // deferred until after Sentry init so that _sentryService is non-null.
            SentryService sentryService = new SentryService();
            // The UI version comes from the view model, which is why the view model is created
            // first.
            sentryService.Init(formattedVersion, "UI");

            // Sentry verification tests.
            // Phase 1 runs here, Phase 2 near Engine.Detect() below.
            SentryExceptionTests.RunPhase1();

            var commandLine = Command.ParseCommandLine();

            foreach (string unknownCommandLineArg in commandLine.UnknownCommandLineArgs)
            {
                // This is a substring match, so any unknown argument containing NO_TELEMETRY turns
                // all three sinks off.
                if (unknownCommandLineArg.Contains(CommandLineParametersNames.NO_TELEMETRY))
                {
                    SetupTelemetry.IsEnabled = false;
                    SetupAmplitude.IsEnabled = false;
                    sentryService.Shutdown();
                    // we should break here if we want the first occurrence of the command line parameter
                    break;
                }
            }

            // Set additional Sentry tags for enhanced context
            SetSentryTags();

            // Telemetry calls placed after Sentry init + opt-out check so that
            // _sentryService is non-null and the opt-out is honoured.
            SetupTelemetry.ReportSetupStarted(formattedVersion);
            SetupAmplitude.ReportSetupStarted(formattedVersion);

            // The splash screen appears only on a fresh launch, not when the engine resumes, for
            // example after a reboot.
            bool showSplashScreen = Command.Resume == ResumeType.None;

            Views.SplashScreen loadingWindow = new Views.SplashScreen();

            if (showSplashScreen)
            {
                var splashScreenViewModel = new SplashScreenViewModel(this._viewModel.DisplayVersion);
                loadingWindow.DataContext = splashScreenViewModel;
                loadingWindow.Show();
            }

            MainWindow main = new MainWindow();

            DispatcherTimer timer = new DispatcherTimer();
            // With a 0 ms interval the tick still goes through the dispatcher, so the main window
            // is set up only once Dispatcher.Run starts.
            timer.Interval = TimeSpan.FromMilliseconds(showSplashScreen ? 3000 : 0);
            timer.Tick += (s, e) =>
            {
                if (showSplashScreen)
                {
                    loadingWindow.Close();
                }

                // The DataContext is set even when the window stays hidden, so quiet and silent
                // runs still bind the view model.
                main.DataContext = this._viewModel;

                if (this.Command.Display == Display.Full || this.Command.Display == Display.Passive)
                {
                    //if full of passive, show window
                    main.Show();
                }

                // Runs for every display mode, including ones where the window is never shown.
                _viewModel.SetWindowHandle(main);

                //stop the timer
                timer.Stop();
            };

            timer.Start();

            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                var ex = e.ExceptionObject as Exception;

                SentryPerformance.AddBreadcrumbBeforeExceptionCapture(ex, isBackgroundOperation: false);
                SentryService.Instance?.CaptureException(ex);

                SetupTelemetry.ReportSetupUnhandledException(ex, formattedVersion);
                SetupAmplitude.ReportSetupUnhandledException(ex);
                ShowUnhandledException(ex, "AppDomain.CurrentDomain.UnhandledException");
            };

            Dispatcher.UnhandledException += (s, e) =>
            {
                // Marking it handled keeps the dispatcher running, so the error page can be shown
                // instead of the process ending.
                e.Handled = true;

                SentryPerformance.AddBreadcrumbBeforeExceptionCapture(e.Exception, isBackgroundOperation: false);
                SentryService.Instance?.CaptureException(e.Exception);

                SetupTelemetry.ReportSetupUnhandledException(e.Exception, formattedVersion);
                SetupAmplitude.ReportSetupUnhandledException(e.Exception);
                ShowUnhandledException(e.Exception, "Dispatcher.UnhandledException");
            };

            // Sentry verification test Phase 2 — fires at Engine.Detect() time.
            SentryExceptionTests.RunPhase2();

            // Prerequisites check
            SentryPerformance.RunInSpan("setup.detect", "Engine.Detect", () => Engine.Detect());
            // Blocks until the dispatcher shuts down; everything after it is teardown.
            Dispatcher.Run();

            SentryService.Instance?.Shutdown();

            // The view model's FinalResult becomes the bundle's exit code.
            this.Engine.Quit(this._viewModel.FinalResult);
        }

        /// <summary>
        /// Sets PII-safe Sentry tags for environment and operation context
        /// </summary>
        private void SetSentryTags()
        {
            // No tags are set when Sentry has no instance.
            if (SentryService.Instance != null)
            {
                var sentryService = SentryService.Instance;

                // Set user/tracking ID for user identification
                string userId = UserIdHelper.UserId;
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    // The tag is left out rather than sent empty when no tracking ID was found.
                    sentryService.SetTag("tracking_id", userId);
                }

                // Use existing SystemInfoHelper methods for environment context
                sentryService.SetTag("session_id", SystemInfoHelper.GetSessionId());
                sentryService.SetTag("windows_version_detailed", SystemInfoHelper.GetWindowsVersion());
                sentryService.SetTag("vc_runtime_version", SystemInfoHelper.GetVCRuntimeVersion());
                sentryService.SetTag("webview_installed", SystemInfoHelper.GetWebViewInstalled());
                sentryService.SetTag("office_version", SystemInfoHelper.GetOfficeVersion());

                // Installation security context tags (cached value — no re-check overhead)
                sentryService.SetTag("uac_status", InstallationSecurityContext.UACStatus);
                sentryService.SetTag("process_admin_privileges", InstallationSecurityContext.ProcessHasAdminPrivilegesStatus);

                // Set operation context
                sentryService.SetTag("launch_action", _viewModel?.LaunchAction.ToString() ?? Command.Action.ToString());
                sentryService.SetTag("resume_type", Command.Resume.ToString());
                sentryService.SetTag("display_type", Command.Display.ToString());
            }
        }

        private void RegisterContainer()
        {
            var builder = new ContainerBuilder();

            builder.RegisterType<ApplicationViewModel>()
                .AsSelf();

            builder.RegisterInstance(FeatureFlags.FeatureFlags.Instance)
                .As<FeatureFlagsService>()
                .SingleInstance();

            _currentContainer = builder.Build();
        }

        private void ShowUnhandledException(Exception e, string source)
        {
            // Follow the WiX suggestion: https://wixtoolset.org/news/burn-unhandled-exceptions/
            this._viewModel.LogMessage($"Bootstrapper exception ({source}): {e}", LogLevel.Error);
            // The exception's HResult is stored as the view model's status before the error page
            // is shown.
            this._viewModel.Status = e.HResult;
            this._viewModel.GotoPage(WizardType.Error);
        }

        private void TestFeatureFlags()
        {
            try
            {
                // Test the UI.Test flag
                if (FeatureFlags.FeatureFlags.Instance.IsFlagEnabled(KnownFeatureFlags.UiTest))
                {
                    Engine.Log(LogLevel.Standard, $"Feature Flags UI Test: Flag '{KnownFeatureFlags.UiTest}' is ENABLED - UI feature flags are working correctly!");
                }
                else
                {
                    Engine.Log(LogLevel.Standard, $"Feature Flags UI Test: Flag '{KnownFeatureFlags.UiTest}' is DISABLED - This is expected when flag file doesn't exist.");
                }
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, $"Feature Flags UI Test ERROR: {ex.Message}");
            }
        }

        /// <summary>
        /// Creates and configures Amplitude telemetry options for the UI bootstrapper
        /// </summary>
        /// <returns>Configured Amplitude analytics options</returns>
        private Amplitude.SDK.AmplitudeConfig GetAmplitudeConfig()
        {
            // Create Amplitude analytics options
            // Using WixLoggerAdapter to route Amplitude logs to WiX bootstrapper's Engine.Log
            var amplitudeOptions = new Amplitude.SDK.AmplitudeConfig()
            {
                EnableDiskPersistence = true,
                Logger = new WixLoggerAdapter(this.Engine)
            };

            return amplitudeOptions;
        }
    }
}
