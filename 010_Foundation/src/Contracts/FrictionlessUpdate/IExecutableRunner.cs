/*
 * Contract for launching an executable file given its path.
 */
namespace Foundation.Contracts.FrictionlessUpdate
{
    public interface IExecutableRunner
    {
        void RunExecutable(string exePath);
    }
}
