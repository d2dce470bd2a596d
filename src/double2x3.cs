namespace Brutal.Numerics;

/// <summary>
/// Two rows of double3: rows are the outer index, three columns each.
/// </summary>
public struct double2x3
{
    public double3 X;
    public double3 Y;
    
    public double2x3(double3 x, double3 y)
    {
        X = x;
        Y = y;
    }
}
