/*
 * Three-by-three matrix of doubles held as three double3 fields X, Y and Z, with a shared Identity
 * value.
 */
using CommunityToolkit.HighPerformance;
using CommunityToolkit.HighPerformance.Helpers;

namespace Brutal.Numerics;

public struct double3x3
{
    public double3 X;
    public double3 Y;
    public double3 Z;
    
    public double3x3(double3 x, double3 y, double3 z)
    {
        X = x;
        Y = y;
        Z = z;
    }
    
    /// <summary>
    /// Ones on the diagonal and zeros elsewhere, one unit axis per field.
    /// </summary>
    public static readonly double3x3 Identity = new(new double3(1, 0, 0), new double3(0, 1, 0), new double3(0, 0, 1));
}
