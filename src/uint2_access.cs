using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
///     Provides access to the components of uint2.
/// </summary>
internal static class uint2_access
{
    /// <summary>
    ///     Get an element in the vector at the specified index.
    /// </summary>
    /// <param name="vector">The vector to get the element from.</param>
    /// <param name="index">The index of the element.</param>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when the index is out of bounds.</exception>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetElement(
        this uint2 vector,
        int index
    )
    {
        // The uint cast sends a negative index such as -1 to 4294967295, so one comparison rejects
        // it as well as any index of uint2.Count or more.
        if ((uint)index >= uint2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The range check above is what keeps this unchecked read inside the two components.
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
    internal static uint2 WithElement(
        this uint2 vector,
        int index,
        uint value
    )
    {
        if ((uint)index >= uint2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // Only this copy changes; the vector passed in keeps its original component values.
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
    private static uint GetElementUnsafe(
        this in uint2 vector,
        int index
    )
    {
        // The read depends on X being the first component and on the components being laid out
        // contiguously.
        ref var whole = ref Unsafe.AsRef(in vector.X);
        // Offsets are counted in uints from X, so index 1 reads the component that follows X.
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
        this ref uint2 vector,
        int index,
        uint value
    )
    {
        // No bounds check is made here; a caller must pass an index below uint2.Count or memory
        // past the vector is overwritten.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
