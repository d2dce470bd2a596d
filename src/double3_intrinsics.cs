using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

internal static class double3_intrinsics
{
	/// <summary>
	/// Returns a vector containing the elements of the specified vector.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static Vector256<double> AsVector256(this double3 value)
	{
		// Pads the fourth lane with zero so the register never carries stray data.
		return new double4(value, 0.0).AsVector256();
	}

	/// <summary>
	/// Returns a vector containing the elements of the specified vector.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static double3 AsDouble3(this Vector256<double> value)
	{
		// Reads only the first three lanes; the fourth lane is dropped.
		ref var address = ref Unsafe.As<Vector256<double>, byte>(ref value);
		return Unsafe.ReadUnaligned<double3>(in address);
	}
}
