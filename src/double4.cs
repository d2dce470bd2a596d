/*
 * Stores four doubles as adjacent fields, so the same 32 bytes can be read as a span of four
 * doubles or as a Vector256<double>. Length, normalization and the equality operators work through
 * that vector view. Hashing, formatting and copying use the fields or the span instead. Writing
 * through the indexer replaces the whole value with a changed copy.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="double"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<double4, double>))]
public struct double4 : IVector4<double4, double>, IFloatingPointVector<double4, double>
{
    public double X;
    public double Y;
    public double Z;
    public double W;

    static double4()
    {
        IVector4<double4, double>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double4(double x, double y, double z, double w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double4(double3 xyz, double w) : this(xyz.X, xyz.Y, xyz.Z, w)
    {
    }

    public static int Count => 4;

    /// <summary>
    /// Eight bytes per component, so four components fill exactly the 32 bytes of a
    /// Vector256&lt;double&gt;.
    /// </summary>
    public static int ComponentSize => sizeof(double);

    public static double4 Zero => default;

    public static double4 One => new(1, 1, 1, 1);

    public static double4 UnitX => new(1, 0, 0, 0);

    public static double4 UnitY => new(0, 1, 0, 0);

    public static double4 UnitZ => new(0, 0, 1, 0);

    public static double4 UnitW => new(0, 0, 0, 1);

    public double this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static double4 Load(in ReadOnlySpan<double> span) => new(span[0], span[1], span[2], span[3]);

    public Span<double> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Length() => Math.Sqrt(LengthSquared());

    /// <summary>
    /// Dots the vector with itself, so &lt;1, 2, 2, 4&gt; gives 1 + 4 + 4 + 16 = 25 and Length
    /// returns 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double LengthSquared() => Vector256.Dot(this.AsVector256(), this.AsVector256());

    /// <summary>
    /// Divides every lane by Length, so &lt;0, 3, 0, 4&gt; becomes &lt;0, 0.6, 0, 0.8&gt;; the zero
    /// vector gives 0 / 0, which is NaN in every lane.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double4 Normalize(double4 value) => (value.AsVector256() / value.Length()).AsDouble4();

    /// <summary>
    /// Testing for Zero first returns Zero in place of that NaN; under IEEE comparison a vector of
    /// negative zeros also matches Zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double4 NormalizeOrZero(double4 value) => value == Zero ? Zero : Normalize(value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(double4 left, double4 right) => left.AsVector256() == right.AsVector256();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(double4 left, double4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(double4 other) => this.AsVector256().Equals(other.AsVector256());

    public override bool Equals(object? obj) => obj is double4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(double[] array) => CopyTo(array, 0);

    public void CopyTo(double[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // The null check must come first: AsSpan on a null array with index 0 yields an empty
        // span, and the failure would then surface as ArgumentOutOfRangeException instead.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<double> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// Returns false and writes nothing when destination has fewer than four elements; any elements
    /// past the fourth are left untouched.
    /// </summary>
    public bool TryCopyTo(Span<double> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
