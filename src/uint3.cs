/*
 * Holds three uint values in a mutable value type and implements the generic three-component
 * vector interface over them. The indexer and AsSpan see X, Y, Z in declaration order, and Load
 * and the CopyTo overloads move all three values in that order. Equality, hashing and text output
 * are built component by component.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="uint"/> components, laid out X, Y and Z one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView3<uint3, uint>))]
public struct uint3 : IVector3<uint3, uint>
{
    public uint X;
    public uint Y;
    public uint Z;

    static uint3()
    {
        IVector3<uint3, uint>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint3(uint x, uint y, uint z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static int Count => 3;

    public static int ComponentSize => sizeof(uint);

    public static uint3 Zero => default;

    public static uint3 One => new(1, 1, 1);

    public static uint3 UnitX => new(1, 0, 0);

    public static uint3 UnitY => new(0, 1, 0);

    public static uint3 UnitZ => new(0, 0, 1);

    /// <summary>
    /// Reads defer to GetElement, and writes replace the whole value with the WithElement result,
    /// so they need a writable variable.
    /// </summary>
    public uint this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static uint3 Load(in ReadOnlySpan<uint> span) => new(span[0], span[1], span[2]);

    /// <summary>
    /// Covers X, Y and Z in place as three contiguous uints; writes through the span change this
    /// instance.
    /// </summary>
    public Span<uint> AsSpan() => MemoryMarshal.CreateSpan(ref X, 3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint Length() => (uint)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint LengthSquared() => X * X + Y * Y + Z * Z;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(uint3 left, uint3 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(uint3 left, uint3 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(uint3 other) => this == other;

    /// <summary>
    /// Returns false for null or for a boxed value of another type, and otherwise compares all
    /// three components.
    /// </summary>
    public override bool Equals(object? obj) => obj is uint3 other && Equals(other);

    /// <summary>
    /// Equal vectors combine equal components and so get equal hashes, as the component-wise ==
    /// requires.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public void CopyTo(uint[] array) => CopyTo(array, 0);

    public void CopyTo(uint[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException unless destination holds at least three elements.
    /// </summary>
    public void CopyTo(Span<uint> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<uint> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}>";
}
