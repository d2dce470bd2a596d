/*
 * Reads or replaces one component of a double3 by index: the checked methods test the index
 * against double3.Count, then unchecked helpers step from X.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

/// <summary>
/// Vector access
/// </summary>
internal static class double3_access
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static double GetElement(this double3 vector, int index)
	{
		// The uint cast turns negative indices into huge values, so one comparison rejects both
		// ends.
		if ((uint)index >= double3.Count)
		{
			throw new ArgumentOutOfRangeException(nameof(index));
		}
		return vector.GetElementUnsafe(index);
	}

	internal static double3 WithElement(this double3 vector, int index, double value)
	{
		if ((uint)index >= double3.Count)
		{
			throw new ArgumentOutOfRangeException(nameof(index));
		}
		// The write goes to this local copy, so the caller's vector stays unchanged.
		var result = vector;
		SetElementUnsafe(ref result, index, value);
		return result;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static double GetElementUnsafe(this in double3 vector, int index)
	{
		ref var target = ref Unsafe.AsRef(in vector.X);
		// Steps index doubles past X, so index 1 reads the double stored right after X.
		return Unsafe.Add(ref target, index);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static void SetElementUnsafe(this ref double3 vector, int index, double value)
	{
		Unsafe.Add(ref vector.X, index) = value;
	}
}
