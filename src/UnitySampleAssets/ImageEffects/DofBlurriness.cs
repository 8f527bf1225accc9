/*
 * Three blur levels with explicit values 1, 2 and 4.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum DofBlurriness
    {
        Low = 1,
        High = 2,
        VeryHigh = 4
    }
}
