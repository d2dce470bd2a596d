using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Conversion to <see cref="Vector128"/> and from <see cref="Vector128"/>.
/// </summary>
internal static class double2_intrinsics
{
    /// <summary>
    /// Reinterpret <see cref="double2"/> as <see cref="Vector128"/>.
    /// </summary>
    /// <remarks>
    /// Types are equal except for the alignment.
    /// </remarks>
    /// <param name="value">Value to convert.</param>
    /// <returns>Reinterpreted value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<double> AsVector128(this double2 value) => Unsafe.As<double2, Vector128<double>>(ref value);

    /// <summary>
    /// Reinterpret <see cref="Vector128"/> as <see cref="double2"/>.
    /// </summary>
    /// <remarks>
    /// Types are equal except for the alignment.
    /// </remarks>
    /// <param name="value">Value to convert.</param>
    /// <returns>Reinterpreted value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static double2 AsDouble2(this Vector128<double> value)
    {
        // The vector is viewed as raw bytes so that the read below does not depend on double2
        // having the 16-byte alignment of Vector128.
        ref byte input = ref Unsafe.As<Vector128<double>, byte>(ref value);
        // The read is unaligned because a double2 value may sit at an address that is not 16-byte
        // aligned. The two sizes match, so all 16 bytes are copied.
        return Unsafe.ReadUnaligned<double2>(in input);
    }

    /// <summary>
    /// Reinterpret <see cref="Vector256"/> as <see cref="double2"/>.
    /// </summary>
    /// <remarks>
    /// Only the lower part of the <see cref="Vector256"/> structure is converted.
    /// </remarks>
    /// <param name="value">Value to convert.</param>
    /// <returns>Reinterpreted value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static double2 AsDouble2(this Vector256<double> value)
    {
        // A Vector256<double> holds four doubles; reading a double2 from its start takes only the
        // first two and drops the upper 16 bytes.
        ref byte input = ref Unsafe.As<Vector256<double>, byte>(ref value);
        // The read is unaligned for the same alignment reason as the Vector128 overload.
        return Unsafe.ReadUnaligned<double2>(in input);
    }
}
