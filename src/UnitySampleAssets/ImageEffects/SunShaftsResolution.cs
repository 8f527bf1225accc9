/*
 * Three resolution levels in ascending order: Low 0, Normal 1, High 2.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum SunShaftsResolution
    {
        Low = 0,
        Normal = 1,
        High = 2
    }
}
