/*
 * Holds a quaternion as four adjacent floats and compares it through a Vector128<float> view. Its
 * string form reuses float4's, for example <0, 0, 0, 1>.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// A quaternion of four <see cref="float"/> components, laid out X, Y, Z and W as
/// <see cref="System.Numerics.Quaternion"/> is.
/// </summary>
[DebuggerTypeProxy(typeof(QuaternionDebugView<floatQuat, float>))]
public struct floatQuat : IQuaternion<floatQuat, float>
{
    public float X;
    public float Y;
    public float Z;
    public float W;

    public static int Count => 4;

    public float this[int index]
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.GetElement(index);
        // Writes go through WithElement and replace the whole value with the changed copy.
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this = this.WithElement(index, value);
    }

    /// <summary>
    /// Equal only when all four lanes compare equal; a NaN component makes the result false.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(floatQuat left, floatQuat right) => left.AsVector128() == right.AsVector128();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(floatQuat left, floatQuat right) => !(left == right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(floatQuat other) => this.AsVector128().Equals(other.AsVector128());

    public override bool Equals(object? obj) => obj is floatQuat other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

    public override string ToString() => ToString(null, null);

    /// <summary>
    /// Reinterprets the value as a float4, so format and provider apply to each of X, Y, Z and W.
    /// </summary>
    public string ToString(string? format, IFormatProvider? formatProvider) => this.AsFloat4().ToString(format, formatProvider);
}
