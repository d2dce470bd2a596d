/*
 * Three bytes, stored as adjacent fields, that the Grayscale and HexColor factories fill as colour
 * channels X, Y, Z. Lengths are worked out in wider types and cast back to byte, and the CopyTo
 * methods copy through the same span AsSpan returns.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="byte"/> components, laid out X, Y and Z one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView3<byte3, byte>))]
public struct byte3 : IVector3<byte3, byte>
{
    public byte X;
    public byte Y;
    public byte Z;

    static byte3()
    {
        // Executes IVector3<byte3, byte>.Check as part of static initialisation.
        IVector3<byte3, byte>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte3(byte x, byte y, byte z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static int Count => 3;

    public static int ComponentSize => sizeof(byte);

    public static byte3 Zero => default;

    public static byte3 One => new(1, 1, 1);

    public static byte3 UnitX => new(1, 0, 0);

    public static byte3 UnitY => new(0, 1, 0);

    public static byte3 UnitZ => new(0, 0, 1);

    /// <summary>
    /// Reading and writing go through GetElement and WithElement; a write replaces the whole value.
    /// </summary>
    public byte this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads exactly three elements; fewer throws IndexOutOfRangeException.
    /// </summary>
    public static byte3 Load(in ReadOnlySpan<byte> span) => new(span[0], span[1], span[2]);

    /// <summary>
    /// X, Y and Z must stay adjacent for this span to cover them.
    /// </summary>
    public Span<byte> AsSpan() => MemoryMarshal.CreateSpan(ref X, 3);

    /// <summary>
    /// Summed in double and truncated: (1, 2, 2) gives 3, and (1, 1, 1) gives 1 since the root of 3
    /// is about 1.73.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte Length() => (byte)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);

    /// <summary>
    /// int arithmetic, then a byte cast that keeps the low eight bits: (1, 2, 2) gives 9.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public byte LengthSquared() => (byte)(X * X + Y * Y + Z * Z);

    /// <summary>
    /// Returns a gray colour: every component is <paramref name="value"/>.
    /// </summary>
    public static byte3 Grayscale(byte value) => new(value, value, value);

    /// <summary>
    /// Reads a colour written as 0xRRGGBB.
    /// </summary>
    public static byte3 HexColor(uint hex) => new((byte)(hex >> 16), (byte)(hex >> 8), (byte)hex);

    /// <summary>
    /// Compares X, Y, Z with &amp;&amp;, stopping at the first difference.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(byte3 left, byte3 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(byte3 left, byte3 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(byte3 other) => this == other;

    public override bool Equals(object? obj) => obj is byte3 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public void CopyTo(byte[] array) => CopyTo(array, 0);

    public void CopyTo(byte[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when destination cannot hold three bytes.
    /// </summary>
    public void CopyTo(Span<byte> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<byte> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// format is passed to every byte, so "D3" renders (7, 80, 255) as &lt;007, 080, 255&gt;.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}>";
}
