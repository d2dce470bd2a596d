namespace Brutal.Numerics;

/// <summary>
///     Represents a floating-point vector that supports operations including normalization.
/// </summary>
/// <typeparam name="TSelf">The type of a vector that implements the interface.</typeparam>
/// <typeparam name="TUnderlyingType">The type of the underlying (component) value.</typeparam>
public interface IFloatingPointVector<TSelf, in TUnderlyingType> : INumericVector<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IFloatingPointVector<TSelf, TUnderlyingType>
{
    /// <summary>
    ///     Normalizes this vector to have a length of 1.
    /// </summary>
    /// <returns>A normalized copy of this vector where each component has been divided by the original vector's length.</returns>
    /// <remarks>
    ///     This method is essential for many vector operations including direction calculations and unit vector generation.
    /// </remarks>
    public static abstract TSelf Normalize(TSelf value);

    /// <summary>
    ///     Normalizes this vector to have a length of 1, returning a zero vector if the length is 0.
    /// </summary>
    /// <returns>A normalized copy of this vector, or a zero vector if the original vector's length is 0.</returns>
    /// <remarks>
    ///     Unlike <see cref="Normalize" />, this method ensures a valid result even when the vector has zero length,
    ///     which can prevent NaN values in situations where a division by zero would otherwise occur.
    /// </remarks>
    public static abstract TSelf NormalizeOrZero(TSelf value);
}
