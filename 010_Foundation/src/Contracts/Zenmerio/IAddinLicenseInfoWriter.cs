/*
 * Writes add-in license information through a parameterless Write.
 */
namespace Foundation.Contracts.Zenmerio
{
    public interface IAddinLicenseInfoWriter
    {
        void Write();
    }
}
