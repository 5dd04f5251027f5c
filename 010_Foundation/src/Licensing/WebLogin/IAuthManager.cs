/*
 * Holds the web-login state flags and the active UserLicense, and starts interactive, silent and
 * offline logins, account creation, logout and account switching.
 */
using Foundation.Licensing.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Foundation.Licensing.WebLogin
{
    public interface IAuthManager
    {
        bool IsAuthenticated { get; }
        bool WasLicenseRetrievalUnsuccessful { get; }
        /// <summary>
        /// Unlike the other flags, IsSilentLoginRunning can be set by callers.
        /// </summary>
        bool IsSilentLoginRunning { get; set; }

        /// <summary>
        /// A bare Login() call passes withAcquireSilentLogin as true.
        /// </summary>
        void Login(bool withAcquireSilentLogin = true);
        void Logout();
        void CreateAccount();
        void UpdateUserLicense();
        UserLicense ActiveUserLicense { get; }
        Task AcquireSilentLoginAsync();
        Task<bool> AcquireOfflineLoginAsync(string queryAblasAdress);
        IEnumerable<IAblAccountDev> GetAvailableAccounts();
        bool TryLoginWithAccount(IAblAccountDev selectedAccount);
        void PreWarmAuthentication();
        bool CancelCurrentFlow();
    }
}
