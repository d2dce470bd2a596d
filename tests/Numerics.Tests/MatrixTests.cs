/*
 * Checks the double3x2, float3x2 and float4x4 matrix types against worked numbers and, for
 * float4x4, against System.Numerics.Matrix4x4 with exact equality. The 2D tests move a point
 * through a matrix with Apply, which reads the translation row, so they pin the row-vector
 * convention in which the third row holds the translation. Other tests cover inversion, component
 * arithmetic, indexers, float-double conversion, XML serialization and debugger proxies. Each test
 * builds its own values, and no state is shared between tests.
 */
using System.Numerics;
using System.Xml.Serialization;
using Brutal.Numerics;

namespace Numerics.Tests;

public class MatrixTests
{
    /// <summary>
    /// A point is carried as the translation row of its own translation matrix. Multiplying that by
    /// m on the right leaves p transformed by m in the result's translation row; for example,
    /// translation (1, 2) applied to (2, 5) gives (3, 7).
    /// </summary>
    private static double2 Apply(double3x2 m, double2 p) => (double3x2.CreateTranslation(p) * m).Translation;

    /// <summary>
    /// Exact equality demands entries of exactly 0 and ±1 at every multiple of 90 degrees,
    /// including negative angles and angles past a full turn. Raw Math.Cos and Math.Sin do not give
    /// these, since Math.Cos(Math.PI / 2) is about 6e-17.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 0)]
    [InlineData(90, 0, 1)]
    [InlineData(180, -1, 0)]
    [InlineData(270, 0, -1)]
    [InlineData(-90, 0, -1)]
    [InlineData(450, 0, 1)]
    [InlineData(-540, -1, 0)]
    public void Rotation_by_quarter_turns_is_exact(double degrees, double cos, double sin)
    {
        var radians = degrees * Math.PI / 180;
        // Rows are (M11, M12), (M21, M22), (M31, M32); at 90 degrees this is (0, 1), (-1, 0), (0,
        // 0).
        var expected = new double3x2(cos, sin, -sin, cos, 0, 0);
        Assert.Equal(expected, double3x2.CreateRotation(radians));

        var centre = new double2(3, -2);
        var about = double3x2.CreateRotation(radians, centre);
        // Rotating about a centre changes only the translation row, so the two linear rows must
        // equal the plain rotation's.
        Assert.Equal((expected.X, expected.Y), (about.X, about.Y));
        // The centre is the fixed point of a rotation about it.
        Assert.Equal(centre, Apply(about, centre));
    }

    [Fact]
    public void Rotation_by_other_angles_uses_cos_and_sin()
    {
        var m = double3x2.CreateRotation(0.3);
        Assert.Equal(new double3x2(Math.Cos(0.3), Math.Sin(0.3), -Math.Sin(0.3), Math.Cos(0.3), 0, 0), m);
        var centre = new double2(3, -2);
        var about = double3x2.CreateRotation(0.3, centre);
        // For an angle that is not a quarter turn, the translation that keeps the centre fixed
        // comes from rounded cos and sin, so the centre is checked to 12 decimal places rather
        // than exactly.
        Assert.Equal(centre.X, Apply(about, centre).X, 12);
        Assert.Equal(centre.Y, Apply(about, centre).Y, 12);
        // The unit X point lands on (cos, sin), so positive angles turn X toward Y.
        Assert.Equal(new double2(Math.Cos(0.3), Math.Sin(0.3)), Apply(m, new double2(1, 0)));
    }

