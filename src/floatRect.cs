namespace Brutal.Numerics;

/// <summary>
/// Min and Max are not kept ordered; negative extents pass straight through.
/// </summary>
public struct floatRect
{
    public float2 Min;
    public float2 Max;

    /// <summary>
    /// Obtains or sets the centerpoint of this rectangle.
    /// </summary>
    public float2 Center
    {
        get => (Min + Max) / 2f;
        set
        {
            // Keeps the current size: a rect from (0,0) to (4,2) moved to center (10,10) becomes
            // (8,9) to (12,11).
            var halfDifference = Extent / 2f;
            Min = value - halfDifference;
            Max = value + halfDifference;
        }
    }

    /// <summary>
    /// Obtains or sets the extent of this rectangle.
    /// </summary>
    public float2 Extent
    {
        get => Max - Min;
        // Only Max moves, so the rectangle grows from a fixed Min rather than around its center.
        set => Max = Min + value;
    }
}
