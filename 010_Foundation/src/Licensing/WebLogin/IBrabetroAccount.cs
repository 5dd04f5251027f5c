/*
 * Exposes an account's name and Idp as read-only strings.
 */
namespace Foundation.Licensing.WebLogin
{
    public interface IBrabetroAccount
    {
        public string Name { get; }
        public string Idp { get; }
    }
}
