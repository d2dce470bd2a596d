/*
 * Reinterprets a float4's bits as Vector128<float> and back, or as floatQuat, with Unsafe.BitCast,
 * which requires both types to have the same size; no values are converted.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

internal static class float4_intrinsics
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<float> AsVector128(this float4 value)
    {
        return Unsafe.BitCast<float4, Vector128<float>>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float4 AsFloat4(this Vector128<float> value)
    {
        return Unsafe.BitCast<Vector128<float>, float4>(value);
    }

    /// <summary>
    /// Narrowing goes through the Vector128 view; the Vector128 AsFloat2 and AsFloat3 extensions do
    /// the actual conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float2 AsFloat2(this float4 value) => value.AsVector128().AsFloat2();
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float3 AsFloat3(this float4 value) => value.AsVector128().AsFloat3();
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static floatQuat AsFloatQuat(this float4 value)
    {
        return Unsafe.BitCast<float4, floatQuat>(value);
    }
}
