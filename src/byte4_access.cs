using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Provides functions for accessing elements in the vector.
/// </summary>
internal static class byte4_access
{
    /// <summary>
    /// Returns the element at the specified index in the vector.
    /// </summary>
    /// <param name="vector">Input vector.</param>
    /// <param name="index">Index of the element to access.</param>
    /// <returns>Value of the element at the specified index.</returns>
    /// <exception cref="ArgumentOutOfRangeException">
    /// If the specified <paramref name="index"/> was outside of the supported range.
    /// </exception>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static byte GetElement(this byte4 vector, int index)
    {
        // Casting to uint folds a negative index into a huge value, so one comparison rejects both
        // negative indices and indices at or above byte4.Count.
        if ((uint)index >= byte4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The index is already proven to be in range here, so the unchecked read cannot step past
        // the last component.
        return vector.GetElementUnsafe(index);
    }

    /// <summary>
    /// Returns a new vector where the specified element was updated with a new value.
    /// </summary>
    /// <param name="vector">Original vector.</param>
    /// <param name="index">Index of the element to update.</param>
    /// <param name="value">New value to assign to the specified element.</param>
    /// <returns>New vector where the specified element was updated with a new value.</returns>
    /// <exception cref="ArgumentOutOfRangeException">
    /// If the specified <paramref name="index"/> was outside of the supported range.
    /// </exception>
    internal static byte4 WithElement(this byte4 vector, int index, byte value)
    {
        if ((uint)index >= byte4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The vector is passed by value, so writing into this copy leaves the caller's vector
        // unchanged; the updated copy is returned.
        var result = vector;
        result.SetElementUnsafe(index, value);

        return result;
    }

    /// <summary>
    /// Returns the element at the specified index in the vector.
    /// </summary>
    /// <param name="vector">Input vector.</param>
    /// <param name="index">Index of the element to access.</param>
    /// <returns>Value of the element at the specified index.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static byte GetElementUnsafe(this in byte4 vector, int index)
    {
        // This relies on the components being laid out one after another starting at X, so index 2
        // reads the byte two places after X.
        return Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);
    }

    /// <summary>
    /// Returns a new vector where the specified element was updated with a new value.
    /// </summary>
    /// <param name="vector">Original vector.</param>
    /// <param name="index">Index of the element to update.</param>
    /// <param name="value">New value to assign to the specified element.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref byte4 vector, int index, byte value)
    {
        // There is no bounds check here; every caller must validate the index first, or the write
        // lands in memory outside the vector.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
