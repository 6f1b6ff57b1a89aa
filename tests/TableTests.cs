/*
 * Checks the table path that add-ins use. Node writes coordinates into the solver's table maps,
 * and add-ins write values through SetParam. Values are read back with ComputeNodalValueAtXY,
 * either through Mesh with a DataTable or directly through Module. Module's tables are static and
 * outlive each test, so each fact uses its own table id, from 201 to 205.
 */
using System;
using System.Reflection;
using Ixtador;
using Xunit;

/// <summary>
/// The solver's tables, used as the host uses them: through the solver stand-in and a DataTable
/// made with the private constructor.
/// </summary>
public class TableTests
{
    internal static unsafe DataTable TableOf(void* table)
    {
        // DataTable's IntPtr constructor is not public, so Activator is called with the NonPublic
        // flag and the raw table pointer.
        return (DataTable)Activator.CreateInstance(typeof(DataTable), BindingFlags.Instance | BindingFlags.NonPublic,
            null, new object[] { new IntPtr(table) }, null);
    }

    class AddIn : Ixtador.Function { }

    class FEAddIn : Ixtador.FE.Function { }

    /// <summary>
    /// A node counts in the nodal lookup only with both coordinates set.
    /// </summary>
    static unsafe void Node(void* table, uint idNode, double x, double y)
    {
        Module.SetTableParam(table, idNode, (int)DataParamType.eXCoord, x);
        Module.SetTableParam(table, idNode, (int)DataParamType.eYCoord, y);
    }

    [Fact]
    public unsafe void SetParamWritesTheInstancesValue()
    {
        Node(Module.GetParamTable(201), 1, 0, 0);
        AddIn addIn = new AddIn();
        // SetID selects the table id and the instance, and ID reports the instance.
        addIn.SetID(201, 1);
        addIn.SetParam(DataParamType.eCustomParam2, 4.5);

        Assert.Equal(1, addIn.ID);
        Assert.Equal(4.5, Mesh.ComputeNodalValueAtXY(TableOf(Module.GetParamTable(201)), 0, 0, DataParamType.eCustomParam2));

        AddIn other = new AddIn();
        // Writes through the given DataTable for instance 1, which is the same table as 201.
        other.SetParamTableAccess(TableOf(Module.GetParamTable(201)), 1);
        // 360 is the top of the accepted range and is stored under that code.
        other.SetParam((DataParamType)360, 6);
        Assert.Equal(6.0, Module.ComputeNodalValueAtXY(Module.GetParamTable(201), 0, 0, 360));
    }

    [Fact]
    public void SetParamRejectsCodesOutside351To360()
    {
        AddIn addIn = new AddIn();
        addIn.SetID(202, 1);
        // 350 and 361 lie just outside the accepted 351 to 360 range.
        Assert.Throws<ArgumentOutOfRangeException>(() => addIn.SetParam((DataParamType)350, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => addIn.SetParam((DataParamType)361, 1));

        FEAddIn feAddIn = new FEAddIn();
        feAddIn.SetID(202, 1);
        // The FE add-in keeps the same range, and eXCoord falls outside it.
        Assert.Throws<ArgumentOutOfRangeException>(() => feAddIn.SetParam(DataParamType.eXCoord, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => feAddIn.SetParam((DataParamType)361, 1));
    }

    [Fact]
    public unsafe void FEFunctionWritesTheCurrentIterationTableOnly()
    {
        Node(Module.GetCurIterTable(203), 2, 0, 0);
        Node(Module.GetPrevIterTable(203), 2, 0, 0);
        Node(Module.GetPrevStepTable(203), 2, 0, 0);
        FEAddIn addIn = new FEAddIn();
        addIn.SetID(203, 2);
        // Only the current-iteration table receives the value. The other two have a node at (0,0)
        // but no value, so lookups there return MissingValue.
        addIn.SetParam(DataParamType.eCustomParam1, 3);

        Assert.Equal(2, addIn.ID);
        Assert.Equal(3.0, Module.ComputeNodalValueAtXY(Module.GetCurIterTable(203), 0, 0, (int)DataParamType.eCustomParam1));
        Assert.Equal(FEAddIn.MissingValue, Module.ComputeNodalValueAtXY(Module.GetPrevIterTable(203), 0, 0, (int)DataParamType.eCustomParam1));
        Assert.Equal(FEAddIn.MissingValue, Module.ComputeNodalValueAtXY(Module.GetPrevStepTable(203), 0, 0, (int)DataParamType.eCustomParam1));
        Assert.Equal(Module.GetMissingValue(), FEAddIn.MissingValue);
    }

    [Fact]
    public unsafe void NodalValueIsWeightedByDistanceAndExactAtANode()
    {
        void* table = Module.GetParamTable(204);
        DataTable tbl = TableOf(table);
        // An empty table gives zero total weight, so the result is the missing value.
        Assert.Equal(Module.GetMissingValue(), Mesh.ComputeNodalValueAtXY(tbl, 0, 0, DataParamType.eTotalHead));

        Node(table, 1, 0, 0);
        Node(table, 2, 2, 0);
        // Node 3 has coordinates but no eTotalHead, so it is skipped.
        Node(table, 3, 9, 9);
        Module.SetTableParam(table, 1, (int)DataParamType.eTotalHead, 10);
        Module.SetTableParam(table, 2, (int)DataParamType.eTotalHead, 20);

        Assert.Equal(20.0, Mesh.ComputeNodalValueAtXY(tbl, 2, 0, DataParamType.eTotalHead));
        // At (1,0), both nodes have squared distance 1, so (10 + 20) / 2 = 15.
        Assert.Equal(15.0, Mesh.ComputeNodalValueAtXY(tbl, 1, 0, DataParamType.eTotalHead), 12);
        // At (0,1), the squared distances are 1 and 5. That gives weights 1 + 0.2 = 1.2 and a
        // weighted sum of 10 + 20/5 = 14, so the result is 14 / 1.2 = 35/3.
        Assert.Equal(35.0 / 3, Mesh.ComputeNodalValueAtXY(tbl, 0, 1, DataParamType.eTotalHead), 12);
    }

    [Fact]
    public unsafe void DisposeReleasesTheTableOnce()
    {
        Node(Module.GetParamTable(205), 1, 0, 0);
        Module.SetTableParam(Module.GetParamTable(205), 1, (int)DataParamType.eCustomParam1, 8);
        DataTable tbl = TableOf(Module.GetParamTable(205));

        tbl.Dispose();
        // The second Dispose must not release the table again.
        tbl.Dispose();

        // After release, GetParamTable(205) makes a new empty table, so the value is missing.
        Assert.Equal(Module.GetMissingValue(), Module.ComputeNodalValueAtXY(Module.GetParamTable(205), 0, 0, (int)DataParamType.eCustomParam1));
    }
}
