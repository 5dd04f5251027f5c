using System;
using System.Globalization;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// The lag of a dependency: an amount in a unit. Its text is the signed amount and the unit's short name,
    /// as predecessor text writes it ("+2d", "-1.5h", "+50%").
    /// </summary>
    [Serializable]
    public class DependencyLagDefinition : IEquatable<DependencyLagDefinition>
    {
        public double Value { get; set; }

        public DependencyLagUnit Unit { get; set; }

        public bool Equals(DependencyLagDefinition other)
        {
            return !ReferenceEquals(other, null) && Value.Equals(other.Value) && Unit == other.Unit;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DependencyLagDefinition);
        }

        public override int GetHashCode()
        {
            return (Value.GetHashCode() * 397) ^ (int)Unit;
        }

        public override string ToString()
        {
            return (Value >= 0 ? "+" : "-") + Math.Abs(Value).ToString(CultureInfo.InvariantCulture) + Unit.GetAsString();
        }

        public static bool operator ==(DependencyLagDefinition left, DependencyLagDefinition right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(DependencyLagDefinition left, DependencyLagDefinition right)
        {
            return !(left == right);
        }
    }
}
