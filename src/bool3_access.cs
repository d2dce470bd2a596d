/*
 * Gives indexed read and copy-then-write access for bool3, and both public methods reject indexes
 * outside 0 to Count minus one before touching memory.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class bool3_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool GetElement(this bool3 vector, int index)
    {
        if ((uint)index >= bool3.Count) throw new ArgumentOutOfRangeException(nameof(index));
        return vector.GetElementUnsafe(index);
    }

    internal static bool3 WithElement(this bool3 vector, int index, bool value)
    {
        if ((uint)index >= bool3.Count) throw new ArgumentOutOfRangeException(nameof(index));
        // The change lands on this copy, which is returned, so the caller's bool3 is left
        // unchanged.
        var result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static bool GetElementUnsafe(this in bool3 vector, int index)
        => Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref bool3 vector, int index, bool value)
        => Unsafe.Add(ref vector.X, index) = value;
}
