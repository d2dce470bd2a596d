/*
 * Three boolean flags stored as adjacent fields X, Y, Z, so a value can be read and written as a
 * three-element bool span. Indexing goes through GetElement and WithElement, and equality, | and &
 * work field by field.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="bool"/> flags, laid out X, Y and Z one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView3<bool3, bool>))]
public struct bool3 : IVector3<bool3, bool>, IBooleanVector<bool3, bool>
{
    public bool X;
    public bool Y;
    public bool Z;

    static bool3()
    {
        // Runs the IVector3<bool3, bool> check from the static constructor, so it happens once per
        // type.
        IVector3<bool3, bool>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool3(bool x, bool y, bool z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static int Count => 3;

    public static int ComponentSize => sizeof(bool);

    public static bool3 Zero => default;

    public static bool3 One => new(true, true, true);

    public static bool3 UnitX => new(true, false, false);

    public static bool3 UnitY => new(false, true, false);

    public static bool3 UnitZ => new(false, false, true);

    /// <summary>
    /// Writing an index replaces the whole value with WithElement's result; this needs an
    /// assignable variable, so it does not compile on a read-only copy.
    /// </summary>
    public bool this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Takes the first three elements; a span of two or fewer throws IndexOutOfRangeException.
    /// </summary>
    public static bool3 Load(in ReadOnlySpan<bool> span) => new(span[0], span[1], span[2]);

    /// <summary>
    /// The three fields must stay adjacent and in this order for this span to cover exactly X, Y
    /// and Z.
    /// </summary>
    public Span<bool> AsSpan() => MemoryMarshal.CreateSpan(ref X, 3);

    /// <summary>
    /// Returns whether any component is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Length() => X | Y | Z;

    /// <summary>
    /// Returns whether any component is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool LengthSquared() => Length();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool3 operator |(bool3 a, bool3 b) => new(a.X | b.X, a.Y | b.Y, a.Z | b.Z);

    /// <summary>
    /// Lane by lane: (true, true, false) &amp; (true, false, false) gives (true, false, false).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool3 operator &(bool3 a, bool3 b) => new(a.X & b.X, a.Y & b.Y, a.Z & b.Z);

    /// <summary>
    /// &amp;&amp; stops at the first differing field.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(bool3 left, bool3 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(bool3 left, bool3 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(bool3 other) => this == other;

    public override bool Equals(object? obj) => obj is bool3 other && Equals(other);

    /// <summary>
    /// HashCode.Combine is seeded per process, so hash values differ between runs.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public void CopyTo(bool[] array) => CopyTo(array, 0);

    public void CopyTo(bool[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // Null throws ArgumentNullException; an index past the end throws
        // ArgumentOutOfRangeException from AsSpan.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<bool> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// Returns false and writes nothing when destination is shorter than three; otherwise fills its
    /// first three elements.
    /// </summary>
    public bool TryCopyTo(Span<bool> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(formatProvider)}, {Y.ToString(formatProvider)}, {Z.ToString(formatProvider)}>";
}
