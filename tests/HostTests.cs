/*
 * Tests the interop entry points of Module by doing the host's part. Each test builds a wrapper in
 * a stack slot or in memory from Module.@new, then places add-in delegates, matrices and objects
 * into holders at fixed byte offsets. It then calls through the holders and checks the results. It
 * also checks that Destroy and handle release drop the managed references, so the GC can reclaim
 * the targets. NoInlining helpers create the targets inside frames that have returned by the time
 * Collected runs, so only the holder can still keep them alive.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using external.impl;
using Ixtador;
using Xunit;

/// <summary>
/// The host's calls into add-ins through the internal Module, the host's part played here: it
/// allocates the native objects and fills their holders.
/// </summary>
public class HostTests
{
    /// <summary>
    /// Supplies instance methods to bind as add-in delegates, and records Dispose so tests can see
    /// that destruction reached it.
    /// </summary>
    public class AddIn : IDisposable
    {
        public bool disposed;
        public double Twice(double v) { return 2 * v; }
        public static double Static(double v) { return v; }
        public void Scale(Matrix m) { m.Multiply(3); }
        public void Update(Matrix m, ref Stresses s)
        {
            s.x = m[0, 0];
            s.y = 2;
            s.z = 3;
            s.xyShear = 4;
            // Reading and writing voidRatio proves the ref reaches the solver's record: 0.25 + 0.5
            // = 0.75.
            s.voidRatio = s.voidRatio + 0.5;
        }
        public void Dispose() { disposed = true; }
    }

    /// <summary>
    /// Collects twice around the finalizer wait, so objects freed by finalizers go too. A true
    /// result means nothing still roots the target.
    /// </summary>
    static bool Collected(WeakReference reference)
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        return !reference.IsAlive;
    }

    static T Bind<T>(AddIn addIn, string name) where T : class
    {
        // Looks the method up with Module.DefaultBindingFlags, which finds instance methods only
        // (see the Static check below).
        return (T)(object)Delegate.CreateDelegate(typeof(T), addIn, typeof(AddIn).GetMethod(name, Module.DefaultBindingFlags()));
    }

    /// <summary>
    /// The delegate and its AddIn exist only as locals of this frame. After it returns, only the
    /// holder and the weak reference point at them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static unsafe WeakReference AssignFunctor(CalculateHolder* holder)
    {
        FnCalculate fn = Bind<FnCalculate>(new AddIn(), "Twice");
        Module.CalculateHolderAssign(holder, fn);
        return new WeakReference(fn);
    }

    /// <summary>
    /// Fetches and invokes in a separate frame, so no local in the test keeps the delegate
    /// reachable.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static unsafe double Call(CalculateHolder* holder, double v)
    {
        return Module.CalculateHolderGet(holder)(v);
    }

    [Fact]
    public unsafe void FunctorCallsTheAddInAndDestroyReleasesIt()
    {
        // The default binding flags skip static methods.
        Assert.Null(typeof(AddIn).GetMethod("Static", Module.DefaultBindingFlags()));

        // The slot plays the native wrapper: ConstructFunctor stores a pointer to a new impl in
        // it.
        IntPtr slot;
        external.DelegateFunctor* functor = (external.DelegateFunctor*)&slot;
        Module.ConstructFunctor(functor);
        // A freshly constructed functor is invalid until a delegate is assigned.
        Assert.False(Module.IsFunctorValid(functor));

        CalculateHolder* holder = (CalculateHolder*)*(DelegateFunctorImpl**)functor;
        WeakReference fn = AssignFunctor(holder);
        Assert.True(Module.IsFunctorValid(functor));
        Assert.Equal(6.0, Call(holder, 3));
        // Still alive while the holder references it.
        Assert.False(Collected(fn));

        Module.DestroyFunctor(functor);
        // After DestroyFunctor, the holder no longer roots the delegate.
        Assert.True(Collected(fn));
    }

    [Fact]
    public unsafe void CalculateMatrixLetsTheAddInChangeTheMatrix()
    {
        IntPtr slot;
        external.DelegateCalculateMatrix* wrapper = (external.DelegateCalculateMatrix*)&slot;
        Module.ConstructCalculateMatrix(wrapper);
        Assert.False(Module.IsCalculateMatrixValid(wrapper));

        // The impl holds the delegate holder at offset 0 and the matrix holder at offset 4.
        byte* impl = *(byte**)wrapper;
        Matrix m = new Matrix(1, 1);
        m[0, 0] = 2;
        Module.CalculateMatrixHolderAssign((CalculateMatrixHolder*)impl, Bind<FnCalculateMatrix>(new AddIn(), "Scale"));
        Module.MatrixHolderAssign((MatrixHolder*)(impl + 4), m);
        // Validity needs both the delegate and the matrix to be assigned.
        Assert.True(Module.IsCalculateMatrixValid(wrapper));

        // Scale multiplies in place, and the holder hands back the same object, so m[0,0] goes
        // from 2 to 2 * 3 = 6.
        Module.CalculateMatrixHolderGet((CalculateMatrixHolder*)impl)(Module.MatrixHolderGet((MatrixHolder*)(impl + 4)));
        Assert.Equal(6.0, m[0, 0]);
        Module.DestroyCalculateMatrix(wrapper);
    }

    [Fact]
    public unsafe void UpdateStressesWritesThroughToTheSolversRecord()
    {
        IntPtr slot;
        external.DelegateUpdateStresses* wrapper = (external.DelegateUpdateStresses*)&slot;
        Module.ConstructUpdateStresses(wrapper);
        Assert.False(Module.IsUpdateStressesValid(wrapper));

        byte* impl = *(byte**)wrapper;
        Matrix m = new Matrix(1, 1);
        m[0, 0] = 1;
        Module.UpdateStressesHolderAssign((UpdateStressesHolder*)impl, Bind<FnUpdateStresses>(new AddIn(), "Update"));
        Module.MatrixHolderAssign((MatrixHolder*)(impl + 4), m);
        Assert.True(Module.IsUpdateStressesValid(wrapper));

        solve.Stresses record = new solve.Stresses { voidRatio = 0.25 };
        object view = new Stresses();
        // Points the view's private mem_ field at the local record, so writes through the view
        // land in record.
        typeof(Stresses).GetField("mem_", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, new IntPtr(&record));
        Stresses stresses = (Stresses)view;
        Module.UpdateStressesHolderGet((UpdateStressesHolder*)impl)(Module.MatrixHolderGet((MatrixHolder*)(impl + 4)), ref stresses);

        // x comes from m[0,0] = 1, y, z and xyShear are the constants set by Update, and voidRatio
        // is 0.25 + 0.5.
        Assert.Equal(new[] { 1, 2, 3, 4, 0.75 }, new[] { record.x, record.y, record.z, record.xyShear, record.voidRatio });
        Module.DestroyUpdateStresses(wrapper);
    }

    [Fact]
    public unsafe void DestroyingMethodArgumentsDisposesTheObjectAndEachDisposableArgument()
    {
        external.Signature signature = new external.Signature { nArguments = 2 };
        IntPtr slot;
        external.MethodArguments* arguments = (external.MethodArguments*)&slot;
        Module.MethodArgumentsConstruct(arguments, &signature);

        // Object holder at offset 0, argument array holder at offset 4.
        byte* impl = *(byte**)arguments;
        AddIn held = new AddIn(), argument = new AddIn();
        Module.ObjectHolderAssign((ObjectHolder*)impl, held);
        // The returned array is the one the holder keeps, so the writes below fill the holder. The
        // double 1.5 is not disposable and is passed over at destruction.
        object[] values = Module.ArgumentsHolderGet((ArgumentsHolder*)(impl + 4));
        Assert.Equal(2, values.Length);
        values[0] = 1.5;
        values[1] = argument;

        Module.DestroyMethodArguments(arguments);
        Assert.True(held.disposed);
        Assert.True(argument.disposed);
        // Destruction also zeroes the wrapper's slot.
        Assert.Equal(IntPtr.Zero, slot);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static unsafe WeakReference NewType(external.Type** type)
    {
        TypeDelegator target = new TypeDelegator(typeof(AddIn));
        // Raw memory from @new(4) becomes a TypeImpl, whose TypeHolder sits at offset 0.
        external.impl.TypeImpl* impl = Module.ConstructTypeImpl((external.impl.TypeImpl*)Module.@new(4));
        Module.TypeHolderAssign((TypeHolder*)impl, target);
        *type = (external.Type*)Module.@new(8);
        // The 8-byte Type holds the reference counter at offset 0 and the TypeImpl pointer at
        // offset 4.
        Module.HandleRefCounterConstruct((ixtador.handle_ref_counter*)*type);
        *(external.impl.TypeImpl**)((byte*)*type + 4) = impl;
        return new WeakReference(target);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static unsafe WeakReference NewMethod(external.Method** method)
    {
        // A fresh MethodInfo referenced only by this helper, so its collection shows that the
        // holder has let it go.
        DynamicMethod target = new DynamicMethod("Calculate", typeof(double), Type.EmptyTypes);
        external.impl.MethodImpl* impl = Module.ConstructMethodImpl((external.impl.MethodImpl*)Module.@new(4));
        Module.MethodInfoHolderAssign((MethodInfoHolder*)impl, target);
        *method = Module.MethodConstruct((external.Method*)Module.@new(8), impl);
        return new WeakReference(target);
    }

    [Fact]
    public unsafe void TypeAndMethodAreDeletedWithTheirLastHandle()
    {
        external.Type* type;
        WeakReference typeTarget = NewType(&type);
        // second starts zeroed, so TypeHandleAssign finds an empty handle before copying first
        // into it.
        IntPtr first, second = IntPtr.Zero;
        Module.TypeHandleConstruct((ixtador.type_handle*)&first, type);
        Module.TypeHandleAssign((ixtador.type_handle*)&second, (ixtador.type_handle*)&first);

        // One of the two handles remains, so the type and its TypeDelegator stay alive.
        Module.TypeHandleDestroy((ixtador.type_handle*)&first);
        Assert.False(Collected(typeTarget));
        Module.TypeHandleDestroy((ixtador.type_handle*)&second);
        Assert.True(Collected(typeTarget));

        external.Method* method;
        WeakReference methodTarget = NewMethod(&method);
        // Each handle is attached to the method's counter and then given the method pointer,
        // giving two references as in the type case.
        foreach (IntPtr* handle in new[] { &first, &second })
        {
            Module.HandleManagementConstruct((ixtador.handle_mgmt_refcounted*)handle, (ixtador.handle_ref_counter*)method);
            *(external.Method**)handle = method;
        }

        Module.MethodHandleDestroy((ixtador.method_handle*)&first);
        Assert.False(Collected(methodTarget));
        Module.MethodHandleDestroy((ixtador.method_handle*)&second);
        Assert.True(Collected(methodTarget));
    }

    [Fact]
    public void ArgumentKindFlagsEachKnownKind()
    {
        Type[] kinds = { typeof(void), typeof(double), typeof(uint), typeof(int), typeof(string), typeof(Matrix), typeof(Stresses).MakeByRefType() };
        // Element i maps to bit 1 << i: void 1, double 2, uint 4, int 8, string 16, Matrix 32, ref
        // Stresses 64.
        for (int i = 0; i < kinds.Length; i++)
            Assert.Equal(1 << i, Module.ArgumentKind(kinds[i]));
        Assert.Equal(0, Module.ArgumentKind(typeof(float)));
        // Of the by-ref kinds, only by-ref Stresses is known; by-ref double gives 0.
        Assert.Equal(0, Module.ArgumentKind(typeof(double).MakeByRefType()));
    }

    [Fact]
    public unsafe void GetMatrixCopiesTheElementsOut()
    {
        Matrix m = new Matrix(2, 2);
        m[0, 1] = 5;
        m[1, 0] = 7;
        double* copy = stackalloc double[4];
        Module.get_matrix(m, copy, 2, 2);
        // Elements are copied row-major: copy[1] is m[0,1] = 5 and copy[2] is m[1,0] = 7.
        Assert.Equal(new[] { m[0, 0], 5, 7, m[1, 1] }, new[] { copy[0], copy[1], copy[2], copy[3] });
    }

    [Fact]
    public void CLRVersionIsTheRuntimesMajorDotMinor()
    {
        Assert.Equal(4.0, Module.CLRVersion());
        // Builds major.minor as a double: 4 and 5 give 4.5.
        Assert.Equal(4.5, Module.ComposeVersion(4, 5));
    }
}
