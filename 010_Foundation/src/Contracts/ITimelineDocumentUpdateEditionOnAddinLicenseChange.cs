/*
 * Contract with one Update action tied to add-in license changes.
 */
namespace Foundation.Contracts
{
    public interface ITimelineDocumentUpdateEditionOnAddinLicenseChange
    {
        void Update();
    }
}
