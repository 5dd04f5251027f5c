/*
 * Records the version string a document was saved with and answers ordered comparisons of it
 * against fixed thresholds. A new instance starts at CurrentVersion, so only a later assignment
 * can make it differ. Most checks parse Version with System.Version and compare numerically, while
 * Is_3_0_X, Is_3_X and Is_3_4_X compare exact strings. Every parsing check throws if Version is
 * null or not a valid version string.
 */
using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class VersionInformation
    {
        /// <summary>
        /// This constant is also the threshold for IsLessThan_5_6_0 and IsCurrentVersion, so
        /// changing it moves those checks too.
        /// </summary>
        public const string CurrentVersion = "5.6.0";

        public VersionInformation()
        {
            // A saved value must be assigned after construction; until then every check compares
            // CurrentVersion with itself, and IsOlderVersionFormat, for example, returns false.
            Version = CurrentVersion;
        }

        /// <summary>
        /// The last version the document was saved in
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// The last version assembly the document was saved in
        /// </summary>
        public string OriginalAssemblyVersion { get; set; }

        /// <summary>
        /// Superseded by LastSavedEdition; it stays readable and writable but is marked obsolete,
        /// like the two edition flags below.
        /// </summary>
        [Obsolete("Edition property is obsolete; Use TimelineLastSavedEdition")]
        public string Edition { get; set; }

        public TimelineLastSavedEdition LastSavedEdition { get; set; }

        [Obsolete]
        public bool IsPlusEdition { get; set; }

        [Obsolete]
        public bool IsProEdition { get; set; }

        /// <summary>
        /// When the two versions compare equal, both this and IsNewerVersionFormat return false.
        /// </summary>
        public bool IsOlderVersionFormat()
        {
            var currentVersion = new Version(CurrentVersion); 
            return new Version(Version) < currentVersion;
        }

        public bool IsNewerVersionFormat()
        {
            var currentVersion = new Version(CurrentVersion);
            return new Version(Version) > currentVersion;
        }

        public bool Is_3_0_X()
        {
            return Version == "3.0.0" || Version == "3.0.1";
        }

        /// <summary>
        /// Adds one more exact string to Is_3_0_X, so it covers only the three listed 3.x
        /// spellings.
        /// </summary>
        public bool Is_3_X()
        {
            return Is_3_0_X() || Version == "3.1.0";
        }

        public bool IsLessThan_3_1_1()
        {
            // System.Version treats a missing component as lower than zero: "3.1" parses with an
            // undefined build, so it counts as less than "3.1.0" and this returns true.
            var incomingVersion = new Version(Version);
            var version311 = new Version("3.1.1");
            return incomingVersion < version311;
        }

        public bool IsGreaterThanOrEqualTo_3_1_1()
        {
            // Plain negation, so it throws in the same cases as IsLessThan_3_1_1.
            return !IsLessThan_3_1_1();
        }

        public bool IsLessThan_3_2_0()
        {
            var incomingVersion = new Version(Version);
            var version320 = new Version("3.2.0");
            return incomingVersion < version320;
        }

        public bool IsLessThan_3_2_1()
        {
            var incomingVersion = new Version(Version);
            var version321 = new Version("3.2.1");
            return incomingVersion < version321;
        }

        public bool IsLessThan_3_3_0()
        {
            var incomingVersion = new Version(Version);
            var version330 = new Version("3.3.0");
            return incomingVersion < version330;
        }

        public bool IsLessThan_3_3_1()
        {
            var incomingVersion = new Version(Version);
            var version331 = new Version("3.3.1");
            return incomingVersion < version331;
        }

        public bool IsLessThan_3_3_2()
        {
            var incomingVersion = new Version(Version);
            var version332 = new Version("3.3.2");
            return incomingVersion < version332;
        }

        public bool IsLessThan_3_4_0()
        {
            var incomingVersion = new Version(Version);
            var version340 = new Version("3.4.0");
            return incomingVersion < version340;
		}

        public bool IsLessThan_3_4_1()
        {
            var incomingVersion = new Version(Version);
            var version341 = new Version("3.4.1");
            return incomingVersion < version341;
        }

        public bool IsLessThan_3_4_2()
        {
            var incomingVersion = new Version(Version);
            var version342 = new Version("3.4.2");
            return incomingVersion < version342;
        }

        /// <summary>
        /// A string comparison again: true only for these three exact spellings.
        /// </summary>
        public bool Is_3_4_X()
        {
            return Version == "3.4.0" || Version == "3.4.1" || Version == "3.4.2";
        }

        public bool IsLessThan_3_5_1()
        {
            var incomingVersion = new Version(Version);
            var version351 = new Version("3.5.1");
            return incomingVersion < version351;
        }

        public bool IsLessThan_3_6_0()
        {
            var incomingVersion = new Version(Version);
            var version360 = new Version("3.6.0");
            return incomingVersion < version360;
        }

        public bool IsLessThan_3_7_0()
        {
            var incomingVersion = new Version(Version);
            var version370 = new Version("3.7.0");
            return incomingVersion < version370;
        }

        public bool IsLessThan_3_7_1()
        {
            var incomingVersion = new Version(Version);
            var version371 = new Version("3.7.1");
            return incomingVersion < version371;
        }

        public bool IsLessThan_3_7_2()
        {
            var incomingVersion = new Version(Version);
            var version372 = new Version("3.7.2");
            return incomingVersion < version372;
        }

        public bool IsLessThan_3_8_0()
        {
            var incomingVersion = new Version(Version);
            var version380 = new Version("3.8.0");
            return incomingVersion < version380;
        }

        public bool IsLessThan_4_1_0()
        {
            var incomingVersion = new Version(Version);
            var version410 = new Version("4.1.0");
            return incomingVersion < version410;
        }

        public bool IsLessThan_4_2_0()
        {
            var incomingVersion = new Version(Version);
            var version420 = new Version("4.2.0");
            return incomingVersion < version420;
        }

        public bool IsLessThan_4_3_0()
        {
            var incomingVersion = new Version(Version);
            var version430 = new Version("4.3.0");
            return incomingVersion < version430;
        }

        public bool IsLessThan_5_0_0()
        {
            var incomingVersion = new Version(Version);
            var version500 = new Version("5.0.0");
            return incomingVersion < version500;
        }

        public bool IsLessThan_5_1_0()
        {
            var incomingVersion = new Version(Version);
            var version510 = new Version("5.1.0");
            return incomingVersion < version510;
        }

        public bool IsLessThan_5_2_0()
        {
            var incomingVersion = new Version(Version);
            var version520 = new Version("5.2.0");
            return incomingVersion < version520;
        }

        public bool IsLessThan_5_3_0()
        {
            var incomingVersion = new Version(Version);
            var version530 = new Version("5.3.0");
            return incomingVersion < version530;
        }

        public bool IsLessThan_5_4_0()
        {
            var incomingVersion = new Version(Version);
            var version540 = new Version("5.4.0");
            return incomingVersion < version540;
        }

        public bool IsLessThan_5_5_0()
        {
            var incomingVersion = new Version(Version);
            var version550 = new Version("5.5.0");
            return incomingVersion < version550;
        }

        /// <summary>
        /// Compares against CurrentVersion rather than a literal, so this is the same test as
        /// IsOlderVersionFormat.
        /// </summary>
        public bool IsLessThan_5_6_0()
        {
            var incomingVersion = new Version(Version);
            var version560 = new Version(CurrentVersion);
            return incomingVersion < version560;
        }

        public bool IsCurrentVersion()
        {
            var incomingVersion = new Version(Version);
            var version560 = new Version(CurrentVersion);
            return incomingVersion == version560;
        }

public bool IsGreaterThanOrEqualTo_3_4_0()
        {
            var incomingVersion = new Version(Version);
            var version340 = new Version("3.4.0");
            // Inclusive, so exactly 3.4.0 returns true; for any value that parses, this is the
            // opposite of IsLessThan_3_4_0.
            return incomingVersion >= version340;
        }
    }
}
