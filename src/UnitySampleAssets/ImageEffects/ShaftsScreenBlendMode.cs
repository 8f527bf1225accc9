/*
 * Two-valued blend mode for shafts: Screen is 0, Add is 1.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum ShaftsScreenBlendMode
    {
        Screen = 0,
        Add = 1
    }
}
