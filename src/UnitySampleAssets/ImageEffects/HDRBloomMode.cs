/*
 * Three-valued bloom mode: Auto is 0, On is 1, Off is 2.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto = 0,
        On = 1,
        Off = 2
    }
}
