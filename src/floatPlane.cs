using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// A plane in three dimensions: the normal, then D, laid out as <see cref="System.Numerics.Plane"/> is.
/// </summary>
[DebuggerTypeProxy(typeof(PlaneDebugView<floatPlane, float3, float>))]
public struct floatPlane : IPlane<floatPlane, float3, float>
{
    public float3 Normal;
    public float D;

    float3 IPlane<floatPlane, float3, float>.Normal => Normal;

    float IPlane<floatPlane, float3, float>.D => D;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(floatPlane other) => this.AsVector128().Equals(other.AsVector128());

    public override string ToString() => ToString(null, null);

    public string ToString(string? format, IFormatProvider? formatProvider)
        => $"{{ Normal:{Normal.ToString(format, formatProvider)}, D:{D.ToString(format, formatProvider)} }}";
}
