/*
 * Reads and replaces floatQuat components by index, and reinterprets a floatQuat as
 * Vector128<float>, float4 or System.Numerics.Quaternion. GetElement and WithElement check the
 * index against floatQuat.Count before calling private helpers that index from the address of
 * field X.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

internal static class floatQuat_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetElement(this floatQuat vector, int index)
    {
        // Casting to uint turns a negative index into a huge value, so one comparison rejects both
        // negative indexes and those at or past Count.
        if ((uint)index >= floatQuat.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        return vector.GetElementUnsafe(index);
    }

    internal static floatQuat WithElement(this floatQuat vector, int index, float value)
    {
        if ((uint)index >= floatQuat.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // The change is written to a local copy, so the caller's floatQuat is left unchanged.
        floatQuat result = vector;
        result.SetElementUnsafe(index, value);

        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static float GetElementUnsafe(this in floatQuat vector, int index)
    {
        Debug.Assert((uint)index < floatQuat.Count);
        // Offsets from X by index floats, which relies on the components following X contiguously
        // in memory.
        ref float address = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref address, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref floatQuat vector, int index, float value)
    {
        Debug.Assert((uint)index < floatQuat.Count);
        Unsafe.Add(ref vector.X, index) = value;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Vector128<float> AsVector128(this floatQuat value)
    {
        return Unsafe.BitCast<floatQuat, Vector128<float>>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4 AsFloat4(this floatQuat value)
    {
        return Unsafe.BitCast<floatQuat, float4>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static System.Numerics.Quaternion AsQuaternion(this floatQuat value)
    {
        return Unsafe.BitCast<floatQuat, System.Numerics.Quaternion>(value);
    }
}
