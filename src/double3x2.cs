using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Brutal.Numerics;

/// <summary>A 3x2 row-major matrix.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[DebuggerTypeProxy(typeof(DebugView))]
public struct double3x2 : IMatrix<double3x2, double>, IEquatable<double3x2>, IFormattable
{
    [XmlIgnore]
    public double2 X;

    [XmlIgnore]
    public double2 Y;

    [XmlIgnore]
    public double2 Z;

    /// <summary>
    /// Snap tolerance for CreateRotation, one thousandth of a degree in radians. Angles within it
    /// of 0, ±90 or 180 degrees get exact sine and cosine values, so axis-aligned rotations carry
    /// no rounding residue.
    /// </summary>
    private const double RotationEpsilon = 1.7453292519943296e-05;

    /// <summary>
    /// The row bound is checked here. The column is passed on to the double2 indexer, which is
    /// responsible for checking it.
    /// </summary>
    public double this[int row, int column]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Pure]
        readonly get
        {
            if ((uint)row >= RowCount)
                throw new ArgumentOutOfRangeException(nameof(row));

            // Relies on X, Y and Z being laid out next to each other as sequential double2 fields.
            // Reordering the fields or adding one between them breaks this indexing.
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

    public void Deconstruct(out double2 x, out double2 y, out double2 z)
    {
        x = X;
        y = Y;
        z = Z;
    }

    /// <summary>
    /// The span aliases this struct's storage as six doubles in row order: M11, M12, M21, M22, M31,
    /// M32. Writes through the span change the matrix. When called on a copy, the span points at
    /// that copy.
    /// </summary>
    public Span<double> AsSpan() => MemoryMarshal.CreateSpan(ref Unsafe.As<double3x2, double>(ref this), 6);

    static double3x2()
    {
        IMatrix<double3x2, double>.Check();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double3x2(double m11, double m12, double m21, double m22, double m31, double m32)
    {
        X = new double2(m11, m12);
        Y = new double2(m21, m22);
        Z = new double2(m31, m32);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double3x2(ReadOnlySpan<double> span)
    {
        // The fields must be assigned before AsSpan can take a ref to this. CopyTo throws when the
        // span holds more than six values, and a shorter span leaves the remaining components at
        // zero.
        X = default;
        Y = default;
        Z = default;
        span.CopyTo(AsSpan());
    }

    public static int ComponentSize
        => sizeof(double);

    public static int RowCount
        => 3;

    public static int ColumnCount
        => 2;

    public static double3x2 Load(in ReadOnlySpan<double> span)
        => new(span);

    public static double3x2 Identity
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Pure]
        get
        {
            return new double3x2
            {
                X = double2.UnitX,
                Y = double2.UnitY,
                Z = double2.Zero,
            };
        }
    }

    /// <summary>
    /// The comparison is exact, so a matrix with floating-point drift from the identity returns
    /// false.
    /// </summary>
    public bool IsIdentity
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Pure]
        get => X == double2.UnitX && Y == double2.UnitY && Z == double2.Zero;
    }

    /// <summary>
    /// Equals compares through double2.Equals, while == compares with the double2 operator. For NaN
    /// components the two can disagree, depending on how double2 defines them.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [Pure]
    public readonly bool Equals(in double3x2 other)
    {
        return X.Equals(other.X)
               && Y.Equals(other.Y)
               && Z.Equals(other.Z);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [Pure]
    public override readonly int GetHashCode()
        => HashCode.Combine(X, Y, Z);

    bool IEquatable<double3x2>.Equals(double3x2 other)
        => Equals(in other);

    /// <summary>
    /// The format and provider arguments are ignored, and the output always comes from the
    /// parameterless ToString.
    /// </summary>
    [Pure]
    public string ToString(string? format, IFormatProvider? formatProvider)
        => ToString();

    [Pure]
    public override readonly string ToString()
    {
        return $"{{ X:{X}, Y:{Y}, Z:{Z} }}";
    }

    /// <summary>Gets or sets the translation of the matrix.</summary>
    [XmlIgnore]
    public double2 Translation
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Pure]
        readonly get => Z;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => Z = value;
    }

    /// <summary>
    /// Creates a rotation matrix using the given rotation in radians.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateRotation(double radians)
    {
        // Folds the angle into [-π, π] so that a single set of snap windows covers every multiple
        // of a quarter turn. For example 5π/2 becomes π/2 and snaps to c = 0, s = 1.
        radians = Math.IEEERemainder(radians, 2 * Math.PI);

        double c, s;
        if (radians > -RotationEpsilon && radians < RotationEpsilon)
        {
            // Exact case for zero rotation.
            c = 1;
            s = 0;
        }
        else if (radians > (MathHelper.PiOver2 - RotationEpsilon) && radians < (MathHelper.PiOver2 + RotationEpsilon))
        {
            // Exact case for 90 degree rotation.
            c = 0;
            s = 1;
        }
        else if (radians < -Math.PI + RotationEpsilon || radians > Math.PI - RotationEpsilon)
        {
            // Exact case for 180 degree rotation.
            c = -1;
            s = 0;
        }
        else if (radians > -(MathHelper.PiOver2 + RotationEpsilon) && radians < -(MathHelper.PiOver2 - RotationEpsilon))
        {
            // Exact case for 270 degree rotation.
            c = 0;
            s = -1;
        }
        else
        {
            // Arbitrary rotation.
            c = Math.Cos(radians);
            s = Math.Sin(radians);
        }

        return new double3x2
        {
            X = new double2(c, s),
            Y = new double2(-s, c),
            Z = double2.Zero,
        };
    }

    /// <summary>
    /// Creates a rotation matrix using the specified rotation in radians and a center point.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateRotation(double radians, double2 centerPoint)
    {
        // This overload uses the same folding and snapping as CreateRotation(double), and the two
        // must be kept in step.
        radians = Math.IEEERemainder(radians, 2 * Math.PI);

        double c, s;
        if (radians > -RotationEpsilon && radians < RotationEpsilon)
        {
            // Exact case for zero rotation.
            c = 1;
            s = 0;
        }
        else if (radians > (MathHelper.PiOver2 - RotationEpsilon) && radians < (MathHelper.PiOver2 + RotationEpsilon))
        {
            // Exact case for 90 degree rotation.
            c = 0;
            s = 1;
        }
        else if (radians < -Math.PI + RotationEpsilon || radians > Math.PI - RotationEpsilon)
        {
            // Exact case for 180 degree rotation.
            c = -1;
            s = 0;
        }
        else if (radians > -(MathHelper.PiOver2 + RotationEpsilon) && radians < -(MathHelper.PiOver2 - RotationEpsilon))
        {
            // Exact case for 270 degree rotation.
            c = 0;
            s = -1;
        }
        else
        {
            // Arbitrary rotation.
            c = Math.Cos(radians);
            s = Math.Sin(radians);
        }

        // The translation keeps centerPoint fixed under the rotation, so centerPoint * [X; Y] + Z
        // equals centerPoint. For a centre (1, 0) and 90 degrees, c = 0 and s = 1, which gives Z =
        // (1, -1), and the centre maps to (0, 1) + (1, -1) = (1, 0).
        double x = centerPoint.X * (1d - c) + centerPoint.Y * s;
        double y = centerPoint.Y * (1d - c) - centerPoint.X * s;

        return new double3x2
        {
            X = new(c, s),
            Y = new(-s, c),
            Z = new(x, y),
        };
    }

    /// <summary>
    /// Creates a scaling matrix from the specified vector scale.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateScale(double2 scales)
    {
        return new double3x2
        {
            X = new(scales.X, 0d),
            Y = new(0d, scales.Y),
            Z = double2.Zero,
        };
    }

    /// <summary>
    /// Creates a scaling matrix from the specified X and Y components.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateScale(double scaleX, double scaleY)
    {
        return new double3x2
        {
            X = new(scaleX, 0d),
            Y = new(0d, scaleY),
            Z = double2.Zero,
        };
    }

    /// <summary>
    /// Creates a scaling matrix that is offset by a given center point.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateScale(double scaleX, double scaleY, double2 centerPoint)
    {
        return new double3x2
        {
            X = new(scaleX, 0d),
            Y = new(0d, scaleY),
            Z = centerPoint * (double2.One - new double2(scaleX, scaleY)),
        };
    }

    /// <summary>
    /// Creates a scaling matrix that is offset by a given center point.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateScale(double2 scales, double2 centerPoint)
    {
        return new double3x2
        {
            X = new(scales.X, 0d),
            Y = new(0d, scales.Y),
            Z = centerPoint * (double2.One - scales),
        };
    }

    /// <summary>
    /// Creates a uniform scaling matrix that scales equally on each axis.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateScale(double scale)
    {
        return new double3x2
        {
            X = new(scale, 0d),
            Y = new(0d, scale),
            Z = double2.Zero,
        };
    }

    /// <summary>
    /// Creates a uniform scaling matrix that scale equally on each axis with a center point.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateScale(double scale, double2 centerPoint)
    {
        return new double3x2
        {
            X = new(scale, 0d),
            Y = new(0d, scale),
            Z = centerPoint * (double2.One - new double2(scale)),
        };
    }

    /// <summary>
    /// Creates a skew matrix from the specified angles in radians.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateSkew(double radiansX, double radiansY)
    {
        // The tangent grows without bound near ±π/2, so skew angles close to a right angle give
        // very large or infinite components.
        return new double3x2
        {
            X = new(1d, Math.Tan(radiansY)),
            Y = new(Math.Tan(radiansX), 1d),
            Z = double2.Zero,
        };
    }

    /// <summary>
    /// Creates a skew matrix from the specified angles in radians and a center point.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateSkew(double radiansX, double radiansY, double2 centerPoint)
    {
        var xTan = Math.Tan(radiansX);
        var yTan = Math.Tan(radiansY);
        // Each offset cancels the shear that the other axis adds at centerPoint, so the centre
        // point stays where it is.
        var tx = -centerPoint.Y * xTan;
        var ty = -centerPoint.X * yTan;

        return new double3x2
        {
            X = new(1d, yTan),
            Y = new(xTan, 1d),
            Z = new(tx, ty),
        };
    }

    /// <summary>
    /// Creates a translation matrix from the specified 2-dimensional vector.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateTranslation(double2 position)
    {
        return new double3x2
        {
            X = double2.UnitX,
            Y = double2.UnitY,
            Z = position,
        };
    }

    /// <summary>
    /// Creates a translation matrix from the specified X and Y components.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 CreateTranslation(double positionX, double positionY)
    {
        return new double3x2
        {
            X = double2.UnitX,
            Y = double2.UnitY,
            Z = new double2(positionX, positionY),
        };
    }

    /// <summary>
    /// The inverse covers the affine map in row-vector convention. The 2x2 block is inverted, and Z
    /// becomes the negated translation pushed through that inverse.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Invert(in double3x2 matrix, out double3x2 result)
    {
        double det = matrix.X.X * matrix.Y.Y - matrix.Y.X * matrix.X.Y;

        // Only a zero or subnormal determinant is treated as singular, because double.Epsilon is
        // the smallest positive subnormal. Nearly singular matrices still invert, and the result
        // can hold very large values. On failure every component of the output is NaN and the
        // method returns false.
        if (Math.Abs(det) < double.Epsilon)
        {
            result.X = new double2(double.NaN);
            result.Y = new double2(double.NaN);
            result.Z = new double2(double.NaN);
            return false;
        }

        double invDet = 1d / det;

        result.X = new double2(matrix.Y.Y * invDet, -matrix.X.Y * invDet);
        result.Y = new double2(-matrix.Y.X * invDet, matrix.X.X * invDet);
        // Equivalent to -Z * inverse(2x2). With a pure translation Z = (3, 4) and an identity
        // block, the result is (-3, -4).
        result.Z = new double2((matrix.Y.X * matrix.Z.Y - matrix.Z.X * matrix.Y.Y) * invDet, (matrix.Z.X * matrix.X.Y - matrix.X.X * matrix.Z.Y) * invDet);
        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 Lerp(in double3x2 left, in double3x2 right, double amount)
    {
        return new double3x2
        {
            X = double2.Lerp(left.X, right.X, amount),
            Y = double2.Lerp(left.Y, right.Y, amount),
            Z = double2.Lerp(left.Z, right.Z, amount),
        };
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public readonly double GetDeterminant()
    {
        return X.X * Y.Y - Y.X * X.Y;
    }

    /// <summary>
    /// Each row of the matrix, translation row included, is dotted with the vector, which gives
    /// three results. This is not an affine point transform.
    /// </summary>
    public static double3 Multiply(in double3x2 matrix, in double2 vector)
    {
        return new double3
        {
            X = double2.Dot(matrix.X, vector),
            Y = double2.Dot(matrix.Y, vector),
            Z = double2.Dot(matrix.Z, vector),
        };
    }

    /// <summary>Adds the corresponding components of the two 3x2 matrices.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 operator +(in double3x2 left, in double3x2 right)
    {
        return new double3x2
        {
            X = left.X + right.X,
            Y = left.Y + right.Y,
            Z = left.Z + right.Z,
        };
    }

    /// <summary>Returns a value that indicates whether two 3x2 matrices have the same value.</summary>
    /// <param name="left">The first matrix to compare.</param>
    /// <param name="right">The second matrix to compare.</param>
    /// <returns>True if the two matrices have the same value; false otherwise.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(in double3x2 left, in double3x2 right)
    {
        return left.X == right.X
               && left.Y == right.Y
               && left.Z == right.Z;
    }

    /// <summary>Returns a value that indicates whether two 3x2 matrices are different.</summary>
    /// <param name="left">The first matrix to compare.</param>
    /// <param name="right">The second matrix to compare.</param>
    /// <returns>True if the two matrices are different; false otherwise.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(in double3x2 left, in double3x2 right)
    {
        return left.X != right.X
               || left.Y != right.Y
               || left.Z != right.Z;
    }

    /// <summary>Multiplies two matrices together.</summary>
    /// <param name="left">The first matrix to multiply.</param>
    /// <param name="right">The second matrix to multiply.</param>
    /// <returns>The product matrix.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 operator *(in double3x2 left, in double3x2 right)
    {
        // Row-vector composition: applying left then right. The translation row of left passes
        // through right's 2x2 block, and right's translation is then added.
        return new double3x2
        {
            X = new(left.X.X * right.X.X + left.X.Y * right.Y.X, left.X.X * right.X.Y + left.X.Y * right.Y.Y),
            Y = new(left.Y.X * right.X.X + left.Y.Y * right.Y.X, left.Y.X * right.X.Y + left.Y.Y * right.Y.Y),
            Z = new(left.Z.X * right.X.X + left.Z.Y * right.Y.X + right.Z.X, left.Z.X * right.X.Y + left.Z.Y * right.Y.Y + right.Z.Y),
        };
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3 operator *(in double3x2 matrix, in double2 vector)
    {
        return Multiply(in matrix, in vector);
    }

    /// <summary>Multiplies a 3x2 matrix by a scalar value.</summary>
    /// <param name="left">The 3x2 matrix to multiply.</param>
    /// <param name="right">The scalar value.</param>
    /// <returns>The matrix multiplied by the scalar value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 operator *(in double3x2 left, double right)
    {
        return new double3x2
        {
            X = left.X * right,
            Y = left.Y * right,
            Z = left.Z * right,
        };
    }

    /// <summary>Subtracts each component in the second 3x2 matrix from its corresponding component in the first 3x2 matrix.</summary>
    /// <param name="left">The first matrix.</param>
    /// <param name="right">The second matrix, which will be subtracted from the first.</param>
    /// <returns>The difference matrix.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 operator -(in double3x2 left, in double3x2 right)
    {
        return new double3x2
        {
            X = left.X - right.X,
            Y = left.Y - right.Y,
            Z = left.Z - right.Z,
        };
    }

    /// <summary>Negates the specified matrix by multiplying all its values by -1.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double3x2 operator -(in double3x2 value)
    {
        return new double3x2
        {
            X = -value.X,
            Y = -value.Y,
            Z = -value.Z,
        };
    }

    /// <summary>
    /// MatrixPack.Pack is called with float3x2 as the source and double3x2 as the destination, so
    /// here it widens the values rather than narrowing them.
    /// </summary>
    public static double3x2 Unpack(in float3x2 matrix, Func<float, double> elementConverter)
    {
        MatrixPack.Pack(in matrix, out double3x2 result, elementConverter);
        return result;
    }

    public static void Unpack(in ReadOnlySpan<float3x2> source, Span<double3x2> destination, Func<float, double> elementConverter)
    {
        MatrixPack.Pack(source, destination, elementConverter);
    }

    public static double3x2 Unpack(in float3x2 matrix)
    {
        // float converts to double implicitly and exactly, so the default converter loses no
        // information.
        return Unpack(in matrix, static f => f);
    }

    public static void Unpack(in ReadOnlySpan<float3x2> source, Span<double3x2> destination)
    {
        Unpack(in source, destination, static f => f);
    }

    /// <summary>Gets or sets the M11 component.</summary>
    [XmlAttribute]
    public double M11
    {
        readonly get => X.X;
        set => X.X = value;
    }

    /// <summary>Gets or sets the M12 component.</summary>
    [XmlAttribute]
    public double M12
    {
        readonly get => X.Y;
        set => X.Y = value;
    }

    /// <summary>Gets or sets the M21 component.</summary>
    [XmlAttribute]
    public double M21
    {
        readonly get => Y.X;
        set => Y.X = value;
    }

    /// <summary>Gets or sets the M22 component.</summary>
    [XmlAttribute]
    public double M22
    {
        readonly get => Y.Y;
        set => Y.Y = value;
    }

    /// <summary>Gets or sets the M31 component.</summary>
    [XmlAttribute]
    public double M31
    {
        readonly get => Z.X;
        set => Z.X = value;
    }

    /// <summary>Gets or sets the M32 component.</summary>
    [XmlAttribute]
    public double M32
    {
        readonly get => Z.Y;
        set => Z.Y = value;
    }

    static double3x2 IMatrix<double3x2, double>.Load(in ReadOnlySpan<double> span)
        => Load(in span);

    /// <summary>
    /// The debugger proxy shows rows X and Y, and the translation row Z.
    /// </summary>
    internal class DebugView
    {
        private double3x2 _d;

        public DebugView(double3x2 m)
        {
            _d = m;
        }

        public double2 X
        {
            get { return _d.X; }
        }

        public double2 Y
        {
            get { return _d.Y; }
        }

        public double2 Z
        {
            get { return _d.Z; }
        }
    }
}
