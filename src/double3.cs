/*
 * Three doubles in adjacent fields whose length, normalisation and equality are computed on
 * Vector256 values from AsVector256 and turned back with AsDouble3. Load, AsSpan and the CopyTo
 * methods work on the fields as a three-element span.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="double"/> components, laid out X, Y and Z one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView3<double3, double>))]
public struct double3 : IVector3<double3, double>, IFloatingPointVector<double3, double>
{
    public double X;
    public double Y;
    public double Z;

    static double3()
    {
        // Calls IVector3<double3, double>.Check once, from the static constructor.
        IVector3<double3, double>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double3(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static int Count => 3;

    public static int ComponentSize => sizeof(double);

    public static double3 Zero => default;

    public static double3 One => new(1, 1, 1);

    public static double3 UnitX => new(1, 0, 0);

    public static double3 UnitY => new(0, 1, 0);

    public static double3 UnitZ => new(0, 0, 1);

    /// <summary>
    /// Reads and writes go through GetElement and WithElement; writing reassigns the whole value,
    /// so it needs a variable.
    /// </summary>
    public double this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Takes span[0] to span[2]; a shorter span throws IndexOutOfRangeException.
    /// </summary>
    public static double3 Load(in ReadOnlySpan<double> span) => new(span[0], span[1], span[2]);

    public Span<double> AsSpan() => MemoryMarshal.CreateSpan(ref X, 3);

    /// <summary>
    /// Square root of LengthSquared; with (1, 2, 2) the root of 9 gives 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Length() => Math.Sqrt(LengthSquared());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double LengthSquared() => Vector256.Dot(this.AsVector256(), this.AsVector256());

    /// <summary>
    /// Divides every lane by Length: (1, 2, 2) becomes (1/3, 2/3, 2/3). The zero vector gives 0
    /// divided by 0, which is NaN.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3 Normalize(double3 value) => (value.AsVector256() / value.Length()).AsDouble3();

    /// <summary>
    /// Checks for Zero before normalising, so a zero vector comes back as Zero rather than NaN.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3 NormalizeOrZero(double3 value) => value == Zero ? Zero : Normalize(value);

    /// <summary>
    /// Uses the Vector256 equality operator, whereas Equals calls Vector256's Equals method; the
    /// two are separate paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(double3 left, double3 right) => left.AsVector256() == right.AsVector256();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(double3 left, double3 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(double3 other) => this.AsVector256().Equals(other.AsVector256());

    public override bool Equals(object? obj) => obj is double3 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public void CopyTo(double[] array) => CopyTo(array, 0);

    public void CopyTo(double[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException if TryCopyTo finds destination shorter than three
    /// elements.
    /// </summary>
    public void CopyTo(Span<double> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<double> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}>";
}
