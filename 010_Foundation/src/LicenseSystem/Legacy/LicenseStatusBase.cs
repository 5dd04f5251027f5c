/*
 * Holds an immutable set of three flags describing one edition's license state and compares
 * instances by those three values.
 */
using System;

namespace Foundation.LicenseSystem.Legacy
{
	public class LicenseStatusBase : IEquatable<LicenseStatusBase>
	{
		public readonly bool IsTrialEdition;
		public readonly bool IsActiveEdition;
		public readonly bool IsActiveByHigherEdition;

		public LicenseStatusBase(bool isTrial, bool isActive, bool isActiveByHigherEdition)
		{
			IsTrialEdition = isTrial;
			IsActiveEdition = isActive;
			IsActiveByHigherEdition = isActiveByHigherEdition;
		}

		public bool Equals(LicenseStatusBase other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return IsTrialEdition == other.IsTrialEdition && IsActiveEdition == other.IsActiveEdition && IsActiveByHigherEdition == other.IsActiveByHigherEdition;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires the exact same runtime type, so here a derived instance never equals a base
			// instance with identical flags; the typed Equals ignores type.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((LicenseStatusBase) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// A bool hashes to 1 or 0; for (true, false, true) the steps give 1, then 397,
				// then 157609 xor 1 = 157608.
				var hashCode = IsTrialEdition.GetHashCode();
				hashCode = (hashCode * 397) ^ IsActiveEdition.GetHashCode();
				hashCode = (hashCode * 397) ^ IsActiveByHigherEdition.GetHashCode();
				return hashCode;
			}
		}
	}
}
