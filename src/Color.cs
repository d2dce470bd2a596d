using System.Runtime.InteropServices;

namespace Brutal.Numerics;

/// <summary>
/// Provides a set of static properties that are color presets in the sRGB color space.
/// </summary>
/// <remarks>
/// <para>All color values are assumed to be in the sRGB color space.</para>
/// <para>
/// The following structs can implicitly cast to <see cref="Preset"/>.
/// <list type="bullet">
/// <item><description><see cref="byte3"/></description></item>
/// <item><description><see cref="byte4"/></description></item>
/// <item><description><see cref="ushort3"/></description></item>
/// <item><description><see cref="ushort4"/></description></item>
/// <item><description><see cref="float3"/></description></item>
/// <item><description><see cref="float4"/></description></item>
/// </list>
/// </para>
/// <para>
/// The members for the color presets are public and can be used as implicit casts as follows:
/// <example>
/// <code>
/// byte3 byte3Preset = Color.Black;
/// byte4 byte4Preset = Color.Red;
/// float3 float3Color = Color.White;
/// float4 float4Color = Color.Blue;
/// </code>
/// </example>
/// </para>
/// </remarks>
public static class Color
{
    /// <summary>
    /// Brutal.Numerics.Color preset for black color (#000000).
    /// </summary>
    public static readonly Preset Black = byte3.Grayscale(0);

    /// <summary>
    /// Brutal.Numerics.Color preset for white color (#FFFFFF).
    /// </summary>
    public static readonly Preset White = byte3.Grayscale(255);

    /// <summary>
    /// Brutal.Numerics.Color preset for gray color (#808080).
    /// </summary>
    public static readonly Preset Gray = float3.Grayscale(0.5f);

    /// <summary>
    /// Brutal.Numerics.Color preset for clear color (#00000000).
    /// </summary>
    public static readonly Preset Clear = byte4.HexColor(0x00_00_00_00);

    /// <summary>
    /// Brutal.Numerics.Color preset for red color (#FF0000).
    /// </summary>
    public static readonly Preset Red = byte3.HexColor(0xFF_00_00);

    /// <summary>
    /// Brutal.Numerics.Color preset for green color (#00FF00).
    /// </summary>
    public static readonly Preset Green = byte3.HexColor(0x00_FF_00);

    /// <summary>
    /// Brutal.Numerics.Color preset for blue color (#0000FF).
    /// </summary>
    public static readonly Preset Blue = byte3.HexColor(0x00_00_FF);

    /// <summary>
    /// Brutal.Numerics.Color preset for cyan color (#00FFFF).
    /// </summary>
    public static readonly Preset Cyan = byte3.HexColor(0x00_FF_FF);

    /// <summary>
    /// Brutal.Numerics.Color preset for magenta color (#FF00FF).
    /// </summary>
    public static readonly Preset Magenta = byte3.HexColor(0xFF_00_FF);

    /// <summary>
    /// Brutal.Numerics.Color preset for yellow color (#FFFF00).
    /// </summary>
    public static readonly Preset Yellow = byte3.HexColor(0xFF_FF_00);

