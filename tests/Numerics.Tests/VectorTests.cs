/*
 * Runs the same generic checks over every vector type listed in the TheoryData tables, each paired
 * with its component type. A theory passes the pair to Run, which closes a private generic method
 * over it by reflection. That method reaches the type only through static interface members such
 * as T.Load, T.Count and T.Zero. Test values are written as ints and turned into components by
 * Value, so one body serves integer, floating-point and bool vectors alike. The remaining facts
 * check concrete arithmetic, floatRect and formatting.
 */
using System.Globalization;
using System.Reflection;
using Brutal.Numerics;

namespace Numerics.Tests;

public class VectorTests
{
    public static TheoryData<Type, Type> AllVectors => new()
    {
        { typeof(bool2), typeof(bool) }, { typeof(bool3), typeof(bool) }, { typeof(bool4), typeof(bool) },
        { typeof(byte2), typeof(byte) }, { typeof(byte3), typeof(byte) }, { typeof(byte4), typeof(byte) },
        { typeof(sbyte2), typeof(sbyte) }, { typeof(sbyte4), typeof(sbyte) },
        { typeof(short2), typeof(short) }, { typeof(short3), typeof(short) }, { typeof(short4), typeof(short) },
        { typeof(ushort2), typeof(ushort) }, { typeof(ushort4), typeof(ushort) },
        { typeof(int2), typeof(int) }, { typeof(int3), typeof(int) }, { typeof(int4), typeof(int) },
        { typeof(uint2), typeof(uint) }, { typeof(uint3), typeof(uint) }, { typeof(uint4), typeof(uint) },
        { typeof(float2), typeof(float) }, { typeof(float3), typeof(float) }, { typeof(float4), typeof(float) },
        { typeof(double2), typeof(double) }, { typeof(double3), typeof(double) }, { typeof(double4), typeof(double) },
    };

    public static TheoryData<Type, Type> FloatingPointVectors => new()
    {
        { typeof(float2), typeof(float) }, { typeof(float3), typeof(float) }, { typeof(float4), typeof(float) },
        { typeof(double2), typeof(double) }, { typeof(double3), typeof(double) }, { typeof(double4), typeof(double) },
    };

    public static TheoryData<Type, Type> SignedIntegerVectors => new()
    {
        { typeof(sbyte2), typeof(sbyte) }, { typeof(sbyte4), typeof(sbyte) },
        { typeof(short2), typeof(short) }, { typeof(short3), typeof(short) }, { typeof(short4), typeof(short) },
        { typeof(int2), typeof(int) }, { typeof(int3), typeof(int) }, { typeof(int4), typeof(int) },
    };

    public static TheoryData<Type, Type> BooleanVectors => new()
    {
        { typeof(bool2), typeof(bool) }, { typeof(bool3), typeof(bool) }, { typeof(bool4), typeof(bool) },
    };

    [Theory, MemberData(nameof(AllVectors))]
    public void Indexer_reads_and_writes_each_component_and_rejects_others(Type vector, Type component)
        => Run(nameof(Indexer), vector, component);

    [Theory, MemberData(nameof(AllVectors))]
    public void Interface_members_behave_alike_on_every_vector(Type vector, Type component)
        => Run(nameof(Contract), vector, component);

    [Theory, MemberData(nameof(AllVectors))]
    public void Debugger_view_shows_components_and_length(Type vector, Type component)
        => Run(nameof(DebugView), vector, component);

    [Theory, MemberData(nameof(FloatingPointVectors))]
    public void Normalize_gives_unit_length_and_NormalizeOrZero_keeps_zero(Type vector, Type component)
        => Run(nameof(Normalize), vector, component);

    [Theory, MemberData(nameof(SignedIntegerVectors))]
    public void Abs_drops_the_signs(Type vector, Type component) => Run(nameof(Abs), vector, component);

    [Theory, MemberData(nameof(BooleanVectors))]
    public void Or_and_And_combine_flags(Type vector, Type component) => Run(nameof(OrAnd), vector, component);

    [Fact]
    public void Vector_arithmetic_of_double2_float2_and_float4()
    {
        var a = new double2(1, 2);
        var b = new double2(3, -4);
        Assert.Equal(new double2(4, -2), a + b);
        Assert.Equal(new double2(-2, 6), a - b);
        // Vector times vector multiplies component-wise: (1*3, 2*-4).
        Assert.Equal(new double2(3, -8), a * b);
        Assert.Equal(new double2(2.5, 5), a * 2.5);
        Assert.Equal(new double2(-1, -2), -a);
        // 1*3 + 2*(-4) = -5.
        Assert.Equal(-5, double2.Dot(a, b));
        // Lerp at 0.5 is the midpoint ((1+3)/2, (2-4)/2) = (2, -1), and at 1 it must equal b
        // exactly.
        Assert.Equal(new double2(2, -1), double2.Lerp(a, b, 0.5));
        Assert.Equal(b, double2.Lerp(a, b, 1));

        var c = new float2(1, 2);
        var d = new float2(4, 8);
        Assert.Equal(new float2(5, 10), c + d);
        Assert.Equal(new float2(3, 6), d - c);
        Assert.Equal(new float2(2, 4), d / 2);

        // 5 + 12 + 21 + 32 = 70.
        Assert.Equal(70, float4.Dot(new float4(1, 2, 3, 4), new float4(5, 6, 7, 8)));
    }

