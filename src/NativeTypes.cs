// Native types of the assembly's native half that managed code takes by pointer. Their layout
// belongs to the native side, so each is an empty struct; a field stands only where managed code
// reads one.

internal struct ObjectHolder { }
/// <summary>
/// Sits 4 bytes into a MethodArgumentsImpl, after its ObjectHolder. ArgumentsHolderGet returns its
/// object array, whose length comes from the signature's argument count.
/// </summary>
internal struct ArgumentsHolder { }
/// <summary>
/// Lies at offset 0 of a MethodImpl and holds the MethodInfo stored by MethodInfoHolderAssign.
/// </summary>
internal struct MethodInfoHolder { }
/// <summary>
/// Lies at offset 0 of a TypeImpl and holds the Type stored by TypeHolderAssign.
/// </summary>
internal struct TypeHolder { }
/// <summary>
/// Offset 0 of the impl behind a DelegateCalculateMatrix, with a MatrixHolder at offset 4.
/// </summary>
internal struct CalculateMatrixHolder { }
/// <summary>
/// Holds the Matrix passed to an add-in delegate, at offset 4 of both the calculate-matrix impl and
/// the update-stresses impl.
/// </summary>
internal struct MatrixHolder { }
/// <summary>
/// Offset 0 of the impl behind a DelegateUpdateStresses, with a MatrixHolder at offset 4.
/// </summary>
internal struct UpdateStressesHolder { }
/// <summary>
/// A DelegateFunctorImpl pointer is cast straight to this type, so the holder starts at offset 0.
/// </summary>
internal struct CalculateHolder { }
internal struct af { }
internal struct ao { }
internal struct bm { }
internal struct bp { }
internal struct br { }
internal struct cb { }
internal struct tm { }
internal struct _s__ThrowInfo { }
internal struct HWND__ { }
internal struct HINSTANCE__ { }

namespace std
{
    internal struct f { }
    internal struct g
    {
        internal struct iterator { }
        internal struct const_iterator { }
    }
    internal struct ae { }
    internal struct ah { }
    internal struct au { }
    internal struct bg
    {
        internal struct iterator { }
    }
    internal struct bh
    {
        internal struct iterator { }
    }
    internal struct bj { }
    internal struct bk { }
    internal struct ck { }
    internal struct logic_error { }
    internal struct length_error { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
}

namespace str.fmt
{
    internal struct ai { }
    internal struct aj { }
}

namespace thread
{
    internal struct ProcessExclusiveAccess { }
    internal struct bi { }
    internal struct bl { }
    internal struct bv { }
    internal struct bw { }
    internal struct bx { }
    internal struct bz { }
}

namespace ixtador
{
    internal struct status
    {
        internal struct detail { }
    }
    /// <summary>
    /// First part of an 8-byte Type or Method object; the impl pointer follows at offset 4.
    /// </summary>
    internal struct handle_ref_counter { }
    internal struct handle_mgmt_refcounted { }
    /// <summary>
    /// A pointer-sized slot holding an external.Type pointer. Destroying the last handle that
    /// shares a type deletes that type.
    /// </summary>
    internal struct type_handle { }
    internal struct method_handle { }
    internal struct ag { }
    internal struct bb { }
    internal struct bo { }
    internal struct bu { }
    internal struct writer_handle { }
    internal struct reader_handle { }
}

namespace IXTADOR
{
    internal struct LicenseUpdate
    {
        internal struct Data { }
    }
    internal struct VersionInfo
    {
        internal struct Data { }
    }
    internal struct OnlineNews
    {
        internal struct Data { }
    }
    internal struct XmlElemReader { }
    internal struct XmlElemWriter
    {
        internal struct iterator { }
    }
}

namespace external
{
    internal struct Argument { }
    internal struct Method { }
    internal struct MethodArguments { }
    internal struct Object { }
    internal struct Type { }
    /// <summary>
    /// Pointer-sized; ConstructFunctor writes a pointer to a new DelegateFunctorImpl into it.
    /// </summary>
    internal struct DelegateFunctor { }
    internal struct DelegateCalculateMatrix { }
    internal struct DelegateUpdateStresses { }

    /// <summary>
    /// A method's signature; MethodArgumentsConstruct reads its argument count.
    /// </summary>
    internal struct Signature
    {
        /// <summary>
        /// A value of 2 yields a two-element argument array.
        /// </summary>
        internal int nArguments;
    }
}

namespace external.impl
{
    internal struct MethodImpl { }
    internal struct TypeImpl { }
    internal struct ObjectImpl { }
    internal struct MethodArgumentsImpl { }
    internal struct CalculateMatrixImpl { }
    internal struct UpdateStressesImpl { }
    internal struct DelegateFunctorImpl { }
}