    [Fact]
    public void Scale_skew_and_translation_keep_their_centre()
    {
        var centre = new double2(2, 5);
        // Per-axis scale (3, 2) on (2, 5) gives (6, 10); the uniform scale 2 two lines down gives
        // (4, 10).
        Assert.Equal(new double2(6, 10), Apply(double3x2.CreateScale(3, 2), new double2(2, 5)));
        Assert.Equal(new double2(6, 10), Apply(double3x2.CreateScale(new double2(3, 2)), new double2(2, 5)));
        Assert.Equal(new double2(4, 10), Apply(double3x2.CreateScale(2), new double2(2, 5)));
        Assert.Equal(centre, Apply(double3x2.CreateScale(3, 2, centre), centre));
        Assert.Equal(centre, Apply(double3x2.CreateScale(new double2(3, 2), centre), centre));
        Assert.Equal(centre, Apply(double3x2.CreateScale(4, centre), centre));
        // Scaling by 2 about (2, 5) doubles the offset from the centre. The point (3.5, 4.5) is
        // (1.5, -0.5) away, which becomes (3, -1), giving (5, 4).
        Assert.Equal(new double2(5, 4), Apply(double3x2.CreateScale(2, centre), new double2(3.5, 4.5)));

        // A 45 degree skew along X adds y to x once, so (1, 1) goes to (2, 1). The approximate
        // comparer allows for rounding in the skew factor.
        var skew = double3x2.CreateSkew(Math.PI / 4, 0);
        Assert.Equal(new double2(1 + 1, 1), Apply(skew, new double2(1, 1)), new ApproxDouble2());
        Assert.Equal(centre, Apply(double3x2.CreateSkew(0.4, 0.2, centre), centre), new ApproxDouble2());

        Assert.Equal(new double2(3, 7), Apply(double3x2.CreateTranslation(1, 2), new double2(2, 5)));
        Assert.Equal(new double2(3, 7), Apply(double3x2.CreateTranslation(new double2(1, 2)), new double2(2, 5)));
    }

    [Fact]
    public void Invert_undoes_a_transform_and_fails_on_a_singular_one()
    {
        var m = double3x2.CreateRotation(0.7, new double2(1, 2)) * double3x2.CreateScale(2, 3) * double3x2.CreateTranslation(4, 5);
        Assert.True(double3x2.Invert(m, out var inverse));
        var p = new double2(-3, 8);
        // m times its inverse, applied to a point, must return that point to within 1e-12 per
        // component.
        Assert.Equal(p, Apply(m * inverse, p), new ApproxDouble2());
        // The local Invert throws on failure, so this comparison cannot pass with an unset result.
        Assert.Equal(new double3x2(1, 0, 0, 1, -3, -4), Invert(double3x2.CreateTranslation(3, 4)));

        // The linear block (1, 2; 2, 4) has determinant 1*4 - 2*2 = 0, so Invert returns false and
        // sets every component of the output to NaN.
        Assert.False(double3x2.Invert(new double3x2(1, 2, 2, 4, 5, 6), out var singular));
        Assert.All(singular.AsSpan().ToArray(), x => Assert.True(double.IsNaN(x)));
        return;

        static double3x2 Invert(double3x2 m) => double3x2.Invert(m, out var r) ? r : throw new InvalidOperationException();
    }

