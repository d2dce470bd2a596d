/*
 * Stores four float3 fields X, Y, Z and W, each assigned from the matching constructor argument.
 */
using CommunityToolkit.HighPerformance;

namespace Brutal.Numerics;

public struct float4x3
{
    public float3 X;
    public float3 Y;
    public float3 Z;
    public float3 W;

    public float4x3(float3 x, float3 y, float3 z, float3 w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }
}
