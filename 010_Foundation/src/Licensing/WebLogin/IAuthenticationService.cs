/*
 * Starts a silent login asynchronously and shows the create-login screen.
 */
using System.Threading.Tasks;

namespace Foundation.Licensing.WebLogin;

public interface IAuthenticationService
{
    Task TrySilentLoginAsync();
    void ShowCreateLoginScreen();
}
