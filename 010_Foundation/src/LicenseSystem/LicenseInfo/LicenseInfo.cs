/*
 * Represents one immutable snapshot of a user's license: identifiers, dates, the overall status
 * value and five per-edition LicenseStatusBase records. Instances can only be created through the
 * nested Builder, whose fluent With methods record values that Build copies into a new object.
 * BuildDefault ignores those values and fills in all-false edition records. The Is... and
 * Should... properties are computed on each read, either from the single LicenseStatus value or
 * from the IsActiveEdition flags of the edition records, and equality and hashing compare nearly
 * every stored member.
 */
using Foundation.LicenseSystem.Contracts;
using Foundation.LicenseSystem.Legacy;
using System;

namespace Foundation.LicenseSystem.LicenseInfo
{
	public class LicenseInfo : IEquatable<LicenseInfo>
	{
		public LicensingVersion LicensingVersion { get; private set; }
		/// <summary>
		/// True only when LicensingVersion is Anonymous, regardless of LicenseStatus.
		/// </summary>
		public bool IsAnonymousEdition => LicensingVersion == LicensingVersion.Anonymous;

		public string EditionString { get; private set; }
		public bool IsActivated { get; private set; }
		public BrabetroLicenseStatus LicenseStatus { get; private set; }
		public string HardwareId { get; private set; }

		public string LegacyHardwareId { get; private set; }

		//indicates if user is on Free licensing (or has expired/trial)
		public bool IsFreeOrTrialOrExpired => LicenseStatus == BrabetroLicenseStatus.Expired || LicenseStatus == BrabetroLicenseStatus.FreeLicense ||
											  LicenseStatus == BrabetroLicenseStatus.ProEditionTrialActivated || LicenseStatus == BrabetroLicenseStatus.ProEditionTrialExpired ||
											  LicenseStatus == BrabetroLicenseStatus.TrialActivated || LicenseStatus == BrabetroLicenseStatus.TrialExpired ||
											  LicenseStatus == BrabetroLicenseStatus.PmoEditionTrialActivated || LicenseStatus == BrabetroLicenseStatus.PmoEditionTrialExpired ||
											  LicenseStatus == BrabetroLicenseStatus.ExpertEditionTrialActivated || LicenseStatus == BrabetroLicenseStatus.ExpertEditionTrialExpired;


		/// <summary>
		/// These edition combinations read only IsActiveEdition and ignore IsTrialEdition and
		/// IsActiveByHigherEdition. Each throws NullReferenceException if an edition record it
		/// reads was never set, which happens when Build runs without the matching With call. With
		/// only Pmo active, IsPmoOrExpertEdition and IsProOrPmoEdition are true while
		/// IsFreeOrPlusEdition is false.
		/// </summary>
		public bool IsFreeOrPmoOrExpertEdition => FreeEditionStatus.IsActiveEdition || PmoEditionStatus.IsActiveEdition || ExpertEditionStatus.IsActiveEdition;

		public bool IsFreeOrProOrPmoOrExpertEdition => FreeEditionStatus.IsActiveEdition || ProEditionStatus.IsActiveEdition || PmoEditionStatus.IsActiveEdition || ExpertEditionStatus.IsActiveEdition;

		public bool IsProOrPmoOrExpertEdition => ProEditionStatus.IsActiveEdition || PmoEditionStatus.IsActiveEdition || ExpertEditionStatus.IsActiveEdition;

		public bool IsPlusOrProOrPmoOrExpertEdition => PlusEditionStatus.IsActiveEdition || ProEditionStatus.IsActiveEdition || PmoEditionStatus.IsActiveEdition || ExpertEditionStatus.IsActiveEdition;

		public bool IsPmoOrExpertEdition => PmoEditionStatus.IsActiveEdition || ExpertEditionStatus.IsActiveEdition;

		public bool IsFreeOrPlusEdition => FreeEditionStatus.IsActiveEdition || PlusEditionStatus.IsActiveEdition;

		public bool IsFreeOrPlusOrProEdition => FreeEditionStatus.IsActiveEdition || PlusEditionStatus.IsActiveEdition || ProEditionStatus.IsActiveEdition;

		public bool IsFreeOrPlusOrProOrPmoEdition => FreeEditionStatus.IsActiveEdition || PlusEditionStatus.IsActiveEdition || ProEditionStatus.IsActiveEdition || PmoEditionStatus.IsActiveEdition;

