/*
 * Reads or replaces one float3 component by index, treating X as the first of consecutive floats.
 * The internal methods reject any index outside float3.Count, then call private helpers that
 * offset from X without checks. WithElement changes a copy.
 */
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class float3_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetElement(this float3 vector, int index)
    {
        // Casting to uint makes a negative index huge, so one test rejects it too: -1 becomes
        // 4294967295.
        if ((uint)index >= float3.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        return vector.GetElementUnsafe(index);
    }

    internal static float3 WithElement(this float3 vector, int index, float value)
    {
        if ((uint)index >= float3.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        var result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static float GetElementUnsafe(this in float3 vector, int index)
    {
        ref float first = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref first, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref float3 vector, int index, float value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
