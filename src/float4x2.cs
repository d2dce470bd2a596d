/*
 * Stores four float2 fields X, Y, Z and W, each assigned from the matching constructor argument.
 */
using CommunityToolkit.HighPerformance;

namespace Brutal.Numerics;

public struct float4x2
{
    public float2 X;
    public float2 Y;
    public float2 Z;
    public float2 W;

    public float4x2(float2 x, float2 y, float2 z, float2 w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }
}
