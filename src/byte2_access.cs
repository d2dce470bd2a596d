using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Extension methods that allow the caller to access and modify the elements
/// of the <see cref="byte2"/> vector by index.
/// </summary>
internal static class byte2_access
{
    /// <summary>
    /// Returns the value in the <paramref name="vector"/> at the specified <paramref name="index"/>. 
    /// </summary>
    /// <param name="vector">Vector instance to access.</param>
    /// <param name="index">Element index in the <paramref name="vector"/>. Must be in range [0..1] (inclusive).</param>
    /// <returns>Value at the specified index of the <paramref name="vector"/>.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Index is out of range.</exception>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static byte GetElement(this byte2 vector, int index)
    {
        // The uint cast turns any negative index into a huge value, so this single compare rejects
        // both index < 0 and index >= Count.
        if ((uint) index >= byte2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // Passing by in avoids another copy; the range check above is what keeps the unchecked
        // read inside the two bytes.
        return GetElementUnsafe(in vector, index);
    }

    /// <summary>
    /// Creates a new vector with an element at the specified index replaced by the specified <paramref name="value"/>. 
    /// </summary>
    /// <param name="vector">A <paramref name="vector"/> instance with an element to be replaced.</param>
    /// <param name="index">
    /// Index of an element that should be replaced. Must be in range [0..1] (inclusive).</param>
    /// <param name="value">The value to replace the element at the <paramref name="index"/> with.</param>
    /// <returns>A copy of the <paramref name="vector"/>, but with an element at <paramref name="index"/> replaced by <paramref name="value"/>.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Index is out of range.</exception>
    internal static byte2 WithElement(this byte2 vector, int index, byte value)
    {
        if ((uint) index >= byte2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // Because vector arrived by value, result is a local copy, and the caller's original stays
        // unchanged.
        var result = vector;
        // The check above must come first, because an index of 2 or more would write into the byte
        // just past result.
        SetElementUnsafe(ref result, index, value);

        return result;
    }

    /// <summary>
    /// Returns the value in the <paramref name="vector"/> at the specified <paramref name="index"/>. 
    /// </summary>
    /// <param name="vector">Vector instance to access.</param>
    /// <param name="index">
    /// Element index in the <paramref name="vector"/>. Must be in range [0..1] (inclusive);
    /// otherwise, a random value will get returned. </param>
    /// <returns>Value at the specified index of the <paramref name="vector"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static byte GetElementUnsafe(this scoped in byte2 vector, int index)
    {
        // AsRef removes readonly only to satisfy the Unsafe.Add signature; this method never
        // writes through the reference.
        ref var selfAsRef = ref Unsafe.AsRef(in vector.X);
        // Relies on the two bytes lying next to each other starting at X: index 0 gives X and
        // index 1 gives the next byte.
        return Unsafe.Add(ref selfAsRef, index);
    }

    /// <summary>
    /// Replaces the value in the <paramref name="vector"/> at the specified <paramref name="index"/> with provided <paramref name="value"/>. 
    /// </summary>
    /// <param name="index">
    /// Element index in the <paramref name="vector"/> to be replaced. Must be in range [0..1] (inclusive).
    /// </param>
    /// <param name="value">The value to replace the element at the <paramref name="index"/> with.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref byte2 vector, int index, byte value)
    {
        // There is no bounds check here, so every caller has to pass an index in 0..1.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
