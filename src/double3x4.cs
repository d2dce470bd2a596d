/*
 * Three double4 fields X, Y and Z, giving a three-by-four grid of doubles.
 */
namespace Brutal.Numerics;

public struct double3x4
{
    public double4 X;
    public double4 Y;
    public double4 Z;
    
    public double3x4(double4 x, double4 y, double4 z)
    {
        X = x;
        Y = y;
        Z = z;
    }
}
