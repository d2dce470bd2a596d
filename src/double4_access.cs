using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class double4_access
{
    #region Indexer access
    /// <summary>
    /// Gets the value of the element at the specified zero-based index.
    /// </summary>
    /// <param name="vector">The vector to read from.</param>
    /// <param name="index">The index of the element to retrieve.</param>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when <paramref name="index"/> is less than 0 or greater than or equal to <see cref="double4.Count"/>.</exception>
    /// <returns>The element at the given index.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static double GetElement(this double4 vector, int index)
    {
        // Casting to uint folds the negative case into one comparison: -1 becomes 4294967295,
        // which is never below Count, so both bounds are checked with a single branch.
        if ((uint)index >= double4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        return vector.GetElementUnsafe(index);
    }

    /// <summary>
    /// Returns a new copy of the vector with a new value replacing the value of the element at the specified zero-based index.
    /// </summary>
    /// <param name="vector">The vector to copy.</param>
    /// <param name="index">The index of the element to set.</param>
    /// <param name="value">The new value of the element.</param>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when <paramref name="index"/> is less than 0 or greater than or equal to <see cref="double4.Count"/>.</exception>
    /// <returns>A new copy of the vector.</returns>
    internal static double4 WithElement(this double4 vector, int index, double value)
    {
        if ((uint)index >= double4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The vector is passed by value, so writing to this local leaves the caller's vector
        // unchanged.
        var result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }
    #endregion

    #region Unchecked access
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static double GetElementUnsafe(this in double4 vector, int index)
    {
        // Reads by offsetting from X, so this relies on the elements being laid out contiguously
        // after X; the index must already be checked, as nothing here stops a read past the
        // struct.
        return Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref double4 vector, int index, double value)
    {
        // Writes through a reference offset from X, which is only valid for indices already
        // checked against Count.
        Unsafe.Add(ref vector.X, index) = value;
    }
    #endregion
}
