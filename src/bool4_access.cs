using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Extension methods equivalent to the <c>byte2_access</c>, but for <c>bool4</c>.
/// </summary>
internal static class bool4_access
{
    /// <summary>
    /// Returns the value in the <paramref name="vector"/> at the specified <paramref name="index"/>. 
    /// </summary>
    /// <param name="vector">Vector instance to access.</param>
    /// <param name="index">Element index in the <paramref name="vector"/>. Must be in range [0..3] (inclusive).</param>
    /// <returns>Value at the specified index of the <paramref name="vector"/>.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Index is out of range.</exception>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool GetElement(this bool4 vector, int index)
    {
        // Casting to uint folds the negative check into one compare: -1 becomes 4294967295, which
        // is not below Count, so negative and too-large indexes both throw.
        if ((uint) index >= bool4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The check above is the only guard, because the unchecked read below reads past the
        // vector for any index outside range.
        return GetElementUnsafe(in vector, index);
    }

    /// <summary>
    /// Creates a new vector with an element at the specified index replaced by the specified <paramref name="value"/>. 
    /// </summary>
    /// <param name="vector">A <paramref name="vector"/> instance with an element to be replaced.</param>
    /// <param name="index">
    /// Index of an element that should be replaced. Must be in range [0..3] (inclusive).</param>
    /// <param name="value">The value to replace the element at the <paramref name="index"/> with.</param>
    /// <returns>A copy of the <paramref name="vector"/>, but with an element at <paramref name="index"/> replaced by <paramref name="value"/>.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Index is out of range.</exception>
    internal static bool4 WithElement(this bool4 vector, int index, bool value)
    {
        if ((uint) index >= bool4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // The parameter is a by-value copy, so writing into result leaves the caller's vector
        // unchanged.
        var result = vector;
        // The range check must stay before this call, since the write below is not bounds-checked
        // and would overwrite memory next to result.
        SetElementUnsafe(ref result, index, value);

        return result;
    }

    /// <summary>
    /// Returns the value in the <paramref name="vector"/> at the specified <paramref name="index"/>. 
    /// </summary>
    /// <param name="vector">Vector instance to access.</param>
    /// <param name="index">
    /// Element index in the <paramref name="vector"/>. Must be in range [0..3] (inclusive);
    /// otherwise, a random value will get returned. </param>
    /// <returns>Value at the specified index of the <paramref name="vector"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static bool GetElementUnsafe(this scoped in bool4 vector, int index)
    {
        // AsRef only drops the readonly of the in reference so Unsafe.Add can take it; nothing is
        // written through it here.
        ref var selfAsRef = ref Unsafe.AsRef(in vector.X);
        // Offsetting from X assumes the four flags are laid out one after another starting at X;
        // index 2 reads the third flag.
        return Unsafe.Add(ref selfAsRef, index);
    }

    /// <summary>
    /// Replaces the value in the <paramref name="vector"/> at the specified <paramref name="index"/> with provided <paramref name="value"/>. 
    /// </summary>
    /// <param name="index">
    /// Element index in the <paramref name="vector"/> to be replaced. Must be in range [0..3] (inclusive).
    /// </param>
    /// <param name="value">The value to replace the element at the <paramref name="index"/> with.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref bool4 vector, int index, bool value)
    {
        // Writes through an offset from X with no bounds check, relying on the callers to have
        // range-checked the index first.
        Unsafe.Add(ref vector.X, index) = value;
    }
}
