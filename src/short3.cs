/*
 * Holds three short values in a mutable value type and implements the generic three-component and
 * signed integer vector interfaces over them. Load and the CopyTo family move the components
 * between the struct and arrays or spans in X, Y, Z order. Equality, hashing and formatting follow
 * the same order.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="short"/> components, laid out X, Y and Z one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView3<short3, short>))]
public struct short3 : IVector3<short3, short>, ISignedIntegerVector<short3, short>
{
    public short X;
    public short Y;
    public short Z;

    /// <summary>
    /// Runs IVector3's Check for short3 once, when the runtime initialises the type.
    /// </summary>
    static short3()
    {
        IVector3<short3, short>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short3(short x, short y, short z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static int Count => 3;

    public static int ComponentSize => sizeof(short);

    public static short3 Zero => default;

    public static short3 One => new(1, 1, 1);

    public static short3 UnitX => new(1, 0, 0);

    public static short3 UnitY => new(0, 1, 0);

    public static short3 UnitZ => new(0, 0, 1);

    /// <summary>
    /// The getter defers to GetElement. The setter writes back the whole struct that WithElement
    /// returns, so on a copied vector only the copy changes.
    /// </summary>
    public short this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Needs at least three elements; a shorter span throws IndexOutOfRangeException at the first
    /// missing index.
    /// </summary>
    public static short3 Load(in ReadOnlySpan<short> span) => new(span[0], span[1], span[2]);

    public Span<short> AsSpan() => MemoryMarshal.CreateSpan(ref X, 3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short Length() => (short)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public short LengthSquared() => (short)(X * X + Y * Y + Z * Z);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short3 Abs(short3 value) => new(Math.Abs(value.X), Math.Abs(value.Y), Math.Abs(value.Z));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(short3 left, short3 right) => left.X == right.X && left.Y == right.Y && left.Z == right.Z;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(short3 left, short3 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(short3 other) => this == other;

    public override bool Equals(object? obj) => obj is short3 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public void CopyTo(short[] array) => CopyTo(array, 0);

    public void CopyTo(short[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        CopyTo(array.AsSpan(index));
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when destination holds fewer than three elements;
    /// TryCopyTo reports the same case as false instead.
    /// </summary>
    public void CopyTo(Span<short> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<short> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// Produces angle brackets with comma-separated components, for example &lt;1, 2, 3&gt;, each
    /// formatted with the same format and provider.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}>";
}
