/*
 * Four double2 fields X, Y, Z and W, giving a four-by-two grid of doubles set by one constructor.
 */
namespace Brutal.Numerics;

public struct double4x2
{
    public double2 X;
    public double2 Y;
    public double2 Z;
    public double2 W;
    
    public double4x2(double2 x, double2 y, double2 z, double2 w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }
}
