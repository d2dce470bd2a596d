/*
 * Holds a plane through its interface and forwards Normal, D and ToString on every read, so each
 * property returns whatever the wrapped plane reports, with nothing cached here.
 */
using System.Diagnostics.CodeAnalysis;

namespace Brutal.Numerics;

[SuppressMessage("ReSharper", "InconsistentNaming")]
[SuppressMessage("ReSharper", "UnusedTypeParameter")]
internal class PlaneDebugView<TSelf, TVectorType, TUnderlyingType>
    where TSelf : unmanaged, IPlane<TSelf, TVectorType, TUnderlyingType>
{
    private IPlane<TSelf, TVectorType, TUnderlyingType> p;

    public PlaneDebugView(IPlane<TSelf, TVectorType, TUnderlyingType> p)
    {
        this.p = p;
    }

    public TVectorType Normal => p.Normal;

    public TUnderlyingType D => p.D;

    public override string ToString() => p.ToString();
}
