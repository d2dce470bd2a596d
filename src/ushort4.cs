/*
 * Holds four ushort values in a mutable value type and implements the generic four-component
 * vector interface over them, with extra entry points for colour work: a constructor that widens a
 * ushort3 with a fourth channel, and Pack, which converts a float4 through a selectable float
 * mode. Indexing, spans, copying, equality and formatting all follow X, Y, Z, W order.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="ushort"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<ushort4, ushort>))]
public struct ushort4 : IVector4<ushort4, ushort>
{
    public ushort X;
    public ushort Y;
    public ushort Z;
    public ushort W;

    static ushort4()
    {
        IVector4<ushort4, ushort>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ushort4(ushort x, ushort y, ushort z, ushort w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    /// <summary>
    /// Copies X, Y and Z from xyz and appends w, so new ushort4(rgb, 65535) gives an opaque 16-bit
    /// colour.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ushort4(ushort3 xyz, ushort w) : this(xyz.X, xyz.Y, xyz.Z, w)
    {
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(ushort);

    public static ushort4 Zero => default;

    public static ushort4 One => new(1, 1, 1, 1);

    public static ushort4 UnitX => new(1, 0, 0, 0);

    public static ushort4 UnitY => new(0, 1, 0, 0);

    public static ushort4 UnitZ => new(0, 0, 1, 0);

    public static ushort4 UnitW => new(0, 0, 0, 1);

    public ushort this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static ushort4 Load(in ReadOnlySpan<ushort> span) => new(span[0], span[1], span[2], span[3]);

    /// <summary>
    /// Spans the four fields in place, relying on the default sequential layout; writes through the
    /// span change this instance.
    /// </summary>
    public Span<ushort> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ushort Length() => (ushort)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z + (double)W * W);

    /// <summary>
    /// The int sum of the promoted squares is narrowed to ushort by the cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ushort LengthSquared() => (ushort)(X * X + Y * Y + Z * Z + W * W);

    /// <summary>
    /// Converts all four floats with the chosen mode against a 65535 scale. Normalize maps 0.5 to
    /// 32768 and 0.2 to 13107, while Floor of -0.3 ends up as 65535 after the cast.
    /// </summary>
    public static ushort4 Pack(float4 value, Pack.Float mode)
    {
        // Numerics.Pack names the type explicitly because inside this struct the bare name Pack
        // refers to this method.
        var packed = Numerics.Pack.Apply(value.AsVector128(), mode, ushort.MaxValue);
        // Only the first four elements of the result are used, each cast to ushort.
        return new((ushort)packed[0], (ushort)packed[1], (ushort)packed[2], (ushort)packed[3]);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(ushort4 left, ushort4 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z && left.W == right.W;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(ushort4 left, ushort4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(ushort4 other) => this == other;

    public override bool Equals(object? obj) => obj is ushort4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(ushort[] array) => CopyTo(array, 0);

    public void CopyTo(ushort[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<ushort> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<ushort> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
