/*
 * Serializable description of one dependency between two timeline elements. It holds the
 * dependency's id, its two endpoints, its kind, the connection sides, the lag and the style.
 */
using System;
using LORBEREL.Common.Dom.Dependencies;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class DependencyDefinition
    {

        public Guid Id { get; set; }
        /// <summary>
        /// From and To are typed by interface, so any element implementing IDependencyElement can
        /// be an endpoint.
        /// </summary>
        public IDependencyElement From { get; set; }
        
        public DependencyKind Kind { get; set; }

        /// <summary>
        /// Kind when start drawing dependency, when Auto mode is not active
        /// </summary>
        public DependencyConnectionKind CnxStartKind { get; set; }

        /// <summary>
        /// Kind when end of dependency, when Auto mode is not active
        /// </summary>
        public DependencyConnectionKind CnxEndKind { get; set; }

        public DependencyLagDefinition Lag { get; set; }
        public IDependencyElement To { get; set; }
        
        public DependencyStyle Style { get; set; }

        /// <summary>
        /// Read alongside CnxStartKind and CnxEndKind, whose comments say those values apply only
        /// when this flag is false.
        /// </summary>
        public bool IsAutoMode { get; set; }
    }
}
