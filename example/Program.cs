// Plays the host's part: the solver gives two nodes of table 1 their coordinates, an add-in computes
// a value for each node with Ixtador.Matrix and writes it with SetParam, and the value at the point
// given on the command line (x y, default 1 0) is read back with Mesh.ComputeNodalValueAtXY.
using System;
using System.Globalization;
using System.Reflection;
using Ixtador;

/// <summary>
/// An add-in: the length of the vector (x, y) of its node, written as custom parameter 1.
/// </summary>
public class Distance : Ixtador.Function
{
    public void Calculate(double x, double y)
    {
        Matrix v = new Matrix(2, 1);
        v[0, 0] = x;
        v[1, 0] = y;
        SetParam(DataParamType.eCustomParam1, Math.Sqrt(Matrix.Dot(v, v)));
        v.Dispose();
    }
}

static class Program
{
    static unsafe void Main(string[] args)
    {
        double x = args.Length > 1 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 1;
        double y = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 0;

        double[,] nodes = { { 3, 4 }, { 6, 8 } };
        void* table = Module.GetParamTable(1);
        Distance addIn = new Distance();
        for (uint node = 0; node < 2; node++)
        {
            Module.SetTableParam(table, node, (int)DataParamType.eXCoord, nodes[node, 0]);
            Module.SetTableParam(table, node, (int)DataParamType.eYCoord, nodes[node, 1]);
            addIn.SetID(1, node);
            addIn.Calculate(nodes[node, 0], nodes[node, 1]);
        }

        DataTable tbl = (DataTable)Activator.CreateInstance(typeof(DataTable), BindingFlags.Instance | BindingFlags.NonPublic,
            null, new object[] { new IntPtr(table) }, null);
        double value = Mesh.ComputeNodalValueAtXY(tbl, x, y, DataParamType.eCustomParam1);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "custom parameter 1 at ({0}, {1}): {2}", x, y, value));
        tbl.Dispose();
    }
}
