/*
 * Values start at 1, so the default value 0 has no named member.
 */
namespace UnitySampleAssets.ImageEffects
{
    public enum Dof34QualitySetting
    {
        OnlyBackground = 1,
        BackgroundAndForeground = 2
    }
}
