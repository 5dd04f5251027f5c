/*
 * Contract that gathers extra survey data and reports license kind and email.
 */
namespace Foundation.Contracts.AppziSurvey
{
    public interface IAppziDataProvider
    {
        public AppziAdditionalDataDto GetAppziAdditionalData();
        public bool IsAblLicense();
        public string GetAblEmail();
    }
}
