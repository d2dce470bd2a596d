/*
 * Stores two ints as adjacent fields and uses a Vector64<int> view for squared length, absolute
 * value and equality, while Length is computed in double. Copying and formatting use a two-element
 * span over the fields. Indexer writes replace the whole value with a changed copy.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="int"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<int2, int>))]
public struct int2 : IVector2<int2, int>, ISignedIntegerVector<int2, int>
{
    public int X;
    public int Y;

    static int2()
    {
        IVector2<int2, int>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int2(int x, int y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(int);

    public static int2 Zero => default;

    public static int2 One => new(1, 1);

    public static int2 UnitX => new(1, 0);

    public static int2 UnitY => new(0, 1);

    public int this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads span[0] and span[1] only; a shorter span throws from its indexer.
    /// </summary>
    public static int2 Load(in ReadOnlySpan<int> span) => new(span[0], span[1]);

    public Span<int> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    /// <summary>
    /// Squares in double so large components cannot overflow int, then truncates toward zero:
    /// &lt;3, 5&gt; gives sqrt(34) ≈ 5.83, returned as 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int Length() => (int)Math.Sqrt((double)X * X + (double)Y * Y);

    /// <summary>
    /// Stays in int arithmetic, so the sum of squares must fit in int; &lt;3, 5&gt; gives 34.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int LengthSquared() => Vector64.Dot(this.AsVector64(), this.AsVector64());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int2 Abs(int2 value) => Vector64.Abs(value.AsVector64()).AsInt2();

    /// <summary>
    /// Lanes compare as exact integers, so the vectors are equal only when both components match.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(int2 left, int2 right) => left.AsVector64() == right.AsVector64();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(int2 left, int2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(int2 other) => this.AsVector64().Equals(other.AsVector64());

    public override bool Equals(object? obj) => obj is int2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(int[] array) => CopyTo(array, 0);

    public void CopyTo(int[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // ThrowIfNull comes first because AsSpan on a null array at index 0 returns an empty span;
        // otherwise, fewer than two slots after index make the span overload throw.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<int> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<int> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
