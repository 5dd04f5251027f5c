/*
 * Explicitly numbered task element positions, from Above 0 to FarLeft 5.
 */
namespace LORBEREL.Common
{
    public enum TaskElementsPosition
    {
        Above = 0,
        Below = 1,
        Center = 2,
        Left = 3,
        Right = 4,
        FarLeft = 5
    }
}
