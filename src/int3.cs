/*
 * Stores three ints as adjacent fields and uses a Vector128<int> view for squared length, absolute
 * value and equality, while Length is computed in double. Copying and formatting use a
 * three-element span over the fields. Indexer writes replace the whole value with a changed copy.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="int"/> components, laid out X, Y and Z one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView3<int3, int>))]
public struct int3 : IVector3<int3, int>, ISignedIntegerVector<int3, int>
{
    public int X;
    public int Y;
    public int Z;

    static int3()
    {
        IVector3<int3, int>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int3(int x, int y, int z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static int Count => 3;

    public static int ComponentSize => sizeof(int);

    public static int3 Zero => default;

    public static int3 One => new(1, 1, 1);

    public static int3 UnitX => new(1, 0, 0);

    public static int3 UnitY => new(0, 1, 0);

    public static int3 UnitZ => new(0, 0, 1);

    public int this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static int3 Load(in ReadOnlySpan<int> span) => new(span[0], span[1], span[2]);

    public Span<int> AsSpan() => MemoryMarshal.CreateSpan(ref X, 3);

    /// <summary>
    /// &lt;2, 3, 6&gt; squares to 4 + 9 + 36 = 49 in double, so Length is exactly 7; &lt;1, 1,
    /// 1&gt; gives sqrt(3) ≈ 1.73, truncated to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int Length() => (int)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);

    /// <summary>
    /// Unlike Length, this stays in int, so the sum of squares must fit in int.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int LengthSquared() => Vector128.Dot(this.AsVector128(), this.AsVector128());

    /// <summary>
    /// Takes the absolute value lane by lane, so &lt;-2, 3, -6&gt; becomes &lt;2, 3, 6&gt;.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int3 Abs(int3 value) => Vector128.Abs(value.AsVector128()).AsInt3();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(int3 left, int3 right) => left.AsVector128() == right.AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(int3 left, int3 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(int3 other) => this.AsVector128().Equals(other.AsVector128());

    public override bool Equals(object? obj) => obj is int3 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public void CopyTo(int[] array) => CopyTo(array, 0);

    public void CopyTo(int[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // ThrowIfNull must come before AsSpan, which returns an empty span for a null array at
        // index 0; fewer than three slots after index make the span overload throw.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<int> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// Returns false and writes nothing when destination has fewer than three elements.
    /// </summary>
    public bool TryCopyTo(Span<int> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}>";
}
