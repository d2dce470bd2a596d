/*
 * Stores four floats as adjacent fields, so their 16 bytes match a Vector128<float>; length, dot
 * product, normalization and equality all run through that view. Unpack converts the four
 * components of a byte4 or ushort4 to float in that same vector and passes it to Unpack.Apply with
 * the mode and the source type's maximum value. Copying and formatting use a four-element span
 * over the fields. Indexer writes replace the whole value with a changed copy.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Four <see cref="float"/> components, laid out X, Y, Z and W one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView4<float4, float>))]
public struct float4 : IVector4<float4, float>, IFloatingPointVector<float4, float>
{
    public float X;
    public float Y;
    public float Z;
    public float W;

    /// <summary>
    /// Runs the interface's Check once, before the first static member access or explicit
    /// constructor call.
    /// </summary>
    static float4()
    {
        IVector4<float4, float>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float4(float x, float y, float z, float w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    /// <summary>
    /// Appends w to a float3: &lt;1, 2, 3&gt; with w = 4 gives &lt;1, 2, 3, 4&gt;.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float4(float3 xyz, float w) : this(xyz.X, xyz.Y, xyz.Z, w)
    {
    }

    public static int Count => 4;

    public static int ComponentSize => sizeof(float);

    public static float4 Zero => default;

    public static float4 One => new(1, 1, 1, 1);

    public static float4 UnitX => new(1, 0, 0, 0);

    public static float4 UnitY => new(0, 1, 0, 0);

    public static float4 UnitZ => new(0, 0, 1, 0);

    public static float4 UnitW => new(0, 0, 0, 1);

    public float this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static float4 Load(in ReadOnlySpan<float> span) => new(span[0], span[1], span[2], span[3]);

    public Span<float> AsSpan() => MemoryMarshal.CreateSpan(ref X, 4);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float Length() => MathF.Sqrt(LengthSquared());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float LengthSquared() => Vector128.Dot(this.AsVector128(), this.AsVector128());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4 Normalize(float4 value) => (value.AsVector128() / value.Length()).AsFloat4();

    /// <summary>
    /// Zero in, Zero out; any other vector, such as &lt;0, 0, 3, 4&gt;, becomes &lt;0, 0, 0.6,
    /// 0.8&gt;.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4 NormalizeOrZero(float4 value) => value == Zero ? Zero : Normalize(value);

    /// <summary>
    /// Multiplies lane by lane and sums: &lt;1, 2, 3, 4&gt; · &lt;5, 6, 7, 8&gt; = 5 + 12 + 21 + 32
    /// = 70.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float Dot(float4 left, float4 right) => Vector128.Dot(left.AsVector128(), right.AsVector128());

    /// <summary>
    /// Casting X to float makes Vector128.Create pick its four-float overload, with Y, Z and W
    /// widening to float; without the cast, the bytes would bind to an integer overload. The value
    /// 255 (byte.MaxValue) goes to Apply along with mode.
    /// </summary>
    public static float4 Unpack(byte4 value, Unpack.Float mode)
        => Numerics.Unpack.Apply(Vector128.Create((float)value.X, value.Y, value.Z, value.W), mode, byte.MaxValue).AsFloat4();

    /// <summary>
    /// Same as the byte overload, but passes ushort.MaxValue, 65535.
    /// </summary>
    public static float4 Unpack(ushort4 value, Unpack.Float mode)
        => Numerics.Unpack.Apply(Vector128.Create((float)value.X, value.Y, value.Z, value.W), mode, ushort.MaxValue).AsFloat4();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(float4 left, float4 right) => left.AsVector128() == right.AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(float4 left, float4 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(float4 other) => this.AsVector128().Equals(other.AsVector128());

    public override bool Equals(object? obj) => obj is float4 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public void CopyTo(float[] array) => CopyTo(array, 0);

    public void CopyTo(float[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // ThrowIfNull must precede AsSpan, which returns an empty span for a null array at index
        // 0; fewer than four slots after index make the span overload throw.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<float> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    public bool TryCopyTo(Span<float> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}, {W.ToString(format, formatProvider)}>";
}
