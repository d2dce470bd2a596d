/*
 * Stores four ints as adjacent fields and uses a Vector128<int> view for squared length, absolute
 * value and equality, while Length is computed in double. Two extra constructors widen an int2 or
 * int3 by filling the remaining components from arguments. Copying and formatting use a
 * four-element span over the fields, and indexer writes replace the whole value with a changed
 * copy.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="int"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<int4, int>))]
public struct int4 : IVector4<int4, int>, ISignedIntegerVector<int4, int>
{
    public int X;
    public int Y;
    public int Z;
    public int W;

    static int4()
    {
        IVector4<int4, int>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int4(int x, int y, int z, int w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    /// <summary>
    /// Fills Z and W from the arguments: &lt;1, 2&gt; with 3 and 4 gives &lt;1, 2, 3, 4&gt;.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int4(int2 xy, int z, int w) : this(xy.X, xy.Y, z, w)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int4(int3 xyz, int w) : this(xyz.X, xyz.Y, xyz.Z, w)
    {
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(int);

    public static int4 Zero => default;

    public static int4 One => new(1, 1, 1, 1);

    public static int4 UnitX => new(1, 0, 0, 0);

    public static int4 UnitY => new(0, 1, 0, 0);

    public static int4 UnitZ => new(0, 0, 1, 0);

    public static int4 UnitW => new(0, 0, 0, 1);

    public int this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads the first four elements; a shorter span throws from its indexer, and extra elements
    /// are ignored.
    /// </summary>
    public static int4 Load(in ReadOnlySpan<int> span) => new(span[0], span[1], span[2], span[3]);

    public Span<int> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    /// <summary>
    /// Squares in double and truncates: &lt;1, 1, 1, 1&gt; gives sqrt(4) = 2, and &lt;1, 2, 3,
    /// 4&gt; gives sqrt(30) ≈ 5.48, returned as 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int Length() => (int)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z + (double)W * W);

    /// <summary>
    /// Computed in int through the vector view, so the sum of squares must fit in int; &lt;1, 2, 3,
    /// 4&gt; gives 30.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int LengthSquared() => Vector128.Dot(this.AsVector128(), this.AsVector128());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int4 Abs(int4 value) => Vector128.Abs(value.AsVector128()).AsInt4();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(int4 left, int4 right) => left.AsVector128() == right.AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(int4 left, int4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(int4 other) => this.AsVector128().Equals(other.AsVector128());

    public override bool Equals(object? obj) => obj is int4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(int[] array) => CopyTo(array, 0);

    public void CopyTo(int[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // The null check precedes AsSpan, which returns an empty span for a null array at index 0;
        // fewer than four slots after index make the span overload throw.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<int> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// Returns false and writes nothing when destination has fewer than four elements.
    /// </summary>
    public bool TryCopyTo(Span<int> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
