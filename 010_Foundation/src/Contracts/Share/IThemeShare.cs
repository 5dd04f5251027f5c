/*
 * Shares a file, given by its full path, via email.
 */
namespace Foundation.Contracts.Share;

public interface IThemeShare
{
    void ShareViaEmail(string fileFullPath);
}
