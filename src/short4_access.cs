using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
///     Provides access to the components of short4.
/// </summary>
internal static class short4_access
{
    /// <summary>
    ///     Get an element in the vector at the specified index.
    /// </summary>
    /// <param name="vector">The vector to get the element from.</param>
    /// <param name="index">The index of the element.</param>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when the index is out of bounds.</exception>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static short GetElement(
        this short4 vector,
        int index
    )
    {
        // Casting to uint makes a negative index wrap to a large value, so one comparison rejects
        // both negatives and indices at or above short4.Count.
        if ((uint)index >= short4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The index is already known to be in range here, so the unchecked read cannot leave the
        // vector.
        return vector.GetElementUnsafe(index);
    }

    /// <summary>
    ///     Set an element in the vector at the specified index.
    /// </summary>
    /// <param name="vector">The vector to set the element in.</param>
    /// <param name="index">The index of the element.</param>
    /// <param name="value">The value to set the element to.</param>
    /// <returns>The vector with the element set.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when the index is out of bounds.</exception>
    internal static short4 WithElement(
        this short4 vector,
        int index,
        short value
    )
    {
        if ((uint)index >= short4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The vector arrives by value, so the change lands on this local copy and the caller's
        // vector keeps its old component.
        var result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    /// <summary>
    ///     Get an element in the vector at the specified index.
    ///     <br />
    ///     <b>Note:</b> This method does not perform bounds checking.
    /// </summary>
    /// <param name="vector">The vector to get the element from.</param>
    /// <param name="index">The index of the element.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static short GetElementUnsafe(
        this in short4 vector,
        int index
    )
    {
        // Indexing works from the X field, which assumes the components sit one after another in
        // memory starting at X.
        ref var whole = ref Unsafe.AsRef(in vector.X);
        // Offsets count in shorts from X, so index 2 reads the third component; an index outside
        // the range reads memory beyond the vector.
        return Unsafe.Add(ref whole, index);
    }

    /// <summary>
    ///     Set an element in the vector at the specified index.
    ///     <br />
    ///     <b>Note:</b> This method does not perform bounds checking.
    /// </summary>
    /// <param name="vector">The vector to set the element in.</param>
    /// <param name="index">The index of the element.</param>
    /// <param name="value">The value to set the element to.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(
        this ref short4 vector,
        int index,
        short value
    )
    {
        // This writes straight through the ref into the caller's storage, so an out-of-range index
        // overwrites memory past the vector.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
