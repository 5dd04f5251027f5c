/*
 * Runs the feedback window's logic: it creates a per-session temp folder, builds the survey view
 * model for the product feedback survey, and listens on the shared messenger for events raised by
 * the embedded survey page. Each event is turned into a window-level action. A size hint becomes a
 * WindowSizeChangedMessage, a dismissal becomes a CloseWindowMessage, and a submission is posted
 * to the collection endpoint with the extra context values added. The messenger is shared with
 * AppziVm and with the controller it creates, so all of them receive the same SurveyEventMessage
 * traffic. Close or Dispose must be called to unregister the handlers and release the survey view
 * model.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Feedback.Appzi.Common;
using Feedback.Appzi.Data;
using Feedback.Appzi.Messages;
using Feedback.Appzi.Services;
using Feedback.Appzi.Vm;
using Feedback.Util;
using System;

namespace Feedback
{
    /// <summary>
    /// Main ViewModel for the Feedback window.
    /// </summary>
    public class MainVm : ObservableObject, IDisposable
    {
        private AppziVm _appziVm;

        private readonly IMessenger _messenger;
        private readonly ITempFilesService _tempFilesService;
        /// <summary>
        /// Extra context values added to every submission; after construction this is never null,
        /// and it is an empty AppziData when the caller passed none.
        /// </summary>
        private readonly IAppziData _additionalFeedbackData;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainVm"/> class.
        /// </summary>
        /// <param name="messenger">The messenger for inter-component communication.</param>
        /// <param name="additionalFeedbackData">Additional feedback data to be sent, which will be attached surveys by default if left empty.</param>
        public MainVm(IMessenger messenger, IAppziData? additionalFeedbackData = null)
        {
            // The folder must exist before AppziVm is built, because the controller it later
            // creates puts the browser's data folder under GetTempFolderPath.
            this._tempFilesService = new TempFilesService();
            this._tempFilesService.CreateTempFolder();

            this._messenger = messenger;
            this._additionalFeedbackData = additionalFeedbackData ?? new AppziData();

            AppziVm = new AppziVm(AppziIds.ProductFeedbackSurveyId,
                this._messenger,
                this._tempFilesService);

            // AppziVm registers its own SurveyEventMessage handler on the same messenger, and each
            // recipient has its own handler, so both objects receive every event.
            this._messenger.Register<SurveyEventMessage>(this, this.OnSurveyEventMessageHandler);
        }

        /// <summary>
        /// ViewModel for the main Appzi survey.
        /// </summary>
        public AppziVm AppziVm
        {
            get => this._appziVm;
            set => SetProperty(ref this._appziVm, value);
        }

        private void OnSurveyEventMessageHandler(object recipient, SurveyEventMessage message)
        {
            switch (message.MessageType)
            {
                case Appzi.Enums.AppziBridgeMessageType.DesiredHeightChanged:
                    // Only an int payload is forwarded, and the width is left null so that only
                    // the height changes.
                    if (message.Payload is int h)
                    {
                        this._messenger.Send(new WindowSizeChangedMessage(height: h));
                    }
                    break;
                case Appzi.Enums.AppziBridgeMessageType.Ready:
                    if (message.Payload is Appzi.Bridge.SurveyReadyEventPayload p)
                    {
                        this._messenger.Send(new WindowSizeChangedMessage(height: p.DesiredHeight,
                            width: p.DesiredWidth));
                    }
                    break;
                case Appzi.Enums.AppziBridgeMessageType.Submitted:
                    if (message.Payload is Appzi.Bridge.SurveySubmitEventPayload sp)
                    {
                        // A new service is created for each submission and posts to the default
                        // collection endpoint. The call is not awaited, so the handler returns at
                        // once and the continuation traces the error if the finished task failed.
                        var appziSubmitService = new AppziSubmitService();
                        appziSubmitService.SubmitFeedback(sp.SurveyId, sp.Feedback, this._additionalFeedbackData)
                            .ContinueWith(task =>
                            {
                                if (task.IsFaulted)
                                {
                                    System.Diagnostics.Trace.TraceError("Feedback submission failed: " + task.Exception?.GetBaseException());
                                }
                            });
                    }
                    break;
                case Appzi.Enums.AppziBridgeMessageType.Dismissed:
                    this._messenger.Send(new CloseWindowMessage());
                    break;
            }
        }

        /// <summary>
        /// Unregisters all messages to this object and disposes of resources.
        /// </summary>
        public void Close()
        {
            // Unregistering first stops any more survey events from reaching this object while the
            // survey view model is torn down.
            this._messenger.UnregisterAll(this);
            AppziVm?.Dispose();
        }

        /// <summary>
        /// Releases the resources used by the <see cref="MainVm"/> class.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }
    }
}
