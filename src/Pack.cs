using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Utility class for packing vector types.
/// </summary>
public static class Pack
{
    /// <summary>
    /// Mode to use when packing floating-point vectors.
    /// </summary>
    public enum Float
    {
        /// <summary>
        /// Truncates the floating-point vector components.
        /// </summary>
        Truncate = PackModes.Cast,
        /// <summary>
        /// Clamps the floating-point vector components between -1 and 1 before packing.
        /// </summary>
        Clamp = PackModes.Clamp,
        /// <summary>
        /// Normalizes the floating-point vector components before packing, assuming they are between -1 and 1.
        /// </summary>
        Normalize = PackModes.Normalize,
        /// <summary>
        /// Rounds (round to nearest, ties to even) the floating-point vector components before packing.
        /// </summary>
        Round = PackModes.Round,
        /// <summary>
        /// Rounds (round down, also known as floor) the floating-point vector components before packing.
        /// </summary>
        Floor = PackModes.Floor,
    }

    /// <summary>
    /// Mode to use when packing integer vectors.
    /// </summary>
    public enum Integer
    {
        /// <summary>
        /// Truncates the integer vector components.
        /// </summary>
        Cast = PackModes.Cast,
        /// <summary>
        /// Clamps the integer vector components to the maximum and minimum value of the target type.
        /// </summary>
        Clamp = PackModes.Clamp,
        /// <summary>
        /// Scales the integer vector components down to the target type before packing.
        /// </summary>
        Scale = PackModes.Normalize,
    }

    /// <summary>
    /// Mode to use when packing mixed integer vectors.
    /// </summary>
    public enum IntegerMixed
    {
        /// <summary>
        /// Truncates the integer vector components.
        /// </summary>
        Cast = PackModes.Cast,
        /// <summary>
        /// Clamps the integer vector components to the maximum and minimum value of the target type.
        /// </summary>
        Clamp = PackModes.Clamp,
    }

    /// <summary>
    /// Applies a float mode to the components, leaving them ready for the cast to an integer type whose largest
    /// value is <paramref name="maxValue"/>.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<float> Apply(Vector128<float> value, Float mode, float maxValue) => mode switch
    {
        Float.Truncate => value,
        Float.Clamp => Vector128.Clamp(value, Vector128.Create(-1f), Vector128<float>.One),
        Float.Normalize => Vector128.Round(value * maxValue),
        Float.Round => Vector128.Round(value),
        Float.Floor => Vector128.Floor(value),
        _ => throw new ArgumentOutOfRangeException(nameof(mode)),
    };
}
