namespace Ixtador
{
	// Summary:
	//     class declaration exported to user code...
	public class Matrix : System.IDisposable
	{
		/// <summary>
		/// Initializes the matrix instance (an N-by-M array).
		/// </summary>
		/// <param name="nRow">Number of rows (N) for the new matrix</param>
		/// <param name="nCol">Number of columns (M) for the new matrix</param>
		public Matrix(int nRow, int nCol)
		{
			// CreateMatrixMemory allocates a native block that this instance owns; HEAP_FLAG marks it so Dispose
			// and Wrap know to free it with FreeMatrixMemory.
			this.mem_ = Module.CreateMatrixMemory(nRow, nCol);
			this.nFlags_ = Matrix.HEAP_FLAG;
		}
		/// <summary>
		/// NULLM fills the buffer. A plain constructor is used here when the contents are about to
		/// be written anyway.
		/// </summary>
		public static Matrix Zero(int nRow, int nCol)
		{
			Matrix result = new Matrix(nRow, nCol);
			unsafe
			{
				double* data = result.Data();
				Module.NULLM(data, nRow, nCol);
			}
			return result;
		}
		public unsafe double this[int i, int j]
		{
			// MatrixElement returns a pointer to element (i, j) inside the native buffer, so reads and writes
			// go straight to native memory.
			get { return *Module.MatrixElement(ref this.mem_, i, j); }
			set { *Module.MatrixElement(ref this.mem_, i, j) = value; }
		}
		/// <summary>
		/// Matrix multiplication
		/// </summary>
		public static Matrix operator *(Matrix m1, Matrix m2)
		{
			Matrix result = new Matrix(m1.Rows, m2.Columns);
			// The inner dimensions must agree; for example, a 2x3 times a 3x4 gives a 2x4 result.
			if (m1.Columns != m2.Rows)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			unsafe
			{
				double* data = result.Data();
				double* data1 = m1.Data();
				double* data2 = m2.Data();
				Module.MxM(data, data1, data2, m1.Rows, m1.Columns, m2.Columns);
			} return result;
		}

		/// <summary>
		/// Scalar multiplication
		/// </summary>
		public static Matrix operator *(double d, Matrix m2)
		{
			// The operand is cloned so that scalar operators never modify their inputs.
			Matrix matrix = m2.Clone();
			matrix.Multiply(d);
			return matrix;
		}

		/// <summary>
		/// Scalar multiplication
		/// </summary>
		public static Matrix operator *(Matrix m1, double d)
		{
			Matrix matrix = m1.Clone();
			matrix.Multiply(d);
			return matrix;
		}

		/// <summary>
		/// Scalar division
		/// </summary>
		public static Matrix operator /(Matrix m1, double d)
		{
			Matrix matrix = m1.Clone();
			matrix.Divide(d);
			return matrix;
		}

		/// <summary>
		/// Matrix addition
		/// </summary>
		public static Matrix operator +(Matrix m1, Matrix m2)
		{
			Matrix matrix = m1.Clone();
			// Addition needs identical shapes. MpM adds m2 element by element into the clone.
			if (m1.Rows != m2.Rows || m1.Columns != m2.Columns)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			unsafe
			{
				double* data = matrix.Data();
				double* data2 = m2.Data();
				Module.MpM(data, data2, m1.Rows, m1.Columns);
				return matrix;
			}
		}

		/// <summary>
		/// Scalar addition
		/// </summary>
		public static Matrix operator +(Matrix m1, double d)
		{
			Matrix matrix = m1.Clone();
			matrix.Add(d);
			return matrix;
		}

		/// <summary>
		/// Matrix subtraction
		/// </summary>
		public static Matrix operator -(Matrix m1, Matrix m2)
		{
			Matrix matrix = m1.Clone();
			// Subtraction needs identical shapes. MmM subtracts m2 element by element from the
			// clone.
			if (m1.Rows != m2.Rows || m1.Columns != m2.Columns)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			unsafe
			{
				double* data = matrix.Data();
				double* data2 = m2.Data();
				Module.MmM(data, data2, m1.Rows, m1.Columns);
				return matrix;
			}
		}

		/// <summary>
		/// Scalar subtraction
		/// </summary>
		public static Matrix operator -(Matrix m1, double d)
		{
			Matrix matrix = m1.Clone();
			matrix.Subtract(d);
			return matrix;
		}

		/// <summary>
		/// Return a clone of the transpose of the specified matrix.
		/// </summary>
		/// <example>
		/// // Get clone of transposed matrix
		/// Matrix B = Matrix::Transpose(A);
		/// </example>
		public static unsafe Matrix Transpose(Matrix m)
		{
			// Rows and columns are swapped for the result, so a 2x3 source gives a 3x2 matrix.
			Matrix result = new Matrix(m.Columns, m.Rows);
			unsafe
			{
				double* data = result.Data();
				double* source = m.Data();
				Module.MtM(data, source, m.Rows, m.Columns);
			} return result;
		}

