/*
 * Reads or replaces one int4 component by index. The public pair validate the index and then call
 * the private helpers, which reach the component by offsetting from X's address.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.HighPerformance;

namespace Brutal.Numerics;

// int4 access
internal static class int4_access
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int GetElement(this int4 vector, int index)
    {
        // Casting to uint makes a negative index huge, so -1 becomes 4294967295 and a single
        // compare rejects it along with any index at or above Count.
        if ((uint) index >= int4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        return GetElementUnsafe(in vector, index);
    }
    
    internal static int4 WithElement(this int4 vector, int index, int value)
    {
        if ((uint) index >= int4.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        int4 result = vector;
        result.SetElementUnsafe(index, value);
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int GetElementUnsafe(this in int4 vector, int index)
    {
        // X is treated as the start of contiguous int fields, so index 2 lands two ints past X.
        return Unsafe.Add(ref Unsafe.AsRef(in vector.X), index);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void SetElementUnsafe(this ref int4 vector, int index, int value)
    {
        Unsafe.Add(ref vector.X, index) = value;
    }
}
