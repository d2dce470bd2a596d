using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Shared contract for the vector types; TSelf is the implementing type itself, so static members
/// return it.
/// </summary>
public interface IVector<TSelf, TUnderlyingType> : IEquatable<TSelf>, ITypedVector<TUnderlyingType>, IBasicVector,
    IFormattable
    where TSelf : IVector<TSelf, TUnderlyingType>
{
    public static abstract TSelf Zero { get; }
    public static abstract TSelf One { get; }

    public static abstract TSelf UnitX { get; }

    /// <summary>
    /// Builds a vector from the leading elements of the span.
    /// </summary>
    public static abstract TSelf Load(in ReadOnlySpan<TUnderlyingType> span);

    /// <summary>
    /// Returns whether two vectors are equivalent.
    /// </summary>
    public static abstract bool operator ==(TSelf left, TSelf right);

    /// <summary>
    /// Returns whether two vectors are different.
    /// </summary>
    public static abstract bool operator !=(TSelf left, TSelf right);

    /// <param name="inCount">Number of vector components, must be 2, 3 or 4 depending on interface</param>
    protected static void Check(int inCount)
    {
        if (TSelf.Count != inCount || Unsafe.SizeOf<TSelf>() != TSelf.Count * TSelf.ComponentSize)
            throw new InvalidOperationException($"{typeof(TSelf).Name} must be {inCount} packed components.");
    }
}
