namespace Brutal.Numerics;

/// <summary>
///     Represents a signed integer vector that supports operations including abs.
/// </summary>
/// <typeparam name="TSelf">The type of a vector that implements the interface.</typeparam>
/// <typeparam name="TUnderlyingType">The type of the underlying (component) value.</typeparam>
public interface ISignedIntegerVector<TSelf, in TUnderlyingType> : INumericVector<TSelf, TUnderlyingType>
    where TSelf : unmanaged, ISignedIntegerVector<TSelf, TUnderlyingType>
{
    /// <summary>
    ///     Returns a vector with the absolute (non-negative) values of a given vector.
    /// </summary>
    /// <param name="value">The vector to get the absolute value of.</param>
    /// <returns>The absolute value of the vector.</returns>
    public static abstract TSelf Abs(TSelf value);
}