    [Fact]
    public void Double3x2_arithmetic_and_members()
    {
        var a = new double3x2(1, 2, 3, 4, 5, 6);
        var b = new double3x2(6, 5, 4, 3, 2, 1);
        Assert.Equal(new double3x2(7, 7, 7, 7, 7, 7), a + b);
        Assert.Equal(new double3x2(-5, -3, -1, 1, 3, 5), a - b);
        Assert.Equal(new double3x2(-1, -2, -3, -4, -5, -6), -a);
        Assert.Equal(new double3x2(2, 4, 6, 8, 10, 12), a * 2);
        // The product treats each 3x2 as a 3x3 whose third column is (0, 0, 1). The last row is
        // therefore (5*6 + 6*4 + 2, 5*5 + 6*3 + 1) = (56, 44): a's translation transformed by b
        // plus b's translation.
        Assert.Equal(new double3x2(14, 11, 34, 27, 56, 44), a * b);
        Assert.Equal(new double3x2(3.5, 3.5, 3.5, 3.5, 3.5, 3.5), double3x2.Lerp(a, b, 0.5));
        // The determinant is that of the 2x2 linear block, 1*4 - 2*3 = -2; the translation row
        // does not enter.
        Assert.Equal(-2, a.GetDeterminant());
        // Multiplying by a double2 dots each of the three rows with it, giving (1+4, 3+8, 5+12)
        // rather than a transformed point.
        Assert.Equal(new double3(5, 11, 17), a * new double2(1, 2));
        Assert.Equal(new double3(5, 11, 17), double3x2.Multiply(a, new double2(1, 2)));
        Assert.True(a == new double3x2(1, 2, 3, 4, 5, 6));
        Assert.True(a != b);
        Assert.False(a != new double3x2(1, 2, 3, 4, 5, 6));

        // The indexer is [row, column], with rows 0 to 2 and columns 0 to 1, so [1, 1] is M22 and
        // [2, 0] is M31.
        Assert.Equal(4, a[1, 1]);
        a[2, 0] = 9;
        Assert.Equal((1d, 2d, 3d, 4d, 9d, 6d), (a.M11, a.M12, a.M21, a.M22, a.M31, a.M32));
        Assert.Throws<ArgumentOutOfRangeException>(() => a[3, 0]);
        Assert.Throws<ArgumentOutOfRangeException>(() => a[0, 2]);
        Assert.Throws<ArgumentOutOfRangeException>(() => a[-1, 0] = 1);

        // A span shorter than six values fills the leading components in M11..M32 order and leaves
        // the rest zero.
        Assert.Equal(new double3x2(1, 2, 3, 0, 0, 0), new double3x2([1, 2, 3]));
        Assert.Equal(b, double3x2.Load([6, 5, 4, 3, 2, 1]));
        // AsSpan writes through to the matrix in the same order, so index 5 is M32.
        b.AsSpan()[5] = 8;
        Assert.Equal(8, b.M32);
        Assert.True(double3x2.Identity.IsIdentity);
        Assert.False(b.IsIdentity);
        Assert.Equal(new double3x2(1, 0, 0, 1, 0, 0), double3x2.Identity);
    }

    [Fact]
    public void Unpack_and_Pack_convert_between_float_and_double_matrices()
    {
        // Unpack widens each float component to double, first passing it through the given
        // function when one is supplied.
        var f = float3x2.Load([1.5f, 2, 3, 4, 5, 6]);
        Assert.Equal(new double3x2(1.5, 2, 3, 4, 5, 6), double3x2.Unpack(f));
        Assert.Equal(new double3x2(3, 4, 6, 8, 10, 12), double3x2.Unpack(f, x => x * 2));
        var doubles = new double3x2[2];
        // The span form fills the destination element by element; a destination shorter than the
        // source throws ArgumentException, as the last two asserts check.
        double3x2.Unpack([f, float3x2.Identity], doubles);
        Assert.Equal([new double3x2(1.5, 2, 3, 4, 5, 6), double3x2.Identity], doubles);

        // Every value k + 0.25 here is exact in float, so narrowing with Pack is compared without
        // tolerance.
        var d = double4x4.Load(Enumerable.Range(1, 16).Select(i => i + 0.25).ToArray());
        var expected = float4x4.Load(Enumerable.Range(1, 16).Select(i => i + 0.25f).ToArray());
        Assert.Equal(expected, float4x4.Pack(d));
        // A function mapping every component to 0 gives the zero matrix, which plus identity is
        // identity.
        Assert.Equal(float4x4.Identity, float4x4.Pack(d, _ => 0) + float4x4.Identity);
        var floats = new float4x4[2];
        float4x4.Pack([d, double4x4.Identity], floats);
        Assert.Equal([expected, float4x4.Identity], floats);

        Assert.Throws<ArgumentException>(() => float4x4.Pack([d, d], new float4x4[1]));
        Assert.Throws<ArgumentException>(() => double3x2.Unpack([f, f], new double3x2[1]));
    }

