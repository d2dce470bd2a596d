/*
 * Holds two uint values in a mutable value type and implements the generic two-component vector
 * interface over them, without Abs or the signed interface. Indexing, spans, copying, equality and
 * formatting all follow X then Y.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="uint"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<uint2, uint>))]
public struct uint2 : IVector2<uint2, uint>
{
    public uint X;
    public uint Y;

    static uint2()
    {
        // Runs IVector2's Check for uint2 once, when the runtime initialises the type.
        IVector2<uint2, uint>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint2(uint x, uint y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(uint);

    public static uint2 Zero => default;

    public static uint2 One => new(1, 1);

    public static uint2 UnitX => new(1, 0);

    public static uint2 UnitY => new(0, 1);

    public uint this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Uses span[0] and span[1] only; a span of fewer than two elements throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static uint2 Load(in ReadOnlySpan<uint> span) => new(span[0], span[1]);

    public Span<uint> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint Length() => (uint)Math.Sqrt((double)X * X + (double)Y * Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public uint LengthSquared() => X * X + Y * Y;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(uint2 left, uint2 right) => left.X == right.X && left.Y == right.Y;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(uint2 left, uint2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(uint2 other) => this == other;

    public override bool Equals(object? obj) => obj is uint2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(uint[] array) => CopyTo(array, 0);

    /// <summary>
    /// A null array throws ArgumentNullException, and a start index outside 0 to array.Length
    /// throws ArgumentOutOfRangeException from AsSpan.
    /// </summary>
    public void CopyTo(uint[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<uint> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// Succeeds only if destination has room for both components, copying them to its first two
    /// slots.
    /// </summary>
    public bool TryCopyTo(Span<uint> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
