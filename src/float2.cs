/*
 * Stores two floats as adjacent fields and does its arithmetic, length and equality through the
 * Vector128<float> view that AsVector128 returns, converting results back with AsFloat2. Copying
 * and formatting work on a two-element span over the fields instead. Writing through the indexer
 * replaces the whole value with a copy in which one element has changed.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

/// <summary>
/// Two <see cref="float"/> components, laid out X and Y one after another.
/// </summary>
[DebuggerTypeProxy(typeof(VectorDebugView2<float2, float>))]
public struct float2 : IVector2<float2, float>, IFloatingPointVector<float2, float>
{
    public float X;
    public float Y;

    static float2()
    {
        // Runs the interface's Check once, before the first static member access or explicit
        // constructor call; a bare default(float2) does not trigger it.
        IVector2<float2, float>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float2(float x, float y)
    {
        X = x;
        Y = y;
    }

    public static int Count => 2;

    public static int ComponentSize => sizeof(float);

    public static float2 Zero => default;

    public static float2 One => new(1, 1);

    public static float2 UnitX => new(1, 0);

    public static float2 UnitY => new(0, 1);

    public float this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    public static float2 Load(in ReadOnlySpan<float> span) => new(span[0], span[1]);

    public Span<float> AsSpan() => MemoryMarshal.CreateSpan(ref X, 2);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float Length() => MathF.Sqrt(LengthSquared());

    /// <summary>
    /// Sums the squares of the components through the vector view: &lt;3, 4&gt; gives 9 + 16 = 25,
    /// and Length returns 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float LengthSquared() => Vector128.Dot(this.AsVector128(), this.AsVector128());

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float2 Normalize(float2 value) => (value.AsVector128() / value.Length()).AsFloat2();

    /// <summary>
    /// Returns Zero for the zero vector, where Normalize would divide 0 by 0 and give NaN; &lt;3,
    /// 4&gt; normalizes to &lt;0.6, 0.8&gt;.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float2 NormalizeOrZero(float2 value) => value == Zero ? Zero : Normalize(value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float2 operator +(float2 left, float2 right) => (left.AsVector128() + right.AsVector128()).AsFloat2();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float2 operator -(float2 left, float2 right) => (left.AsVector128() - right.AsVector128()).AsFloat2();

    /// <summary>
    /// Divides each component by the scalar; a right of 0 follows IEEE rules, giving infinities or
    /// NaN.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float2 operator /(float2 left, float right) => (left.AsVector128() / right).AsFloat2();

    /// <summary>
    /// Equal only when every lane compares equal, so a NaN component makes the vectors unequal,
    /// while -0 equals +0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(float2 left, float2 right) => left.AsVector128() == right.AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(float2 left, float2 right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(float2 other) => this.AsVector128().Equals(other.AsVector128());

    public override bool Equals(object? obj) => obj is float2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public void CopyTo(float[] array) => CopyTo(array, 0);

    public void CopyTo(float[] array, int index)
    {
        ArgumentNullException.ThrowIfNull(array);
        // AsSpan(index) throws when index is past the end, and fewer than two remaining slots make
        // the span overload throw; for example, length 3 with index 2 leaves one slot and fails.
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
        => $"<{X.ToString(format, formatProvider)}, {Y.ToString(format, formatProvider)}>";
}
