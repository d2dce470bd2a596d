using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Three rows of float2, laid out as <see cref="Matrix3x2"/>: a 2D transform whose row Z is the translation.
/// </summary>
public struct float3x2 : IMatrix<float3x2, float>
{
    public float2 X;
    public float2 Y;
    public float2 Z;

    static float3x2()
    {
        IMatrix<float3x2, float>.Check();
    }

    public float this[int row, int column]
    {
        // Matrix3x2's indexer checks row and column.
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => AsImpl()[row, column];
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => AsImpl()[row, column] = value;
    }

    public static int ComponentSize => sizeof(float);
    public static int RowCount => 3;
    public static int ColumnCount => 2;

    public static float3x2 Identity => new() { X = float2.UnitX, Y = float2.UnitY };

    public bool IsIdentity => AsImpl().IsIdentity;

    /// <summary>
    /// Builds a matrix from up to six components in row order; missing ones stay zero.
    /// </summary>
    public static float3x2 Load(in ReadOnlySpan<float> span)
    {
        float3x2 result = default;
        span.CopyTo(result.AsSpan());
        return result;
    }

    public Span<float> AsSpan() => MemoryMarshal.CreateSpan(ref Unsafe.As<float3x2, float>(ref this), 6);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [UnscopedRef]
    internal ref Matrix3x2 AsImpl() => ref Unsafe.As<float3x2, Matrix3x2>(ref this);

    public bool Equals(float3x2 other) => AsImpl().Equals(other.AsImpl());

    public string ToString(string? format, IFormatProvider? formatProvider) => ToString();

    public override readonly string ToString() => $"{{ X:{X}, Y:{Y}, Z:{Z} }}";
}
