// Stand-in for the host solver's data tables and its stresses record. The solver itself is not
// rebuilt: a table here is a managed map from instance and parameter code to value, kept reachable
// by a GC handle whose value is the table pointer that the library passes around.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace solve
{
    /// <summary>
    /// The solver's stresses record, read and written by Ixtador.Stresses at bytes 0 to 32.
    /// </summary>
    [StructLayout( LayoutKind.Sequential )]
    internal struct Stresses
    {
        internal double x;
        internal double y;
        internal double z;
        internal double xyShear;
        internal double voidRatio;
    }

    internal class Table
    {
        internal readonly Dictionary<uint,Dictionary<int,double>> values = new Dictionary<uint,Dictionary<int,double>>();
    }
}

internal partial class Module
{
    private const double MissingValue = -1.0e30;

    // The tables of each id, by kind: current iteration, previous iteration, previous step.
    private static readonly Dictionary<uint,GCHandle>[] tables = { new Dictionary<uint,GCHandle>(), new Dictionary<uint,GCHandle>(), new Dictionary<uint,GCHandle>() };

    private static unsafe void* Table( int kind,uint idTable )
    {
        lock( tables )
        {
            GCHandle lHandle;
            if( !tables[kind].TryGetValue( idTable,out lHandle ) )
            {
                lHandle = GCHandle.Alloc( new solve.Table() );
                tables[kind][idTable] = lHandle;
            }
            return (void*)GCHandle.ToIntPtr( lHandle );
        }
    }

    private static unsafe solve.Table TableAt( void* table )
    {
        return (solve.Table)GCHandle.FromIntPtr( new System.IntPtr( table ) ).Target;
    }

    /// <summary>
    /// The table of that id, the one an add-in writes; it is the current-iteration table.
    /// </summary>
    public static unsafe void* GetParamTable( uint idTable )
    {
        return Table( 0,idTable );
    }

    public static unsafe void* GetCurIterTable( uint idTable )
    {
        return Table( 0,idTable );
    }

    public static unsafe void* GetPrevIterTable( uint idTable )
    {
        return Table( 1,idTable );
    }

    public static unsafe void* GetPrevStepTable( uint idTable )
    {
        return Table( 2,idTable );
    }

    /// <summary>
    /// Stores v for that instance and parameter code.
    /// </summary>
    public static unsafe void SetTableParam( void* table,uint idInstance,int param,double v )
    {
        Dictionary<uint,Dictionary<int,double>> values = TableAt( table ).values;
        Dictionary<int,double> instance;
        if( !values.TryGetValue( idInstance,out instance ) )
            values[idInstance] = instance = new Dictionary<int,double>();
        instance[param] = v;
    }

    /// <summary>
    /// The value of param at (x, y), weighted by the inverse square distance to each node that has
    /// coordinates and a value; a node's own value at its position. GetMissingValue() where there is
    /// no node.
    /// </summary>
    public static unsafe double ComputeNodalValueAtXY( void* table,double x,double y,int param )
    {
        double weights = 0, sum = 0;
        foreach( Dictionary<int,double> node in TableAt( table ).values.Values )
        {
            double nodeX, nodeY, v;
            if( !node.TryGetValue( (int)Ixtador.DataParamType.eXCoord,out nodeX )
             || !node.TryGetValue( (int)Ixtador.DataParamType.eYCoord,out nodeY )
             || !node.TryGetValue( param,out v ) )
                continue;
            double distance2 = (nodeX - x) * (nodeX - x) + (nodeY - y) * (nodeY - y);
            if( distance2 == 0 )
                return v;
            weights += 1 / distance2;
            sum += v / distance2;
        }
        return weights == 0 ? GetMissingValue() : sum / weights;
    }

    /// <summary>
    /// Releases the table; the next use of its id makes a new one.
    /// </summary>
    public static unsafe void ReleaseTable( void* table )
    {
        lock( tables )
        {
            GCHandle lHandle = GCHandle.FromIntPtr( new System.IntPtr( table ) );
            foreach( Dictionary<uint,GCHandle> kind in tables )
            {
                foreach( KeyValuePair<uint,GCHandle> entry in kind )
                {
                    if( entry.Value == lHandle )
                    {
                        kind.Remove( entry.Key );
                        break;
                    }
                }
            }
            lHandle.Free();
        }
    }

    public static double GetMissingValue()
    {
        return MissingValue;
    }
}
