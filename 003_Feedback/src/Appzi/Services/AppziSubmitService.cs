/*
 * Posts a completed survey to the collection endpoint. SubmitFeedback builds a JSON body from two
 * parts: a fixed config block holding zeroed ids, the app name and the current culture name, and
 * the survey's answer blocks with any extra context blocks appended. It sends the body as a POST
 * to the base URL followed by the survey ID. A non-success response makes the returned task fault
 * with an HttpRequestException.
 */
using Feedback.Appzi.Common;
using Feedback.Appzi.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Feedback.Appzi.Services
{
    internal class AppziSubmitService
    {
        /// <summary>
        /// The survey ID is added after a slash, so a base of …/collect with survey s1 gives
        /// …/collect/s1.
        /// </summary>
        private readonly string _baseUrl;

        public AppziSubmitService() : this(AppziUrls.SubmitFeedbackApiEndpoint)
        {
        }

        public AppziSubmitService(string baseUrl)
        {
            this._baseUrl = baseUrl;
        }

        public async Task SubmitFeedback(string surveyId, JArray feedback, IAppziData additionalData)
        {
            // 1. append the Survey ID to the base URL
            var url = this._baseUrl + "/" + surveyId;

            // Used both as surveyType in the body and in the User-Agent header.
            var appName = "BrabetroSetup";
            var o = new
            {
                ids = new
                {
                    resourceId = 0,
                    stepId = 0,
                    productId = 0,
                    organisationId = 0
                },
                surveyType = appName,
                locale = CultureInfo.CurrentCulture.Name
            };

            // 2. assemble the payload
            var payload = this.AppendAdditionalData(feedback, additionalData);
            // Serialises to an object with a config member and a feedback member, and the JSON
            // property names are exactly the anonymous-type member names.
            var o2 = new
            {
                config = o,
                feedback = payload,
            };

            // 3. serialize the body to JSON
            var jsonPayload = JsonConvert.SerializeObject(o2);

            // 4. create the request
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            var content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");
            request.Content = content;
            request.Headers.Add("User-Agent", $"Appzi {appName}");

            // 5. send the request
            using var client = new HttpClient();
            var response = await client.SendAsync(request);

            // 6. ensure the request was successful
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Merges the feedback and additional data into a single JArray.
        /// </summary>
        /// <param name="feedback">The original feedback data.</param>
        /// <param name="additionalData">The additional data to be appended.</param>
        /// <returns>A new JArray containing the merged feedback and additional data.</returns>
        private JArray AppendAdditionalData(JArray feedback, IAppziData additionalData)
        {
            // Read once, because the property builds a new array on every access.
            var allData = additionalData.AsSurveyResponseBlocks;

            if (allData.Count == 0)
            {
                // With no extra data the caller's array itself is returned, not a copy.
                return feedback;
            }

            // Copying into a new JArray leaves the caller's array unchanged; for example, 3 answer
            // blocks plus 2 context blocks give a 5-element result.
            var result = new JArray(feedback);

            foreach (var data in allData)
            {
                result.Add(data);
            }

            return result;
        }
    }
}
