namespace Brutal.Numerics;

public interface IVector2<TSelf, TUnderlyingType> : IVector<TSelf, TUnderlyingType>
    where TSelf : unmanaged, IVector2<TSelf, TUnderlyingType>
{
    public static abstract TSelf UnitY { get; }

    /// <summary>
    /// Fixes the count at 2 for two component vectors.
    /// </summary>
    protected static void Check()
    {
        IVector<TSelf, TUnderlyingType>.Check(2);
    }
}
