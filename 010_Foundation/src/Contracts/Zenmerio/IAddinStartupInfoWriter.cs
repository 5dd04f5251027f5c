/*
 * Writes add-in startup information through a parameterless Write.
 */
namespace Foundation.Contracts.Zenmerio
{
    public interface IAddinStartupInfoWriter
    {
        void Write();
    }
}
