using Newtonsoft.Json.Linq;

namespace Feedback.Appzi.Bridge
{
    /// <summary>
    /// Sizes sent by the page with w-ready.
    /// </summary>
    public class SurveyReadyEventPayload
    {
        public int DesiredWidth { get; set; }
        public int DesiredHeight { get; set; }
    }
    
    /// <summary>
    /// SurveyId comes from configId; Feedback is the page's payload array passed on as is.
    /// </summary>
    public class SurveySubmitEventPayload
    {
        public string SurveyId { get; set; }
        public JArray Feedback { get; set; }
    }
}
