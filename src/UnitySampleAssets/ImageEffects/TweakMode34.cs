/*
 * Two-valued tweak mode: Basic is 0, Complex is 1.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1
    }
}
