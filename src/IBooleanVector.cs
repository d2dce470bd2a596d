namespace Brutal.Numerics;

/// <summary>
/// Represents a boolean vector type.
/// </summary>
/// <typeparam name="TSelf">The type of a vector that implements the interface.</typeparam>
/// <typeparam name="TUnderlyingType">The type of the components.</typeparam>
public interface IBooleanVector<TSelf, TUnderlyingType>
    : IVector<TSelf, TUnderlyingType>,
        IEquatable<TSelf>,
        ITypedVector<TUnderlyingType>,
        IBasicVector,
        IFormattable
    where TSelf : unmanaged, IBooleanVector<TSelf, TUnderlyingType>
{
    /// <summary>
    /// Performs a bitwise OR operation on two vectors.
    /// </summary>
    /// <param name="a">The first vector to perform the bitwise OR operation on.</param>
    /// <param name="b">The second vector to perform the bitwise OR operation on.</param>
    /// <returns>A new vector with values from performing a bitwise OR operation on the corresponding values from <paramref name="a" /> and <paramref name="b" />.</returns>
    static abstract TSelf operator |(TSelf a, TSelf b);

    /// <summary>
    /// Performs a bitwise AND operation on two vectors.
    /// </summary>
    /// <param name="a">The first vector to perform the bitwise AND operation on.</param>
    /// <param name="b">The second vector to perform the bitwise AND operation on.</param>
    /// <returns>A new vector with values from performing a bitwise AND operation on the corresponding values from <paramref name="a" /> and <paramref name="b" />.</returns>
    static abstract TSelf operator &(TSelf a, TSelf b);
}
