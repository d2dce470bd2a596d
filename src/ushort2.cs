/*
 * Holds two ushort values in a mutable value type and implements the generic two-component vector
 * interface over them. Indexing and AsSpan reach X and Y in place, and Load and the CopyTo
 * overloads transfer them between the struct and buffers. Equality, hashing and formatting compare
 * or print each component in order.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="ushort"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<ushort2, ushort>))]
public struct ushort2 : IVector2<ushort2, ushort>
{
    public ushort X;
    public ushort Y;

    static ushort2()
    {
        // Runs IVector2's Check for ushort2 once, when the runtime initialises the type.
        IVector2<ushort2, ushort>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ushort2(ushort x, ushort y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(ushort);

    public static ushort2 Zero => default;

    public static ushort2 One => new(1, 1);

    public static ushort2 UnitX => new(1, 0);

    public static ushort2 UnitY => new(0, 1);

    /// <summary>
    /// The setter stores back the whole struct returned by WithElement, so it changes only the
    /// variable it is called on.
    /// </summary>
    public ushort this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads span[0] and span[1]; a shorter span throws IndexOutOfRangeException.
    /// </summary>
    public static ushort2 Load(in ReadOnlySpan<ushort> span) => new(span[0], span[1]);

    public Span<ushort> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ushort Length() => (ushort)Math.Sqrt((double)X * X + (double)Y * Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ushort LengthSquared() => (ushort)(X * X + Y * Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(ushort2 left, ushort2 right) => left.X == right.X && left.Y == right.Y;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(ushort2 left, ushort2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(ushort2 other) => this == other;

    public override bool Equals(object? obj) => obj is ushort2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(ushort[] array) => CopyTo(array, 0);

    public void CopyTo(ushort[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when destination has fewer than two elements.
    /// </summary>
    public void CopyTo(Span<ushort> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<ushort> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// Prints both components with one format and provider, for example &lt;6, 8&gt;.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