    [Fact]
    public void Float4x4_gives_what_Matrix4x4_gives()
    {
        // These are compared exactly, so each float4x4 builder and operator must compute as
        // Matrix4x4 does, down to the last bit.
        Matrix4x4 a = Matrix4x4.CreateFromYawPitchRoll(0.2f, 0.4f, 0.6f) * Matrix4x4.CreateTranslation(1, 2, 3);
        Matrix4x4 b = Matrix4x4.CreatePerspectiveFieldOfView(1, 1.5f, 0.1f, 100);
        // Matrix4x4 converts implicitly to float4x4, which also lets the mixed operands below (a *
        // fb, fa - b) compile.
        float4x4 fa = a, fb = b;
        var eye = new float3(1, 2, 3);

        Assert.Equal(Matrix4x4.CreateLookAt(new(1, 2, 3), Vector3.Zero, Vector3.UnitY), (Matrix4x4)float4x4.CreateLookAt(eye, float3.Zero, float3.UnitY));
        Assert.Equal(Matrix4x4.CreateRotationX(0.5f, new(1, 2, 3)), (Matrix4x4)float4x4.CreateRotationX(0.5f, eye));
        Assert.Equal(Matrix4x4.CreateScale(2, 3, 4), (Matrix4x4)float4x4.CreateScale(2, 3, 4));
        Assert.Equal(Matrix4x4.CreateWorld(new(1, 2, 3), -Vector3.UnitZ, Vector3.UnitY), (Matrix4x4)float4x4.CreateWorld(eye, new float3(0, 0, -1), float3.UnitY));
        Assert.Equal(Matrix4x4.CreateOrthographicOffCenter(0, 4, 0, 3, 1, 9), (Matrix4x4)float4x4.CreateOrthographicOffCenter(0, 4, 0, 3, 1, 9));
        Assert.Equal(Matrix4x4.CreateFromAxisAngle(Vector3.UnitY, 0.8f), (Matrix4x4)float4x4.CreateFromAxisAngle(float3.UnitY, 0.8f));

        Assert.True(float4x4.Invert(fa, out var inverse));
        Matrix4x4.Invert(a, out var expectedInverse);
        Assert.Equal(expectedInverse, (Matrix4x4)inverse);
        Assert.Equal(Matrix4x4.Lerp(a, b, 0.25f), (Matrix4x4)float4x4.Lerp(fa, fb, 0.25f));
        Assert.Equal(a * b, (Matrix4x4)float4x4.Multiply(fa, fb));
        Assert.Equal(a * b, (Matrix4x4)(fa * fb));
        Assert.Equal(a * b, (Matrix4x4)(a * fb));
        Assert.Equal(a + b, (Matrix4x4)(fa + fb));
        Assert.Equal(a - b, (Matrix4x4)(fa - b));
        Assert.Equal(-a, (Matrix4x4)(-fa));
        Assert.Equal(a * 3, (Matrix4x4)(fa * 3));
        Assert.Equal(Matrix4x4.Transpose(a), (Matrix4x4)float4x4.Transpose(fa));
        // Equality holds in both operand orders across the two types.
        Assert.True(fa == a && a == fa && fa != fb && b != fa);

        // A row vector times the matrix, as Matrix4x4 transforms: a point takes the translation row.
        var c = new Matrix4x4(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16);
        var v = Vector4.Transform(new Vector4(1, 2, 3, 4), c);
        // Although written matrix-first, this product computes the row vector times the matrix,
        // matching Vector4.Transform.
        Assert.Equal(new float4(v.X, v.Y, v.Z, v.W), (float4x4)c * new float4(1, 2, 3, 4));
        // The point (1, 2, 3) with w of 1 picks up the translation (4, 5, 6) once, giving (5, 7,
        // 9, 1).
        Assert.Equal(new float4(5, 7, 9, 1), float4x4.Transform(float4x4.CreateTranslation(4, 5, 6), new float4(1, 2, 3, 1)));
    }

