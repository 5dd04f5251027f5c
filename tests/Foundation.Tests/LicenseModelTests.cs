using System;
using System.Linq;
using Foundation.Licensing.Models;
using Foundation.LicenseSystem.Contracts;
using Foundation.LicenseSystem.LicenseInfo;
using Foundation.LicenseSystem.Legacy;
using Xunit;

namespace Foundation.Tests
{
    public class LicenseModelTests
    {
        private static readonly LicenseStatusBase Off = new LicenseStatusBase(false, false, false);
        private static readonly LicenseStatusBase On = new LicenseStatusBase(false, true, false);

        private static LicenseInfo.Builder Builder(LicensingVersion version, BrabetroLicenseStatus status, string activeEdition) =>
            new LicenseInfo.Builder()
                .WithLicensingVersion(version)
                .WithLicenseStatus(status)
                .WithEditionString(activeEdition)
                .WithIsActivated(status != BrabetroLicenseStatus.NoLicense)
                .WithFreeEditionStatus(activeEdition == "Free" ? On : Off)
                .WithPlusEditionStatus(activeEdition == "Plus" ? On : Off)
                .WithProEditionStatus(activeEdition == "Pro" ? On : Off)
                .WithPmoEditionStatus(activeEdition == "Pmo" ? On : Off)
                .WithExpertEditionStatus(activeEdition == "Expert" ? On : Off)
                .WithSubscriptionId(Guid.Parse("6f1c1b7e-5d7e-4bde-9d8e-2b0b5f3f3c11"))
                .WithLicenseExpirationDate(new DateTime(2027, 1, 31));

        [Theory]
        [InlineData(LicensingVersion.Anonymous, BrabetroLicenseStatus.NoLicense, "Free", true, false, false, false)]
        [InlineData(LicensingVersion.AblLicense, BrabetroLicenseStatus.FreeLicense, "Free", false, false, false, true)]
        [InlineData(LicensingVersion.AblLicense, BrabetroLicenseStatus.PlusLicense, "Plus", false, true, false, false)]
        [InlineData(LicensingVersion.LegacyLicense, BrabetroLicenseStatus.TrialActivated, "Plus", false, true, false, true)]
        [InlineData(LicensingVersion.AblLicense, BrabetroLicenseStatus.ProEdition, "Pro", false, true, true, false)]
        [InlineData(LicensingVersion.AblLicense, BrabetroLicenseStatus.ProEditionTrialExpired, "Free", false, false, false, true)]
        [InlineData(LicensingVersion.AblLicense, BrabetroLicenseStatus.PmoEdition, "Pmo", false, true, true, false)]
        [InlineData(LicensingVersion.AblLicense, BrabetroLicenseStatus.ExpertEdition, "Expert", false, false, true, false)]
        [InlineData(LicensingVersion.LegacyLicense, BrabetroLicenseStatus.Expired, "Free", false, false, false, true)]
        public void EditionAndFeatureGatesFollowStatusAndEditions(LicensingVersion version, BrabetroLicenseStatus status, string edition,
            bool anonymous, bool plusFeatures, bool proOrHigher, bool freeOrTrialOrExpired)
        {
            var info = Builder(version, status, edition).Build();

            Assert.Equal(anonymous, info.IsAnonymousEdition);
            Assert.Equal(plusFeatures, info.ShouldEnablePlusFeature);
            Assert.Equal(proOrHigher, info.IsProOrPmoOrExpertEdition);
            Assert.Equal(freeOrTrialOrExpired, info.IsFreeOrTrialOrExpired);
            Assert.Equal(edition == "Free" || edition == "Plus", info.IsFreeOrPlusEdition);
            Assert.Equal(edition == "Pmo" || edition == "Expert", info.IsPmoOrExpertEdition);
            Assert.Equal(edition == "Plus", info.IsPlusEdition);
        }

        [Fact]
        public void TheDefaultLicenceHasNoActiveEdition()
        {
            var info = new LicenseInfo.Builder().BuildDefault();

            Assert.True(info.IsAnonymousEdition);
            Assert.False(info.IsFreeOrProOrPmoOrExpertEdition);
            Assert.False(info.IsPlusOrProOrPmoOrExpertEdition);
            Assert.False(info.ShouldEnablePlusFeature);
        }

        [Fact]
        public void LicencesWithTheSameContentAreEqual()
        {
            var a = Builder(LicensingVersion.AblLicense, BrabetroLicenseStatus.ProEdition, "Pro").Build();
            var b = Builder(LicensingVersion.AblLicense, BrabetroLicenseStatus.ProEdition, "Pro").Build();
            var trial = Builder(LicensingVersion.AblLicense, BrabetroLicenseStatus.ProEditionTrialActivated, "Pro").Build();
            var otherEdition = Builder(LicensingVersion.AblLicense, BrabetroLicenseStatus.ProEdition, "Pmo").Build();

            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.False(a.Equals(trial));
            Assert.False(a.Equals(otherEdition));
            Assert.False(a.Equals(null));
        }

        [Fact]
        public void EveryLicenceStatusHasAMarketLicenceType()
        {
            foreach (BrabetroLicenseStatus status in Enum.GetValues(typeof(BrabetroLicenseStatus)))
                Assert.True(LicenseMapping.MappingBrabetroLicenseStatusToMarketLicenseType.ContainsKey(status), status.ToString());
            Assert.Equal("Pro trial", LicenseMapping.MappingBrabetroLicenseStatusToMarketLicenseType[BrabetroLicenseStatus.ProEditionTrialActivated]);
            Assert.Equal("Lite trial", LicenseMapping.MappingBrabetroLicenseStatusToMarketLicenseType[BrabetroLicenseStatus.PlusTrialActivated]);
        }

        [Fact]
        public void UserLicenceEntriesCompareByContentAndInstant()
        {
            UserLicenseEntry Entry(DateTimeOffset from) => new UserLicenseEntry
            {
                LicenseType = "Pro", SubscriptionId = "sub-1", SubscriptionName = "Team", SubscriptionOwner = "ann@example.org",
                ValidFrom = from, ValidTo = from.AddYears(1)
            };
            var a = Entry(new DateTimeOffset(2026, 1, 1, 10, 0, 0, TimeSpan.Zero));
            var sameInstant = Entry(new DateTimeOffset(2026, 1, 1, 12, 0, 0, TimeSpan.FromHours(2)));
            var disabled = Entry(a.ValidFrom);
            disabled.IsDisabled = true;

            Assert.True(a == sameInstant);
            Assert.Equal(a.GetHashCode(), sameInstant.GetHashCode());
            Assert.True(a != disabled);
            Assert.False(a == null);
            Assert.True((UserLicenseEntry)null == null);
        }
    }
}
