using System.Runtime.Intrinsics;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

using HardwareVector256 = Vector256<double>;

internal static class double4_intrinsics
{
    /// <summary>
    /// Reinterprets the given value as a 4-element vector of width 256.
    /// </summary>
    /// <returns><see cref="HardwareVector256"/> instance which reinterprets the given vector as a vector of width 256.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static HardwareVector256 AsVector256(this double4 value)
    {
        // A bit-for-bit reinterpretation that assumes double4 is exactly four packed doubles, 32
        // bytes, matching Vector256<double>; no elements are copied one by one.
        return Unsafe.As<double4, HardwareVector256>(ref value);
    }

    /// <summary>
    /// Reinterprets the given vector as a 4-element vector of type <see cref="double"/>.
    /// <remarks>
    /// The resulting value will have its four elements set equal to the elements of the given <see cref="HardwareVector256"/>.
    /// </remarks>
    /// <returns>4-element vector which reinterprets the given <see cref="HardwareVector256"/> as a <see cref="double4"/>.</returns>
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static double4 AsDouble4(this HardwareVector256 value)
    {
        // The reverse reinterpretation shares the same layout assumption, so element 0 of the
        // hardware vector becomes X.
        return Unsafe.As<HardwareVector256, double4>(ref value);
    }
}
