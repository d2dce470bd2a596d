namespace Brutal.Numerics;

/// <summary>
/// Three <see cref="ushort"/> colour channels, the layout that <see cref="Color.Preset"/> reads as 16-bit RGB.
/// </summary>
public struct ushort3
{
    public ushort X;
    public ushort Y;
    public ushort Z;
}
