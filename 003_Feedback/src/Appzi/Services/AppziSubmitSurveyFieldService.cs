/*
 * Forwards AppziSubmitSurveyFieldMessage broadcasts from the messenger to the bridge, which writes
 * the named field into the embedded survey. It is owned by the survey controller and stops
 * forwarding once it is disposed.
 */
using CommunityToolkit.Mvvm.Messaging;
using Feedback.Appzi.Bridge;
using Feedback.Appzi.Messages;
using System;

namespace Feedback.Appzi.Services
{
    /// <summary>
    /// Service for submitting survey fields.
    /// </summary>
    public class AppziSubmitSurveyFieldService : IDisposable
    {
        private readonly IMessenger _messenger;
        private readonly AppziMessageBridge _messageBridge;

        public AppziSubmitSurveyFieldService(IMessenger messenger, AppziMessageBridge messageBridge)
        {
            this._messenger = messenger;
            this._messageBridge = messageBridge;

            this._messenger.Register<AppziSubmitSurveyFieldMessage>(this, this.OnAppziSubmitSurveyFieldMessageReceived);
        }

        private void OnAppziSubmitSurveyFieldMessageReceived(object recipient, AppziSubmitSurveyFieldMessage message)
        {
            // Name and value are passed on unchanged, so any sender on the shared messenger can
            // fill a survey field this way.
            this._messageBridge.SendSurveyField(message.FieldName, message.Value);
        }

        public void Dispose()
        {
            this._messenger.UnregisterAll(this);
        }
    }
}
