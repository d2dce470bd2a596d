namespace Brutal.Numerics;

/// <summary>
///     Represents a quaternion whose components are read and written by index, 0 to 3 being X, Y, Z, W.
/// </summary>
/// <typeparam name="TSelf">The type of a quaternion that implements the interface.</typeparam>
/// <typeparam name="TUnderlyingType">The type of the components.</typeparam>
public interface IQuaternion<TSelf, TUnderlyingType> : IEquatable<TSelf>, IFormattable
    where TSelf : IQuaternion<TSelf, TUnderlyingType>
{
    /// <summary>
    ///     Gets or sets the component at the specified index.
    /// </summary>
    public TUnderlyingType this[int index] { get; set; }
}
