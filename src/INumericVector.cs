namespace Brutal.Numerics;

/// <summary>
/// Common base of the numeric vector kinds; the component type is contravariant, as the floating-point and
/// signed integer vector interfaces declare it.
/// </summary>
/// <typeparam name="TSelf">The type of a vector that implements the interface.</typeparam>
/// <typeparam name="TUnderlyingType">The type of the underlying (component) value.</typeparam>
public interface INumericVector<TSelf, in TUnderlyingType>
    where TSelf : unmanaged, INumericVector<TSelf, TUnderlyingType>
{
}
