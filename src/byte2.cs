/*
 * Two bytes stored as adjacent fields, usable as a two-element byte span; equality compares fields
 * one by one, and lengths are worked out in wider types and cast back to byte.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="byte"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<byte2, byte>))]
public struct byte2 : IVector2<byte2, byte>
{
    public byte X;
    public byte Y;

    static byte2()
    {
        // Performs IVector2<byte2, byte>.Check when the static constructor runs.
        IVector2<byte2, byte>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte2(byte x, byte y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(byte);

    public static byte2 Zero => default;

    public static byte2 One => new(1, 1);

    public static byte2 UnitX => new(1, 0);

    public static byte2 UnitY => new(0, 1);

    /// <summary>
    /// The setter swaps in the whole value from WithElement, so it needs a writable variable.
    /// </summary>
    public byte this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads span[0] and span[1]; anything shorter throws IndexOutOfRangeException.
    /// </summary>
    public static byte2 Load(in ReadOnlySpan<byte> span) => new(span[0], span[1]);

    public Span<byte> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    /// <summary>
    /// Computed in double, then truncated: (3, 4) gives 5, and (1, 1) gives 1 since the root of 2
    /// is about 1.41.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte Length() => (byte)Math.Sqrt((double)X * X + (double)Y * Y);

    /// <summary>
    /// The sum is formed as int and cast to byte, so only its low eight bits remain: (3, 4) gives
    /// 25.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte LengthSquared() => (byte)(X * X + Y * Y);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(byte2 left, byte2 right) => left.X == right.X && left.Y == right.Y;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(byte2 left, byte2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(byte2 other) => this == other;

    public override bool Equals(object? obj) => obj is byte2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(byte[] array) => CopyTo(array, 0);

    public void CopyTo(byte[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // A null array throws ArgumentNullException; an index past the end throws
        // ArgumentOutOfRangeException.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<byte> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<byte> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// format reaches byte.ToString, so "X2" prints (10, 255) as &lt;0A, FF&gt;.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
