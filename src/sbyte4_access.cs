/*
 * Gives sbyte4 index-checked element access as extension methods: GetElement reads one element,
 * and WithElement returns a copy with one element replaced. Both check the index against Count,
 * then call private helpers that reach element index by offsetting a reference from X.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class sbyte4_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static sbyte GetElement(this sbyte4 vector, int index)
    {
        // Casting to uint covers negative indexes too: -1 becomes 4294967295, which fails the
        // comparison and throws.
        if ((uint)index >= sbyte4.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        return vector.GetElementUnsafe(index);
    }

    internal static sbyte4 WithElement(this sbyte4 vector, int index, sbyte value)
    {
        if ((uint)index >= sbyte4.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // The write goes into this copy, so the caller's vector keeps its values.
        sbyte4 result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static sbyte GetElementUnsafe(this in sbyte4 vector, int index)
    {
        // AsRef turns the readonly reference into a plain ref so that Unsafe.Add can offset it;
        // this method only reads through it.
        ref sbyte address = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref address, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref sbyte4 vector, int index, sbyte value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
