/*
 * Stores two sbytes as adjacent fields and, unlike the int and float vectors, does its arithmetic
 * and equality component by component, without a vector view. Copying and formatting use a
 * two-element span over the fields. Indexer writes replace the whole value with a changed copy.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="sbyte"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<sbyte2, sbyte>))]
public struct sbyte2 : IVector2<sbyte2, sbyte>, ISignedIntegerVector<sbyte2, sbyte>
{
    public sbyte X;
    public sbyte Y;

    static sbyte2()
    {
        IVector2<sbyte2, sbyte>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public sbyte2(sbyte x, sbyte y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(sbyte);

    public static sbyte2 Zero => default;

    public static sbyte2 One => new(1, 1);

    public static sbyte2 UnitX => new(1, 0);

    public static sbyte2 UnitY => new(0, 1);

    public sbyte this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static sbyte2 Load(in ReadOnlySpan<sbyte> span) => new(span[0], span[1]);

    public Span<sbyte> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    /// <summary>
    /// Squares in double and truncates: &lt;3, 4&gt; gives 5, and &lt;1, 1&gt; gives sqrt(2) ≈
    /// 1.41, returned as 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public sbyte Length() => (sbyte)Math.Sqrt((double)X * X + (double)Y * Y);

    /// <summary>
    /// The squares are summed as int and then narrowed to sbyte by the cast, so the value is kept
    /// only while the sum is at most 127; &lt;8, 7&gt; gives 113.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public sbyte LengthSquared() => (sbyte)(X * X + Y * Y);

    /// <summary>
    /// Math.Abs throws OverflowException for a component of -128, since 128 does not fit in sbyte.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static sbyte2 Abs(sbyte2 value) => new(Math.Abs(value.X), Math.Abs(value.Y));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(sbyte2 left, sbyte2 right) => left.X == right.X && left.Y == right.Y;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(sbyte2 left, sbyte2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(sbyte2 other) => this == other;

    public override bool Equals(object? obj) => obj is sbyte2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(sbyte[] array) => CopyTo(array, 0);

    public void CopyTo(sbyte[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // ThrowIfNull comes first because AsSpan on a null array at index 0 returns an empty span;
        // fewer than two slots after index make the span overload throw
        // ArgumentOutOfRangeException.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<sbyte> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<sbyte> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
