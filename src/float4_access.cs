/*
 * Reads or replaces one float4 component by index: public methods range-check, then private
 * helpers offset from X's reference without checks, so they rely on that check.
 */
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class float4_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetElement(this float4 vector, int index)
    {
        // The uint cast maps negative indexes, e.g. -1, to huge values, so one compare rejects
        // both ends.
        if ((uint) index >= float4.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        return vector.GetElementUnsafe(index);
    }

    internal static float4 WithElement(this float4 vector, int index, float value)
    {
        if ((uint) index >= float4.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // Writes go to a copy; the caller's vector stays unchanged.
        float4 result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static float GetElementUnsafe(this in float4 vector, int index)
    {
        ref float origin = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref origin, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this scoped ref float4 vector, int index, float value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
