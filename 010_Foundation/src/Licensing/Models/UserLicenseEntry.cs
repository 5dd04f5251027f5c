/*
 * License entry with value equality over all eight properties; ==, Equals and GetHashCode agree,
 * so entries match by content in collections and with operators.
 */
using System;

namespace Foundation.Licensing.Models
{
    public class UserLicenseEntry : IEquatable<UserLicenseEntry>
    {
        public string LicenseType { get; set; }
        public string SubscriptionId { get; set; }
        public string SubscriptionName { get; set; }
        public string SubscriptionOwner { get; set; }
        public bool IsDisabled { get; set; }
        public DateTimeOffset ValidFrom { get; set; }
        public DateTimeOffset ValidTo { get; set; }
        /// <summary>
        /// Settable only within its assembly, yet still part of equality and the hash.
        /// </summary>
        public string SubscriptionState { get; internal set; }

        public static bool operator ==(UserLicenseEntry left, UserLicenseEntry right)
        {
            // Two nulls are equal; a null left with a non-null right is unequal, and a non-null
            // left defers to Equals, which handles a null right.
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            return left.Equals(right);
        }

        public static bool operator !=(UserLicenseEntry left, UserLicenseEntry right)
        {
            return !(left == right);
        }

        public bool Equals(UserLicenseEntry other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Strings compare ordinally and case-sensitively; DateTimeOffset compares the instant,
            // so 10:00+00:00 and 12:00+02:00 are equal, and its hash also depends only on the
            // instant, which keeps Equals and GetHashCode consistent.
            return LicenseType == other.LicenseType &&
                   SubscriptionId == other.SubscriptionId &&
                   SubscriptionName == other.SubscriptionName &&
                   SubscriptionOwner == other.SubscriptionOwner &&
                   IsDisabled == other.IsDisabled &&
                   ValidFrom == other.ValidFrom &&
                   ValidTo == other.ValidTo &&
                   SubscriptionState == other.SubscriptionState;
        }

        public override bool Equals(object obj)
        {
            return obj is UserLicenseEntry entry && Equals(entry);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Every property is mutable, so changing one after an entry is stored in a hashed
                // set or dictionary changes its hash and lookups stop finding it; unchecked lets
                // the multiplications wrap on overflow.
                int hashCode = LicenseType != null ? LicenseType.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (SubscriptionId != null ? SubscriptionId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SubscriptionName != null ? SubscriptionName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SubscriptionOwner != null ? SubscriptionOwner.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (IsDisabled.GetHashCode());
                hashCode = (hashCode * 397) ^ (ValidFrom.GetHashCode());
                hashCode = (hashCode * 397) ^ (ValidTo.GetHashCode());
                hashCode = (hashCode * 397) ^ (SubscriptionState != null ? SubscriptionState.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
