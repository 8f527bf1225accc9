/*
 * Two-valued color correction mode: Simple is 0, Advanced is 1.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum ColorCorrectionMode
    {
        Simple = 0,
        Advanced = 1
    }
}
