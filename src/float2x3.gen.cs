using CommunityToolkit.HighPerformance;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

#nullable enable
/// <summary>
/// Three float2 rows, giving three rows by two columns.
/// </summary>
public struct float2x3
{
    public float2 X;
    public float2 Y;
    public float2 Z;

    /// <summary>
    /// Copies the rows in order; no validation or normalization is applied.
    /// </summary>
    public float2x3(float2 x, float2 y, float2 z)
    {
        X = x;
        Y = y;
        Z = z;
    }
}
