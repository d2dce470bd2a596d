namespace Brutal.Numerics;

/// <summary>
/// Shared numeric values for the Pack and Unpack mode enums, so a Pack mode and an Unpack mode with
/// the same value mean the same operation; changing a constant changes every enum member built on
/// it.
/// </summary>
public static class PackModes
{
    /// <summary>
    /// Floating-point unpack mode that ignores out-of-range values and simply casts normalized values to the truncated byte value.
    /// </summary>
    public const int Cast = 0;

    /// <summary>
    /// Floating-point unpack mode that clamps normalized values between -1 and 1.
    /// </summary>
    public const int Clamp = 1;

    /// <summary>
    /// Floating-point unpack mode that assumes normalized floating-point values are between -1 and 1 and scales them to the byte range.
    /// </summary>
    public const int Normalize = 2;

    /// <summary>
    /// Floating-point unpack mode that rounds (round to nearest, ties to even) normalized floating-point values.
    /// </summary>
    public const int Round = 3;

    /// <summary>
    /// Floating-point unpack mode that rounds (round down, also known as floor) normalized floating-point values.
    /// </summary>
    public const int Floor = 4;
}
