/*
 * Four boolean flags in adjacent fields X, Y, Z, W, exposed as a four-element bool span for Load,
 * AsSpan and the CopyTo methods. The static constructor runs IVector4<bool4, bool>.Check, the
 * indexer writes by replacing the whole value with WithElement's result, and the operators combine
 * and compare the fields one lane at a time.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="bool"/> flags, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<bool4, bool>))]
public struct bool4 : IVector4<bool4, bool>, IBooleanVector<bool4, bool>
{
    public bool X;
    public bool Y;
    public bool Z;
    public bool W;

    static bool4()
    {
        IVector4<bool4, bool>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool4(bool x, bool y, bool z, bool w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(bool);

    public static bool4 Zero => default;

    public static bool4 One => new(true, true, true, true);

    public static bool4 UnitX => new(true, false, false, false);

    public static bool4 UnitY => new(false, true, false, false);

    public static bool4 UnitZ => new(false, false, true, false);

    public static bool4 UnitW => new(false, false, false, true);

    /// <summary>
    /// Both accessors hand off to GetElement and WithElement; the setter reassigns this, so it
    /// needs a writable variable.
    /// </summary>
    public bool this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Needs at least four elements; span[3] throws IndexOutOfRangeException on a shorter span.
    /// </summary>
    public static bool4 Load(in ReadOnlySpan<bool> span) => new(span[0], span[1], span[2], span[3]);

    /// <summary>
    /// Span of four starting at X; it depends on Y, Z and W following X in declaration order with
    /// no gap.
    /// </summary>
    public Span<bool> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    /// <summary>
    /// Returns whether any component is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Length() => X | Y | Z | W;

    /// <summary>
    /// Returns whether any component is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool LengthSquared() => Length();

    /// <summary>
    /// Each lane ORs its own pair: (true, false, false, false) | (false, false, false, true) gives
    /// (true, false, false, true).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool4 operator |(bool4 a, bool4 b) => new(a.X | b.X, a.Y | b.Y, a.Z | b.Z, a.W | b.W);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool4 operator &(bool4 a, bool4 b) => new(a.X & b.X, a.Y & b.Y, a.Z & b.Z, a.W & b.W);

    /// <summary>
    /// Compares X, Y, Z, W in turn and stops at the first mismatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(bool4 left, bool4 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z && left.W == right.W;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(bool4 left, bool4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(bool4 other) => this == other;

    public override bool Equals(object? obj) => obj is bool4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(bool[] array) => CopyTo(array, 0);

    /// <summary>
    /// Rejects null with ArgumentNullException before slicing the array at index.
    /// </summary>
    public void CopyTo(bool[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    /// <summary>
    /// Short destinations throw ArgumentOutOfRangeException; the check is TryCopyTo's false result.
    /// </summary>
    public void CopyTo(Span<bool> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<bool> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// Flags print through bool.ToString with the provider, so format has no effect: One prints as
    /// &lt;True, True, True, True&gt;.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(formatProvider)}, {Y.ToString(formatProvider)}, {Z.ToString(formatProvider)}, {W.ToString(formatProvider)}>";
}
