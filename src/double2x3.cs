namespace Brutal.Numerics;

/// <summary>
/// Three rows of double2: rows are the outer index, two columns each.
/// </summary>
public struct double2x3
{
    public double2 X;
    public double2 Y;
    public double2 Z;
    
    public double2x3(double2 x, double2 y, double2 z)
    {
        X = x;
        Y = y;
        Z = z;
    }
}