		public bool IsFreeOrPlusOrPmoEdition => FreeEditionStatus.IsActiveEdition || PlusEditionStatus.IsActiveEdition || PmoEditionStatus.IsActiveEdition;

		public bool IsProOrPmoEdition => ProEditionStatus.IsActiveEdition || PmoEditionStatus.IsActiveEdition;

		/// <summary>
		/// Reads only the Plus edition record, while ShouldEnablePlusFeature reads LicenseStatus,
		/// so the two can differ when those sources disagree.
		/// </summary>
		public bool IsPlusEdition => PlusEditionStatus.IsActiveEdition;

		public LicenseStatusBase FreeEditionStatus { get; private set; }

		public LicenseStatusBase PlusEditionStatus { get; private set; }

		public LicenseStatusBase ProEditionStatus { get; private set; }

		public LicenseStatusBase PmoEditionStatus { get; private set; }

		public LicenseStatusBase ExpertEditionStatus { get; private set; }

		/// <summary>
		/// Stored exactly as given to the builder and not derived from LicenseStatus or the edition
		/// records.
		/// </summary>
		public bool IsActiveSubscriptionOrActiveTrial { get; private set; }


		// indicates if plus features are enabled: plus license, pro and pmo editions, including their active trials
		public bool ShouldEnablePlusFeature => LicenseStatus == BrabetroLicenseStatus.PlusLicense || LicenseStatus == BrabetroLicenseStatus.TrialActivated ||
											   LicenseStatus == BrabetroLicenseStatus.ProEdition || LicenseStatus == BrabetroLicenseStatus.ProEditionTrialActivated ||
											   LicenseStatus == BrabetroLicenseStatus.PmoEdition || LicenseStatus == BrabetroLicenseStatus.PmoEditionTrialActivated;

		/// <summary>
		/// Stored on its own and not derived from the per-edition trial flags or from
		/// LicenseStatus.
		/// </summary>
		public bool IsTrialEdition { get; private set; }

		public DateTime? LicenseExpirationDate { get; private set; }

		public long LegacyLicenseId { get; private set; }


		public Guid SubscriptionId { get; private set; }

		public ILicenseUserData UserData { get; private set; }

		public DateTime? LicenseStartDate { get; private set; }

		/// <summary>
		/// A second status value kept apart from LicenseStatus; none of the derived properties read
		/// it, and it is only stored and compared.
		/// </summary>
		public BrabetroLicenseStatus ExpiredLicenseStatusType { get; private set; }

		/// <summary>
		/// Build copies it, but Equals and GetHashCode leave it out, so two snapshots that differ
		/// only here compare equal.
		/// </summary>
		public bool IsActiveFromManualActivation { get; private set; }


		/// <summary>
		/// Private so that instances come only from Builder, whose object initializers can use the
		/// private setters because the class is nested.
		/// </summary>
		private LicenseInfo()
        {
        }

        /// <summary>
        /// Mutable and reusable: each Build call returns a new LicenseInfo from the current values,
        /// and instances built from the same builder share the same edition-record and UserData
        /// references. No setter validates, and null is accepted.
        /// </summary>
        public class Builder
		{
			internal LicensingVersion LicensingVersion { get; private set; }

			internal string EditionString { get; private set; }

			internal bool IsActivated { get; private set; }

			internal BrabetroLicenseStatus LicenseStatus { get; private set; }

			internal string HardwareId { get; private set; }

			internal string LegacyHardwareId { get; private set; }

			internal LicenseStatusBase FreeEditionStatus { get; private set; }

			internal LicenseStatusBase PlusEditionStatus { get; private set; }

			internal LicenseStatusBase ProEditionStatus { get; private set; }

			internal LicenseStatusBase PmoEditionStatus { get; private set; }

			internal LicenseStatusBase ExpertEditionStatus { get; private set; }

			internal bool IsActiveSubscriptionOrActiveTrial { get; private set; }
			internal bool IsTrialEdition { get; private set; }

			internal DateTime? LicenseExpirationDate { get; private set; }

			internal long LegacyLicenseId { get; private set; }


			public Guid SubscriptionId { get; private set; }

			internal ILicenseUserData UserData { get; private set; }

