namespace Foundation.Licensing.Models
{
    /// <summary>The signed-in user's licence as the sign-in token's <c>lic</c> claim carries it.</summary>
    public class UserLicense
    {
        public UserLicenseEntry ActiveLicense { get; set; }
        public UserLicenseEntry LastKnowLicense { get; set; }
    }
}
