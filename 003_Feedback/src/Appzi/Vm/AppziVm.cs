/*
 * Tracks the survey pane's load state. The view calls WebView2LoadedCommand with the browser
 * control once the control is loaded. The handler first probes the survey service over HTTP. If
 * the probe succeeds, it either creates a controller that sets up the browser and navigates to the
 * survey, or it reloads the page if the browser is already set up. SurveyStatus moves from Loading
 * to Loaded or Failed; it is set directly here and also by AppziWebViewLoadStatusMessage
 * broadcasts from the controller, and a SurveyLoadError event from the page forces Failed. Dispose
 * unregisters from the messenger and disposes the controller.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Feedback.Appzi.Controller;
using Feedback.Appzi.Enums;
using Feedback.Appzi.Messages;
using Feedback.Util;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

namespace Feedback.Appzi.Vm
{
    /// <summary>
    /// ViewModel for managing the Appzi survey.
    /// </summary>
    public class AppziVm : ObservableObject, IDisposable
    {
        private readonly Guid _surveyId;
        private readonly IMessenger _messenger;
        private readonly ITempFilesService _tempFilesService;
        private SurveyLoadStatus _surveyStatus;
        /// <summary>
        /// Created only when the browser has no core yet, and kept so Dispose can release it; a
        /// reload reuses the existing controller.
        /// </summary>
        private AppziWebViewSurveyController? _controller;
        /// <summary>
        /// Starts true and is set to false only when the connectivity probe fails.
        /// </summary>
        private bool _showLoadingAppziInfo = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppziVm"/> class.
        /// </summary>
        /// <param name="surveyId">The ID of the survey.</param>
        /// <param name="messenger">The messenger for inter-component communication.</param>
        /// <param name="tempFilesService">The service for managing temporary files.</param>
        public AppziVm(Guid surveyId, IMessenger messenger, ITempFilesService tempFilesService)
        {
            this._surveyId = surveyId;
            this._messenger = messenger;
            this._tempFilesService = tempFilesService;

            this.SurveyStatus = SurveyLoadStatus.Loading;
            this.ShowLoadingAppziInfo = true;

            // The parameter is typed object so it can take whatever the control passes;
            // WebView2Loaded checks for a WebView2 itself.
            this.WebView2LoadedCommand = new RelayCommand<object>(this.WebView2Loaded);

            // This subscription also receives this object's own broadcasts, which set SurveyStatus
            // to the value it already has; SetProperty raises no change for an equal value.
            this._messenger.Register<AppziWebViewLoadStatusMessage>(this, this.OnWebViewLoadStatusChanged);
            this._messenger.Register<SurveyEventMessage>(this, this.OnSurveyErrorMessageHandler);
        }

        /// <summary>
        /// Gets or sets the status of the survey loading.
        /// </summary>
        public SurveyLoadStatus SurveyStatus
        {
            get => this._surveyStatus;
            set => SetProperty(ref this._surveyStatus, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the loading Appzi info.
        /// </summary>
        public bool ShowLoadingAppziInfo
        {
            get => this._showLoadingAppziInfo;
            set => SetProperty(ref this._showLoadingAppziInfo, value);
        }

        /// <summary>
        /// Gets or sets the command to be executed when the WebView2 is loaded.
        /// </summary>
        public IRelayCommand<object> WebView2LoadedCommand { get; set; }

        /// <summary>
        /// Runs as async void from the command, so callers cannot await it. It sets Loading first
        /// so that a repeated call starts from a clean state.
        /// </summary>
        private async void WebView2Loaded(object commandParameter)
        {
            this.SurveyStatus = SurveyLoadStatus.Loading;

            if (commandParameter is not WebView2 wv2)
            {
                this.SurveyStatus = SurveyLoadStatus.Failed;
                this._messenger.Send(new AppziWebViewLoadStatusMessage(SurveyLoadStatus.Failed));
                return;
            }

            // The probe runs before any browser setup, so an unreachable service fails within the
            // 10-second timeout instead of waiting on navigation.
            if (!await this.IsInternetAvailableAsync())
            {
                this.ShowLoadingAppziInfo = false;
                this.SurveyStatus = SurveyLoadStatus.Failed;
                this._messenger.Send(new AppziWebViewLoadStatusMessage(SurveyLoadStatus.Failed));
                return;
            }

            // On the first run the browser has no core, so a controller is built to create one.
            // Later runs reload the current page instead of creating a second controller.
            if (!wv2.IsInitialized || wv2.CoreWebView2 == null)
            {
                this._controller?.Dispose();
                this._controller = new AppziWebViewSurveyController(wv2,
                    this._messenger,
                    this._tempFilesService);

                await this._controller.InitializeAsync(this._surveyId);
            }
            else
            {
                wv2.CoreWebView2.Reload();
            }
        }

        /// <summary>
        /// Any exception, such as a DNS failure, a timeout or a TLS error, gives false, and so does
        /// a non-success status. A new HttpClient is created and disposed for each probe.
        /// </summary>
        private async Task<bool> IsInternetAvailableAsync()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    // ping the well known always available Appzi version endpoint
                    using (var response = await client.GetAsync(Common.AppziUrls.ApiEndpoint + "/api/version"))
                    {
                        return response.IsSuccessStatusCode;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        private void OnWebViewLoadStatusChanged(object recipient, AppziWebViewLoadStatusMessage message)
        {
            this.SurveyStatus = message.SurveyLoadStatus;
        }

        /// <summary>
        /// Receives every SurveyEventMessage but acts only on SurveyLoadError. The rebroadcast
        /// keeps other listeners' load state in step.
        /// </summary>
        private void OnSurveyErrorMessageHandler(object recipient, SurveyEventMessage message)
        {
            if (message.MessageType == Enums.AppziBridgeMessageType.SurveyLoadError)
            {
                this.SurveyStatus = SurveyLoadStatus.Failed;
                this._messenger.Send(new AppziWebViewLoadStatusMessage(SurveyLoadStatus.Failed));
            }
        }

        public void Dispose()
        {
            // Errors during teardown are swallowed, so disposing never throws from here.
            try
            {
                this._messenger.UnregisterAll(this);
                this._controller?.Dispose();
            }
            catch (Exception)
            {
            }
        }
    }
}
