namespace Brutal.Numerics;

public class Quaternions
{
    /// <summary>
    /// Hamilton product of the quaternions p and q, each stored as a double4.
    /// </summary>
    public static double4 hamilton_product_WZYX(double4 p, double4 q)
    {
        return new double4(
            p.W * q.X + p.Z * q.Y - p.Y * q.Z + p.X * q.W,
            p.W * q.Y - p.Z * q.X + p.Y * q.W + p.X * q.Z,
            p.W * q.Z + p.Z * q.W + p.Y * q.X - p.X * q.Y,
            p.W * q.W - p.Z * q.Z - p.Y * q.Y - p.X * q.X
        );
    }
}
