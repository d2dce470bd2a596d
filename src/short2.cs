/*
 * Holds two short values in a mutable value type and implements the generic two-component and
 * signed integer vector interfaces over them. Element access, copying and formatting all treat X
 * and Y as a contiguous pair. The array CopyTo overloads pass through the span overload and its
 * TryCopyTo check.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="short"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<short2, short>))]
public struct short2 : IVector2<short2, short>, ISignedIntegerVector<short2, short>
{
    public short X;
    public short Y;

    static short2()
    {
        IVector2<short2, short>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short2(short x, short y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(short);

    public static short2 Zero => default;

    public static short2 One => new(1, 1);

    public static short2 UnitX => new(1, 0);

    public static short2 UnitY => new(0, 1);

    public short this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static short2 Load(in ReadOnlySpan<short> span) => new(span[0], span[1]);

    /// <summary>
    /// Creates a two-element span over X and Y in place, relying on the struct's default sequential
    /// layout; writing to it changes this instance.
    /// </summary>
    public Span<short> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short Length() => (short)Math.Sqrt((double)X * X + (double)Y * Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short LengthSquared() => (short)(X * X + Y * Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short2 Abs(short2 value) => new(Math.Abs(value.X), Math.Abs(value.Y));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(short2 left, short2 right) => left.X == right.X && left.Y == right.Y;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(short2 left, short2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(short2 other) => this == other;

    public override bool Equals(object? obj) => obj is short2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(short[] array) => CopyTo(array, 0);

    /// <summary>
    /// A null array throws ArgumentNullException, and an index outside 0 to array.Length throws
    /// ArgumentOutOfRangeException from AsSpan before anything is copied.
    /// </summary>
    public void CopyTo(short[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<short> destination)
    {
        // TryCopyTo fails only when destination has fewer than two elements, and that failure
        // becomes an ArgumentOutOfRangeException here.
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<short> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// Both components get the same format and provider, so (5, -7) with format "D3" prints as
    /// &lt;005, -007&gt;.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
