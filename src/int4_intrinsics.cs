/*
 * Reinterprets an int4's bits as a Vector128<int> and back without converting values, which relies
 * on int4 holding four ints packed in order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

// int4 intrinsics
internal static class int4_intrinsics
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<int> AsVector128(this int4 value)
    {
        return Unsafe.As<int4, Vector128<int>>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int4 AsInt4(this Vector128<int> value)
    {
        // Reading through a byte reference with ReadUnaligned means the result needs no particular
        // alignment.
        return Unsafe.ReadUnaligned<int4>(
            ref Unsafe.As<Vector128<int>, byte>(ref value));
    }
}
