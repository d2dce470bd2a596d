using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Four rows of double4, in the row-major layout of <see cref="float4x4"/>; the translation is row W.
/// </summary>
public struct double4x4 : IMatrix<double4x4, double>
{
    public double4 X;
    public double4 Y;
    public double4 Z;
    public double4 W;

    static double4x4()
    {
        IMatrix<double4x4, double>.Check();
    }

    public double this[int row, int column]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        readonly get
        {
            if ((uint)row >= RowCount)
                throw new ArgumentOutOfRangeException(nameof(row));

            // Relies on the rows being laid out one after another from X.
            return Unsafe.Add(ref Unsafe.AsRef(in X), row)[column];
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set
        {
            if ((uint)row >= RowCount)
                throw new ArgumentOutOfRangeException(nameof(row));

            Unsafe.Add(ref X, row)[column] = value;
        }
    }

    public static int ComponentSize => sizeof(double);
    public static int RowCount => 4;
    public static int ColumnCount => 4;

    public static double4x4 Identity => new() { X = double4.UnitX, Y = double4.UnitY, Z = double4.UnitZ, W = double4.UnitW };

    public bool IsIdentity => X == double4.UnitX && Y == double4.UnitY && Z == double4.UnitZ && W == double4.UnitW;

    /// <summary>
    /// Builds a matrix from up to sixteen components in row order; missing ones stay zero.
    /// </summary>
    public static double4x4 Load(in ReadOnlySpan<double> span)
    {
        double4x4 result = default;
        span.CopyTo(result.AsSpan());
        return result;
    }

    public Span<double> AsSpan() => MemoryMarshal.CreateSpan(ref Unsafe.As<double4x4, double>(ref this), 16);

    public bool Equals(double4x4 other) => X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z) && W.Equals(other.W);

    public string ToString(string? format, IFormatProvider? formatProvider) => ToString();

    public override readonly string ToString() => $"{{ X:{X}, Y:{Y}, Z:{Z}, W:{W} }}";
}
