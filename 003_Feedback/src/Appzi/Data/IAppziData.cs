using Newtonsoft.Json.Linq;

namespace Feedback.Appzi.Data
{
    /// <summary>
    /// Provides answers already shaped as survey response blocks.
    /// </summary>
    public interface IAppziData
    {
        /// <summary>
        /// Each block holds a blockId and a value, the same shape SendSurveyField posts.
        /// </summary>
        JArray AsSurveyResponseBlocks {
            get;
        }
    }
}
