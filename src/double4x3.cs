/*
 * Four double3 fields X, Y, Z and W, giving a four-by-three grid of doubles set by one
 * constructor.
 */
namespace Brutal.Numerics;

public struct double4x3
{
    public double3 X;
    public double3 Y;
    public double3 Z;
    public double3 W;
    
    public double4x3(double3 x, double3 y, double3 z, double3 w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }
}
