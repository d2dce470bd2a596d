/*
 * Holds four short values in a mutable value type and implements the generic four-component and
 * signed integer vector interfaces over them. X, Y, Z and W are read and written in that order by
 * the indexer, AsSpan, Load and the CopyTo family. Length and LengthSquared reduce them to one
 * short, and equality, hashing and formatting compare or print them one by one.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="short"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<short4, short>))]
public struct short4 : IVector4<short4, short>, ISignedIntegerVector<short4, short>
{
    public short X;
    public short Y;
    public short Z;
    public short W;

    static short4()
    {
        // Runs IVector4's Check for short4 once, when the runtime initialises the type.
        IVector4<short4, short>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short4(short x, short y, short z, short w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(short);

    public static short4 Zero => default;

    public static short4 One => new(1, 1, 1, 1);

    public static short4 UnitX => new(1, 0, 0, 0);

    public static short4 UnitY => new(0, 1, 0, 0);

    public static short4 UnitZ => new(0, 0, 1, 0);

    public static short4 UnitW => new(0, 0, 0, 1);

    /// <summary>
    /// Assigning through the indexer rebuilds the struct with WithElement and stores it back, so it
    /// needs a writable vector.
    /// </summary>
    public short this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads exactly four elements from the front of span; fewer throws IndexOutOfRangeException.
    /// </summary>
    public static short4 Load(in ReadOnlySpan<short> span) => new(span[0], span[1], span[2], span[3]);

    /// <summary>
    /// Spans X to W in place through their sequential layout, so changing an element of the span
    /// changes the matching field.
    /// </summary>
    public Span<short> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short Length() => (short)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z + (double)W * W);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short LengthSquared() => (short)(X * X + Y * Y + Z * Z + W * W);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short4 Abs(short4 value) => new(Math.Abs(value.X), Math.Abs(value.Y), Math.Abs(value.Z), Math.Abs(value.W));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(short4 left, short4 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z && left.W == right.W;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(short4 left, short4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(short4 other) => this == other;

    public override bool Equals(object? obj) => obj is short4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(short[] array) => CopyTo(array, 0);

    public void CopyTo(short[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<short> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// A destination longer than four elements keeps its remaining elements unchanged; a shorter
    /// one returns false and nothing is written.
    /// </summary>
    public bool TryCopyTo(Span<short> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
