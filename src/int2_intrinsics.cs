/*
 * Reinterprets int2 as hardware vector types and back. The Vector64 conversion reinterprets bits
 * in place, while Vector128 is built through an int4 whose last two lanes are zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Brutal.Numerics;

internal static class int2_intrinsics
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static Vector64<int> AsVector64(this int2 value)
	{
		return Unsafe.As<int2, Vector64<int>>(ref value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static Vector128<int> AsVector128(this int2 value)
	{
		return new int4(value, 0, 0).AsVector128();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int2 AsInt2(this Vector64<int> value)
	{
		ref byte r0 = ref Unsafe.As<Vector64<int>, byte>(ref value);
		return Unsafe.ReadUnaligned<int2>(in r0);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int2 AsInt2(this Vector128<int> value)
	{
		// ReadUnaligned copies an int2 from the vector's leading bytes, so the upper lanes are
		// dropped.
		ref byte r0 = ref Unsafe.As<Vector128<int>, byte>(ref value);
		return Unsafe.ReadUnaligned<int2>(in r0);
	}
}
