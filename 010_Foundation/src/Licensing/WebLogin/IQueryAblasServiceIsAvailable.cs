/*
 * Gives the query address and checks the authentication server, optionally showing a no-internet
 * window; it also holds a settable IsAvailable flag.
 */
namespace Foundation.Licensing.WebLogin
{
    public interface IQueryAblasServiceIsAvailable
    {
        string GetQueryAblasAddress();
        void CheckAuthenticationServiceServerIsAvailable(bool shouldShowNoInternetWindow = true);
        bool IsAvailable { get; set; }
    }
}
