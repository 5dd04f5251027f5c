/*
 * Holds the build flavor as a compile-time constant string.
 */
namespace Foundation
{
    public static class BuildFlavor
    {
        public const string Current = "B2C";
    }
}
