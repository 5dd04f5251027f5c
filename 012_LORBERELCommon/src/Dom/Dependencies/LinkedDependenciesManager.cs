/*
 * Removes each dependency whose source or target item no longer exists in the document, and points
 * the remaining dependencies at the document's current items.
 */
using System.Linq;

namespace LORBEREL.Common.Dom.Dependencies
{
    public class LinkedDependenciesManager
    {
        public static void RemoveOrUpdateUnlinkedDependencies ( TimelineDocument document )
        {
            // ToList iterates over a copy, so removing dependencies inside the loop does not
            // disturb the enumeration.
            foreach ( var dependecy in document.Dependencies.Dependencies.ToList () )
            {
                var fromDependecy = document.GetDependencyItemById ( dependecy.From.Id );
                if ( fromDependecy == null )
                {
                    document.Dependencies.RemoveDependency ( dependecy );
                    continue;
                }

                var toDependency = document.GetDependencyItemById ( dependecy.To.Id );
                if ( toDependency == null )
                {
                    document.Dependencies.RemoveDependency ( dependecy );
                    continue;
                }

                // After this, From and To hold the instances the document returns for those ids
                // rather than the objects the dependency held before.
                dependecy.From = fromDependecy;
                dependecy.To = toDependency;
            }

        }
    }
}
