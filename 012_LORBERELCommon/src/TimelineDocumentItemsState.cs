/*
 * A snapshot of four content flags read from a timeline document.
 */
namespace LORBEREL.Common
{
    public class TimelineDocumentItemsState
    {
        public bool HasActivities { get; private set; }

        public bool HasSwimlanes { get; private set; }

        public bool UseMultipleTiers { get; private set; }

        public bool HasDependencies { get; private set; }

        /// <summary>
        /// Reads nothing from this instance. It copies the document's four flags into a new object,
        /// which only code inside this class can set through the private setters.
        /// </summary>
        public TimelineDocumentItemsState GetState(Dom.TimelineDocument document)
        {
            return new TimelineDocumentItemsState
            {
                HasActivities = document.HasActivities,
                HasSwimlanes = document.HasSwimlanes,
                UseMultipleTiers = document.UseMultipleTiers,
                HasDependencies = document.HasDependencies
            };
        }
    }
}