    [Fact]
    public void Float4x4_indexer_identity_equality_and_translation()
    {
        var m = float4x4.CreateTranslation(1, 2, 3);
        // [3, 2] is row 4, column 3, that is M43, which holds the z translation.
        Assert.Equal(3, m[3, 2]);
        m[0, 1] = 7;
        Assert.Equal(7, m.M12);
        Assert.Throws<ArgumentOutOfRangeException>(() => m[4, 0]);

        Assert.True(float4x4.Identity.IsIdentity);
        Assert.False(m.IsIdentity);
        Assert.True(m.Equals(float4x4.Load(m.AsSpan())));
        Assert.False(m.Equals(float4x4.Identity));
        // Equal matrices must hash equally, checked here on a copy loaded from the span.
        Assert.Equal(m.GetHashCode(), float4x4.Load(m.AsSpan()).GetHashCode());

        Assert.Equal(new float3(1, 2, 3), m.Translation);
        // Setting Translation writes M41 to M43 and leaves M44 at 1.
        m.Translation = new float3(4, 5, 6);
        Assert.Equal((4f, 5f, 6f, 1f), (m.M41, m.M42, m.M43, m.M44));

        var twoD = float3x2.Load([1, 2, 3, 4, 5, 6]);
        // Widening a 3x2 to a 4x4 must place its entries as Matrix4x4's Matrix3x2 constructor
        // does.
        Assert.Equal(new Matrix4x4(new Matrix3x2(1, 2, 3, 4, 5, 6)), (Matrix4x4)new float4x4(twoD));
        Assert.Equal(4, twoD[1, 1]);
        Assert.True(float3x2.Identity.IsIdentity);

        // NxM is N rows of M columns.
        var f = new float2x3(new float3(1, 2, 3), new float3(4, 5, 6));
        var d = new double2x3(new double3(1, 2, 3), new double3(4, 5, 6));
        // X is the first row and Y the second, each a row of three components.
        Assert.Equal((3f, 4f), (f.X.Z, f.Y.X));
        Assert.Equal((3d, 4d), (d.X.Z, d.Y.X));
    }

    [Fact]
    public void Xml_round_trip_writes_components_as_attributes()
    {
        var m2 = new double3x2(1, 2, 3, 4, 5, 6.5);
        var xml2 = Xml(m2, out var back2);
        // The serializer writes each component as an attribute named after it; 6.5 is exact in
        // binary, so its text is fixed.
        Assert.Contains("M32=\"6.5\"", xml2);
        Assert.Equal(m2, back2);

        var m4 = float4x4.CreateTranslation(1, 2, 3.5f);
        var xml4 = Xml(m4, out var back4);
        Assert.Contains("M43=\"3.5\"", xml4);
        Assert.Equal(m4, back4);
    }

    [Fact]
    public void Debugger_views_show_every_row()
    {
        var m2 = new double3x2(1, 2, 3, 4, 5, 6);
        var view2 = DebuggerView.Of(m2);
        // The proxy exposes one property per row, each holding that row's vector.
        Assert.Equal(new object[] { m2.X, m2.Y, m2.Z }, "XYZ".Select(c => DebuggerView.Read(view2, c.ToString())));

        var m4 = float4x4.CreateTranslation(1, 2, 3);
        var view4 = DebuggerView.Of(m4);
        Assert.Equal(new object[] { m4.X, m4.Y, m4.Z, m4.W }, "XYZW".Select(c => DebuggerView.Read(view4, c.ToString())));
    }

    /// <summary>
    /// The value is serialized to text and that same text is read back, so the returned string is
    /// exactly what was deserialized.
    /// </summary>
    private static string Xml<T>(T value, out T back)
    {
        var serializer = new XmlSerializer(typeof(T));
        var writer = new StringWriter();
        serializer.Serialize(writer, value);
        back = (T)serializer.Deserialize(new StringReader(writer.ToString()))!;
        return writer.ToString();
    }

    /// <summary>
    /// Allows an absolute tolerance of 1e-12 per component. GetHashCode returns one constant
    /// because tolerance-based equality is not transitive and cannot be matched by any finer hash.
    /// </summary>
    private sealed class ApproxDouble2 : IEqualityComparer<double2>
    {
        public bool Equals(double2 a, double2 b) => Math.Abs(a.X - b.X) < 1e-12 && Math.Abs(a.Y - b.Y) < 1e-12;

        public int GetHashCode(double2 value) => 0;
    }
}
