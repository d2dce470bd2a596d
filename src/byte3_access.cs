using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Vector access methods for type <see cref="byte3"/>.
/// </summary>
static class byte3_access
{
    /// <summary>
    /// Gets the value of the vector component at the specified index.
    /// </summary>
    /// <param name="vector">The vector.</param>
    /// <param name="index">The index of the vector component to retrieve. Indices are zero-based.</param>
    /// <returns>The value of the vector component at the specified <paramref name="index"/>.</returns>
    /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> was not a valid index of a vector component.</exception>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static byte GetElement(this byte3 vector, int index)
    {
        // Casting to uint makes a negative index wrap to a large value, so one comparison rejects
        // both negatives and indices at or beyond Count.
        if ((uint) index >= byte3.Count)
        {
            throw new System.ArgumentOutOfRangeException(nameof(index));
        }

        return vector.GetElementUnsafe(index);
    }

    /// <summary>
    /// Gets a new <see cref="byte3"/> with the vector component at the specified index replaced by the given value.
    /// </summary>
    /// <param name="vector">The vector.</param>
    /// <param name="index">The index of the vector component to replace the value of. Indices are zero-based.</param>
    /// <param name="value">The new value for the vector component at the specified <paramref name="index"/>.</param>
    /// <returns>A new <see cref="byte3"/> with the vector component at <paramref name="index"/> set to <paramref name="value"/>.</returns>
    /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> was not a valid index of a vector component.</exception>
    internal static byte3 WithElement(this byte3 vector, int index, byte value)
    {
        if ((uint) index >= byte3.Count)
        {
            throw new System.ArgumentOutOfRangeException(nameof(index));
        }

        // Writes go to this local copy, so the vector passed in is left unchanged.
        byte3 result = vector;
        result.SetElementUnsafe(index, value);

        return result;
    }

    /// <summary>
    /// Reads by offsetting from X, so this relies on the components being laid out contiguously
    /// starting at X; the index must already be checked, as nothing here bounds it.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static byte GetElementUnsafe(this in byte3 vector, int index)
        => Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);

    /// <summary>
    /// Writes through the same offset from X with no bounds check; callers must validate the index
    /// first.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref byte3 vector, int index, byte value)
        => Unsafe.Add(ref vector.X, index) = value;
}