    /// <summary>
    /// Brutal color preset.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public readonly struct Preset
    {
        /// <summary>
        /// Color with 32-bit floating-point channels in the range of [0.0, 1.0].
        /// </summary>
        [field: FieldOffset(0)]
        public readonly float4 AsFloat4;

        /// <summary>
        /// Color with 32-bit floating-point channels in the range of [0.0, 1.0].
        /// </summary>
        [field: FieldOffset(0)]
        public readonly float3 AsFloat3;

        /// <summary>
        /// Color with 16-bit unsigned integer channels in the range of [0, 65'535].
        /// </summary>
        [field: FieldOffset(16)]
        public readonly ushort4 AsUShort4;

        /// <summary>
        /// Color with 16-bit unsigned integer channels in the range of [0, 65'535].
        /// </summary>
        [field: FieldOffset(16)]
        public readonly ushort3 AsUShort3;

        /// <summary>
        /// Color with 8-bit unsigned integer channels in the range of [0, 255].
        /// </summary>
        [field: FieldOffset(24)]
        public readonly byte4 AsByte4;

        /// <summary>
        /// Color with 8-bit unsigned integer channels in the range of [0, 255].
        /// </summary>
        [field: FieldOffset(24)]
        public readonly byte3 AsByte3;

        /// <summary>
        /// Defines a new preset value for a color.
        /// </summary>
        /// <param name="color">Preset value a color.</param>
        public Preset(float4 color)
        {
            // A struct constructor must assign every field before it returns. The three-component
            // views overlap the four-component ones, so these defaults are overwritten by the
            // assignments that follow.
            this.AsFloat3 = default;
            this.AsUShort3 = default;
            this.AsByte3 = default;

            // The float view must be set first, because both packed forms below are computed from
            // it.
            this.AsFloat4 = color;
            // The ushort view starts at offset 16, just past the 16-byte float4, so it does not
            // overlap the float channels.
            this.AsUShort4 = ushort4.Pack(this.AsFloat4, Pack.Float.Normalize);
            // The byte view starts at offset 24, just past the 8-byte ushort4. Each AsXxx3 view
            // shares its storage with the matching AsXxx4 view and simply omits alpha.
            this.AsByte4 = byte4.Pack(this.AsFloat4, Pack.Float.Normalize);
        }

        /// <summary>
        /// Converts <see cref="Preset"/> into <see cref="byte3"/> (without alpha).
        /// </summary>
        /// <param name="preset">Value to convert.</param>
        public static implicit operator byte3(in Preset preset) => preset.AsByte3;

        /// <summary>
        /// Converts <see cref="Preset"/> into <see cref="byte4"/> (with alpha).
        /// </summary>
        /// <param name="preset">Value to convert.</param>
        public static implicit operator byte4(in Preset preset) => preset.AsByte4;

        /// <summary>
        /// Converts <see cref="Preset"/> into <see cref="ushort3"/> (without alpha).
        /// </summary>
        /// <param name="preset">Value to convert.</param>
        public static implicit operator ushort3(in Preset preset) => preset.AsUShort3;

        /// <summary>
        /// Converts <see cref="Preset"/> into <see cref="ushort4"/> (with alpha).
        /// </summary>
        /// <param name="preset">Value to convert.</param>
        public static implicit operator ushort4(in Preset preset) => preset.AsUShort4;

        /// <summary>
        /// Converts <see cref="Preset"/> into <see cref="float3"/> (without alpha).
        /// </summary>
        /// <param name="preset">Value to convert.</param>
        public static implicit operator float3(in Preset preset) => preset.AsFloat3;

        /// <summary>
        /// Converts <see cref="Preset"/> into <see cref="float4"/> (with alpha).
        /// </summary>
        /// <param name="preset">Value to convert.</param>
        public static implicit operator float4(in Preset preset) => preset.AsFloat4;

        /// <summary>
        /// Converts <see cref="float4"/> into <see cref="Preset"/>.
        /// </summary>
        /// <param name="vector">Value to convert.</param>
        public static implicit operator Preset(in float4 vector) => new(vector);

        /// <summary>
        /// Converts <see cref="float3"/> into <see cref="Preset"/>.
        /// </summary>
        /// <param name="vector">Value to convert.</param>
        public static implicit operator Preset(in float3 vector) => new(new float4(vector, 1.0f));

        /// <summary>
        /// Converts <see cref="byte3"/> into <see cref="Preset"/>.
        /// </summary>
        /// <param name="vector">Value to convert.</param>
        public static implicit operator Preset(in byte3 vector) => new byte4(vector, byte.MaxValue);

        /// <summary>
        /// Converts <see cref="byte4"/> into <see cref="Preset"/>.
        /// </summary>
        /// <param name="vector">Value to convert.</param>
        public static implicit operator Preset(in byte4 vector) => new(float4.Unpack(vector, Unpack.Float.Normalize));

        /// <summary>
        /// Converts <see cref="ushort3"/> into <see cref="Preset"/>.
        /// </summary>
        /// <param name="vector">Value to convert.</param>
        public static implicit operator Preset(in ushort3 vector) => new ushort4(vector, ushort.MaxValue);

        /// <summary>
        /// Converts <see cref="ushort4"/> into <see cref="Preset"/>.
        /// </summary>
        /// <param name="vector">Value to convert.</param>
        public static implicit operator Preset(in ushort4 vector) => new(float4.Unpack(vector, Unpack.Float.Normalize));
    }
}
