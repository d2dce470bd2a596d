/*
 * Holds four uint values in a mutable value type and implements the generic four-component vector
 * interface over them. The indexer and AsSpan address the fields in declaration order, and Load
 * and the CopyTo overloads transfer all four values in that order. Equality, hashing and
 * formatting go component by component.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="uint"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<uint4, uint>))]
public struct uint4 : IVector4<uint4, uint>
{
    public uint X;
    public uint Y;
    public uint Z;
    public uint W;

    static uint4()
    {
        // Runs IVector4's Check for uint4 once, when the runtime initialises the type.
        IVector4<uint4, uint>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint4(uint x, uint y, uint z, uint w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(uint);

    public static uint4 Zero => default;

    public static uint4 One => new(1, 1, 1, 1);

    public static uint4 UnitX => new(1, 0, 0, 0);

    public static uint4 UnitY => new(0, 1, 0, 0);

    public static uint4 UnitZ => new(0, 0, 1, 0);

    public static uint4 UnitW => new(0, 0, 0, 1);

    public uint this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Takes the first four elements of span; a shorter span throws IndexOutOfRangeException.
    /// </summary>
    public static uint4 Load(in ReadOnlySpan<uint> span) => new(span[0], span[1], span[2], span[3]);

    /// <summary>
    /// Relies on X, Y, Z and W being stored contiguously in the struct's default sequential layout;
    /// the span aliases this instance's fields.
    /// </summary>
    public Span<uint> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint Length() => (uint)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z + (double)W * W);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint LengthSquared() => X * X + Y * Y + Z * Z + W * W;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(uint4 left, uint4 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z && left.W == right.W;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(uint4 left, uint4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(uint4 other) => this == other;

    public override bool Equals(object? obj) => obj is uint4 other && Equals(other);

    /// <summary>
    /// Equal vectors always hash equally, though HashCode.Combine seeds its result per process, so
    /// hashes must not be persisted.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(uint[] array) => CopyTo(array, 0);

    /// <summary>
    /// A null array throws ArgumentNullException before AsSpan runs; an index outside 0 to
    /// array.Length throws ArgumentOutOfRangeException.
    /// </summary>
    public void CopyTo(uint[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<uint> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<uint> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// Output has the form &lt;1, 2, 3, 4&gt;, with each component formatted by the same format and
    /// provider.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
