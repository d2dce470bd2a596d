/*
 * Reads or replaces one sbyte2 component by index. The public methods reject a bad index first,
 * and only then do the private helpers step from X's address by index sbytes, with no bounds check
 * of their own.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.HighPerformance;

namespace Brutal.Numerics;

// sbyte2 access
internal static class sbyte2_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static sbyte GetElement(this sbyte2 vector, int index)
    {
        // Under the uint cast, -1 becomes 4294967295, so one compare rejects negative indices as
        // well as those at or above Count.
        if ((uint) index >= sbyte2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        return GetElementUnsafe(in vector, index);
    }
    
    internal static sbyte2 WithElement(this sbyte2 vector, int index, sbyte value)
    {
        if ((uint) index >= sbyte2.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // WithElement writes into a local copy and returns it, leaving the caller's sbyte2
        // unchanged.
        sbyte2 result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static sbyte GetElementUnsafe(this in sbyte2 vector, int index)
    {
        return Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref sbyte2 vector, int index, sbyte value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