    [Fact]
    public void Rect_center_and_extent_read_and_move_the_corners()
    {
        var rect = new floatRect { Min = new float2(0, 0), Max = new float2(4, 2) };
        // Center is the midpoint of Min and Max, and Extent is the full size Max - Min, not half
        // of it.
        Assert.Equal(new float2(2, 1), rect.Center);
        Assert.Equal(new float2(4, 2), rect.Extent);

        // Setting Center keeps the size and moves both corners: (10, 10) minus and plus half of
        // (4, 2) gives (8, 9) and (12, 11).
        rect.Center = new float2(10, 10);
        Assert.Equal(new float2(8, 9), rect.Min);
        Assert.Equal(new float2(12, 11), rect.Max);

        // Setting Extent keeps Min and moves Max to Min plus the extent.
        rect.Extent = new float2(1, 1);
        Assert.Equal(new float2(8, 9), rect.Min);
        Assert.Equal(new float2(9, 10), rect.Max);
    }

    [Fact]
    public void ToString_formats_each_component_with_the_provider()
    {
        var v = new float3(1, 2.5f, 3);
        Assert.Equal("<1, 2.5, 3>", v.ToString(null, CultureInfo.InvariantCulture));
        // The provider sets each number's decimal separator, so German gives 2,5 while the ", "
        // between components stays.
        Assert.Equal("<1, 2,5, 3>", v.ToString(null, CultureInfo.GetCultureInfo("de-DE")));
        Assert.Equal("<1.00, 2.50, 3.00>", v.ToString("F2", CultureInfo.InvariantCulture));
    }

