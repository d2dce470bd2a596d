using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Internal access convenience methods for a vector of <see cref="ushort"/> elements.
/// </summary>
internal static class ushort4_access
{
    /// <summary>
    /// Returns an element of a vector.
    /// </summary>
    /// <param name="vector">The vector to return an element of.</param>
    /// <param name="index">The index of the element to return.</param>
    /// <returns>The value of <paramref name="vector"/> at the specified index.</returns>
    /// <exception cref="ArgumentOutOfRangeException">The index is outside the valid range of elements.</exception>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static ushort GetElement(this ushort4 vector, int index)
    {
        // The cast to uint turns negative indexes into huge values, so one comparison rejects
        // both. For example, -1 becomes 4294967295, which fails the check.
        if ((uint)index >= ushort4.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        return vector.GetElementUnsafe(index);
    }

    /// <summary>
    /// Creates a new vector by replacing a value in an existing vector.
    /// </summary>
    /// <param name="vector">The vector to copy and modify.</param>
    /// <param name="index">The index of the element to replace.</param>
    /// <param name="value">The new value of the element at <paramref name="index"/>.</param>
    /// <returns>A copy of <paramref name="vector"/> with the value at <paramref name="index"/> set to <paramref name="value"/>.</returns>
    /// <exception cref="ArgumentOutOfRangeException">The index is outside the valid range of elements.</exception>
    internal static ushort4 WithElement(this ushort4 vector, int index, ushort value)
    {
        // This check must run before SetElementUnsafe, which performs no bounds check of its own.
        if ((uint)index >= ushort4.Count)
            throw new ArgumentOutOfRangeException(nameof(index));

        // ushort4 is a value type, so writing into this local copy leaves the caller's vector
        // unchanged.
        var copy = vector;
        copy.SetElementUnsafe(index, value);
        return copy;
    }

    /// <summary>
    /// Returns an element of a vector, trusting the caller has already checked the index.
    /// </summary>
    /// <param name="vector">The vector to return an element of.</param>
    /// <param name="index">The index of the element to return.</param>
    /// <returns>The value of <paramref name="vector"/> at the specified index.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static ushort GetElementUnsafe(this in ushort4 vector, int index)
    {
        // Treats X as the start of the components laid out one after another, so an index offset
        // from it reaches the other components. AsRef only strips the readonly view; this path
        // reads and never writes.
        ref var d = ref Unsafe.AsRef(in vector.X);
        return Unsafe.Add(ref d, index);
    }

    /// <summary>
    /// Sets an element of a vector, trusting the caller has already checked the index.
    /// </summary>
    /// <param name="vector">The vector to replace an element in.</param>
    /// <param name="index">The index of the element to replace.</param>
    /// <param name="value">The new value of the element at the specified index.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref ushort4 vector, int index, ushort value)
    {
        // There is no bounds check here, so an unchecked index writes outside the vector's
        // storage. Callers must validate against ushort4.Count first.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
