using System.Diagnostics.CodeAnalysis;

namespace Brutal.Numerics;

/// <summary>
/// Debugger proxies for 2, 3 and 4 component vectors; components come from the indexer, 0 being X.
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
[SuppressMessage("ReSharper", "UnusedTypeParameter")]
internal class VectorDebugView2<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IVector2<TSelf, TUnderlyingType>
{
    /// <summary>
    /// A struct vector is boxed when passed in, so the view reflects the value at the time it was
    /// created.
    /// </summary>
    private IVector2<TSelf, TUnderlyingType> v;

    public VectorDebugView2(IVector2<TSelf, TUnderlyingType> v)
    {
        this.v = v;
    }

    /// <summary>
    /// Vector's X coordinate.
    /// </summary>
    public TUnderlyingType X => v[0];

    /// <summary>
    /// Vector's Y coordinate.
    /// </summary>
    public TUnderlyingType Y => v[1];

    /// <summary>
    /// Vector's length.
    /// </summary>
    public TUnderlyingType Length => v.Length();

    public override string ToString() => v.ToString();
}

[SuppressMessage("ReSharper", "InconsistentNaming")]
[SuppressMessage("ReSharper", "UnusedTypeParameter")]
internal class VectorDebugView3<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IVector3<TSelf, TUnderlyingType>
{
    private IVector3<TSelf, TUnderlyingType> v;

    public VectorDebugView3(IVector3<TSelf, TUnderlyingType> v)
    {
        this.v = v;
    }

    /// <summary>
    /// Vector's X coordinate.
    /// </summary>
    public TUnderlyingType X => v[0];

    /// <summary>
    /// Vector's Y coordinate.
    /// </summary>
    public TUnderlyingType Y => v[1];

    /// <summary>
    /// Vector's Z coordinate.
    /// </summary>
    public TUnderlyingType Z => v[2];

    /// <summary>
    /// Vector's length.
    /// </summary>
    public TUnderlyingType Length => v.Length();

    public override string ToString() => v.ToString();
}

[SuppressMessage("ReSharper", "InconsistentNaming")]
[SuppressMessage("ReSharper", "UnusedTypeParameter")]
internal class VectorDebugView4<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IVector4<TSelf, TUnderlyingType>
{
    /// <summary>
    /// Indices 0 to 3 map to X, Y, Z, W, matching the element order used by the access helpers.
    /// </summary>
    private IVector4<TSelf, TUnderlyingType> v;

    public VectorDebugView4(IVector4<TSelf, TUnderlyingType> v)
    {
        this.v = v;
    }

    /// <summary>
    /// Vector's X coordinate.
    /// </summary>
    public TUnderlyingType X => v[0];

    /// <summary>
    /// Vector's Y coordinate.
    /// </summary>
    public TUnderlyingType Y => v[1];

    /// <summary>
    /// Vector's Z coordinate.
    /// </summary>
    public TUnderlyingType Z => v[2];

    /// <summary>
    /// Vector's W coordinate.
    /// </summary>
    public TUnderlyingType W => v[3];

    /// <summary>
    /// Vector's length.
    /// </summary>
    public TUnderlyingType Length => v.Length();

    public override string ToString() => v.ToString();
}
