/*
 * Two-valued blend mode for bloom: Screen is 0, Add is 1.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1
    }
}
