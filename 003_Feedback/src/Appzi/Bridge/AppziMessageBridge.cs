using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Messaging;
using Feedback.Appzi.Data;
using Feedback.Appzi.Enums;
using Feedback.Appzi.Messages;
using Feedback.Util;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Feedback.Appzi.Bridge
{
    /// <summary>
    /// Relays messages between the survey page and the app: inbound web messages become
    /// SurveyEventMessage sends on the messenger, outbound ones are posted as JSON.
    /// </summary>
    public class AppziMessageBridge : IDisposable
    {
        private readonly IMessenger _messenger;
        private CoreWebView2 _coreWebView2;

        public AppziMessageBridge(IMessenger messenger)
        {
            _messenger = messenger;
        }
        public void SendMessage(string messageType, JToken data)
        {
            // Every outbound message carries "type" and "iid" = "cs"; keys in data with the same
            // names overwrite them during the merge.
            JObject message = new JObject
            {
                ["type"] = messageType,
                ["iid"] = "cs"
            };
            // Only object data is merged into the envelope; arrays, primitives and null are
            // dropped without error.
            if (data is JObject dataObject)
            {
                message.Merge(dataObject);
            }

            // Before AttachWebView, or if no view was attached, the message is silently discarded.
            _coreWebView2?.PostWebMessageAsJson(message.ToString());
        }
        
        /// <summary>
        /// Prefills one survey block, e.g. ("q1", "yes") posts
        /// {"type":"ext-b-set","iid":"cs","blocks":[{"blockId":"q1","value":"yes"}]}.
        /// </summary>
        public void SendSurveyField(string fieldName, string value)
        {
            SendMessage("ext-b-set", new JObject 
            {
                ["blocks"] = new JArray 
                {
                    new JObject 
                    {
                        ["blockId"] = fieldName,
                        ["value"] = value
                    }                    
                }                    
            });
        }
        
        /// <summary>
        /// A bridge serves only one view; a second attach throws instead of leaving two event
        /// subscriptions.
        /// </summary>
        internal void AttachWebView(CoreWebView2 coreWebView2)
        {
            if (_coreWebView2 != null)
            {
                throw new InvalidOperationException("Webview already attached");
            }

            _coreWebView2 = coreWebView2;
            _coreWebView2.WebMessageReceived += CoreWebView2_OnWebMessageReceived;
        }
        
        
        /// <summary>
        /// Any parse failure or missing required property is caught below, so a bad message from
        /// the page is only written to debug output and never reaches the messenger.
        /// </summary>
        private void CoreWebView2_OnWebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
          try
          {
              string message = e.WebMessageAsJson;
              if (string.IsNullOrEmpty(message))
              {
                  return;
              }
              
              // Parse throws unless the JSON is an object, so a string or array message ends in
              // the catch.
              JObject messageObject = JObject.Parse(message);
              string messageType = messageObject["type"]?.ToString();
              switch (messageType)
              {
                  case Common.Constants.MessageTypeReady:
                  { 
                    // Both dimensions are required; a missing one or a value not convertible to
                    // int throws and no Ready event is sent.
                    var ready = new SurveyEventMessage(AppziBridgeMessageType.Ready)
                    {
                        Payload = new SurveyReadyEventPayload()
                        {
                            DesiredWidth = (int) (messageObject.GetValue(Common.Constants.MessagePropertyNameDesiredWidth) ?? throw new InvalidOperationException("Invalid operation for desiredWidth")),
                            DesiredHeight = (int) (messageObject.GetValue(Common.Constants.MessagePropertyNameDesiredHeight) ??
                                                   throw new InvalidOperationException("Invalid operation for desiredHeight"))
                        }
                    };
                    _messenger.Send(ready);
                  }
                      break;
                  case Common.Constants.MessageTypeSubmitIntent:
                  {
                      // Requires configId and a payload array; a non-array payload fails the cast
                      // and the event is not sent.
                      var submitted = new SurveyEventMessage(AppziBridgeMessageType.Submitted)
                      {
                          Payload = new SurveySubmitEventPayload()
                          {
                              SurveyId = (string) (messageObject.GetValue(Common.Constants.MessagePropertyNameConfigId)  ?? throw new InvalidOperationException("Invalid operation for w-submit-intent configId")),
                              Feedback = (JArray) (messageObject.GetValue(Common.Constants.MessagePropertyNamePayload) ?? throw new InvalidOperationException("Invalid operation for payload"))
                          }
                      };
                      _messenger.Send(submitted);
                  }
                      break;
                  // Dismiss carries no payload.
                  case Common.Constants.MessageTypeDismiss:
                      _messenger.Send(new SurveyEventMessage(AppziBridgeMessageType.Dismissed));
                      break;
                  case Common.Constants.MessageTypeSize:
                  {
                      // The payload here is a bare int height, not a payload object.
                      var resize = new SurveyEventMessage(AppziBridgeMessageType.DesiredHeightChanged)
                      {
                          Payload = (int) (messageObject.GetValue(Common.Constants.MessagePropertyNameHeight) ?? throw new InvalidOperationException("Invalid operation for height"))
                      };
                      _messenger.Send(resize);
                  }
                      break;
                  case Common.Constants.MessageTypeError:
                  {
                      // The reason is required; without it the load error is swallowed and never
                      // reported.
                      string reason = (string) (messageObject.GetValue(Common.Constants.MessagePropertyNameReason) ?? throw new InvalidOperationException("Invalid operation for reason"));
                      var loadError = new SurveyEventMessage(AppziBridgeMessageType.SurveyLoadError)
                      {
                          Payload = reason
                      };
                      _messenger.Send(loadError);
                  }
                      break;
                  default:
                      // Message not supported, ignore.
                      break;
              }
          }
          catch (Exception exception)
          {
              Debug.Write(exception);
          }
        }
        
        /// <summary>
        /// Only unsubscribes; the view itself is not disposed and the reference is kept, so later
        /// SendMessage calls still post to it.
        /// </summary>
        public void Dispose()
        {
            if (_coreWebView2 == null)
            {
                return;
            }
             
            _coreWebView2.WebMessageReceived -= CoreWebView2_OnWebMessageReceived;
        }
    }
}
