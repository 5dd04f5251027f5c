/*
 * Returns auto-accept settings as a typed AutoAcceptChangesDto.
 */
namespace Foundation.Contracts.AutoAcceptChanges
{
    public interface IAutoAcceptChangesSettings
    {
        AutoAcceptChangesDto Get();
    }
}
