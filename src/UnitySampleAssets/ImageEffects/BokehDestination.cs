/*
 * Flags enumeration in which BackgroundAndForeground, 3, equals Background | Foreground.
 */
namespace UnitySampleAssets.ImageEffects
{
    using System;

    [Flags]
    public enum BokehDestination
    {
        Background = 1,
        Foreground = 2,
        BackgroundAndForeground = 3
    }
}
