/*
 * Carries an account's email and object id, both of them settable.
 */
namespace Foundation.Licensing.WebLogin;

public interface IAblAccountDev
{
    string Email { get; set; }
    string ObjectId { get; set; }
}
