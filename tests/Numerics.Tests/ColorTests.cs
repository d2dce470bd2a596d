/*
 * Checks the colour conversions. Every Color.Preset field must read as float4, float3, byte4,
 * byte3, ushort4 and ushort3 and convert back. Hex literals must split into channels high byte
 * first, and Pack and Unpack must apply each float mode per component and reject an undefined
 * mode.
 */
using Brutal.Numerics;

namespace Numerics.Tests;

public class ColorTests
{
    /// <summary>
    /// Each preset's float channels; the packed forms are these times 255 or 65535, rounded.
    /// </summary>
    public static TheoryData<string, float, float, float, float> Presets => new()
    {
        { nameof(Color.Black), 0, 0, 0, 1 }, { nameof(Color.White), 1, 1, 1, 1 },
        { nameof(Color.Gray), 0.5f, 0.5f, 0.5f, 1 }, { nameof(Color.Clear), 0, 0, 0, 0 },
        { nameof(Color.Red), 1, 0, 0, 1 }, { nameof(Color.Green), 0, 1, 0, 1 }, { nameof(Color.Blue), 0, 0, 1, 1 },
        { nameof(Color.Cyan), 0, 1, 1, 1 }, { nameof(Color.Magenta), 1, 0, 1, 1 }, { nameof(Color.Yellow), 1, 1, 0, 1 },
    };

    [Theory, MemberData(nameof(Presets))]
    public void Preset_reads_as_every_type_and_converts_back(string name, float r, float g, float b, float a)
    {
        // GetField looks up the field named by the theory row, and GetValue(null) reads it, which
        // needs a static field.
        var preset = (Color.Preset)typeof(Color).GetField(name)!.GetValue(null)!;
        // The expected packed channels come from Round: Gray's 0.5 × 255 = 127.5 rounds to the
        // even 128, and 0.5 × 65535 = 32767.5 rounds to 32768.
        var bytes = new byte4((byte)Round(r, 255), (byte)Round(g, 255), (byte)Round(b, 255), (byte)Round(a, 255));
        var shorts = new ushort4(Round(r, 65535), Round(g, 65535), Round(b, 65535), Round(a, 65535));

        // Each assignment relies on an implicit conversion from Color.Preset, one per target type.
        float4 asFloat4 = preset;
        float3 asFloat3 = preset;
        byte4 asByte4 = preset;
        byte3 asByte3 = preset;
        ushort4 asUShort4 = preset;
        ushort3 asUShort3 = preset;
        Assert.Equal(new float4(r, g, b, a), asFloat4);
        Assert.Equal(new float3(r, g, b), asFloat3);
        Assert.Equal(bytes, asByte4);
        Assert.Equal(new byte3(bytes.X, bytes.Y, bytes.Z), asByte3);
        Assert.Equal(shorts, asUShort4);
        // ushort3 declares no equality members, so its channels are compared as a tuple.
        Assert.Equal((shorts.X, shorts.Y, shorts.Z), (asUShort3.X, asUShort3.Y, asUShort3.Z));

        // The three-channel types come back opaque.
        Assert.Equal(asFloat4, ((Color.Preset)asFloat4).AsFloat4);
        // Reading four channels from a three-channel value fills alpha with that type's full
        // scale: 1, 255 or 65535.
        Assert.Equal(new float4(asFloat3, 1), ((Color.Preset)asFloat3).AsFloat4);
        Assert.Equal(asByte4, ((Color.Preset)asByte4).AsByte4);
        Assert.Equal(new byte4(asByte3, 255), ((Color.Preset)asByte3).AsByte4);
        Assert.Equal(asUShort4, ((Color.Preset)asUShort4).AsUShort4);
        Assert.Equal(new ushort4(asUShort3, 65535), ((Color.Preset)asUShort3).AsUShort4);
    }

    [Fact]
    public void Hex_colors_read_channels_in_order()
    {
        // The highest byte of the literal becomes X, so 0x123456 gives 0x12, 0x34, 0x56, and the
        // four-byte form puts its lowest byte 0x78 in W.
        Assert.Equal(new byte3(0x12, 0x34, 0x56), byte3.HexColor(0x12_34_56));
        Assert.Equal(new byte4(0x12, 0x34, 0x56, 0x78), byte4.HexColor(0x12_34_56_78));
    }

    [Theory]
    [InlineData(Pack.Float.Truncate, 0, 1, 0, 2)]
    [InlineData(Pack.Float.Clamp, 0, 1, 0, 1)]
    [InlineData(Pack.Float.Round, 0, 2, 0, 2)]
    [InlineData(Pack.Float.Floor, 0, 1, -1, 2)]
    public void Pack_modes_convert_each_component_then_cast(Pack.Float mode, int x, int y, int z, int w)
    {
        // With (0.5, 1.7, -0.3, 2.5), Truncate gives (0, 1, 0, 2) and Clamp gives 1 for both 1.7
        // and 2.5. Round sends 0.5 and 2.5 to their even neighbours, and Floor gives -1, which the
        // expected casts turn into 255 and 65535.
        var value = new float4(0.5f, 1.7f, -0.3f, 2.5f);
        Assert.Equal(new byte4((byte)x, (byte)y, (byte)z, (byte)w), byte4.Pack(value, mode));
        Assert.Equal(new ushort4((ushort)x, (ushort)y, (ushort)z, (ushort)w), ushort4.Pack(value, mode));
    }

    [Fact]
    public void Pack_normalize_scales_to_the_target_range_and_rounds()
    {
        var value = new float4(0.5f, 1, 0, 0.2f);
        // Normalize scales by the target maximum and rounds: 0.2 gives 51 and 13107, 0.5 gives 128
        // and 32768; mode 99 throws ArgumentOutOfRangeException.
        Assert.Equal(new byte4(128, 255, 0, 51), byte4.Pack(value, Pack.Float.Normalize));
        Assert.Equal(new ushort4(32768, 65535, 0, 13107), ushort4.Pack(value, Pack.Float.Normalize));
        Assert.Throws<ArgumentOutOfRangeException>(() => byte4.Pack(value, (Pack.Float)99));
    }

    [Fact]
    public void Unpack_modes_cast_or_normalize()
    {
        Assert.Equal(new float4(0, 51, 255, 128), float4.Unpack(new byte4(0, 51, 255, 128), Unpack.Float.Cast));
        // Cast keeps each raw integer as a float, while Normalize divides by the source maximum,
        // so 51 becomes 0.2 and 128 becomes 128/255.
        Assert.Equal(new float4(0, 0.2f, 1, 128 / 255f), float4.Unpack(new byte4(0, 51, 255, 128), Unpack.Float.Normalize));
        Assert.Equal(new float4(0, 13107, 65535, 1), float4.Unpack(new ushort4(0, 13107, 65535, 1), Unpack.Float.Cast));
        Assert.Equal(new float4(0, 0.2f, 1, 1 / 65535f), float4.Unpack(new ushort4(0, 13107, 65535, 1), Unpack.Float.Normalize));
        Assert.Throws<ArgumentOutOfRangeException>(() => float4.Unpack(new byte4(), (Unpack.Float)99));
    }

    /// <summary>
    /// value * max is widened to double for Math.Round, which sends halves to the even neighbour
    /// before the cast to ushort.
    /// </summary>
    private static ushort Round(float value, int max) => (ushort)Math.Round(value * max);
}
