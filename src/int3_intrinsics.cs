/*
 * Converts int3 to Vector128<int> by padding a zero fourth lane through int4, and back by reading
 * the vector's leading bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

internal static class int3_intrinsics
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<int> AsVector128(this int3 value)
        => new int4(value, 0).AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int3 AsInt3(this Vector128<int> value)
    {
        ref var reference = ref Unsafe.As<Vector128<int>, byte>(ref value);
        // Only the first three lanes are read, so the fourth is dropped.
        return Unsafe.ReadUnaligned<int3>(ref reference);
    }
}
