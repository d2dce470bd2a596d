/*
 * Reads and replaces single components of uint4 and ushort2 vectors by index. Each public method
 * checks the index against the type's Count, and then the private helpers reach the component by
 * offsetting a reference from X. The check is what keeps that offset inside the vector.
 * WithElement returns a changed copy.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class uint4_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetElement(this uint4 vector, int index)
    {
        // Casting to uint turns a negative index into a huge value, so -1 becomes 4294967295 and
        // fails the same test as an index past the end.
        if ((uint)index >= uint4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        return GetElementUnsafe(in vector, index);
    }

    internal static uint4 WithElement(this uint4 vector, int index, uint value)
    {
        if ((uint)index >= uint4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The write goes into this local copy, so the caller's vector stays unchanged.
        uint4 result = vector;
        SetElementUnsafe(ref result, index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static uint GetElementUnsafe(this in uint4 vector, int index)
    {
        // AsRef makes the read-only reference writable only because Unsafe.Add takes a ref.
        // Nothing is written through it.
        ref uint address = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref address, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref uint4 vector, int index, uint value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}

internal static class ushort2_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static ushort GetElement(this ushort2 vector, int index)
    {
        if ((uint)index >= ushort2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        return GetElementUnsafe(in vector, index);
    }

    internal static ushort2 WithElement(this ushort2 vector, int index, ushort value)
    {
        if ((uint)index >= ushort2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        ushort2 result = vector;
        SetElementUnsafe(ref result, index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static ushort GetElementUnsafe(this in ushort2 vector, int index)
    {
        ref ushort address = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref address, index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref ushort2 vector, int index, ushort value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
