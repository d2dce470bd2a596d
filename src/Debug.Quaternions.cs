using System.Diagnostics.CodeAnalysis;

namespace Brutal.Numerics;

/// <summary>
/// Debugger display proxy exposing components by index 0 to 3 as X, Y, Z, W.
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
[SuppressMessage("ReSharper", "UnusedTypeParameter")]
internal class QuaternionDebugView<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IQuaternion<TSelf, TUnderlyingType>
{
    /// <summary>
    /// Holding the interface means a struct quaternion arrives boxed, so the view shows a snapshot.
    /// </summary>
    private IQuaternion<TSelf, TUnderlyingType> q;

    public QuaternionDebugView(IQuaternion<TSelf, TUnderlyingType> q)
    {
        this.q = q;
    }

    /// <summary>
    /// Quaternion's X component.
    /// </summary>
    public TUnderlyingType X => q[0];

    /// <summary>
    /// Quaternion's Y component.
    /// </summary>
    public TUnderlyingType Y => q[1];

    /// <summary>
    /// Quaternion's Z component.
    /// </summary>
    public TUnderlyingType Z => q[2];

    /// <summary>
    /// Quaternion's W component.
    /// </summary>
    public TUnderlyingType W => q[3];

    public override string ToString() => q.ToString();
}