    private static void Run(string method, Type vector, Type component)
    {
        // The method is found by name among private static members, so each nameof target must be
        // a generic method with exactly two type parameters.
        var generic = typeof(VectorTests).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static)!;
        try
        {
            generic.MakeGenericMethod(vector, component).Invoke(null, null);
        }
        catch (TargetInvocationException e)
        {
            // Reflection wraps anything thrown in the body in TargetInvocationException;
            // rethrowing the inner exception reports the real assertion failure.
            throw e.InnerException!;
        }
    }

    /// <summary>
    /// Bool components take odd numbers as true, so sums and squares keep the parity an "any" test needs.
    /// </summary>
    private static C Value<C>(int i) => typeof(C) == typeof(bool)
        ? (C)(object)(i % 2 != 0)
        : (C)Convert.ChangeType(i, typeof(C));

    /// <summary>
    /// Takes only the first Count values, so Make(1, 2, 3, 4) is (1, 2) for a 2-vector.
    /// </summary>
    private static T Make<T, C>(params int[] values) where T : unmanaged, IVector2<T, C>
        => T.Load(values.Take(T.Count).Select(Value<C>).ToArray());

    private static void Indexer<T, C>() where T : unmanaged, IVector2<T, C>
    {
        var v = T.Zero;
        for (var i = 0; i < T.Count; i++)
            v[i] = Value<C>(i + 1);
        // For bool vectors the written values 1, 2, 3, 4 become true, false, true, false.
        Assert.Equal(Make<T, C>(1, 2, 3, 4), v);
        for (var i = 0; i < T.Count; i++)
            Assert.Equal(Value<C>(i + 1), v[i]);

        var before = v;
        Assert.Throws<ArgumentOutOfRangeException>(() => v[-1]);
        Assert.Throws<ArgumentOutOfRangeException>(() => v[T.Count]);
        // An out-of-range write may throw or do nothing; the exception is swallowed so either is
        // accepted, but the components must be unchanged afterwards.
        try
        {
            v[T.Count] = Value<C>(9);
        }
        catch (ArgumentOutOfRangeException)
        {
        }

        Assert.Equal(before, v);
    }

    private static void Contract<T, C>() where T : unmanaged, IVector2<T, C>
    {
        int n = T.Count;
        // The size check means the vector holds exactly its components, with no padding.
        Assert.Equal(n * T.ComponentSize, System.Runtime.CompilerServices.Unsafe.SizeOf<T>());
        Assert.Equal(Make<T, C>(0, 0, 0, 0), T.Zero);
        Assert.Equal(Make<T, C>(1, 1, 1, 1), T.One);
        for (var i = 0; i < n; i++)
        {
            // Unit vectors are looked up by name, from UnitX up to the Count-th letter of XYZW.
            var unit = typeof(T).GetProperty("Unit" + "XYZW"[i])!.GetValue(null);
            Assert.Equal(Make<T, C>(i == 0 ? 1 : 0, i == 1 ? 1 : 0, i == 2 ? 1 : 0, i == 3 ? 1 : 0), unit);
        }

        // Five values are passed, more than any Count; Load must use the first Count of them and
        // ignore the rest.
        C[] values = [Value<C>(3), Value<C>(4), Value<C>(0), Value<C>(0), Value<C>(7)];
        var v = T.Load(values);
        var same = Make<T, C>(3, 4, 0, 0);
        var other = Make<T, C>(3, 3, 0, 0);
        Assert.True(v == same);
        Assert.False(v != same);
        Assert.True(v.Equals(same));
        Assert.True(v != other);
        Assert.False(v.Equals(other));
        // From (3, 4), the squared length is 9 + 16 = 25 and the length is 5. For bool, both
        // expected values are true because 25 and 5 are odd.
        Assert.Equal(Value<C>(25), v.LengthSquared());
        Assert.Equal(Value<C>(5), v.Length());
        Assert.Equal(Value<C>(0), T.Zero.Length());

        var array = new C[n + 1];
        // Copying at offset 1 into n + 1 slots leaves slot 0 at its default.
        v.CopyTo(array, 1);
        Assert.Equal(values.Take(n), array.Skip(1));
        // An offset that leaves too little room throws ArgumentOutOfRangeException. A too-short
        // destination makes TryCopyTo return false and makes the span overload throw.
        Assert.Throws<ArgumentOutOfRangeException>(() => v.CopyTo(new C[n], 1));
        Assert.Throws<ArgumentNullException>(() => v.CopyTo(null!));
        Assert.False(v.TryCopyTo(new C[n - 1]));
        Assert.Throws<ArgumentOutOfRangeException>(() => v.CopyTo(new C[n - 1].AsSpan()));

        // AsSpan writes through, so setting the second component to 3 turns (3, 4) into other, (3,
        // 3).
        v.AsSpan()[1] = Value<C>(3);
        Assert.Equal(other, v);

        var invariant = CultureInfo.InvariantCulture;
        // The expected text formats each component with F1 and the invariant culture, using the
        // second component's new value. Bool is not IFormattable, so it is written with plain
        // ToString.
        var expected = "<" + string.Join(", ", values.Take(n).Select((x, i) => i == 1 ? Value<C>(3) : x)
            .Select(x => x is IFormattable f ? f.ToString("F1", invariant) : x!.ToString())) + ">";
        Assert.Equal(expected, v.ToString("F1", invariant));
    }

    private static void DebugView<T, C>() where T : unmanaged, IVector2<T, C>
    {
        var v = Make<T, C>(3, 4, 5, 6);
        var view = DebuggerView.Of(v);
        for (var i = 0; i < T.Count; i++)
            Assert.Equal(Value<C>(3 + i), DebuggerView.Read(view, "XYZW"[i].ToString()));
        // The proxy's Length must equal v.Length() for the same vector.
        Assert.Equal(v.Length(), DebuggerView.Read(view, "Length"));
    }

    private static void Normalize<T, C>() where T : unmanaged, IVector2<T, C>, IFloatingPointVector<T, C>
    {
        var unit = T.Normalize(Make<T, C>(3, 4, 0, 0));
        // (3, 4) normalizes to (0.6, 0.8); six decimal places allow for float rounding.
        Assert.Equal(1, Convert.ToDouble(unit.Length()), 6);
        Assert.Equal(0.6, Convert.ToDouble(unit[0]), 6);
        Assert.Equal(0.8, Convert.ToDouble(unit[1]), 6);

        Assert.Equal(T.Zero, T.NormalizeOrZero(T.Zero));
        // Normalize of the zero vector yields NaN components, while NormalizeOrZero returns zero
        // for it and matches Normalize on any other input.
        Assert.True(double.IsNaN(Convert.ToDouble(T.Normalize(T.Zero)[0])));
        Assert.Equal(unit, T.NormalizeOrZero(Make<T, C>(3, 4, 0, 0)));
    }

    private static void Abs<T, C>() where T : unmanaged, IVector2<T, C>, ISignedIntegerVector<T, C>
        => Assert.Equal(Make<T, C>(3, 4, 5, 6), T.Abs(Make<T, C>(-3, 4, -5, 6)));

    private static void OrAnd<T, C>() where T : unmanaged, IVector2<T, C>, IBooleanVector<T, C>
    {
        // UnitX | UnitY sets the first two flags, & of two different units is all false, and One &
        // UnitY keeps only Y.
        Assert.Equal(Make<T, C>(1, 1, 0, 0), T.UnitX | T.UnitY);
        Assert.Equal(T.Zero, T.UnitX & T.UnitY);
        Assert.Equal(T.UnitY, T.One & T.UnitY);
    }
}
