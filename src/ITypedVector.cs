namespace Brutal.Numerics;

/// <summary>
/// Represents a vector with strongly typed components.
/// </summary>
/// <typeparam name="T">The type of the vector components.</typeparam>
public interface ITypedVector<T> : IBasicVector
{
    /// <summary>
    ///     Gets or sets the component of the vector at the specified index.
    /// </summary>
    /// <param name="index">The index of the component.</param>
    /// <value>The vector component at <paramref name="index" />.</value>
    public T this[int index] { get; set; }

    /// <summary>
    /// Returns a <see cref="Span"/> that represents the memory of the vector. The
    /// <see cref="Span.Length"/> is <see cref="Count"/>. The Span will re-interpret the Vector components to the specified Span type.
    /// </summary>
    public Span<T> AsSpan();

    /// <summary>
    /// Returns the length of the vector in <typeparamref name="T"/> units.
    /// </summary>
    /// <remarks>
    /// This method result may zero for vectors smaller than the size of <typeparamref name="T"/>.
    /// </remarks>
    public T Length();

    /// <summary>
    /// Returns the squared length of the vector in <typeparamref name="T"/> units.
    /// </summary>
    public T LengthSquared();

    #region Copying

    /// <summary>
    /// Copies the contents of this vector into the destination array.
    /// </summary>
    /// <param name="array">The array to copy into.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="array"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentOutOfRangeException">If the destination span is too short to contain the source span.</exception>
    void CopyTo(T[] array);

    /// <summary>
    /// Copies the contents of this vector into the destination array.
    /// </summary>
    /// <param name="array">The array to copy into.</param>
    /// <param name="index">The starting index of the destination array.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="array"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentOutOfRangeException">If the destination span is too short to contain the source span.</exception>
    void CopyTo(T[] array, int index);

    /// <summary>
    /// Copies the contents of this vector into the destination span.
    /// </summary>
    /// <param name="destination">The span to copy into.</param>
    /// <exception cref="ArgumentOutOfRangeException">If the destination span is too short to contain the source span.</exception>
    void CopyTo(Span<T> destination);

    /// <summary>
    /// Attempts to copy the contents of this vector into the destination span.
    /// </summary>
    /// <param name="destination">The span to copy into.</param>
    /// <returns>Whether or not the destination span is long enough to contain the source span.</returns>
    bool TryCopyTo(Span<T> destination);

    #endregion
}
