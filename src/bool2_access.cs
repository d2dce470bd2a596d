/*
 * Reads or replaces one element of a bool2 by index, checking the index before private helpers
 * address the element by offsetting a reference from X.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class bool2_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool GetElement(this bool2 vector, int index)
    {
        // The uint cast makes negative indexes huge, so one comparison rejects both -1 and Count.
        if ((uint)index >= bool2.Count) throw new ArgumentOutOfRangeException(nameof(index));
        return vector.GetElementUnsafe(index);
    }

    internal static bool2 WithElement(this bool2 vector, int index, bool value)
    {
        if ((uint)index >= bool2.Count) throw new ArgumentOutOfRangeException(nameof(index));
        var result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static bool GetElementUnsafe(this in bool2 vector, int index)
        => Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref bool2 vector, int index, bool value)
        => Unsafe.Add(ref vector.X, index) = value;
}
