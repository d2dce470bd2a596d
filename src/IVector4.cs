/*
 * Extends the three-component contract with UnitW and pins the packed component-count check at
 * four.
 */
namespace Brutal.Numerics;

public interface IVector4<TSelf, TUnderlyingType> : IVector3<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IVector4<TSelf, TUnderlyingType>
{
    public static abstract TSelf UnitW { get; }
    
    protected static new void Check()
    {
        IVector<TSelf, TUnderlyingType>.Check(4);
    }
}
