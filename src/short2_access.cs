/*
 * Gives short2 bounds-checked element access as extension methods: GetElement returns one element,
 * and WithElement returns a modified copy. The public methods check the index first, then the
 * private helpers treat X as the start of consecutive short fields and offset a reference from it.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class short2_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static short GetElement(this short2 vector, int index)
    {
        // The unsigned cast rejects both too-large and negative indexes in one test, since -1
        // becomes 4294967295.
        if ((uint)index >= short2.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        return vector.GetElementUnsafe(index);
    }

    internal static short2 WithElement(this short2 vector, int index, short value)
    {
        if ((uint)index >= short2.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // Only this local copy is written through the ref helper, so the caller's short2 stays
        // unchanged.
        short2 result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static short GetElementUnsafe(this in short2 vector, int index)
    {
        ref short address = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref address, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref short2 vector, int index, short value)
    {
        // No bounds check happens here; the only callers are the checked public methods.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
