/*
 * Sets up the embedded browser for one survey and owns everything tied to it. InitializeAsync
 * announces Loading and creates a browser environment whose user data lives in a fresh subfolder
 * of the session temp folder. It then waits for the browser core, attaches the message bridge, and
 * navigates to the survey page with the survey ID in the query string. The outcome of each
 * navigation is broadcast as Loaded or Failed. The bridge and the field service are created in the
 * constructor, so field messages are forwarded even before initialisation. Dispose tears both
 * down, then stops and disposes the browser, swallowing errors.
 */
using CommunityToolkit.Mvvm.Messaging;
using Feedback.Appzi.Bridge;
using Feedback.Appzi.Common;
using Feedback.Appzi.Enums;
using Feedback.Appzi.Messages;
using Feedback.Appzi.Services;
using Feedback.Util;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.Threading.Tasks;

namespace Feedback.Appzi.Controller
{
    /// <summary>
    /// Controller for managing the Appzi web view survey.
    /// </summary>
    public class AppziWebViewSurveyController : IDisposable
    {
        /// <summary>
        /// Set to null in Dispose so a later teardown skips the browser; InitializeAsync stops early
        /// if it finds it null after an await.
        /// </summary>
        private WebView2? _webView;
        private readonly IMessenger _messenger;
        private readonly ITempFilesService _tempFilesService;
        private readonly AppziMessageBridge _appziBridge;
        private CoreWebView2Environment? _webView2Environment;
        private AppziSubmitSurveyFieldService? _appziSubmitSurveyFieldService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppziWebViewSurveyController"/> class.
        /// </summary>
        /// <param name="webView">The WebView2 instance.</param>
        /// <param name="messenger">The messenger instance.</param>
        /// <param name="tempFilesService">The temporary files service instance.</param>
        public AppziWebViewSurveyController(WebView2 webView, IMessenger messenger, ITempFilesService tempFilesService)
        {
            this._webView = webView;
            this._messenger = messenger;
            this._tempFilesService = tempFilesService;
            this._appziBridge = new AppziMessageBridge(this._messenger);
            this._appziSubmitSurveyFieldService = new AppziSubmitSurveyFieldService(this._messenger, this._appziBridge);
        }

        /// <summary>
        /// Initializes the WebView2 control and loads the Appzi survey.
        /// </summary>
        /// <param name="surveyId">The ID of the survey to load.</param>
        public async Task InitializeAsync(Guid surveyId)
        {
            this._messenger.Send(new AppziWebViewLoadStatusMessage(SurveyLoadStatus.Loading));

            // Subscribed before EnsureCoreWebView2Async so the settings apply as soon as the core
            // exists; they turn off zoom and the default context menu.
            this._webView!.CoreWebView2InitializationCompleted += (sender, args) =>
            {
                if (this._webView == null)
                {
                    return;
                }
                this._webView.CoreWebView2.Settings.IsZoomControlEnabled = false;
                this._webView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            };
            // The flag makes the browser connect directly, ignoring any system proxy.
            var webViewEnvironmentOptions = new CoreWebView2EnvironmentOptions()
            {
                AdditionalBrowserArguments = $"--no-proxy-server",
            };
            // A null browser folder selects the installed runtime. Each initialisation gets a new
            // GUID-named user-data folder under the session temp folder.
            this._webView2Environment = await CoreWebView2Environment.CreateAsync(
                null,
                AppziUrls.GetWebViewTempFolder(this._tempFilesService.GetTempFolderPath()),
                webViewEnvironmentOptions);
            if (this._webView == null)
            {
                return;
            }
            await this._webView.EnsureCoreWebView2Async(this._webView2Environment);
            if (this._webView == null)
            {
                return;
            }

            // The bridge needs the live core, so it is attached only after EnsureCoreWebView2Async
            // has completed.
            this._appziBridge.AttachWebView(this._webView.CoreWebView2);

            // Fires for every navigation, so a later reload also broadcasts Loaded or Failed
            // again.
            this._webView.CoreWebView2.NavigationCompleted += (sender, args) =>
            {
                this._messenger.Send(new AppziWebViewLoadStatusMessage(args.IsSuccess
                    ? SurveyLoadStatus.Ready
                    : SurveyLoadStatus.Failed));
            };

            // Source is set after the handler is attached, so the outcome of the first navigation
            // is reported.
            this._webView.Source = new Uri($"{AppziUrls.EmbeddableNonBrowserSurveyUrl}?surveyId={surveyId}");
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            try
            {
                // The service is disposed before the bridge, so no field message is forwarded to a
                // bridge that is being torn down.
                this._appziSubmitSurveyFieldService?.Dispose();
                this._appziBridge?.Dispose();

                if (this._webView != null)
                {
                    // Stop halts any pending navigation before the control is disposed.
                    this._webView.CoreWebView2?.Stop();
                    this._webView.Dispose();
                    this._webView = null;
                }

                this._webView2Environment = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
