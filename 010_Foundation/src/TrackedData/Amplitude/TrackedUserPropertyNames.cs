/*
 * Defines user property keys in lower snake_case for identity, license, account and environment
 * details.
 */
namespace Foundation.TrackedData.Amplitude
{
    public static class TrackedUserPropertyNames
    {
        public const string UserId = "user_id";
        public const string DeviceId = "device_id";
        public const string Email = "email";

        // license
        public const string LicenseType = "license_type";
        public const string LicenseStatus = "license_status";

        // account
        public const string Role = "role";
        public const string SignupDate = "signup_date";
        public const string FirstValueDate = "first_value_date";

        // environment
        public const string BuildVersion = "build_version";
        /// <summary>
        /// "office_version" is the same text as TrackedEventPropertyNames.OfficeVersion.
        /// "tracking_id" below differs from TrackedInfoLabels.TrackingId, which is "TrackingId".
        /// </summary>
        public const string OfficeVersion = "office_version";
        public const string Country = "country";
        public const string City = "city";
        public const string TrackingId = "tracking_id";
    }
}
