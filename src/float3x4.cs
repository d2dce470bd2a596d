/*
 * Stores three float4 fields X, Y and Z, set directly by the constructor.
 */
using CommunityToolkit.HighPerformance;

namespace Brutal.Numerics;

public struct float3x4
{
    public float4 X;
    public float4 Y;
    public float4 Z;

    public float3x4(float4 x, float4 y, float4 z)
    {
        X = x;
        Y = y;
        Z = z;
    }
}
