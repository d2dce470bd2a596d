/*
 * Converts float3 to Vector128 and Vector3, and back from Vector128. Going to Vector128 adds a
 * fourth lane of zero, and going back keeps the first three lanes.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

internal static class float3_intrinsics
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<float> AsVector128(this float3 value)
    {
        return new float4(value, 0).AsVector128();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float3 AsFloat3(this Vector128<float> value)
    {
        ref var address = ref Unsafe.As<Vector128<float>, byte>(ref value);
        // Reading from a byte reference makes no alignment assumption.
        return Unsafe.ReadUnaligned<float3>(ref address);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 AsVector3(this float3 value)
    {
        // Unsafe.BitCast throws if the two sizes differ.
        return Unsafe.BitCast<float3, Vector3>(value);
    }
}
