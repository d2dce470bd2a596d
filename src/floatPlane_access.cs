/*
 * Reinterprets a floatPlane's bits as Vector128<float>, float4 or System.Numerics.Plane, and
 * converts the first two back, with no arithmetic or per-field conversion. Unsafe.BitCast requires
 * both types to have the same size, so every cast here depends on floatPlane occupying the same 16
 * bytes as Vector128<float>.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

internal static class floatPlane_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<float> AsVector128(this floatPlane value)
    {
        return Unsafe.BitCast<floatPlane, Vector128<float>>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static floatPlane AsPlane(this Vector128<float> value)
    {
        return Unsafe.BitCast<Vector128<float>, floatPlane>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float4 AsFloat4(this floatPlane value)
    {
        return Unsafe.BitCast<floatPlane, float4>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static floatPlane AsPlane(this float4 value)
    {
        return Unsafe.BitCast<float4, floatPlane>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static System.Numerics.Plane AsPlane(this floatPlane value)
    {
        return Unsafe.BitCast<floatPlane, System.Numerics.Plane>(value);
    }
}
