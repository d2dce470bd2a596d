/*
 * Converts float2 to Vector128<float> and Vector2, and Vector128<float> back to float2, by
 * reinterpreting raw bytes rather than copying fields.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using static System.Runtime.Intrinsics.Vector128;

namespace Brutal.Numerics;

internal static class float2_intrinsics
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector128<float> AsVector128(this float2 value)
    {
        Unsafe.SkipInit(out Vector128<float> result);
        // SkipInit leaves the vector uninitialized, so only the bytes written here are defined and
        // lanes 2 and 3 must be cleared to zero below.
        Unsafe.WriteUnaligned(ref Unsafe.As<Vector128<float>, byte>(ref result), value);
        result = result.WithElement(2, 0f)
            .WithElement(3, 0f);
        return result;
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float2 AsFloat2(this Vector128<float> value)
    {
        ref var ptr = ref Unsafe.As<Vector128<float>, byte>(ref value);
        // Reads just a float2's worth of bytes from the start of the vector, so lanes past those
        // bytes are dropped.
        return Unsafe.ReadUnaligned<float2>(ref ptr);
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector2 AsVector2(this float2 value)
    {
        return Unsafe.BitCast<float2, Vector2>(value);
    }
}
