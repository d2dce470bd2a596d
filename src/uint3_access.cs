/*
 * Reads or replaces one uint3 component by index; the internal methods check the index against
 * uint3.Count, then reach the component by offsetting a reference from X.
 */
namespace Brutal.Numerics;

using System;
using System.Runtime.CompilerServices;

internal static class uint3_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetElement(this uint3 vector, int index)
    {
        // The uint cast turns a negative index into a large value, so this one comparison rejects
        // negatives too.
        if ((uint)index >= uint3.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        return vector.GetElementUnsafe(index);
    }

    internal static uint3 WithElement(this uint3 vector, int index, uint value)
    {
        if ((uint)index >= uint3.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // Writes go to this copy, so the caller's vector stays unchanged.
        uint3 result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static uint GetElementUnsafe(this in uint3 vector, int index)
    {
        // Offsets from X with no bounds check, so the index must already be validated.
        ref uint components = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref components, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref uint3 vector, int index, uint value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
