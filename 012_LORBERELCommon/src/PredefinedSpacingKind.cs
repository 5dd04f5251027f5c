/*
 * Spacing presets numbered from one, so the default zero matches no member.
 */
namespace LORBEREL.Common
{
    public enum PredefinedSpacingKind
    {
        Narrow = 1, Medium, Wide
    }
}
