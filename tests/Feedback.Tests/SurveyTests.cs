using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CommunityToolkit.Mvvm.Messaging;
using Feedback;
using Feedback.Appzi.Bridge;
using Feedback.Appzi.Data;
using Feedback.Appzi.Enums;
using Feedback.Appzi.Messages;
using Newtonsoft.Json.Linq;
using Stubs.Servers.Survey;
using Xunit;

namespace Feedback.Tests
{
    [Collection("survey")]
    public class SurveyTests
    {
        [Fact]
        public void A_submitted_survey_is_posted_with_the_setup_context_to_the_survey_service()
        {
            using (var service = new SurveyServer())
            {
                service.Start();
                Environment.SetEnvironmentVariable("APPZI_API_URL", service.Url);
                var messenger = new StrongReferenceMessenger();
                var context = new AppziData().Set("scenario", "UserCancellation").Set("Version", "3.05.07");
                // MainVm is not disposed here: its survey view model holds the WebView2 control
                // (WPF), which Mono cannot load.
                new MainVm(messenger, context);
                {
                    var answers = new JArray(new JObject { ["blockId"] = "q1", ["value"] = "too slow" });

                    messenger.Send(new SurveyEventMessage(AppziBridgeMessageType.Submitted)
                    {
                        Payload = new SurveySubmitEventPayload { SurveyId = "s-42", Feedback = answers },
                    });

                    var watch = Stopwatch.StartNew();
                    while (service.Submissions.Count == 0 && watch.ElapsedMilliseconds < 5000) Thread.Sleep(20);
                }

                var submission = Assert.Single(service.Submissions);
                Assert.Equal("s-42", submission.SurveyId);
                Assert.Equal("Appzi BrabetroSetup", submission.UserAgent);
                var body = JObject.Parse(submission.Body);
                Assert.Equal("BrabetroSetup", (string)body["config"]["surveyType"]);
                Assert.Equal(new[] { "q1", "scenario", "Version" }, body["feedback"].Select(b => (string)b["blockId"]));
                Assert.Equal("3.05.07", (string)body["feedback"][2]["value"]);
            }
        }

        [Fact]
        public void Survey_events_become_window_messages_and_a_dismiss_closes_the_window()
        {
            var messenger = new StrongReferenceMessenger();
            var received = new List<object>();
            messenger.Register<WindowSizeChangedMessage>(received, (r, m) => received.Add(m));
            messenger.Register<CloseWindowMessage>(received, (r, m) => received.Add(m));
            new MainVm(messenger);
            {
                messenger.Send(new SurveyEventMessage(AppziBridgeMessageType.Ready) { Payload = new SurveyReadyEventPayload { DesiredWidth = 500, DesiredHeight = 420 } });
                messenger.Send(new SurveyEventMessage(AppziBridgeMessageType.DesiredHeightChanged) { Payload = 380 });
                messenger.Send(new SurveyEventMessage(AppziBridgeMessageType.Dismissed));
            }

            Assert.Collection(received,
                m => { Assert.Equal(420, ((WindowSizeChangedMessage)m).Height); Assert.Equal(500, ((WindowSizeChangedMessage)m).Width); },
                m => { Assert.Equal(380, ((WindowSizeChangedMessage)m).Height); Assert.Null(((WindowSizeChangedMessage)m).Width); },
                m => Assert.IsType<CloseWindowMessage>(m));
        }

        [Fact]
        public void A_survey_load_error_marks_the_survey_failed_for_the_offline_page()
        {
            var messenger = new StrongReferenceMessenger();
            var statuses = new List<SurveyLoadStatus>();
            messenger.Register<AppziWebViewLoadStatusMessage>(statuses, (r, m) => statuses.Add(m.SurveyLoadStatus));
            var survey = new MainVm(messenger);
            {
                messenger.Send(new SurveyEventMessage(AppziBridgeMessageType.SurveyLoadError) { Payload = "blocked" });

                Assert.Equal(SurveyLoadStatus.Failed, survey.AppziVm.SurveyStatus);
            }
            Assert.Equal(SurveyLoadStatus.Failed, Assert.Single(statuses));
        }

        [Fact]
        public void Context_values_become_response_blocks_by_their_type()
        {
            var data = new AppziData()
                .Set("when", new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc))
                .Set("count", 3)
                .Set("big", 3L)
                .Set("ok", true)
                .Set<string>("none", null)
                .Set("count", 4);

            var blocks = data.AsSurveyResponseBlocks;

            Assert.Equal(new[] { "when", "count", "big", "ok" }, blocks.Select(b => (string)b["blockId"]));
            Assert.Equal("2026-01-02T03:04:05Z", (string)blocks[0]["value"]);
            Assert.Equal(JTokenType.Integer, blocks[1]["value"].Type);
            Assert.Equal(4, (int)blocks[1]["value"]);
            Assert.Equal(JTokenType.String, blocks[2]["value"].Type);
            Assert.Equal(JTokenType.Boolean, blocks[3]["value"].Type);
            Assert.All(blocks, b => Assert.Equal("js", (string)b["_t"]));
        }
    }
}
