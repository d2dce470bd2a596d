/*
 * Extends the two-component contract with UnitZ and pins the packed component-count check at
 * three.
 */
namespace Brutal.Numerics;

public interface IVector3<TSelf, TUnderlyingType> : IVector2<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IVector3<TSelf, TUnderlyingType>
{
    public static abstract TSelf UnitZ { get; }

    protected static new void Check()
    {
        IVector<TSelf, TUnderlyingType>.Check(3);
    }
}
