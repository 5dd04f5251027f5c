using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LORBEREL.Drivers.PptComApi.PerformancePatches
{
    /// <summary>
    /// Compares objects by reference (net48 has no ReferenceEqualityComparer).
    /// </summary>
    public sealed class ReferenceEqualityComparer<T> : IEqualityComparer<T> where T : class
    {
        public static ReferenceEqualityComparer<T> Default { get; } = new ReferenceEqualityComparer<T>();

        private ReferenceEqualityComparer()
        {
        }

        public bool Equals(T x, T y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
