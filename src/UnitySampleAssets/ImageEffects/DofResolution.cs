/*
 * Three resolution levels; High is 2, Medium 3, Low 4.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum DofResolution
    {
        High = 2,
        Medium = 3,
        Low = 4
    }
}
