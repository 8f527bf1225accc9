/// <summary>
/// Quality levels declared from High, 2, down to Low, 0.
/// </summary>
public enum WaterQuality
{
    High = 2,
    Medium = 1,
    Low = 0
}
