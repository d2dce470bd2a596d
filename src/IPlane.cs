namespace Brutal.Numerics;

/// <summary>
///     Represents a plane in n-dimensional space.
/// </summary>
/// <typeparam name="TSelf">The type of a plane that implements the interface.</typeparam>
/// <typeparam name="TVectorType">The type of the vector from which the plane is created.</typeparam>
/// <typeparam name="TUnderlyingType">The type of the components.</typeparam>
public interface IPlane<TSelf, TVectorType, TUnderlyingType> : IEquatable<TSelf>, IFormattable where TSelf : IPlane<TSelf, TVectorType, TUnderlyingType>
{
    /// <summary>
    ///     The normalized normal vector of the plane.
    /// </summary>
    public TVectorType Normal { get; }

    /// <summary>
    ///     The negative distance from the origin for the n-dimensional plane defined by the normal vector to achieve the
    ///     Hessian normal form.
    /// </summary>
    public TUnderlyingType D { get; }
}
