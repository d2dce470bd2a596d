/*
 * A pair of doubles in adjacent fields whose arithmetic, dot product, length, interpolation and
 * equality are handed to Vector128 through AsVector128, with results turned back by AsDouble2.
 * Normalize divides by the length, so NormalizeOrZero tests for the zero vector first; hashing and
 * formatting read the fields directly.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="double"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<double2, double>))]
public struct double2 : IVector2<double2, double>, IFloatingPointVector<double2, double>
{
    public double X;
    public double Y;

    static double2()
    {
        IVector2<double2, double>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double2(double x, double y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// Puts value in both components: new double2(1.5) is (1.5, 1.5).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double2(double value) : this(value, value)
    {
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(double);

    public static double2 Zero => default;

    public static double2 One => new(1, 1);

    public static double2 UnitX => new(1, 0);

    public static double2 UnitY => new(0, 1);

    public double this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static double2 Load(in ReadOnlySpan<double> span) => new(span[0], span[1]);

    public Span<double> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Length() => Math.Sqrt(LengthSquared());

    /// <summary>
    /// Dot of the vector with itself over AsVector128's two lanes; for (3, 4) that is 9 + 16 = 25,
    /// and Length takes its root, 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double LengthSquared() => Vector128.Dot(this.AsVector128(), this.AsVector128());

    /// <summary>
    /// Divides both lanes by Length: (3, 4) becomes (0.6, 0.8). A zero vector divides 0 by 0 and
    /// yields NaN in each lane.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 Normalize(double2 value) => (value.AsVector128() / value.Length()).AsDouble2();

    /// <summary>
    /// The zero test comes first so the zero vector returns Zero instead of NaN; any other input
    /// goes to Normalize.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 NormalizeOrZero(double2 value) => value == Zero ? Zero : Normalize(value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double Dot(double2 left, double2 right) => Vector128.Dot(left.AsVector128(), right.AsVector128());

    /// <summary>
    /// Vector128.Lerp weights left by 1 - amount and right by amount: Lerp((0, 0), (10, 20), 0.25)
    /// gives (2.5, 5).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 Lerp(double2 left, double2 right, double amount)
        => Vector128.Lerp(left.AsVector128(), right.AsVector128(), Vector128.Create(amount)).AsDouble2();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 operator +(double2 left, double2 right) => (left.AsVector128() + right.AsVector128()).AsDouble2();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 operator -(double2 left, double2 right) => (left.AsVector128() - right.AsVector128()).AsDouble2();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 operator -(double2 value) => (-value.AsVector128()).AsDouble2();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 operator *(double2 left, double2 right) => (left.AsVector128() * right.AsVector128()).AsDouble2();

    /// <summary>
    /// Scales both lanes by the same double: (1, 2) * 3 gives (3, 6).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double2 operator *(double2 left, double right) => (left.AsVector128() * right).AsDouble2();

    /// <summary>
    /// == goes through the Vector128 equality operator, which is true only when both lanes are
    /// equal, while Equals below calls Vector128's Equals method.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(double2 left, double2 right) => left.AsVector128() == right.AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(double2 left, double2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(double2 other) => this.AsVector128().Equals(other.AsVector128());

    public override bool Equals(object? obj) => obj is double2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(double[] array) => CopyTo(array, 0);

    public void CopyTo(double[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // Null throws ArgumentNullException; an index past the array's end throws
        // ArgumentOutOfRangeException.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<double> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// Fails, writing nothing, when destination has fewer than two elements.
    /// </summary>
    public bool TryCopyTo(Span<double> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// format applies to each component: "F1" prints (0.5, 2) as &lt;0.5, 2.0&gt;.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
