using System;

namespace Ixtador.FE
{
    public class Function
    {
        /// <summary>
        /// This is the native sentinel for a missing value, read fresh on every access.
        /// </summary>
        public static double MissingValue
        {
            get
            {
                return Module.GetMissingValue();
            }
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
        public void SetParam(DataParamType param, double v)
        {
            unsafe
            {
                // The accepted range runs from eCustomParam1 (351) through 360 inclusive.
                if ((int)param < (int)DataParamType.eCustomParam1 || (int)param > 360)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Writes go only to the current-iteration table; the previous-iteration and
                // previous-step tables are not touched here.
                Module.SetTableParam((void*)this.pCurIterTable_, this.id_, (int)param, v);
            }
        }
        public void SetID(uint idTable, uint idInstance)
        {
            unsafe
            {
                // All three tables are looked up from the same table id. They stay zero until
                // SetID runs.
                this.pCurIterTable_ = new IntPtr(Module.GetCurIterTable(idTable));
                this.pPrevIterTable_ = new IntPtr(Module.GetPrevIterTable(idTable));
                this.pPrevStepTable_ = new IntPtr(Module.GetPrevStepTable(idTable));
                this.id_ = idInstance;
            }
        }
        /// <summary>
        /// Non-.NET wrapper support
        /// </summary>
        IntPtr pCurIterTable_ = new System.IntPtr(0);
        IntPtr pPrevIterTable_ = new System.IntPtr(0);
        IntPtr pPrevStepTable_ = new System.IntPtr(0);
        UInt32 id_;
    }
}
