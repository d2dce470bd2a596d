/*
 * Stores three floats as adjacent fields and routes length, normalization and equality through the
 * Vector128<float> view that AsVector128 returns, converting back with AsFloat3. Copying and
 * formatting use a three-element span over the fields. Writing through the indexer swaps in a copy
 * with one element changed.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="float"/> components, laid out X, Y and Z one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView3<float3, float>))]
public struct float3 : IVector3<float3, float>, IFloatingPointVector<float3, float>
{
    public float X;
    public float Y;
    public float Z;

    static float3()
    {
        // Runs the interface's Check once, before the first static member access or explicit
        // constructor call; default(float3) alone does not trigger it.
        IVector3<float3, float>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float3(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static int Count => 3;

    public static int ComponentSize => sizeof(float);

    public static float3 Zero => default;

    public static float3 One => new(1, 1, 1);

    public static float3 UnitX => new(1, 0, 0);

    public static float3 UnitY => new(0, 1, 0);

    public static float3 UnitZ => new(0, 0, 1);

    public float this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Reads the first three elements; a shorter span throws from its indexer, and any extra
    /// elements are ignored.
    /// </summary>
    public static float3 Load(in ReadOnlySpan<float> span) => new(span[0], span[1], span[2]);

    public Span<float> AsSpan() => MemoryMarshal.CreateSpan(ref X, 3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float Length() => MathF.Sqrt(LengthSquared());

    /// <summary>
    /// &lt;2, 3, 6&gt; gives 4 + 9 + 36 = 49, so Length returns 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float LengthSquared() => Vector128.Dot(this.AsVector128(), this.AsVector128());

    /// <summary>
    /// Divides each lane by Length, so &lt;2, 3, 6&gt; becomes &lt;2/7, 3/7, 6/7&gt;; the zero
    /// vector yields NaN lanes, which NormalizeOrZero avoids by returning Zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float3 Normalize(float3 value) => (value.AsVector128() / value.Length()).AsFloat3();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float3 NormalizeOrZero(float3 value) => value == Zero ? Zero : Normalize(value);

    /// <summary>
    /// Returns a gray colour: every component is <paramref name="value"/>.
    /// </summary>
    public static float3 Grayscale(float value) => new(value, value, value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(float3 left, float3 right) => left.AsVector128() == right.AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(float3 left, float3 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(float3 other) => this.AsVector128().Equals(other.AsVector128());

    public override bool Equals(object? obj) => obj is float3 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public void CopyTo(float[] array) => CopyTo(array, 0);

    public void CopyTo(float[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // Checking null first gives ArgumentNullException, since AsSpan on a null array at index 0
        // returns an empty span and the call would end in ArgumentOutOfRangeException.
        CopyTo(array.AsSpan(index));
    }

    public void CopyTo(Span<float> destination)
    {
        if (!TryCopyTo(destination))
            throw new ArgumentOutOfRangeException(nameof(destination));
    }

    /// <summary>
    /// False, with nothing written, when destination holds fewer than three elements.
    /// </summary>
    public bool TryCopyTo(Span<float> destination) => AsSpan().TryCopyTo(destination);

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}, {Z.ToString(format, formatProvider)}>";
}
