/*
 * Holds four sbyte values in a mutable value type and implements the generic four-component and
 * signed integer vector interfaces over them. The indexer and AsSpan both reach the fields in
 * declaration order. Load, CopyTo and TryCopyTo move the four values between the struct and spans
 * or arrays, and the array overloads funnel into the span one. Length and LengthSquared reduce the
 * components to one sbyte, and equality, hashing and formatting all work component by component.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="sbyte"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<sbyte4, sbyte>))]
public struct sbyte4 : IVector4<sbyte4, sbyte>, ISignedIntegerVector<sbyte4, sbyte>
{
    public sbyte X;
    public sbyte Y;
    public sbyte Z;
    public sbyte W;

    /// <summary>
    /// Runs IVector4's Check for sbyte4 once, when the runtime initialises the type, before a
    /// static member such as Zero or One is read.
    /// </summary>
    static sbyte4()
    {
        IVector4<sbyte4, sbyte>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public sbyte4(sbyte x, sbyte y, sbyte z, sbyte w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(sbyte);

    public static sbyte4 Zero => default;

    public static sbyte4 One => new(1, 1, 1, 1);

    public static sbyte4 UnitX => new(1, 0, 0, 0);

    public static sbyte4 UnitY => new(0, 1, 0, 0);

    public static sbyte4 UnitZ => new(0, 0, 1, 0);

    public static sbyte4 UnitW => new(0, 0, 0, 1);

    /// <summary>
    /// The setter replaces the whole struct with the copy that WithElement returns, so it only
    /// changes a writable variable, field or array element.
    /// </summary>
    public sbyte this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Only span[0] to span[3] are read; a shorter span throws IndexOutOfRangeException and any
    /// extra elements are ignored.
    /// </summary>
    public static sbyte4 Load(in ReadOnlySpan<sbyte> span) => new(span[0], span[1], span[2], span[3]);

    /// <summary>
    /// Views X, Y, Z and W in place as four contiguous sbytes, relying on the struct's default
    /// sequential layout; writes through the span change this instance.
    /// </summary>
    public Span<sbyte> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public sbyte Length() => (sbyte)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z + (double)W * W);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public sbyte LengthSquared() => (sbyte)(X * X + Y * Y + Z * Z + W * W);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte4 Abs(sbyte4 value) => new(Math.Abs(value.X), Math.Abs(value.Y), Math.Abs(value.Z), Math.Abs(value.W));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(sbyte4 left, sbyte4 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z && left.W == right.W;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(sbyte4 left, sbyte4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(sbyte4 other) => this == other;

    public override bool Equals(object? obj) => obj is sbyte4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(sbyte[] array) => CopyTo(array, 0);

    public void CopyTo(sbyte[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<sbyte> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// Returns false and writes nothing when destination has fewer than four elements; a longer
    /// destination receives only its first four.
    /// </summary>
    public bool TryCopyTo(Span<sbyte> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