			internal DateTime? LicenseStartDate { get; private set; }

			internal BrabetroLicenseStatus ExpiredLicenseStatusType { get; private set; }

			internal bool IsActiveFromManualActivation { get; private set; }

			/// <summary>
			/// Copies all twenty stored members; any member whose With call was skipped keeps its
			/// type default, such as null for the edition records.
			/// </summary>
			public LicenseInfo Build()
			{
				return new LicenseInfo()
				{
					LicensingVersion = LicensingVersion,
					EditionString = EditionString,
					IsActivated = IsActivated,
					LicenseStatus = LicenseStatus,
					HardwareId = HardwareId,
					FreeEditionStatus = FreeEditionStatus,
					PlusEditionStatus = PlusEditionStatus,
					ProEditionStatus = ProEditionStatus,
					PmoEditionStatus = PmoEditionStatus,
					ExpertEditionStatus = ExpertEditionStatus,
					IsActiveSubscriptionOrActiveTrial = IsActiveSubscriptionOrActiveTrial,
					IsTrialEdition = IsTrialEdition,
					LicenseExpirationDate = LicenseExpirationDate,
					SubscriptionId = SubscriptionId,
					LegacyLicenseId = LegacyLicenseId,
					LegacyHardwareId = LegacyHardwareId,
					UserData = UserData,
					LicenseStartDate = LicenseStartDate,
					ExpiredLicenseStatusType = ExpiredLicenseStatusType,
					IsActiveFromManualActivation = IsActiveFromManualActivation,
				};
			}

			/// <summary>
			/// Ignores every value set on the builder and fills only the five edition records, each
			/// (false, false, false). Every Is...Edition combination is therefore false and can be
			/// read without a null dereference, while the other members keep their type defaults.
			/// </summary>
			public LicenseInfo BuildDefault()
			{
				return new LicenseInfo()
				{
					FreeEditionStatus = new LicenseStatusBase(false, false, false),
					PlusEditionStatus = new LicenseStatusBase(false, false, false),
					ProEditionStatus = new LicenseStatusBase(false, false, false),
					PmoEditionStatus = new LicenseStatusBase(false, false, false),
					ExpertEditionStatus = new LicenseStatusBase(false, false, false),
				};
			}

			/// <summary>
			/// Each With method returns the same builder so that calls can chain, and a later call
			/// overwrites an earlier one.
			/// </summary>
			public Builder WithLicensingVersion(LicensingVersion licensingVersion)
			{
				this.LicensingVersion = licensingVersion;
				return this;
			}

			public Builder WithEditionString(string editionString)
			{
				this.EditionString = editionString;
				return this;
			}

			public Builder WithIsActivated(bool isActivated)
			{
				IsActivated = isActivated;
				return this;
			}


			public Builder WithLicenseStatus(BrabetroLicenseStatus licenseStatus)
			{
				LicenseStatus = licenseStatus;
				return this;
			}

			public Builder WithHardwareId(string hardwareId)
			{
				HardwareId = hardwareId;
				return this;
			}

			public Builder WithFreeEditionStatus(LicenseStatusBase freeEditionStatus)
			{
				FreeEditionStatus = freeEditionStatus;
				return this;
			}

			public Builder WithPlusEditionStatus(LicenseStatusBase plusEditionStatus)
			{
				PlusEditionStatus = plusEditionStatus;
				return this;
			}

			public Builder WithProEditionStatus(LicenseStatusBase proEditionStatus)
			{
				ProEditionStatus = proEditionStatus;
				return this;
			}

			public Builder WithPmoEditionStatus(LicenseStatusBase pmoEditionStatus)
			{
				PmoEditionStatus = pmoEditionStatus;
				return this;
			}

			public Builder WithExpertEditionStatus(LicenseStatusBase expertEditionStatus)
			{
				ExpertEditionStatus = expertEditionStatus;
				return this;
			}

			public Builder WithIsActiveSubscriptionOrActiveTrial(bool isActiveSubscriptionOrActiveTrial)
			{
				IsActiveSubscriptionOrActiveTrial = isActiveSubscriptionOrActiveTrial;
				return this;
			}

			public Builder WithIsTrialEdition(bool isTrialEdition)
			{
				IsTrialEdition = isTrialEdition;
				return this;
			}

