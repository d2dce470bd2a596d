using Brutal.Numerics;

// A quarter turn about the centre (1, 1), and its inverse taking the point back. Matrices compose
// row-vector style, so a point placed as a translation comes out in the translation row.
var rotation = double3x2.CreateRotation(MathHelper.PiOver2, new double2(1, 1));
double3x2.Invert(rotation, out var inverse);
var point = double3x2.CreateTranslation(2, 1);
var turned = (point * rotation).Translation;
var back = (point * rotation * inverse).Translation;
Console.WriteLine($"rotation about (1, 1): {rotation}");
Console.WriteLine($"(2, 1) turns to {turned}; the inverse brings it back to {back}");

// A camera at (0, 0, 5) looking at the origin.
var view = float4x4.CreateLookAt(new float3(0, 0, 5), float3.Zero, float3.UnitY);
Console.WriteLine($"look-at: {view}");

// A colour preset read as bytes and as floats.
byte4 grayBytes = Color.Gray;
float4 grayFloats = Color.Gray;
Console.WriteLine($"gray as byte4: {grayBytes}, as float4: {grayFloats}");

// A vector component read and written by index.
var v = new int3(1, 2, 3);
v[2] = v[0] + v[1] * 10;
Console.WriteLine($"int3 after v[2] = v[0] + v[1] * 10: {v}");
