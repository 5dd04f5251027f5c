/*
 * Keeps an ordered list of dependency definitions and exposes it read-only, so callers change it
 * only through the add, remove and clear methods.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class DependenciesDefinition
    {
        /// <summary>
        /// Left out of data-contract serialization, so only the backing field below carries the
        /// data.
        /// </summary>
        [IgnoreDataMember]
        public IReadOnlyList<DependencyDefinition> Dependencies => _dependencies.AsReadOnly();

        /// <summary>
        /// JsonProperty makes Json.NET write and read this private field even though it is not
        /// public.
        /// </summary>
        [JsonProperty]
        // ReSharper disable once FieldCanBeMadeReadOnly.Local
        private List<DependencyDefinition> _dependencies = new List<DependencyDefinition>();

        public void AddDependency(DependencyDefinition dependency)
        {
            _dependencies.Add(dependency);
        }
        public void RemoveDependency(DependencyDefinition dependency)
        {
            // DependencyDefinition does not override Equals, so this matches by reference and
            // removes only the first occurrence; an absent item is ignored.
            _dependencies.Remove(dependency);
        }

        public void ClearDependencies()
        {
            _dependencies.Clear();
        }
    }
}
