/*
 * Exercises Ixtador.Matrix through its public operations. Of builds each operand from a row-major
 * value list. The facts check arithmetic results, that scalar operators leave their operand
 * unchanged, value equality by shape and elements, and that shape mismatches and out-of-range
 * indexes throw ArgumentOutOfRangeException. They also check that Wrap makes a matrix view
 * caller-owned memory that Dispose leaves in place.
 */
using System;
using Ixtador;
using Xunit;

public class MatrixTests
{
    /// <summary>
    /// values is read row-major and must hold nRow * nCol entries.
    /// </summary>
    static Matrix Of(int nRow, int nCol, params double[] values)
    {
        Matrix m = new Matrix(nRow, nCol);
        for (int i = 0; i < nRow; i++)
            for (int j = 0; j < nCol; j++)
                m[i, j] = values[i * nCol + j];
        return m;
    }

    [Fact]
    public void ArithmeticWorksOnTheElements()
    {
        Matrix a = Of(2, 3, 1, 2, 3, 4, 5, 6);
        Matrix b = Of(3, 2, 7, 8, 9, 10, 11, 12);

        // For example, the top-left entry is 1*7 + 2*9 + 3*11 = 58.
        Assert.Equal(Of(2, 2, 58, 64, 139, 154), a * b);
        Assert.Equal(Of(3, 2, 1, 4, 2, 5, 3, 6), Matrix.Transpose(a));
        Assert.Equal(Of(2, 3, 2, 4, 6, 8, 10, 12), 2 * a);
        Assert.Equal(a * 2, a + a);
        Assert.Equal(Of(2, 3, 0.5, 1, 1.5, 2, 2.5, 3), a / 2);
        // The scalar is subtracted from every element.
        Assert.Equal(Of(2, 3, 0, 1, 2, 3, 4, 5), a - 1);
        Assert.Equal(a - 1 + 1, a);
        Assert.Equal(Matrix.Zero(2, 3), a - a);
        // A 2x1 column times a 1x2 row gives the outer product: 1*4, 1*5, 2*4, 2*5.
        Assert.Equal(Of(2, 2, 4, 5, 8, 10), Matrix.TensorCross(Of(2, 1, 1, 2), Of(1, 2, 4, 5)));
        // 1*4 + 2*5 + 3*6 = 32, from a row and a column of the same length.
        Assert.Equal(32.0, Matrix.Dot(Of(1, 3, 1, 2, 3), Of(3, 1, 4, 5, 6)));
        Assert.Equal(2, a.Rows);
        Assert.Equal(3, a.Columns);
        Assert.Equal(6.0, a[1, 2]);
        // The scalar operators leave their operand as it was.
        Assert.Equal(Of(2, 3, 1, 2, 3, 4, 5, 6), a);
    }

    [Fact]
    public void EqualsNeedsTheSameShapeAndElements()
    {
        Matrix a = Of(2, 3, 1, 2, 3, 4, 5, 6);
        // Same elements in a different shape still compare unequal.
        Assert.NotEqual(Of(3, 2, 1, 2, 3, 4, 5, 6), a);
        Assert.NotEqual(Of(2, 3, 1, 2, 3, 4, 5, 7), a);
        Assert.False(a.Equals("a"));

        // Clone is independent of a, and Assign copies the clone's elements back into a.
        Matrix clone = a.Clone();
        clone[0, 0] = 9;
        Assert.Equal(1.0, a[0, 0]);
        a.Assign(clone);
        Assert.Equal(9.0, a[0, 0]);
    }

    [Fact]
    public void ShapeMismatchesThrow()
    {
        Matrix a = new Matrix(2, 3);
        // A 2x3 times a 2x3 fails because the inner sizes, 3 and 2, differ.
        Assert.Throws<ArgumentOutOfRangeException>(() => a * a);
        Assert.Throws<ArgumentOutOfRangeException>(() => a + new Matrix(3, 2));
        Assert.Throws<ArgumentOutOfRangeException>(() => a - new Matrix(2, 2));
        Assert.Throws<ArgumentOutOfRangeException>(() => a.Assign(new Matrix(3, 3)));
        // Assign needs exactly the same shape, not merely the same element count.
        Assert.Throws<ArgumentOutOfRangeException>(() => a.Assign(new Matrix(2, 2)));
        Assert.Throws<ArgumentOutOfRangeException>(() => Matrix.TensorCross(new Matrix(2, 1), new Matrix(1, 3)));
        // TensorCross needs a column and a row, so a 2x3 first operand is rejected.
        Assert.Throws<ArgumentOutOfRangeException>(() => Matrix.TensorCross(a, new Matrix(1, 2)));
        Assert.Throws<ArgumentOutOfRangeException>(() => Matrix.Dot(a, a));
        Assert.Throws<ArgumentOutOfRangeException>(() => Matrix.Dot(new Matrix(1, 3), new Matrix(2, 1)));
    }

    [Fact]
    public void IndexesPastTheLastRowOrColumnThrow()
    {
        Matrix a = new Matrix(2, 3);
        // Indexes are zero-based, so row 2 of a two-row matrix is out of range.
        Assert.Throws<ArgumentOutOfRangeException>(() => a[2, 0]);
        Assert.Throws<ArgumentOutOfRangeException>(() => a[0, 3] = 1);
    }

    [Fact]
    public unsafe void WrapViewsTheCallersBlockAndDisposeLeavesIt()
    {
        double* data = stackalloc double[] { 1, 2, 3, 4 };
        Matrix.MatrixData md = new Matrix.MatrixData { nrows = 2, ncols = 2, data = data };
        Matrix a = new Matrix(1, 1);

        // a now views the block, so a[1,0] writes data[1*2 + 0] = data[2].
        a.Wrap(&md);
        a[1, 0] = 7;
        Assert.Equal(7.0, data[2]);
        Assert.True(a.Data() == data);

        // Dispose neither frees nor detaches the wrapped block, and a still reads 7.
        a.Dispose();
        Assert.Equal(7.0, a[1, 0]);
    }
}
