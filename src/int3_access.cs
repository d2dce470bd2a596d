/*
 * Reads or replaces one int3 component by index, rejecting indices outside int3.Count before doing
 * raw reference arithmetic from X. This relies on the components sitting contiguously after X.
 * WithElement edits a copy, so the caller's value stays unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class int3_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int GetElement(this int3 vector, int index)
    {
        // Casting to uint turns a negative index into a huge value, so one comparison rejects both
        // ends: -1 becomes 4294967295.
        if ((uint)index >= int3.Count) { throw new ArgumentOutOfRangeException(nameof(index)); }
        return vector.GetElementUnsafe(index);
    }

    internal static int3 WithElement(this int3 vector, int index, int value)
    {
        if ((uint)index >= int3.Count) { throw new ArgumentOutOfRangeException(nameof(index)); }
        var copy = vector;
        copy.SetElementUnsafe(index, value);
        return copy;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int GetElementUnsafe(this in int3 vector, int index)
    {
        return Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref int3 vector, int index, int value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
