using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Brutal.Numerics;

[DebuggerTypeProxy(typeof(DebugView))]
public partial struct float4x4
    : IMatrix<float4x4, float>, IEquatable<float4x4>, IFormattable
{
    /// <summary>
    /// Gets or sets the first row of the matrix.
    /// </summary>
    [XmlIgnore] public float4 X;

    /// <summary>
    /// Gets or sets the second row of the matrix.
    /// </summary>
    [XmlIgnore] public float4 Y;

    /// <summary>
    /// Gets or sets the third row of the matrix.
    /// </summary>
    [XmlIgnore] public float4 Z;

    /// <summary>
    /// Gets or sets the fourth row of the matrix.
    /// </summary>
    [XmlIgnore] public float4 W;

    /// <summary>
    /// The element at the given row and column.
    /// </summary>
    public float this[int row, int column]
    {
        // Reads and writes through Matrix4x4's indexer, which has its own range checks on row and column.
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => AsImpl()[row, column];
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => AsImpl()[row, column] = value;
    }

    /// <summary>
    /// Lets callers write var (x, y, z, w) = m to get the four rows.
    /// </summary>
    public void Deconstruct(out float4 x, out float4 y, out float4 z, out float4 w)
    {
        x = this.X;
        y = this.Y;
        z = this.Z;
        w = this.W;
    }

    /// <summary>
    /// Gets a span of the underlying matrix.
    /// This represents the memory layout of the underlying matrix.
    /// </summary>
    public Span<float> AsSpan() => MemoryMarshal.CreateSpan(ref Unsafe.As<float4x4, float>(ref this), 16);

    /// <summary>
    /// Runs the interface's Check once, before any static member of float4x4 is first used.
    /// </summary>
    static float4x4()
    {
        IMatrix<float4x4, float>.Check();
    }

    public float4x4(float m11, float m12, float m13, float m14,
                       float m21, float m22, float m23, float m24,
                       float m31, float m32, float m33, float m34,
                       float m41, float m42, float m43, float m44)
    {
        // Writes every element at once through the Matrix4x4 view; the arguments are in row-major
        // order, m12 being row 1, column 2.
        AsImpl() = new(m11, m12, m13, m14,
                       m21, m22, m23, m24,
                       m31, m32, m33, m34,
                       m41, m42, m43, m44);
    }

    /// <summary>
    /// Initializes this instance with the values contained in the span.
    /// The memory order is Row Major (C#).
    /// </summary>
    /// <param name="span">Span to create this instance from.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public float4x4(ReadOnlySpan<float> span)
    {
        // CopyTo throws if the span holds more than 16 floats; if it holds fewer, the remaining
        // elements keep their zero default.
        span.CopyTo(AsSpan());
    }

    /// <summary>
    /// Initializes this instance with a 3x2 matrix.
    /// </summary>
    /// <param name="value">Matrix to create this instance from.</param>
    public float4x4(float3x2 value)
    {
        // The Matrix4x4 constructor places the 3x2 values in the upper rows and fills the rest as
        // an identity-style matrix.
        AsImpl() = new(value.AsImpl());
    }

    internal float4x4(Matrix3x2 value)
    {
        AsImpl() = new(value);
    }

    internal float4x4(Matrix4x4 value)
    {
        // The layout is the same as Matrix4x4, so assigning through the aliased reference copies
        // all 16 floats.
        AsImpl() = value;
    }


    /// <summary>
    /// Takes the same path as the span constructor, with its length rules.
    /// </summary>
    public static float4x4 Load(in ReadOnlySpan<float> span) => new(span);
    /// <summary>
    /// A new value is built on each read, so callers cannot change a shared identity.
    /// </summary>
    public static float4x4 Identity => new(Matrix4x4.Identity);
    public static int ComponentSize => sizeof(float);
    public static int RowCount => 4;
    public static int ColumnCount => 4;

    public bool IsIdentity => AsImpl().IsIdentity;

    public bool Equals(float4x4 other) => AsImpl().Equals(other.AsImpl());

    public override int GetHashCode() => AsImpl().GetHashCode();


    /// <summary>
    /// Reinterprets the current <see cref="float4x4"/> as a <see cref="Matrix4x4"/>.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [UnscopedRef]
    internal ref Matrix4x4 AsImpl() => ref Unsafe.As<float4x4, Matrix4x4>(ref this);


    /// <summary>
    /// Returns the string representation of this matrix.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider) => ToString();

    /// <summary>
    /// Returns the string representation of this matrix.
    /// </summary>
    public override readonly string ToString() => $"{{ X:{X}, Y:{Y}, Z:{Z}, W:{W} }}";

    /// <summary>
    /// Gets or sets the translation component of this matrix.
    /// </summary>
    [XmlIgnore]
    public float3 Translation
    {
        // Translation lives in the fourth row, the row-vector convention Matrix4x4 uses.
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        readonly get => W.AsFloat3();
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => W = new(value, W.W);
    }

    /// <summary>
    /// Adds each matrix in a specified <see cref="float4x4"/> object to its corresponding matrix in a second specified <see cref="float4x4"/> object.
    /// </summary>
    /// <param name="value1">The first matrix to add.</param>
    /// <param name="value2">The second matrix to add.</param>
    /// <returns>The matrix that contains the summed values of the two specified matrices.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 Add(float4x4 value1, float4x4 value2) => new(value1.AsImpl() + value2.AsImpl());

    /// <summary>
    /// Creates a spherical billboard that rotates around a specified object position.
    /// </summary>
    /// <param name="objectPosition">The position of the object that the billboard will rotate around.</param>
    /// <param name="cameraPosition">The position of the camera.</param>
    /// <param name="cameraUpVector">The up vector of the camera.</param>
    /// <param name="cameraForwardVector">The forward vector of the camera.</param>
    /// <returns>The created billboard.</returns>
    public static float4x4 CreateBillboard(float3 objectPosition, float3 cameraPosition, float3 cameraUpVector, float3 cameraForwardVector)
        => new(Matrix4x4.CreateBillboard(objectPosition.AsVector3(), cameraPosition.AsVector3(), cameraUpVector.AsVector3(), cameraForwardVector.AsVector3()));

    /// <summary>
    /// Creates a cylindrical billboard that rotates around a specified axis.
    /// </summary>
    /// <param name="objectPosition">The position of the object that the billboard will rotate around.</param>
    /// <param name="cameraPosition">The position of the camera.</param>
    /// <param name="rotateAxis">The axis to rotate the billboard around.</param>
    /// <param name="cameraForwardVector">The forward vector of the camera.</param>
    /// <param name="objectForwardVector">The forward vector of the object.</param>
    /// <returns>The created billboard.</returns>
    public static float4x4 CreateConstrainedBillboard(float3 objectPosition, float3 cameraPosition, float3 rotateAxis, float3 cameraForwardVector, float3 objectForwardVector)
        => new(Matrix4x4.CreateConstrainedBillboard(objectPosition.AsVector3(), cameraPosition.AsVector3(), rotateAxis.AsVector3(), cameraForwardVector.AsVector3(), objectForwardVector.AsVector3()));

    /// <summary>
    /// Creates a matrix that rotates around an arbitrary axis.
    /// </summary>
    /// <param name="axis">The axis of rotation.</param>
    /// <param name="angle">The angle, in radians, to rotate around the axis.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateFromAxisAngle(float3 axis, float angle)
        => new(Matrix4x4.CreateFromAxisAngle(axis.AsVector3(), angle));

    /// <summary>
    /// Creates a rotation matrix from the specified quaternion.
    /// </summary>
    /// <param name="quaternion">The rotation quaternion.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateFromQuaternion(floatQuat quaternion)
        => new(Matrix4x4.CreateFromQuaternion(quaternion.AsQuaternion()));

    /// <summary>
    /// Creates a rotation matrix from the specified yaw, pitch, and roll.
    /// </summary>
    /// <param name="yaw">The yaw angle, in radians, around the Y axis.</param>
    /// <param name="pitch">The pitch angle, in radians, around the X axis.</param>
    /// <param name="roll">The roll angle, in radians, around the Z axis.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        => new(Matrix4x4.CreateFromYawPitchRoll(yaw, pitch, roll));

    /// <summary>
    /// Creates a view matrix.
    /// </summary>
    /// <param name="cameraPosition">The position of the camera.</param>
    /// <param name="cameraTarget">The target towards which the camera is pointing.</param>
    /// <param name="cameraUpVector">The direction that is "up" from the camera's point of view.</param>
    /// <returns>The view matrix.</returns>
    public static float4x4 CreateLookAt(float3 cameraPosition, float3 cameraTarget, float3 cameraUpVector)
        => new(Matrix4x4.CreateLookAt(cameraPosition.AsVector3(), cameraTarget.AsVector3(), cameraUpVector.AsVector3()));

    /// <summary>
    /// Creates a view matrix.
    /// </summary>
    /// <param name="cameraPosition">The position of the camera.</param>
    /// <param name="cameraTarget">The target towards which the camera is pointing.</param>
    /// <param name="cameraUpVector">The direction that is "up" from the camera's point of view.</param>
    /// <returns>The view matrix.</returns>
    public static float4x4 CreateLookAtLeftHanded(float3 cameraPosition, float3 cameraTarget, float3 cameraUpVector)
        => new(Matrix4x4.CreateLookAtLeftHanded(cameraPosition.AsVector3(), cameraTarget.AsVector3(), cameraUpVector.AsVector3()));

    /// <summary>
    /// Creates a view matrix.
    /// </summary>
    /// <param name="cameraPosition">The position of the camera.</param>
    /// <param name="cameraDirection">The direction in which the camera is pointing.</param>
    /// <param name="cameraUpVector">The direction that is "up" from the camera's point of view.</param>
    /// <returns>The view matrix.</returns>
    public static float4x4 CreateLookTo(float3 cameraPosition, float3 cameraDirection, float3 cameraUpVector)
        => new(Matrix4x4.CreateLookTo(cameraPosition.AsVector3(), cameraDirection.AsVector3(), cameraUpVector.AsVector3()));

    /// <summary>
    /// Creates a view matrix.
    /// </summary>
    /// <param name="cameraPosition">The position of the camera.</param>
    /// <param name="cameraDirection">The direction in which the camera is pointing.</param>
    /// <param name="cameraUpVector">The direction that is "up" from the camera's point of view.</param>
    /// <returns>The view matrix.</returns>
    public static float4x4 CreateLookToLeftHanded(float3 cameraPosition, float3 cameraDirection, float3 cameraUpVector)
        => new(Matrix4x4.CreateLookToLeftHanded(cameraPosition.AsVector3(), cameraDirection.AsVector3(), cameraUpVector.AsVector3()));

    /// <summary>
    /// Creates a right-handed orthographic projection matrix.
    /// </summary>
    /// <param name="width">The width of the projection.</param>
    /// <param name="height">The height of the projection.</param>
    /// <param name="zNearPlane">The minimum Z-value of the view volume.</param>
    /// <param name="zFarPlane">The maximum Z-value of the view volume.</param>
    /// <returns>The orthographic projection matrix.</returns>
    public static float4x4 CreateOrthographic(float width, float height, float zNearPlane, float zFarPlane)
        => new(Matrix4x4.CreateOrthographic(width, height, zNearPlane, zFarPlane));

    /// <summary>
    /// Creates a left-handed orthographic projection matrix.
    /// </summary>
    /// <param name="width">The width of the projection.</param>
    /// <param name="height">The height of the projection.</param>
    /// <param name="zNearPlane">The minimum Z-value of the view volume.</param>
    /// <param name="zFarPlane">The maximum Z-value of the view volume.</param>
    /// <returns>The orthographic projection matrix.</returns>
    public static float4x4 CreateOrthographicLeftHanded(float width, float height, float zNearPlane, float zFarPlane)
        => new(Matrix4x4.CreateOrthographicLeftHanded(width, height, zNearPlane, zFarPlane));

    /// <summary>
    /// Creates a right-handed customized orthographic projection matrix.
    /// </summary>
    /// <param name="left">The minimum X-value of the view volume.</param>
    /// <param name="right">The maximum X-value of the view volume.</param>
    /// <param name="bottom">The minimum Y-value of the view volume.</param>
    /// <param name="top">The maximum Y-value of the view volume.</param>
    /// <param name="zNearPlane">The minimum Z-value of the view volume.</param>
    /// <param name="zFarPlane">The maximum Z-value of the view volume.</param>
    /// <returns>The orthographic projection matrix.</returns>
    public static float4x4 CreateOrthographicOffCenter(float left, float right, float bottom, float top, float zNearPlane, float zFarPlane)
        => new(Matrix4x4.CreateOrthographicOffCenter(left, right, bottom, top, zNearPlane, zFarPlane));

    /// <summary>
    /// Creates a left-handed customized orthographic projection matrix.
    /// </summary>
    /// <param name="left">The minimum X-value of the view volume.</param>
    /// <param name="right">The maximum X-value of the view volume.</param>
    /// <param name="bottom">The minimum Y-value of the view volume.</param>
    /// <param name="top">The maximum Y-value of the view volume.</param>
    /// <param name="zNearPlane">The minimum Z-value of the view volume.</param>
    /// <param name="zFarPlane">The maximum Z-value of the view volume.</param>
    /// <returns>The orthographic projection matrix.</returns>
    public static float4x4 CreateOrthographicOffCenterLeftHanded(float left, float right, float bottom, float top, float zNearPlane, float zFarPlane)
        => new(Matrix4x4.CreateOrthographicOffCenterLeftHanded(left, right, bottom, top, zNearPlane, zFarPlane));

    /// <summary>
    /// Creates a right-handed perspective projection matrix.
    /// </summary>
    /// <param name="width">The width of the view volume at the near plane.</param>
    /// <param name="height">The height of the view volume at the near plane.</param>
    /// <param name="nearPlaneDistance">The distance to the near view plane.</param>
    /// <param name="farPlaneDistance">The distance to the far view plane.</param>
    /// <returns>The perspective projection matrix.</returns>
    public static float4x4 CreatePerspective(float width, float height, float nearPlaneDistance, float farPlaneDistance)
        => new(Matrix4x4.CreatePerspective(width, height, nearPlaneDistance, farPlaneDistance));

    /// <summary>
    /// Creates a left-handed perspective projection matrix.
    /// </summary>
    /// <param name="width">The width of the view volume at the near plane.</param>
    /// <param name="height">The height of the view volume at the near plane.</param>
    /// <param name="nearPlaneDistance">The distance to the near view plane.</param>
    /// <param name="farPlaneDistance">The distance to the far view plane.</param>
    /// <returns>The perspective projection matrix.</returns>
    public static float4x4 CreatePerspectiveLeftHanded(float width, float height, float nearPlaneDistance, float farPlaneDistance)
        => new(Matrix4x4.CreatePerspectiveLeftHanded(width, height, nearPlaneDistance, farPlaneDistance));

    /// <summary>
    /// Creates a right-handed perspective projection matrix based on a field of view.
    /// </summary>
    /// <param name="fieldOfView">The field of view in the y direction, in radians.</param>
    /// <param name="aspectRatio">The aspect ratio, defined as view space width divided by height.</param>
    /// <param name="nearPlaneDistance">The distance to the near view plane.</param>
    /// <param name="farPlaneDistance">The distance to the far view plane.</param>
    /// <returns>The perspective projection matrix.</returns>
    public static float4x4 CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        => new(Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));

    /// <summary>
    /// Creates a left-handed perspective projection matrix based on a field of view.
    /// </summary>
    /// <param name="fieldOfView">The field of view in the y direction, in radians.</param>
    /// <param name="aspectRatio">The aspect ratio, defined as view space width divided by height.</param>
    /// <param name="nearPlaneDistance">The distance to the near view plane.</param>
    /// <param name="farPlaneDistance">The distance to the far view plane.</param>
    /// <returns>The perspective projection matrix.</returns>
    public static float4x4 CreatePerspectiveFieldOfViewLeftHanded(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        => new(Matrix4x4.CreatePerspectiveFieldOfViewLeftHanded(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));

    /// <summary>
    /// Creates a right-handed customized perspective projection matrix.
    /// </summary>
    /// <param name="left">The minimum x-value of the view volume at the near view plane.</param>
    /// <param name="right">The maximum x-value of the view volume at the near view plane.</param>
    /// <param name="bottom">The minimum y-value of the view volume at the near view plane.</param>
    /// <param name="top">The maximum y-value of the view volume at the near view plane.</param>
    /// <param name="nearPlaneDistance">The distance to the near view plane.</param>
    /// <param name="farPlaneDistance">The distance to the far view plane.</param>
    /// <returns>The perspective projection matrix.</returns>
    public static float4x4 CreatePerspectiveOffCenter(float left, float right, float bottom, float top, float nearPlaneDistance, float farPlaneDistance)
        => new(Matrix4x4.CreatePerspectiveOffCenter(left, right, bottom, top, nearPlaneDistance, farPlaneDistance));

    /// <summary>
    /// Creates a left-handed customized perspective projection matrix.
    /// </summary>
    /// <param name="left">The minimum x-value of the view volume at the near view plane.</param>
    /// <param name="right">The maximum x-value of the view volume at the near view plane.</param>
    /// <param name="bottom">The minimum y-value of the view volume at the near view plane.</param>
    /// <param name="top">The maximum y-value of the view volume at the near view plane.</param>
    /// <param name="nearPlaneDistance">The distance to the near view plane.</param>
    /// <param name="farPlaneDistance">The distance to the far view plane.</param>
    /// <returns>The perspective projection matrix.</returns>
    public static float4x4 CreatePerspectiveOffCenterLeftHanded(float left, float right, float bottom, float top, float nearPlaneDistance, float farPlaneDistance)
        => new(Matrix4x4.CreatePerspectiveOffCenterLeftHanded(left, right, bottom, top, nearPlaneDistance, farPlaneDistance));

    /// <summary>
    /// Creates a matrix that reflects the coordinate system about a specified plane.
    /// </summary>
    /// <param name="value">The plane about which to create a reflection.</param>
    /// <returns>A new matrix expressing the reflection.</returns>
    public static float4x4 CreateReflection(floatPlane value)
        => new(Matrix4x4.CreateReflection(value.AsPlane()));

    /// <summary>
    /// Creates a matrix for rotating points around the X axis.
    /// </summary>
    /// <param name="radians">The amount, in radians, by which to rotate around the X axis.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateRotationX(float radians)
        => new(Matrix4x4.CreateRotationX(radians));

    /// <summary>
    /// Creates a matrix for rotating points around the X axis, from a center point.
    /// </summary>
    /// <param name="radians">The amount, in radians, by which to rotate around the X axis.</param>
    /// <param name="centerPoint">The center point.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateRotationX(float radians, float3 centerPoint)
        => new(Matrix4x4.CreateRotationX(radians, centerPoint.AsVector3()));

    /// <summary>
    /// Creates a matrix for rotating points around the Y axis.
    /// </summary>
    /// <param name="radians">The amount, in radians, by which to rotate around the Y axis.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateRotationY(float radians)
        => new(Matrix4x4.CreateRotationY(radians));

    /// <summary>
    /// Creates a matrix for rotating points around the Y axis, from a center point.
    /// </summary>
    /// <param name="radians">The amount, in radians, by which to rotate around the Y axis.</param>
    /// <param name="centerPoint">The center point.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateRotationY(float radians, float3 centerPoint)
        => new(Matrix4x4.CreateRotationY(radians, centerPoint.AsVector3()));

    /// <summary>
    /// Creates a matrix for rotating points around the Z axis.
    /// </summary>
    /// <param name="radians">The amount, in radians, by which to rotate around the Z axis.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateRotationZ(float radians)
        => new(Matrix4x4.CreateRotationZ(radians));

    /// <summary>
    /// Creates a matrix for rotating points around the Z axis, from a center point.
    /// </summary>
    /// <param name="radians">The amount, in radians, by which to rotate around the Z axis.</param>
    /// <param name="centerPoint">The center point.</param>
    /// <returns>The rotation matrix.</returns>
    public static float4x4 CreateRotationZ(float radians, float3 centerPoint)
        => new(Matrix4x4.CreateRotationZ(radians, centerPoint.AsVector3()));

    /// <summary>
    /// Creates a scaling matrix.
    /// </summary>
    /// <param name="xScale">Value to scale by on the X-axis.</param>
    /// <param name="yScale">Value to scale by on the Y-axis.</param>
    /// <param name="zScale">Value to scale by on the Z-axis.</param>
    /// <returns>The scaling matrix.</returns>
    public static float4x4 CreateScale(float xScale, float yScale, float zScale)
        => new(Matrix4x4.CreateScale(xScale, yScale, zScale));

    /// <summary>
    /// Creates a scaling matrix with a center point.
    /// </summary>
    /// <param name="xScale">Value to scale by on the X-axis.</param>
    /// <param name="yScale">Value to scale by on the Y-axis.</param>
    /// <param name="zScale">Value to scale by on the Z-axis.</param>
    /// <param name="centerPoint">The center point.</param>
    /// <returns>The scaling matrix.</returns>
    public static float4x4 CreateScale(float xScale, float yScale, float zScale, float3 centerPoint)
        => new(Matrix4x4.CreateScale(xScale, yScale, zScale, centerPoint.AsVector3()));

    /// <summary>
    /// Creates a scaling matrix from a vector.
    /// </summary>
    /// <param name="scales">The vector containing the amount to scale by on each axis.</param>
    /// <returns>The scaling matrix.</returns>
    public static float4x4 CreateScale(float3 scales)
        => new(Matrix4x4.CreateScale(scales.AsVector3()));

    /// <summary>
    /// Creates a scaling matrix with a center point.
    /// </summary>
    /// <param name="scales">The vector containing the amount to scale by on each axis.</param>
    /// <param name="centerPoint">The center point.</param>
    /// <returns>The scaling matrix.</returns>
    public static float4x4 CreateScale(float3 scales, float3 centerPoint)
        => new(Matrix4x4.CreateScale(scales.AsVector3(), centerPoint.AsVector3()));

    /// <summary>
    /// Creates a uniform scaling matrix that scales equally on each axis.
    /// </summary>
    /// <param name="scale">The uniform scaling factor.</param>
    /// <returns>The scaling matrix.</returns>
    public static float4x4 CreateScale(float scale)
        => new(Matrix4x4.CreateScale(scale));

    /// <summary>
    /// Creates a uniform scaling matrix that scales equally on each axis with a center point.
    /// </summary>
    /// <param name="scale">The uniform scaling factor.</param>
    /// <param name="centerPoint">The center point.</param>
    /// <returns>The scaling matrix.</returns>
    public static float4x4 CreateScale(float scale, float3 centerPoint)
        => new(Matrix4x4.CreateScale(scale, centerPoint.AsVector3()));

    /// <summary>
    /// Creates a matrix that flattens geometry into a specified plane as if casting a shadow from a specified light source.
    /// </summary>
    /// <param name="lightDirection">The direction from which the light that will cast the shadow is coming.</param>
    /// <param name="plane">The plane onto which the new matrix should flatten geometry so as to cast a shadow.</param>
    /// <returns>A new matrix that can be used to flatten geometry onto the specified plane from the specified direction.</returns>
    public static float4x4 CreateShadow(float3 lightDirection, floatPlane plane)
        => new(Matrix4x4.CreateShadow(lightDirection.AsVector3(), plane.AsPlane()));

    /// <summary>
    /// Creates a translation matrix.
    /// </summary>
    /// <param name="position">The translation position.</param>
    /// <returns>The translation matrix.</returns>
    public static float4x4 CreateTranslation(float3 position)
        => new(Matrix4x4.CreateTranslation(position.AsVector3()));

    /// <summary>
    /// Creates a translation matrix.
    /// </summary>
    /// <param name="xPosition">The X position.</param>
    /// <param name="yPosition">The Y position.</param>
    /// <param name="zPosition">The Z position.</param>
    /// <returns>The translation matrix.</returns>
    public static float4x4 CreateTranslation(float xPosition, float yPosition, float zPosition)
        => new(Matrix4x4.CreateTranslation(xPosition, yPosition, zPosition));

    /// <summary>
    /// Creates a matrix for a right-handed viewport.
    /// </summary>
    /// <param name="x">The x coordinate of the upper-left corner of the viewport in screen space.</param>
    /// <param name="y">The y coordinate of the upper-left corner of the viewport in screen space.</param>
    /// <param name="width">The width of the viewport.</param>
    /// <param name="height">The height of the viewport.</param>
    /// <param name="minDepth">The minimum depth of the clip volume.</param>
    /// <param name="maxDepth">The maximum depth of the clip volume.</param>
    /// <returns>The viewport matrix.</returns>
    public static float4x4 CreateViewport(float x, float y, float width, float height, float minDepth, float maxDepth)
        => new(Matrix4x4.CreateViewport(x, y, width, height, minDepth, maxDepth));

    /// <summary>
    /// Creates a matrix for a left-handed viewport.
    /// </summary>
    /// <param name="x">The x coordinate of the upper-left corner of the viewport in screen space.</param>
    /// <param name="y">The y coordinate of the upper-left corner of the viewport in screen space.</param>
    /// <param name="width">The width of the viewport.</param>
    /// <param name="height">The height of the viewport.</param>
    /// <param name="minDepth">The minimum depth of the clip volume.</param>
    /// <param name="maxDepth">The maximum depth of the clip volume.</param>
    /// <returns>The viewport matrix.</returns>
    public static float4x4 CreateViewportLeftHanded(float x, float y, float width, float height, float minDepth, float maxDepth)
        => new(Matrix4x4.CreateViewportLeftHanded(x, y, width, height, minDepth, maxDepth));

    /// <summary>
    /// Creates a world matrix with the specified parameters.
    /// </summary>
    /// <param name="position">The position of the object.</param>
    /// <param name="forward">Forward direction of the object.</param>
    /// <param name="up">Upward direction of the object; usually [0, 1, 0].</param>
    /// <returns>The world matrix.</returns>
    public static float4x4 CreateWorld(float3 position, float3 forward, float3 up)
        => new(Matrix4x4.CreateWorld(position.AsVector3(), forward.AsVector3(), up.AsVector3()));

    /// <summary>
    /// Attempts to extract the scale, translation, and rotation components from the given scale, rotation, or translation matrix. The return value indicates whether the operation succeeded.
    /// </summary>
    /// <param name="matrix">The source matrix.</param>
    /// <param name="scale">When the method completes, contains the scaling component of the transformation matrix.</param>
    /// <param name="rotation">When the method completes, contains the rotation component of the transformation matrix.</param>
    /// <param name="translation">When the method completes, contains the translation component of the transformation matrix.</param>
    /// <returns><c>true</c> if matrix was decomposed; otherwise, <c>false</c>.</returns>
    public static bool Decompose(float4x4 matrix, out float3 scale, out floatQuat rotation, out float3 translation)
    {
        // SkipInit lets the out parameters be passed on by reference without first zeroing them;
        // Decompose assigns all three.
        Unsafe.SkipInit(out scale);
        Unsafe.SkipInit(out rotation);
        Unsafe.SkipInit(out translation);

        // The outs are reinterpreted in place, which relies on float3 and floatQuat matching
        // Vector3 and Quaternion in layout.
        return Matrix4x4.Decompose(matrix.AsImpl(), out Unsafe.As<float3, Vector3>(ref scale),
                                                    out Unsafe.As<floatQuat, Quaternion>(ref rotation),
                                                    out Unsafe.As<float3, Vector3>(ref translation));
    }

    /// <summary>
    /// Attempts to invert a matrix.
    /// </summary>
    /// <param name="matrix">The matrix to invert.</param>
    /// <param name="result">When the method completes, contains the inverted matrix.</param>
    /// <returns><c>true</c> if matrix was converted successfully; otherwise, <c>false</c>.</returns>
    public static bool Invert(float4x4 matrix, out float4x4 result)
    {
        // result has to be definitely assigned before AsImpl can take a reference to it; Invert
        // then overwrites it. When it returns false, the values Matrix4x4 puts in result are
        // passed back as they are.
        result = default;
        // The return value is false for a matrix that cannot be inverted, such as one whose
        // determinant is zero.
        return Matrix4x4.Invert(matrix.AsImpl(), out result.AsImpl());
    }

    /// <summary>
    /// Performs a linear interpolation between two matrices.
    /// </summary>
    /// <param name="matrix1">The first matrix.</param>
    /// <param name="matrix2">The second matrix.</param>
    /// <param name="amount">The relative weight of the second matrix.</param>
    /// <returns>The interpolated matrix.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 Lerp(float4x4 matrix1, float4x4 matrix2, float amount) => new(Matrix4x4.Lerp(matrix1.AsImpl(), matrix2.AsImpl(), amount));

    /// <summary>
    /// Multiplies two matrices together.
    /// </summary>
    /// <param name="value1">The first matrix to multiply.</param>
    /// <param name="value2">The second matrix to multiply.</param>
    /// <returns>The product of the multiplication.</returns>
    public static float4x4 Multiply(float4x4 value1, float4x4 value2) => new(value1.AsImpl() * value2.AsImpl());

    /// <summary>
    /// Multiplies a matrix by a specified vector.
    /// </summary>
    /// <param name="matrix">The matrix to multiply.</param>
    /// <param name="vector">The vector in the multiplication operation.</param>
    /// <returns>The result of multiplying the matrix and vector.</returns>
    public static float4 Multiply(float4x4 matrix, float4 vector)
    {
        // The vector is a row vector, as Matrix4x4 takes it, so it is dotted with each column: the
        // rows of the transpose. A point then takes the translation row.
        matrix = Transpose(matrix);
        return new()
        {
            X = float4.Dot(matrix.X, vector),
            Y = float4.Dot(matrix.Y, vector),
            Z = float4.Dot(matrix.Z, vector),
            W = float4.Dot(matrix.W, vector)
        };
    }

    /// <summary>
    /// Scales all elements in a matrix by a scalar factor.
    /// </summary>
    /// <param name="value1">The matrix to scale.</param>
    /// <param name="value2">The scale factor.</param>
    /// <returns>The scaled matrix.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 Multiply(float4x4 value1, float value2) => new(value1.AsImpl() * value2);

    /// <summary>
    /// Negates a specified matrix.
    /// </summary>
    /// <param name="value">The matrix to negate.</param>
    /// <returns>The negated matrix.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 Negate(float4x4 value) => new(-value.AsImpl());

    /// <summary>
    /// Subtracts each matrix in a specified <see cref="float4x4"/> from its corresponding matrix in a second specified <see cref="float4x4"/>.
    /// </summary>
    /// <param name="value1">The matrix to be subtracted from.</param>
    /// <param name="value2">The matrix to subtract.</param>
    /// <returns>The matrix that contains the subtracted values of value1 and value2.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 Subtract(float4x4 value1, float4x4 value2) => new(value1.AsImpl() - value2.AsImpl());

    /// <summary>
    /// Rotates a matrix by a given <see cref="floatQuat"/> rotation.
    /// </summary>
    /// <param name="value">The matrix to rotate.</param>
    /// <param name="rotation">The rotation to apply.</param>
    /// <returns>A new matrix with the rotation applied.</returns>
    public static float4x4 Transform(float4x4 value, floatQuat rotation) => new(Matrix4x4.Transform(value.AsImpl(), rotation.AsQuaternion()));

    /// <summary>
    /// Transforms a vector by the specified matrix.
    /// </summary>
    /// <param name="matrix">The transformation matrix.</param>
    /// <param name="vector">The vector to transform.</param>
    /// <returns>The transformed vector.</returns>
    public static float4 Transform(float4x4 matrix, float4 vector) => Multiply(matrix, vector);

    /// <summary>
    /// Calculates the transpose of the specified matrix.
    /// </summary>
    /// <param name="matrix">The matrix whose transpose is to be calculated.</param>
    /// <returns>The transpose of the specified matrix. Rows become columns and vice versa.</returns>
    public static float4x4 Transpose(float4x4 matrix) => new(Matrix4x4.Transpose(matrix.AsImpl()));

    /// <summary>
    /// Adds each matrix in a specified <see cref="float4x4"/>  object to its corresponding matrix in a second specified <see cref="float4x4"/> .
    /// </summary>
    /// <param name="value1">The first matrix to add.</param>
    /// <param name="value2">The second matrix to add.</param>
    /// <returns>The matrix that contains the summed values of value1 and value2.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator +(float4x4 value1, float4x4 value2) => new(value1.AsImpl() + value2.AsImpl());

    /// <summary>
    /// Returns a value that indicates whether each pair of elements in two specified matrices is equal.
    /// </summary>
    /// <param name="value1">The first matrix to compare.</param>
    /// <param name="value2">The second matrix to compare.</param>
    /// <returns><c>true</c> if the corresponding elements in each matrix are equal; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(float4x4 value1, float4x4 value2) => value1.AsImpl() == value2.AsImpl();

    /// <summary>
    /// Returns a value that indicates whether any pair of elements in two specified matrices is not equal.
    /// </summary>
    /// <param name="value1">The first matrix to compare.</param>
    /// <param name="value2">The second matrix to compare.</param>
    /// <returns><c>true</c> if any pair of elements is unequal; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(float4x4 value1, float4x4 value2) => value1.AsImpl() != value2.AsImpl();

    /// <summary>
    /// Multiplies two matrices together.
    /// </summary>
    /// <param name="value1">The first matrix to multiply.</param>
    /// <param name="value2">The second matrix to multiply.</param>
    /// <returns>The product of the multiplication.</returns>
    public static float4x4 operator *(float4x4 value1, float4x4 value2) => new(value1.AsImpl() * value2.AsImpl());

    /// <summary>
    /// Multiplies a vector by the specified matrix.
    /// </summary>
    /// <param name="matrix">The transformation matrix.</param>
    /// <param name="vector">The vector to transform.</param>
    /// <returns>The transformed vector.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4 operator *(float4x4 matrix, float4 vector) => Multiply(matrix, vector);

    /// <summary>
    /// Scales all elements in a matrix by a scalar factor.
    /// </summary>
    /// <param name="value1">The matrix to scale.</param>
    /// <param name="value2">The scale factor.</param>
    /// <returns>The scaled matrix.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator *(float4x4 value1, float value2) => new(value1.AsImpl() * value2);

    /// <summary>
    /// Subtracts each matrix in a specified <see cref="float4x4"/>  from its corresponding matrix in a second specified <see cref="float4x4"/> .
    /// </summary>
    /// <param name="value1">The matrix to be subtracted from.</param>
    /// <param name="value2">The matrix to subtract.</param>
    /// <returns>The matrix that contains the subtracted values of value1 and value2.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator -(float4x4 value1, float4x4 value2) => new(value1.AsImpl() - value2.AsImpl());

    /// <summary>
    /// Negates a specified matrix.
    /// </summary>
    /// <param name="value">The matrix to negate.</param>
    /// <returns>The negated matrix.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator -(float4x4 value) => new(-value.AsImpl());

    #region Matrix4x4 Implicit Conversion

    /// <summary>
    /// Converts the specified <see cref="float4x4"/> to a <see cref="Matrix4x4"/>.
    /// </summary>
    /// <param name="value">The specified <see cref="float4x4"/>.</param>
    /// <returns>The resulting <see cref="Matrix4x4"/>.</returns>
    public static implicit operator Matrix4x4(float4x4 value) => value.AsImpl();

    /// <summary>
    /// Converts the specified <see cref="Matrix4x4"/> to a <see cref="float4x4"/>.
    /// </summary>
    /// <param name="value">The specified <see cref="Matrix4x4"/>.</param>
    /// <returns>The resulting <see cref="float4x4"/>.</returns>
    public static implicit operator float4x4(Matrix4x4 value) => new(value);

    /// <summary>
    /// Adds each matrix in a specified <see cref="Matrix4x4"/>  object to its corresponding matrix in a second specified <see cref="float4x4"/> .
    /// </summary>
    /// <param name="value1">The first matrix to add.</param>
    /// <param name="value2">The second matrix to add.</param>
    /// <returns>The matrix that contains the summed values of value1 and value2.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator +(Matrix4x4 value1, float4x4 value2) => new(value1 + value2.AsImpl());

    /// <summary>
    /// Returns a value that indicates whether each pair of elements in two specified matrices is equal.
    /// </summary>
    /// <param name="value1">The first matrix to compare.</param>
    /// <param name="value2">The second matrix to compare.</param>
    /// <returns><c>true</c> if the corresponding elements in each matrix are equal; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(Matrix4x4 value1, float4x4 value2) => value1 == value2.AsImpl();

    /// <summary>
    /// Returns a value that indicates whether any pair of elements in two specified matrices is not equal.
    /// </summary>
    /// <param name="value1">The first matrix to compare.</param>
    /// <param name="value2">The second matrix to compare.</param>
    /// <returns><c>true</c> if any pair of elements is unequal; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(Matrix4x4 value1, float4x4 value2) => value1 != value2.AsImpl();

    /// <summary>
    /// Multiplies two matrices together.
    /// </summary>
    /// <param name="value1">The first matrix to multiply.</param>
    /// <param name="value2">The second matrix to multiply.</param>
    /// <returns>The product of the multiplication.</returns>
    public static float4x4 operator *(Matrix4x4 value1, float4x4 value2) => new(value1 * value2.AsImpl());

    /// <summary>
    /// Subtracts each matrix in a specified <see cref="float4x4"/>  from its corresponding matrix in a second specified <see cref="Matrix4x4"/> .
    /// </summary>
    /// <param name="value1">The matrix to be subtracted from.</param>
    /// <param name="value2">The matrix to subtract.</param>
    /// <returns>The matrix that contains the subtracted values of value1 and value2.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator -(Matrix4x4 value1, float4x4 value2) => new(value1 - value2.AsImpl());

    /// <summary>
    /// Adds each matrix in a specified <see cref="float4x4"/> object to its corresponding matrix in a second specified <see cref="Matrix4x4"/> .
    /// </summary>
    /// <param name="value1">The first matrix to add.</param>
    /// <param name="value2">The second matrix to add.</param>
    /// <returns>The matrix that contains the summed values of value1 and value2.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator +(float4x4 value1, Matrix4x4 value2) => new(value1.AsImpl() + value2);

    /// <summary>
    /// Returns a value that indicates whether each pair of elements in two specified matrices is equal.
    /// </summary>
    /// <param name="value1">The first matrix to compare.</param>
    /// <param name="value2">The second matrix to compare.</param>
    /// <returns><c>true</c> if the corresponding elements in each matrix are equal; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(float4x4 value1, Matrix4x4 value2) => value1.AsImpl() == value2;

    /// <summary>
    /// Returns a value that indicates whether any pair of elements in two specified matrices is not equal.
    /// </summary>
    /// <param name="value1">The first matrix to compare.</param>
    /// <param name="value2">The second matrix to compare.</param>
    /// <returns><c>true</c> if any pair of elements is unequal; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(float4x4 value1, Matrix4x4 value2) => value1.AsImpl() != value2;

    /// <summary>
    /// Multiplies two matrices together.
    /// </summary>
    /// <param name="value1">The first matrix to multiply.</param>
    /// <param name="value2">The second matrix to multiply.</param>
    /// <returns>The product of the multiplication.</returns>
    public static float4x4 operator *(float4x4 value1, Matrix4x4 value2) => new(value1.AsImpl() * value2);

    /// <summary>
    /// Subtracts each matrix in a specified <see cref="Matrix4x4"/>  from its corresponding matrix in a second specified <see cref="float4x4"/> .
    /// </summary>
    /// <param name="value1">The matrix to be subtracted from.</param>
    /// <param name="value2">The matrix to subtract.</param>
    /// <returns>The matrix that contains the subtracted values of value1 and value2.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float4x4 operator -(float4x4 value1, Matrix4x4 value2) => new(value1.AsImpl() - value2);

    #endregion Matrix4x4 Implicit Conversion


    #region Pack
    /// <summary>
    /// The element converter is called for every element, and its output is stored unchanged.
    /// </summary>
    public static float4x4 Pack(in double4x4 matrix, Func<double, float> elementConverter)
    {
        // The shape and order of the copy are left to MatrixPack.
        MatrixPack.Pack<double, double4x4, float, float4x4>(in matrix, out float4x4 result, elementConverter);
        return result;
    }
    public static void Pack(in ReadOnlySpan<double4x4> source, Span<float4x4> destination, Func<double, float> elementConverter) => MatrixPack.Pack<double, double4x4, float, float4x4>(source, destination, elementConverter);
    /// <summary>
    /// A plain cast rounds each double to the nearest float; values beyond float's range become
    /// infinity.
    /// </summary>
    public static float4x4 Pack(in double4x4 matrix) => Pack(in matrix, static f => (float)f);
    /// <summary>
    /// Same cast rules, applied to every matrix in the span.
    /// </summary>
    public static void Pack(in ReadOnlySpan<double4x4> source, Span<float4x4> destination) => Pack(in source, destination, static f => (float)f);
    #endregion

    /// <summary>
    /// Gets or sets the element in the first row and first column.
    /// </summary>
    [XmlAttribute] public float M11 { readonly get => X.X; set => X.X = value; }

    /// <summary>
    /// Gets or sets the element in the first row and second column.
    /// </summary>
    [XmlAttribute] public float M12 { readonly get => X.Y; set => X.Y = value; }

    /// <summary>
    /// Gets or sets the element in the first row and third column.
    /// </summary>
    [XmlAttribute] public float M13 { readonly get => X.Z; set => X.Z = value; }

    /// <summary>
    /// Gets or sets the element in the first row and fourth column.
    /// </summary>
    [XmlAttribute] public float M14 { readonly get => X.W; set => X.W = value; }

    /// <summary>
    /// Gets or sets the element in the second row and first column.
    /// </summary>
    [XmlAttribute] public float M21 { readonly get => Y.X; set => Y.X = value; }

    /// <summary>
    /// Gets or sets the element in the second row and second column.
    /// </summary>
    [XmlAttribute] public float M22 { readonly get => Y.Y; set => Y.Y = value; }

    /// <summary>
    /// Gets or sets the element in the second row and third column.
    /// </summary>
    [XmlAttribute] public float M23 { readonly get => Y.Z; set => Y.Z = value; }

    /// <summary>
    /// Gets or sets the element in the second row and fourth column.
    /// </summary>
    [XmlAttribute] public float M24 { readonly get => Y.W; set => Y.W = value; }

    /// <summary>
    /// Gets or sets the element in the third row and first column.
    /// </summary>
    [XmlAttribute] public float M31 { readonly get => Z.X; set => Z.X = value; }

    /// <summary>
    /// Gets or sets the element in the third row and second column.
    /// </summary>
    [XmlAttribute] public float M32 { readonly get => Z.Y; set => Z.Y = value; }

    /// <summary>
    /// Gets or sets the element in the third row and third column.
    /// </summary>
    [XmlAttribute] public float M33 { readonly get => Z.Z; set => Z.Z = value; }

    /// <summary>
    /// Gets or sets the element in the third row and fourth column.
    /// </summary>
    [XmlAttribute] public float M34 { readonly get => Z.W; set => Z.W = value; }

    /// <summary>
    /// Gets or sets the element in the fourth row and first column.
    /// </summary>
    [XmlAttribute] public float M41 { readonly get => W.X; set => W.X = value; }

    /// <summary>
    /// Gets or sets the element in the fourth row and second column.
    /// </summary>
    [XmlAttribute] public float M42 { readonly get => W.Y; set => W.Y = value; }

    /// <summary>
    /// Gets or sets the element in the fourth row and third column.
    /// </summary>
    [XmlAttribute] public float M43 { readonly get => W.Z; set => W.Z = value; }

    /// <summary>
    /// Gets or sets the element in the fourth row and fourth column.
    /// </summary>
    [XmlAttribute] public float M44 { readonly get => W.W; set => W.W = value; }

    #region Implementation Internals

    /// <summary>
    /// Explicit interface member that forwards to the public Load, so both share the same span
    /// length rules.
    /// </summary>
    static float4x4 IMatrix<float4x4, float>.Load(in ReadOnlySpan<float> span) => Load(in span);

    /// <summary>
    /// Shown in the debugger in place of the raw fields, so a matrix displays as four rows.
    /// </summary>
    internal class DebugView(float4x4 m)
    {
        /// <summary>
        /// m is captured by value when the view is built, so the displayed rows do not follow later
        /// changes.
        /// </summary>
        public float4 X => m.X;
        public float4 Y => m.Y;
        public float4 Z => m.Z;
        public float4 W => m.W;
    }
    #endregion
}