		/// <summary>
		/// Return the tensor product of a column vector and a row vector.
		/// </summary>
		public static Matrix TensorCross(Matrix m1, Matrix m2)
		{
			// m1 must be an n-by-1 column and m2 a 1-by-n row of the same n; for example, 3x1 with
			// 1x3 gives a 3x3 result.
			if (m1.Columns != 1 || m2.Rows != 1 || m1.Rows != m2.Columns)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			int columns = m2.Columns;
			Matrix result = new Matrix(columns, columns);
			unsafe
			{
				double* data = result.Data();
				double* data1 = m1.Data();
				double* data2 = m2.Data();
				Module.VxV2M(data, data1, data2, columns);
				return result;
			}
		}

		/// <summary>
		/// Compute the dot product of two vectors.
		/// </summary>
		public static double Dot(Matrix m1, Matrix m2)
		{
			// VectorLength gives the vector length. A negative value is rejected, and both operands must
			// report the same length.
			int length = Module.VectorLength(ref m1.mem_);
			if (length < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			int otherLength = Module.VectorLength(ref m2.mem_);
			if (otherLength != length)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			unsafe
			{
				double* data = m1.Data();
				double* data2 = m2.Data();
				return Module.fVxV2C(data, data2, length);
			}
		}

		public int Rows
		{
			get
			{
				unsafe
				{
					// The native header stores row count at byte 0, column count at byte 4 and the
					// data pointer at byte 8, matching MatrixData.
					return *(int*)Module.MatrixHeader(ref this.mem_);
				}
			}
		}

		public int Columns
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)Module.MatrixHeader(ref this.mem_) + 4);
				}
			}
		}
		/// <summary>
		/// Data for non .NET software: double* I_Rows, *I_Columns, *I_Data;
		/// Returns a pointer to the matrix data matrix for consistency with non .NET software:
		/// </summary>
		public unsafe double* Data()
		{
			// This returns the live native pointer, not a copy. It stays valid only as long as the
			// buffer this matrix owns or wraps.
			return *(double**)((byte*)Module.MatrixHeader(ref this.mem_) + 8);
		}

		/// <summary>
		/// Compare the supplied object to this matrix.
		/// </summary>
		/// <param name="pOther">Other (C# object)</param>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Equals(object pOther)
		{
			Matrix matrix = pOther as Matrix;
			if (matrix == null)
			{
				return false;
			}
			// Equality is decided by MatrixEquals on the two buffers.
			return Module.MatrixEquals(ref this.mem_, ref matrix.mem_);
		}

		/// <summary>
		/// Clone the matrix and return it
		/// </summary>
		public Matrix Clone()
		{
			Matrix matrix = new Matrix(this.Rows, this.Columns);
			matrix.Assign(this);
			return matrix;
		}

		/// <summary>
		/// Copy the data of another (same type) matrix into this one
		/// </summary>
		public unsafe void Assign(Matrix other)
		{
			if (other.Rows != this.Rows)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			if (other.Columns != this.Columns)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			// The byte count is the element count from MatrixSize times 8 bytes per double; for example,
			// 3x4 gives 12 elements and 96 bytes.
			uint size = (uint)(Module.MatrixSize(ref this.mem_) << 3);
			double* data = *(double**)((byte*)Module.MatrixHeader(ref this.mem_) + 8);
			double* otherData = *(double**)((byte*)Module.MatrixHeader(ref other.mem_) + 8);
			Module.memcpy(data, otherData, size);
		}



		public unsafe void Multiply(double d)
		{
			Module.MxC(this.Data(), d, this.Rows, this.Columns);
		}

		public void Divide(double d)
		{
			// Division is multiplication by the reciprocal. Following IEEE rules, d = 0 makes the
			// factor infinite rather than throwing.
			this.Multiply(1 / d);
		}

		public unsafe void Add(double d)
		{
			Module.MpC(this.Data(), d, this.Rows, this.Columns);
		}

		public unsafe void Subtract(double d)
		{
			// Subtraction reuses MpC with the negated scalar.
			Module.MpC(this.Data(), -d, this.Rows, this.Columns);
		}

		public unsafe void Wrap(Ixtador.Matrix.MatrixData* pMD)
		{
			// An owned buffer is freed before the matrix is re-pointed. Clearing the flags means a
			// wrapped caller block is never freed by this class.
			if (this.mem_ != System.IntPtr.Zero && (this.nFlags_ & Matrix.HEAP_FLAG) != 0)
			{
				Module.FreeMatrixMemory(ref this.mem_);
			}
			this.nFlags_ = 0;
			this.mem_ = new System.IntPtr(pMD);
		}
		/// <summary>
		/// Dispose of the matrix data buffer natively.
		/// </summary>
		public virtual void Dispose()
		{
			// Only buffers allocated by this class (HEAP_FLAG set) are freed; wrapped memory stays
			// with its owner.
			if (this.mem_ != System.IntPtr.Zero && (this.nFlags_ & Matrix.HEAP_FLAG) != 0)
			{
				Module.FreeMatrixMemory(ref this.mem_);
			}
			System.GC.SuppressFinalize(this);
		}


		/// <summary>
		/// The field offsets must stay identical to the native layout read by Rows, Columns and
		/// Data.
		/// </summary>
		[Microsoft.VisualC.MiscellaneousBitsAttribute(1)]
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
		public struct MatrixData
		{
			[System.Runtime.InteropServices.FieldOffset(0)]
			internal int nrows;
			[System.Runtime.InteropServices.FieldOffset(4)]
			internal int ncols;
			[System.Runtime.InteropServices.FieldOffset(8)]
			internal unsafe double* data;
		}
		protected System.IntPtr mem_;
		protected int nFlags_;
		private const int HEAP_FLAG = 1;
	}

	/// <summary>
	/// Data type for use with mesh data...
	/// </summary>
	[Microsoft.VisualC.MiscellaneousBitsAttribute(1)]
	public struct Stresses
	{
		public double x
		{
			get
			{
				unsafe
				{
					// Stresses is a view over a native record: x at byte 0, y at 8, z at 16,
					// xyShear at 24 and voidRatio at 32. Setters write through to it.
					return *(double*)this.Ref();
				}
			}
			set
			{
				unsafe
				{
					*(double*)this.Ref() = value;
				}
			}
		}
		public double y
		{
			get
			{
				unsafe
				{
					return *(double*)((byte*)this.Ref() + 8);
				}
			}
			set
			{
				unsafe
				{
					*(double*)((byte*)this.Ref() + 8) = value;
				}
			}
		}
		public double z
		{
			get
			{
				unsafe
				{
					return *(double*)((byte*)this.Ref() + 16);
				}
			}
			set
			{
				unsafe
				{
					*(double*)((byte*)this.Ref() + 16) = value;
				}
			}
		}
		public double xyShear
		{
			get
			{
				unsafe
				{
					return *(double*)((byte*)this.Ref() + 24);
				}
			}
			set
			{
				unsafe
				{
					*(double*)((byte*)this.Ref() + 24) = value;
				}
			}
		}
		public double voidRatio
		{
			get
			{
				unsafe
				{
					return *(double*)((byte*)this.Ref() + 32);
				}
			}
			set
			{
				unsafe
				{
					*(double*)((byte*)this.Ref() + 32) = value;
				}
			}
		}
		private unsafe solve.Stresses* Ref()
		{
			// mem_ is reinterpreted as the native record, so every accessor depends on mem_
			// pointing at a live record.
			return (solve.Stresses*)(void*)this.mem_;
		}
		private System.IntPtr mem_;
	}

	/// <summary>
	// Data type for use with mesh data...
	/// </summary>
	public class DataTable : System.IDisposable
	{
		private DataTable()
		{
		}

		/// <summary>
		/// Construction is private, so tables are only produced by code inside this type.
		/// </summary>
		private DataTable(System.IntPtr address)
		{
			this.mem_ = address;
		}

		/// <summary>
		/// Dispose of the table data natively.
		/// </summary>
		public virtual unsafe void Dispose()
		{
			// mem_ is zeroed after release so that a second Dispose does not free the table again.
			if (this.mem_ != System.IntPtr.Zero)
			{
				Module.ReleaseTable((void*)this.mem_);
			}
			this.mem_ = System.IntPtr.Zero;
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Expose for internal use.
		/// </summary>
		internal System.IntPtr RawAddress()
		{
			return this.mem_;
		}
		protected System.IntPtr mem_;
	}

	/// <summary>
	/// Mesh stuff
	/// </summary>
	public class Mesh
	{
		public static double ComputeNodalValueAtXY(Ixtador.DataTable tbl, double x, double y, Ixtador.DataParamType param)
		{
			unsafe
			{
				System.IntPtr address = tbl.RawAddress();
				// The parameter is passed to native code as its integer code, so the DataParamType
				// numbering must not shift.
				return Module.ComputeNodalValueAtXY((void*)address, x, y, (int)param);
			}
		}
	}


	// Summary:
	//     Export to facilitate running user code inside the current process.
	public class ExternalTesting
	{
		/// <summary>
		/// Instantiate...
		/// </summary>
		public ExternalTesting()
		{ }
	}


	/// <summary>
	/// Class related to the IxtadorMain document(s).
	/// </summary>
	public class Document
	{
		public Document() { }
	}
}
