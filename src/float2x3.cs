using CommunityToolkit.HighPerformance;

namespace Brutal.Numerics;

/// <summary>
/// Two float3 rows, giving two rows by three columns.
/// </summary>
public struct float2x3
{
    public float3 X;
    public float3 Y;

    /// <summary>
    /// Copies the rows in order; no validation or normalization is applied.
    /// </summary>
    public float2x3(float3 x, float3 y)
    {
        X = x;
        Y = y;
    }
}
