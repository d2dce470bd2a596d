/*
 * Compares float4x4 builders that take a floatQuat or a floatPlane with the System.Numerics
 * results, exactly. It also checks that Decompose recovers the parts of a scale-rotate-translate
 * product. Other tests pin the quaternion indexer, ToString, the component order of
 * hamilton_product_WZYX and the debugger proxies.
 */
using System.Numerics;
using Brutal.Numerics;

namespace Numerics.Tests;

public class QuaternionPlaneTests
{
    /// <summary>
    /// One fixed rotation shared by the tests; it is only read.
    /// </summary>
    private static readonly Quaternion Rotation = Quaternion.CreateFromYawPitchRoll(0.3f, -0.7f, 1.1f);

    /// <summary>
    /// Copies the four components so both libraries start from identical floats.
    /// </summary>
    private static floatQuat Quat(Quaternion q) => new() { X = q.X, Y = q.Y, Z = q.Z, W = q.W };

    [Fact]
    public void Matrix_from_a_quaternion_and_rotated_by_one_match_Matrix4x4()
    {
        Assert.Equal(Matrix4x4.CreateFromQuaternion(Rotation), (Matrix4x4)float4x4.CreateFromQuaternion(Quat(Rotation)));

        var m = Matrix4x4.CreateTranslation(1, 2, 3) * Matrix4x4.CreateScale(2);
        Assert.Equal(Matrix4x4.Transform(m, Rotation), (Matrix4x4)float4x4.Transform(m, Quat(Rotation)));
    }

    [Fact]
    public void Decompose_returns_scale_rotation_and_translation()
    {
        var composed = float4x4.CreateScale(new float3(2, 3, 4))
                       * float4x4.CreateFromQuaternion(Quat(Rotation))
                       * float4x4.CreateTranslation(new float3(5, 6, 7));

        Assert.True(float4x4.Decompose(composed, out var scale, out var rotation, out var translation));
        // Scale and rotation come back through arithmetic on the product, so they are checked to 4
        // decimal places.
        Assert.Equal(2, scale.X, 4);
        Assert.Equal(3, scale.Y, 4);
        Assert.Equal(4, scale.Z, 4);
        // The last row of scale times rotation is (0, 0, 0, 1), so the product's translation row
        // is (5, 6, 7) with no rounding and can be compared exactly.
        Assert.Equal(new float3(5, 6, 7), translation);
        // The comparison is component by component, so the recovered quaternion must have the same
        // sign as the input, not merely describe the same rotation.
        for (var i = 0; i < 4; i++)
            Assert.Equal(Quat(Rotation)[i], rotation[i], 4);
    }

    [Fact]
    public void Reflection_and_shadow_from_a_plane_match_Matrix4x4()
    {
        var plane = Plane.Normalize(new Plane(1, 2, 3, -4));
        var ours = new floatPlane { Normal = new float3(plane.Normal.X, plane.Normal.Y, plane.Normal.Z), D = plane.D };

        Assert.Equal(Matrix4x4.CreateReflection(plane), (Matrix4x4)float4x4.CreateReflection(ours));
        Assert.Equal(Matrix4x4.CreateShadow(new Vector3(0, -1, 0.5f), plane),
            (Matrix4x4)float4x4.CreateShadow(new float3(0, -1, 0.5f), ours));
    }

    [Fact]
    public void Quaternion_components_by_index()
    {
        var q = Quat(Rotation);
        // Index order is X, Y, Z, W, so index 2 writes Z.
        q[2] = 9;
        Assert.Equal((Rotation.X, Rotation.Y, 9f, Rotation.W), (q[0], q[1], q.Z, q[3]));
        Assert.Throws<ArgumentOutOfRangeException>(() => q[4]);
        Assert.Throws<ArgumentOutOfRangeException>(() => q[-1] = 0);
        Assert.Equal("<1, 2, 3, 4>", new floatQuat { X = 1, Y = 2, Z = 3, W = 4 }.ToString());
    }

    [Fact]
    public void Hamilton_product_WZYX_as_written()
    {
        var i = new double4(1, 0, 0, 0);
        var j = new double4(0, 1, 0, 0);
        var one = new double4(0, 0, 0, 1);
        // With (1, 0, 0, 0) and (0, 1, 0, 0), the product puts -1 in the third slot and the
        // reverse order puts +1 there, so the operation does not commute. Squaring the first gives
        // -1 in the fourth slot, and (0, 0, 0, 1) on the left leaves its partner unchanged.
        Assert.Equal(new double4(0, 0, -1, 0), Quaternions.hamilton_product_WZYX(i, j));
        Assert.Equal(new double4(0, 0, 1, 0), Quaternions.hamilton_product_WZYX(j, i));
        Assert.Equal(new double4(0, 0, 0, -1), Quaternions.hamilton_product_WZYX(i, i));
        Assert.Equal(i, Quaternions.hamilton_product_WZYX(one, i));
    }

    [Fact]
    public void Debugger_views_show_components_normal_and_D()
    {
        var q = new floatQuat { X = 1, Y = 2, Z = 3, W = 4 };
        var qView = DebuggerView.Of(q);
        // The proxy shows the four components under the same names as the fields.
        Assert.Equal(new object[] { 1f, 2f, 3f, 4f }, "XYZW".Select(c => DebuggerView.Read(qView, c.ToString())));

        var plane = new floatPlane { Normal = new float3(0, 1, 0), D = -2 };
        var pView = DebuggerView.Of(plane);
        Assert.Equal(new float3(0, 1, 0), DebuggerView.Read(pView, "Normal"));
        Assert.Equal(-2f, DebuggerView.Read(pView, "D"));
    }
}
