/*
 * Reads and writes a float2 component by integer index, treating X as the start of float2.Count
 * consecutive floats. The two internal methods check the index, then call private helpers that
 * offset from X with Unsafe.Add and no check of their own.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class float2_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetElement(this float2 vector, int index)
    {
        // Casting to uint turns a negative index into a huge value, so this one comparison rejects
        // both negatives and anything at or past Count.
        if ((uint)index >= float2.Count)
            throw new ArgumentOutOfRangeException(nameof(index));
        
        return GetElementUnsafe(in vector, index);
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static float GetElementUnsafe(this in float2 vector, int index)
    {
        ref var start = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref start, index);
    }
    
    internal static float2 WithElement(this float2 vector, int index, float value)
    {
        if ((uint)index >= float2.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // The write goes into this copy and the copy is returned, so the caller's original float2
        // is not changed.
        var loc = vector;
        SetElementUnsafe(ref loc, index, value);
        return loc;
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref float2 vector, int index, float value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
