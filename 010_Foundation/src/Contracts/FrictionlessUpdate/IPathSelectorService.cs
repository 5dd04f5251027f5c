/*
 * Contract for picking a save path; PathSelectorService returns null on cancel.
 */
namespace Foundation.Contracts.FrictionlessUpdate
{
    public interface IPathSelectorService
    {
        string SelectFilePath();
    }
}
