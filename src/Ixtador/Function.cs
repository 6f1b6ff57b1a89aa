using System;

namespace Ixtador
{
	/// <summary>
	/// mem_ and id_ must be set through SetParamTableAccess or SetID before SetParam is called.
	/// </summary>
	public class Function
	{
		/// <summary>
		/// Set the parameter table access and instance ID.
		/// </summary>
		public void SetParamTableAccess(Ixtador.DataTable pTable, uint idInstance)
		{
			this.mem_ = pTable.RawAddress();
			this.id_ = idInstance;
		}
		/// <summary>
		/// Return the identifier...
		/// </summary>
		public int ID
		{
			get { return (int)this.id_; }
		}
		/// <summary>
		/// Another special case, implement this as a function for easy invocation
		/// via operator dispatch from the native function object code.
		/// </summary>
		public void SetParam(Ixtador.DataParamType param, double v)
		{
			unsafe
			{
				// Only custom parameter codes 351 through 360 inclusive may be written; every
				// other code throws.
				if ((int)param < (int)DataParamType.eCustomParam1 || (int)param > 360)
				{
					throw new ArgumentOutOfRangeException();
				}
				Module.SetTableParam((void*)this.mem_, this.id_, (int)param, v);
			}
		}
		public void SetID(uint idTable, uint idInstance)
		{
			unsafe
			{
				// The table pointer is resolved natively from the table id each time SetID is
				// called.
				this.mem_ = new IntPtr(Module.GetParamTable(idTable));
				this.id_ = idInstance;
			}
		}
		private IntPtr mem_;
		private uint id_;
	}
}
