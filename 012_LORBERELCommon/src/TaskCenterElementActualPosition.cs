/*
 * Resolved task element positions, numbered implicitly from Above 0 to None 6.
 */
namespace LORBEREL.Common
{
    public enum TaskCenterElementActualPosition
    {
        Above, 
        Below, 
        Center, 
        Left,
        Right, 
        FarLeft,
        None
    }
}
