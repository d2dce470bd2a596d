using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Vector unpacking modes.
/// </summary>
public static class Unpack
{
    /// <summary>
    /// Mode to use when unpacking floating-point vectors.
    /// </summary>
    public enum Float
    {
        /// <summary>
        /// Simply casts (truncate) the floating-point vector to the target floating-point type.
        /// </summary>
        Cast = PackModes.Cast,

        /// <summary>
        /// Normalizes the floating-point vector components to the target floating-point type.
        /// </summary>
        Normalize = PackModes.Normalize,
    }

    /// <summary>
    /// Mode to use when unpacking integer vectors.
    /// </summary>
    public enum Integer
    {
        /// <summary>
        /// Simply casts (truncate) the integer vector components to the target integer type.
        /// </summary>
        Cast = PackModes.Cast,

        /// <summary>
        /// Scales the integer vector components up or down from the source type to the target integer type.
        /// </summary>
        Scale = PackModes.Normalize,
    }

    /// <summary>
    /// Mode to use when unpacking mixed integer types.
    /// </summary>
    public enum IntegerMixed
    {
        /// <summary>
        /// Simply casts (truncate) the integer vector components to the target integer type.
        /// </summary>
        Cast = PackModes.Cast,
    }

    /// <summary>
    /// Applies a float mode to components read from an integer type whose largest value is
    /// <paramref name="maxValue"/>.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<float> Apply(Vector128<float> value, Float mode, float maxValue) => mode switch
    {
        Float.Cast => value,
        Float.Normalize => value / maxValue,
        _ => throw new ArgumentOutOfRangeException(nameof(mode)),
    };
}
