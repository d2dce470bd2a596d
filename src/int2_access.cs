/*
 * Reads or replaces one int2 component by index: the internal methods check the index against
 * int2.Count, then private helpers offset a reference from X with no bounds check of their own.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

internal static class int2_access
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int GetElement(this int2 vector, int index)
	{
		// The uint cast turns negative indices into large values, so one comparison rejects both
		// ends.
		if ((uint)index >= int2.Count)
		{
			throw new ArgumentOutOfRangeException(nameof(index));
		}

		return GetElementUnsafe(in vector, index);
	}

	internal static int2 WithElement(this int2 vector, int index, int value)
	{
		if ((uint)index >= int2.Count)
		{
			throw new ArgumentOutOfRangeException(nameof(index));
		}

		// The write lands in a local copy, which is returned by value.
		var c = vector;
		SetElementUnsafe(ref c, index, value);
		return c;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetElementUnsafe(this in int2 vector, int index)
	{
		ref int r0 = ref Unsafe.AsRef(in vector.X);
		return Unsafe.Add(ref r0, index);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static void SetElementUnsafe(this ref int2 vector, int index, int value)
	{
		Unsafe.Add(ref vector.X, index) = value;
	}
}
