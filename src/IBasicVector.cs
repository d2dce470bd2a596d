namespace Brutal.Numerics;

/// <summary>
/// Interface for vectors that have basic properties like component size and count.
/// </summary>
public interface IBasicVector
{
    /// <summary>
    /// Gets the size of each component in bytes.
    /// </summary>
    static abstract int ComponentSize { get; }

    /// <summary>
    /// Gets the number of components in the vector.
    /// </summary>
    static abstract int Count { get; }
}
