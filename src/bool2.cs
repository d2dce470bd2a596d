/*
 * Two boolean flags stored as adjacent fields, so AsSpan, Load and the CopyTo methods can treat a
 * value as a two-element bool array. The indexer goes through the GetElement and WithElement
 * helpers, equality compares X then Y, and | and & combine the flags lane by lane.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="bool"/> flags, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<bool2, bool>))]
public struct bool2 : IVector2<bool2, bool>, IBooleanVector<bool2, bool>
{
    public bool X;
    public bool Y;

    /// <summary>
    /// Calls IVector2&lt;bool2, bool&gt;.Check once, whenever the runtime first triggers this
    /// static constructor.
    /// </summary>
    static bool2()
    {
        IVector2<bool2, bool>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool2(bool x, bool y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(bool);

    public static bool2 Zero => default;

    public static bool2 One => new(true, true);

    public static bool2 UnitX => new(true, false);

    public static bool2 UnitY => new(false, true);

    /// <summary>
    /// The setter assigns to this whatever WithElement returns, so an index can be written only on
    /// a variable, never on a read-only copy.
    /// </summary>
    public bool this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads span[0] and span[1] only: a shorter span throws IndexOutOfRangeException, and further
    /// elements are ignored.
    /// </summary>
    public static bool2 Load(in ReadOnlySpan<bool> span) => new(span[0], span[1]);

    /// <summary>
    /// Relies on Y lying right after X; the span points into the value it was called on, so writes
    /// through it change X and Y.
    /// </summary>
    public Span<bool> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    /// <summary>
    /// Returns whether any component is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Length() => X | Y;

    /// <summary>
    /// Returns whether any component is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool LengthSquared() => Length();

    /// <summary>
    /// Lane by lane: (true, false) | (false, true) gives (true, true).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool2 operator |(bool2 a, bool2 b) => new(a.X | b.X, a.Y | b.Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool2 operator &(bool2 a, bool2 b) => new(a.X & b.X, a.Y & b.Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(bool2 left, bool2 right) => left.X == right.X && left.Y == right.Y;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(bool2 left, bool2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(bool2 other) => this == other;

    public override bool Equals(object? obj) => obj is bool2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(bool[] array) => CopyTo(array, 0);

    public void CopyTo(bool[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when destination has room for fewer than two flags;
    /// elements past the second are left as they were.
    /// </summary>
    public void CopyTo(Span<bool> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<bool> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// format goes unused, as bool takes only a provider; (true, false) prints as &lt;True,
    /// False&gt;.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(formatProvider)}, {Y.ToString(formatProvider)}>";
}