			public Builder WithLicenseExpirationDate(DateTime? licenseExpirationDate)
			{
				LicenseExpirationDate = licenseExpirationDate;
				return this;
			}

			public Builder WithLegacyHardwareId(string legacyHardwareId)
			{
				this.LegacyHardwareId = legacyHardwareId;
				return this;
			}

			public Builder WithSubscriptionId(Guid subscriptionId)
			{
				SubscriptionId = subscriptionId;
				return this;
			}

			public Builder WithLegacyLicenseId(long licenseId)
			{
				LegacyLicenseId = licenseId;
				return this;
			}

			public Builder WithUserData(ILicenseUserData userData)
			{
				UserData = userData;
				return this;
			}

			public Builder WithLicenseStartDate(DateTime? licenseStartDate)
			{
				LicenseStartDate = licenseStartDate;
				return this;
			}

			public Builder WithExpiredLicenseStatusType(BrabetroLicenseStatus expiredLicenseStatusType)
			{
				this.ExpiredLicenseStatusType = expiredLicenseStatusType;
				return this;
			}

			public Builder WithActiveFromManualActivation(bool isActiveFromManualActivation)
			{
				this.IsActiveFromManualActivation = isActiveFromManualActivation;
				return this;
			}
		}

		public bool Equals(LicenseInfo other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			// Compares nineteen members: strings with ordinal string.Equals, edition records by
			// their three flags, nullable dates equal when both are null or hold the same value,
			// and UserData by whatever Equals its type defines.
			return LicensingVersion == other.LicensingVersion && string.Equals(EditionString, other.EditionString) && IsActivated == other.IsActivated && LicenseStatus == other.LicenseStatus && string.Equals(HardwareId, other.HardwareId) && string.Equals(LegacyHardwareId, other.LegacyHardwareId) && Equals(FreeEditionStatus, other.FreeEditionStatus) && Equals(PlusEditionStatus, other.PlusEditionStatus) && Equals(ProEditionStatus, other.ProEditionStatus) && Equals(PmoEditionStatus, other.PmoEditionStatus) && Equals(ExpertEditionStatus, other.ExpertEditionStatus) && IsActiveSubscriptionOrActiveTrial == other.IsActiveSubscriptionOrActiveTrial && IsTrialEdition == other.IsTrialEdition && LicenseExpirationDate == other.LicenseExpirationDate && LegacyLicenseId == other.LegacyLicenseId && SubscriptionId == other.SubscriptionId && Equals(UserData, other.UserData) && LicenseStartDate == other.LicenseStartDate && ExpiredLicenseStatusType == other.ExpiredLicenseStatusType;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// The runtime types must match exactly before the typed comparison runs.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((LicenseInfo) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Mixes the same nineteen members as Equals, multiplying by 397 and XOR-ing each
				// in turn, so equal snapshots hash equally; null references and null dates add 0,
				// and enums add their underlying integer.
				var hashCode = (int) LicensingVersion;
				hashCode = (hashCode * 397) ^ (EditionString != null ? EditionString.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ IsActivated.GetHashCode();
				hashCode = (hashCode * 397) ^ (int) LicenseStatus;
				hashCode = (hashCode * 397) ^ (HardwareId != null ? HardwareId.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (LegacyHardwareId != null ? LegacyHardwareId.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (FreeEditionStatus != null ? FreeEditionStatus.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (PlusEditionStatus != null ? PlusEditionStatus.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (ProEditionStatus != null ? ProEditionStatus.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (PmoEditionStatus != null ? PmoEditionStatus.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (ExpertEditionStatus != null ? ExpertEditionStatus.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ IsActiveSubscriptionOrActiveTrial.GetHashCode();
				hashCode = (hashCode * 397) ^ IsTrialEdition.GetHashCode();
				hashCode = (hashCode * 397) ^ LicenseExpirationDate.GetHashCode();
				hashCode = (hashCode * 397) ^ LegacyLicenseId.GetHashCode();
				hashCode = (hashCode * 397) ^ SubscriptionId.GetHashCode();

				hashCode = (hashCode * 397) ^ (UserData != null ? UserData.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ LicenseStartDate.GetHashCode();
				hashCode = (hashCode * 397) ^ (int) ExpiredLicenseStatusType;
				return hashCode;
			}
		}
	}
}
