using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Provides functions for accessing elements in the vector.
/// </summary>
internal static class double2_access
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
    internal static double GetElement(this double2 vector, int index)
    {
        // Casting to uint folds a negative index into a huge value, so one comparison rejects both
        // negative indices and indices at or above double2.Count.
        if ((uint)index >= double2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The index is already proven to be in range here, so the unchecked read stays within the
        // two components.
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
    internal static double2 WithElement(this double2 vector, int index, double value)
    {
        if ((uint)index >= double2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The vector is passed by value, so this copy is the one changed and returned; the
        // caller's vector keeps its old value.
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
    private static double GetElementUnsafe(this in double2 vector, int index)
    {
        // This assumes Y directly follows X in memory, so index 1 reads the double eight bytes
        // after X.
        return Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);
    }

    /// <summary>
    /// Returns a new vector where the specified element was updated with a new value.
    /// </summary>
    /// <param name="vector">Original vector.</param>
    /// <param name="index">Index of the element to update.</param>
    /// <param name="value">New value to assign to the specified element.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref double2 vector, int index, double value)
    {
        // There is no bounds check here; callers must validate the index first, or the write
        // corrupts memory next to the vector.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
