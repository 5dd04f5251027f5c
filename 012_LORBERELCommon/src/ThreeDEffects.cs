/*
 * Shape effects; ThreeD is an alias of Gel, value one.
 */
namespace LORBEREL.Common
{
    public enum ThreeDEffects
    {
        None = 0, 
        Gel,
        Shadow,
        ThreeD = Gel
    }
}
