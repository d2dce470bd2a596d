/*
 * Declares a generic contract for fixed-size matrix structs. Each implementing type states its row
 * count, column count and component size as static members. It also supplies a static identity
 * value and element access by row and column. Loading from a span and viewing as a span complete
 * the contract.
 */
using System;
using System.Runtime.CompilerServices;

namespace Brutal.Numerics;

public interface IMatrix<TSelf, TUnderlyingType>
    : IEquatable<TSelf>, IFormattable
    where TSelf : IMatrix<TSelf, TUnderlyingType>
{
    static abstract int ComponentSize
    {
        get;
    }

    static abstract int RowCount
    {
        get;
    }

    static abstract int ColumnCount
    {
        get;
    }

    TUnderlyingType this[int row, int column]
    {
        get;
        set;
    }

    static abstract TSelf Identity
    {
        get;
    }

    bool IsIdentity
    {
        get;
    }

    static abstract TSelf Load(in ReadOnlySpan<TUnderlyingType> span);
    Span<TUnderlyingType> AsSpan();

    /// <summary>
    /// Throws unless the struct's byte size equals rows times columns times component size, so a
    /// 4x4 of 4-byte components must be 64 bytes.
    /// </summary>
    protected static void Check()
    {
        if (Unsafe.SizeOf<TSelf>() != TSelf.RowCount * TSelf.ColumnCount * TSelf.ComponentSize)
            throw new InvalidOperationException($"{typeof(TSelf).Name} must be {TSelf.RowCount}x{TSelf.ColumnCount} packed components.");
    }
}
