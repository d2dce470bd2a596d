/*
 * Gets or replaces one short3 component by index, treating X as the first of Count adjacent
 * shorts. The internal methods validate the index, then call private helpers that offset a
 * reference from X unchecked.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class short3_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static short GetElement(this short3 vector, int index)
    {
        // The uint cast turns negative indices into huge values, so one comparison rejects them
        // too.
        if ((uint)index >= short3.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        return vector.GetElementUnsafe(index);
    }

    internal static short3 WithElement(this short3 vector, int index, short value)
    {
        if ((uint)index >= short3.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // Only this copy is written, so the caller's vector stays unchanged.
        var result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static short GetElementUnsafe(this in short3 vector, int index)
    {
        ref var field = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref field, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref short3 vector, int index, short value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
