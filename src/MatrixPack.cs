namespace Brutal.Numerics;

/// <summary>
/// Converts matrices of one component type into matrices of another, element by element in the order of
/// their spans.
/// </summary>
public static class MatrixPack
{
    public static void Pack<TFrom, TFromMatrix, TTo, TToMatrix>(in TFromMatrix source, out TToMatrix destination,
        Func<TFrom, TTo> elementConverter)
        where TFromMatrix : IMatrix<TFromMatrix, TFrom>
        where TToMatrix : IMatrix<TToMatrix, TTo>
        where TTo : unmanaged
    {
        // AsSpan needs a writable matrix, so it reads a copy of the source.
        TFromMatrix copy = source;
        Span<TFrom> from = copy.AsSpan();
        Span<TTo> to = stackalloc TTo[from.Length];
        for (int i = 0; i < from.Length; i++)
            to[i] = elementConverter(from[i]);

        destination = TToMatrix.Load(to);
    }

    /// <exception cref="ArgumentException">The destination is shorter than the source.</exception>
    public static void Pack<TFrom, TFromMatrix, TTo, TToMatrix>(ReadOnlySpan<TFromMatrix> source, Span<TToMatrix> destination,
        Func<TFrom, TTo> elementConverter)
        where TFromMatrix : IMatrix<TFromMatrix, TFrom>
        where TToMatrix : IMatrix<TToMatrix, TTo>
        where TTo : unmanaged
    {
        if (destination.Length < source.Length)
            throw new ArgumentException("The destination is shorter than the source.", nameof(destination));

        for (int i = 0; i < source.Length; i++)
            Pack(in source[i], out destination[i], elementConverter);
    }
}
