/*
 * Four bytes stored as adjacent fields; HexColor splits a uint into them high byte first, and Pack
 * produces them from a float4 through Pack.Apply. The other members mirror the smaller byte
 * vectors: span access over the fields, lengths worked out in wider types and cast back to byte,
 * and field-by-field equality.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="byte"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<byte4, byte>))]
public struct byte4 : IVector4<byte4, byte>
{
    public byte X;
    public byte Y;
    public byte Z;
    public byte W;

    static byte4()
    {
        // Runs IVector4<byte4, byte>.Check from the static constructor.
        IVector4<byte4, byte>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte4(byte x, byte y, byte z, byte w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    /// <summary>
    /// Widens a byte3 by appending w as the fourth component, so (1, 2, 3) and 4 give (1, 2, 3, 4).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte4(byte3 xyz, byte w) : this(xyz.X, xyz.Y, xyz.Z, w)
    {
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(byte);

    public static byte4 Zero => default;

    public static byte4 One => new(1, 1, 1, 1);

    public static byte4 UnitX => new(1, 0, 0, 0);

    public static byte4 UnitY => new(0, 1, 0, 0);

    public static byte4 UnitZ => new(0, 0, 1, 0);

    public static byte4 UnitW => new(0, 0, 0, 1);

    public byte this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Needs four elements; a shorter span throws IndexOutOfRangeException.
    /// </summary>
    public static byte4 Load(in ReadOnlySpan<byte> span) => new(span[0], span[1], span[2], span[3]);

    public Span<byte> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    /// <summary>
    /// Worked in double and truncated: (2, 2, 2, 2) gives 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte Length() => (byte)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z + (double)W * W);

    /// <summary>
    /// Sum computed in int; the byte cast keeps its low eight bits, so (2, 2, 2, 2) gives 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte LengthSquared() => (byte)(X * X + Y * Y + Z * Z + W * W);

    /// <summary>
    /// Reads a colour written as 0xRRGGBBAA.
    /// </summary>
    public static byte4 HexColor(uint hex) => new((byte)(hex >> 24), (byte)(hex >> 16), (byte)(hex >> 8), (byte)hex);

    /// <summary>
    /// Qualified as Numerics.Pack because inside byte4 the bare name Pack binds to this method.
    /// Pack.Apply receives the float4 as a 128-bit vector, the mode and 255 as the byte maximum,
    /// and lanes 0 to 3 of its result are cast to byte as X, Y, Z, W.
    /// </summary>
    public static byte4 Pack(float4 value, Pack.Float mode)
    {
        var packed = Numerics.Pack.Apply(value.AsVector128(), mode, byte.MaxValue);
        return new((byte)packed[0], (byte)packed[1], (byte)packed[2], (byte)packed[3]);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(byte4 left, byte4 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z && left.W == right.W;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(byte4 left, byte4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(byte4 other) => this == other;

    public override bool Equals(object? obj) => obj is byte4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(byte[] array) => CopyTo(array, 0);

    public void CopyTo(byte[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<byte> destination)
    {
        // A destination with fewer than four bytes makes TryCopyTo return false, which becomes
        // ArgumentOutOfRangeException.
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<byte> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
