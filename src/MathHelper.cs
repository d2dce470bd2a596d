namespace Brutal.Numerics;

public static class MathHelper
{
    /// <summary>
    /// A quarter turn in radians.
    /// </summary>
    public const double PiOver2 = Math.PI / 2;
}
