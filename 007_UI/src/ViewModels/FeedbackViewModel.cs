namespace UI.ViewModels
{
    using System;
    using CommunityToolkit.Mvvm.Messaging;
    using Feedback;
    using Feedback.Appzi.Enums;
    using Feedback.Appzi.Messages;
    using Shared.Sentry;
    using UI.Helper;
    using UI.Telemetry;
    using WixToolset.BootstrapperApplicationApi;

    /// <summary>ViewModel for the Send Feedback page that hosts the Appzi survey WebView.</summary>
    public class FeedbackViewModel : PageViewModel, IDisposable
    {
        /// <summary>
        /// The default WeakReferenceMessenger keeps recipients by weak reference, so registrations
        /// alone do not keep this object alive.
        /// </summary>
        private readonly IMessenger _messenger;
        private MainVm? _mainVm;
        private FeedbackScenario _feedbackScenario;

        /// <summary>Gets the PageType.</summary>
        public override WizardType PageType => WizardType.Feedback;

        /// <summary>Gets the window title.</summary>
        public string Title => "Send Feedback";

        /// <summary>Gets the Appzi ViewModel for the survey WebView, or null if not yet initialized.</summary>
        public Feedback.Appzi.Vm.AppziVm? AppziVm => this._mainVm?.AppziVm;

        /// <summary>Initializes a new instance of the FeedbackViewModel.</summary>
        /// <param name="parentViewModel">ApplicationViewModel</param>
        public FeedbackViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            this.IsNextButtonVisible = false;
            this.IsCancelButtonVisible = false;
            // Full-screen page with rows sized to content, so the survey gets the rest of the
            // window.
            this.IsFullScreenPage = true;
            this.NavStepsRowHeight = System.Windows.GridLength.Auto;
            this.ButtonRowHeight = System.Windows.GridLength.Auto;
            this.WindowTitle = "Send Feedback";

            this._messenger = WeakReferenceMessenger.Default;
        }

        /// <summary>Message handler for Appzi survey events (loaded, submitted).</summary>
        private void OnSurveyEvent(object recipient, SurveyEventMessage message)
        {
            // Submit reports the sent survey and ends the flow.
            if (message.MessageType == AppziBridgeMessageType.Submitted)
            {
                SetupTelemetry.ReportFeedbackSurveySubmitted(this._feedbackScenario, this.Parent.DisplayVersion);
                this.ProceedWithCancellation();
            }
        }

        /// <summary>Message handler for close window requests from the Appzi survey.</summary>
        private void OnCloseWindow(object recipient, CloseWindowMessage message)
        {
            SetupTelemetry.ReportFeedbackSurveyDismissed(this._feedbackScenario, this.Parent.DisplayVersion);
            this.ProceedWithCancellation();
        }

        /// <summary>
        /// Releases the WebView first, then clears the cancel request. While Burn is applying, it
        /// only sets CancelConfirmed and leaves the shutdown to the apply flow. Otherwise it exits
        /// with code 1602.
        /// </summary>
        private void ProceedWithCancellation()
        {
            this.Dispose();
            this.Parent.CancelButtonPressed = false;

            if (this.Parent.BurnInstallationState == InstallationState.Applying)
            {
                this.Parent.CancelConfirmed = true;
                return;
            }

            this.Parent.ShutDownWithCode(1602);
        }

        /// <summary>Message handler for WebView2 load status changes — redirects to offline page on failure.</summary>
        private void OnAppziLoadStatusChanged(object recipient, AppziWebViewLoadStatusMessage message)
        {
            // The null check ignores late messages once the view model has been disposed.
            if (message.SurveyLoadStatus == SurveyLoadStatus.Failed && this._mainVm != null)
            {
                this.Dispose();
                this.Parent.GotoPage(WizardType.NoInternetConnectionForMelratecSurvey);
            }
        }

        /// <summary>Initializes the Appzi survey WebView and messenger registrations for the given scenario. Called each time the page is navigated to.</summary>
        /// <param name="scenario">The scenario for feedback</param>
        public void Initialize(FeedbackScenario scenario = FeedbackScenario.UserCancellation)
        {
            // Runs only once while a survey is alive; a later call with another scenario is
            // ignored until Dispose resets _mainVm.
            if (this._mainVm != null)
            {
                return;
            }

            this._feedbackScenario = scenario;
            SentryPerformance.RecordMemorySample("feedback_before_webview");

            var systemInfoProperties = SetupTelemetry.GetSystemInfoProperties();
            var securityProperties = SetupTelemetry.GetSecurityContextProperties();
            var appziData = new Feedback.Appzi.Data.AppziData()
                .Set<string>("source", "BrabetroSetup")
                .Set<string>("action", this.Parent.LaunchAction.ToString())
                .Set<string>("page", "Feedback")
                .Set<string>("scenario", scenario.ToString())
                .Set<string>("Version", this.Parent.DisplayVersion)
                .Set<string>("InstallationId", SystemInfoHelper.GetInstallationId())
                .Set<string>("SessionId", SystemInfoHelper.GetSessionId());

            // Values set here under the same key as the base entries are applied after them.
            foreach (var prop in systemInfoProperties)
            {
                appziData.Set<string>(prop.Key, prop.Value);
            }

            foreach (var prop in securityProperties)
            {
                appziData.Set<string>(prop.Key, prop.Value);
            }

            this._mainVm = new MainVm(this._messenger, appziData);
            // Raised so the view binds to the new survey WebView.
            this.OnPropertyChanged(nameof(this.AppziVm));
            SentryPerformance.RecordMemorySample("feedback_after_webview");

            // Handlers are registered after the WebView is created; Dispose removes all of them.
            this._messenger.Register<SurveyEventMessage>(this, this.OnSurveyEvent);
            this._messenger.Register<CloseWindowMessage>(this, this.OnCloseWindow);
            this._messenger.Register<AppziWebViewLoadStatusMessage>(this, this.OnAppziLoadStatusChanged);
        }

        /// <summary>Reports that the survey was dismissed via the window close (X) button.</summary>
        public void ReportSurveyDismissedFromWindowClose()
        {
            SetupTelemetry.ReportFeedbackSurveyDismissed(this._feedbackScenario, this.Parent.DisplayVersion);
        }

        /// <summary>Disposes the WebView2 control and unregisters all messenger handlers.</summary>
        public void Dispose()
        {
            // Unregisters before disposing so no handler runs on a WebView that is being released.
            // Can be called more than once.
            this._messenger.UnregisterAll(this);
            this._mainVm?.Dispose();
            this._mainVm = null;

            SentryPerformance.RecordMemorySample("feedback_after_dispose");
        }
    }
}
