/*
 * Bridges managed code and a native layer. Most members are extern entry points with native
 * bodies, grouped by name into String, StringVector, Status, Argument, Engine, Xml, License,
 * Version and News families; the rest are managed helpers. Each holder keeps a GCHandle as a
 * 32-bit int: Construct allocates it empty, Assign sets its target, Get reads it and Destroy frees
 * it. Wrappers allocate an impl block with @new, build holders at offsets 0 and 4, and tear them
 * down before delete frees the block. Counted handles share an int counter, and the last owner
 * deletes the target. Matrix helpers work on row-major doubles.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
  {
  /// <summary>
  /// Every extern here carries MethodImplOptions.Unmanaged, so its body is native code and pointer
  /// arguments pass straight through without marshalling the data they point to. A call goes to
  /// this native two-pointer delete only when a second pointer is passed. The one-argument delete
  /// further down is managed and releases AllocHGlobal memory.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void delete( void* memory,void* place );

  /// <summary>
  /// Native members for std.logic_error. Destroy runs the destructor in place, What returns a
  /// narrow C string, and Delete takes a flags word. In the managed TypeDelete and MethodDelete
  /// below, bit 0 of such a word decides whether the block itself is freed.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void LogicErrorDestroy( std.logic_error* error );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* LogicErrorWhat( std.logic_error* error );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* LogicErrorDelete( std.logic_error* error,uint flags );

  /// <summary>
  /// The std.length_error counterparts of the logic_error Delete, Destroy and copy-construct
  /// members; they take the same pointer-plus-flags and pointer-only shapes.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* LengthErrorDelete( std.length_error* error,uint flags );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void LengthErrorDestroy( std.length_error* error );

  /// <summary>
  /// Returns its version as a plain double, so callers compare it numerically. CLRVersion builds a
  /// comparable double for the runtime through ComposeVersion.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static double LibraryVersion();

  /// <summary>
  /// Assigns one std.f into another and returns a pointer, following the target-first order used by
  /// every Assign member in this class. Two more overloads take an sbyte* source and a std.ae*
  /// source.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringAssign( std.f* target,std.f* source );

  /// <summary>
  /// Reads a double out of a std.f value. StringToInt, StringToUInt, StringToShort, StringToUShort
  /// and StringToLong write through an out pointer instead of returning the number.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe double as_double( std.f* text );

  /// <summary>
  /// Zeroes the first int of the counter block, so a new counter starts at 0. The first
  /// HandleManagementConstruct raises it to 1, and HandleManagementIsLast then reports the sole
  /// owner. MethodConstruct uses this to start a Method's count.
  /// </summary>
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  public static unsafe ixtador.handle_ref_counter* HandleRefCounterConstruct( ixtador.handle_ref_counter* counter )
  {
    *(int*)counter = 0;
    return counter;
  }

  /// <summary>
  /// Counts one more owner on the shared counter and returns the handle unchanged. The handle block
  /// is not written here; TypeHandleConstruct and ReaderHandleConstruct store the target pointer
  /// after this call.
  /// </summary>
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  public static unsafe ixtador.handle_mgmt_refcounted* HandleManagementConstruct( ixtador.handle_mgmt_refcounted* handle,ixtador.handle_ref_counter* counter )
  {
    // A null counter is allowed and ignored, so a handle built around a null target carries no
    // count at all.
    if( counter != null )
      ++*(int*)counter;
    return handle;
  }

  /// <summary>
  /// Counts the new owner on counter, which belongs to the target just copied into handle.
  /// TypeHandleAssign and ReaderHandleAssign release the old target and copy the pointer before
  /// calling this, so the old and new counts both stay right.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  public static unsafe void HandleManagementAssign( ixtador.handle_mgmt_refcounted* handle,ixtador.handle_ref_counter* counter,ixtador.handle_mgmt_refcounted* source )
  {
    HandleManagementConstruct( handle,counter );
  }

  /// <summary>
  /// Drops one owner. Callers must query HandleManagementIsLast before this, because afterwards a
  /// count that was 1 reads 0 and can no longer show who the final owner was.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  public static unsafe void HandleManagementRelease( ixtador.handle_mgmt_refcounted* handle,ixtador.handle_ref_counter* counter )
  {
    if( counter != null )
      --*(int*)counter;
  }

  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  public static unsafe bool HandleManagementIsLast( ixtador.handle_mgmt_refcounted* handle,ixtador.handle_ref_counter* counter )
  {
    // True only when a counter exists and holds exactly 1. Example: two handles share a count of
    // 2. The first release sees false and leaves 1; the second sees true, leaves 0, and its caller
    // deletes the target.
    return counter != null && *(int*)counter == 1;
  }

  /// <summary>
  /// Builds a status detail in place from six values. The second overload differs only in its first
  /// argument, a uint code pointer, and the StatusConstruct overloads further down follow the same
  /// six-argument shape.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status.detail* StatusDetailConstruct( ixtador.status.detail* detail,std.f* arg1,std.f* arg2,std.f* arg3,std.f* arg4,std.f* arg5,std.f* arg6 );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status.detail* StatusDetailConstruct( ixtador.status.detail* detail,uint* code,std.f* arg2,std.f* arg3,std.f* arg4,std.f* arg5,std.f* arg6 );

  /// <summary>
  /// Argument construction comes in three forms: default, from one int, and from three ints.
  /// ArgumentAssign copies target-first, and ArgumentsEqual compares two arguments.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.Argument* ArgumentConstruct( external.Argument* argument );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.Argument* ArgumentConstructInt( external.Argument* argument,int value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.Argument* ArgumentConstructRgb( external.Argument* argument,int first,int second,int third );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.Argument* ArgumentAssign( external.Argument* target,external.Argument* source );

  /// <summary>
  /// Copies one Signature into another, target first. MethodArgumentsSetSignature reads nArguments
  /// from a Signature to size its argument array.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.Signature* SignatureAssign( external.Signature* target,external.Signature* source );

  /// <summary>
  /// Native accessor for the impl of a MethodArguments. The managed members here reach the same
  /// pointer by reading the wrapper's first slot directly, as MethodArgumentsSetSignature does.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.impl.MethodArgumentsImpl* MethodArgumentsGetImpl( external.MethodArguments* arguments );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.MethodArguments* MethodArgumentsAssign( external.MethodArguments* target,external.MethodArguments* source );

  /// <summary>
  /// Native accessor for a Method's impl. In managed code here the impl pointer sits at offset 4 of
  /// the Method block, after the counter int at offset 0 (see MethodConstruct).
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.impl.MethodImpl* MethodGetImpl( external.Method* method );

  /// <summary>
  /// TypeName and TypeDescription take caller-provided result storage along with the Type pointer
  /// and return a std.f pointer.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* TypeName( external.Type* type,std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* TypeDescription( external.Type* type,std.f* result );

  /// <summary>
  /// ObjectGetImpl reads an Object's impl. ObjectConstruct has a default form and a form that takes
  /// an existing impl pointer, and ObjectDelete further down takes the usual flags word.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.impl.ObjectImpl* ObjectGetImpl( external.Object* obj );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.Object* ObjectConstruct( external.Object* obj );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe external.Object* ObjectConstruct( external.Object* obj,external.impl.ObjectImpl* impl );

  /// <summary>
  /// Allocates with Marshal.AllocHGlobal, which throws OutOfMemoryException on failure instead of
  /// returning null. Blocks from here must be released with the one-argument delete or with free,
  /// since both call FreeHGlobal.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  public static unsafe void* @new( uint size )
  {
    return (void*)Marshal.AllocHGlobal( (int)size );
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void* memcpy( void* destination,void* source,uint count )
  {
    // Buffer.MemoryCopy takes the source first, the reverse of this method's parameters. Because
    // count is passed as both destination size and byte count, MemoryCopy never rejects the size,
    // so the caller must make sure destination holds count bytes. Overlapping ranges are copied as
    // if through a temporary buffer.
    Buffer.MemoryCopy( source,destination,count,count );
    return destination;
  }

  /// <summary>
  /// Native equality test for two arguments, marshalled back as a one-byte bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool ArgumentsEqual( external.Argument* left,external.Argument* right );

  /// <summary>
  /// Copy-constructs a std.f into raw storage. Other overloads build an empty one, one from a char*
  /// and one from a char* plus length.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringConstruct( std.f* target,std.f* source );

  /// <summary>
  /// Copy-constructs a logic_error into target storage, following the same pattern as
  /// LengthErrorCopyConstruct.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.logic_error* LogicErrorCopyConstruct( std.logic_error* target,std.logic_error* source );

  /// <summary>
  /// StatusDetailDestroy ends a detail built by StatusDetailConstruct. StringVectorDestroy ends a
  /// std.g built by StringVectorConstruct.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StatusDetailDestroy( ixtador.status.detail* detail );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringVectorDestroy( std.g* vector );

  /// <summary>
  /// Builds a const_iterator positioned at a std.f pointer. IteratorConstruct further down reuses
  /// it for the plain iterator by reinterpreting the pointer, so both iterator kinds share one
  /// layout.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.g.const_iterator* ConstIteratorConstruct( std.g.const_iterator* iterator,std.f* position );

  /// <summary>
  /// Compares two const_iterators and returns an int rather than a bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int ConstIteratorCompare( std.g.const_iterator* left,std.g.const_iterator* right );

  /// <summary>
  /// Both overloads write the joined value into result and take the left operand as std.f. The
  /// right operand is either another std.f or a raw char*.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringConcat( std.f* result,std.f* left,std.f* right );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringConcat( std.f* result,std.f* left,char* right );

  /// <summary>
  /// ResetDouble, ResetInt and ResetUInt each take a pointer to the value they reset in place.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void ResetDouble( double* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void ResetInt( int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void ResetUInt( uint* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringDestroy( std.f* text );

  /// <summary>
  /// Returns a char*, which is 16 bits per character in C#, unlike the sbyte* returned by
  /// LogicErrorWhat and StreamCStr.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe char* StringCStr( std.f* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringToInt( std.f* text,int* value );

  /// <summary>
  /// StringMakeUpper and StringMakeLower change their argument in place. StringUpper and
  /// StringLower below wrap them and return the same pointer for chaining.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringMakeUpper( std.f* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringMakeLower( std.f* text );

  /// <summary>
  /// Two FormatterDestroy overloads, one for each formatter type that FormatterConstruct builds
  /// from a format value.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void FormatterDestroy( str.fmt.ai* formatter );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void FormatterDestroy( str.fmt.aj* formatter );

  /// <summary>
  /// Writes a std.f into a std.ae and returns the std.ae pointer, so writes can be chained.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.ae* StreamWrite( std.ae* stream,std.f* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringAppend( std.f* target,std.f* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringToUInt( std.f* text,uint* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringToShort( std.f* text,short* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringToUShort( std.f* text,ushort* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringToLong( std.f* text,long* value );

  /// <summary>
  /// Native teardown for a Method. The managed DestroyMethod and MethodDelete further down do their
  /// work without calling this.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void MethodDestroy( external.Method* method );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.length_error* LengthErrorCopyConstruct( std.length_error* target,std.length_error* source );

  /// <summary>
  /// Queries a status and returns a one-byte bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool StatusIsSet( ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void SignatureDestroy( external.Signature* signature );

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void delete( void* memory )
  {
    // A null pointer is a no-op, so wrappers whose @new returned null can pass their impl pointer
    // here unchanged. Any other pointer must have come from @new or malloc, because FreeHGlobal
    // frees only AllocHGlobal memory.
    if( memory != null )
      Marshal.FreeHGlobal( (IntPtr)memory );
  }

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StatusDetailClear( ixtador.status.detail* detail );

  /// <summary>
  /// Copies the range from first up to last into uninitialised storage at destination, using the
  /// given allocator and iterator tag. StringUninitializedFill does the same with count copies of
  /// one value.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringUninitializedCopy( std.f* first,std.f* last,std.f* destination,std.ah* allocator,std._Nonscalar_ptr_iterator_tag tag );

  /// <summary>
  /// FormatterConstruct has one overload per formatter type; each builds the formatter from a
  /// format value and is matched by the FormatterDestroy with the same type.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe str.fmt.ai* FormatterConstruct( str.fmt.ai* formatter,std.f* format );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe str.fmt.aj* FormatterConstruct( str.fmt.aj* formatter,std.f* format );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void MethodArgumentsDestroy( external.MethodArguments* arguments );

  /// <summary>
  /// GuardDestroy and GuardRelease both act on an ixtador.ag.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void GuardDestroy( ixtador.ag* guard );

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void* TypeDelete( external.Type* type,uint flags )
  {
    // The Type impl pointer sits at offset 4. Offset 0 is the int counter that type handles count
    // against, because TypeHandleConstruct passes the Type pointer itself as its counter.
    external.impl.TypeImpl* pa = *(external.impl.TypeImpl**)((byte*)type + 4);
    if( pa != null )
    {
      // The impl's only content is a TypeHolder, so its GCHandle is freed before the impl memory;
      // freeing the memory first would lose the handle value.
      TypeHolderDestroy( (TypeHolder*)pa );
      delete( pa );
    }
    // Bit 0 of flags decides whether the Type block itself is freed. ReleaseTypeHandle passes 1,
    // so the last owner both destroys the impl and frees the block. The incoming pointer is
    // returned either way.
    if( (flags & 1) != 0 )
      delete( type );
    return type;
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void* MethodDelete( external.Method* method,uint flags )
  {
    // DestroyMethod frees the MethodImpl at offset 4 together with its MethodInfo handle. After
    // that, bit 0 of flags decides whether the Method block is also freed; ReleaseMethodHandle
    // passes 1.
    DestroyMethod( method );
    if( (flags & 1) != 0 )
      delete( method );
    return method;
  }

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringUninitializedFill( std.f* first,uint count,std.f* value,std.ah* allocator,std._Nonscalar_ptr_iterator_tag tag );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void GuardRelease( ixtador.ag* guard );

  /// <summary>
  /// Takes a text, a pattern and a start position, writes into result, and returns a uint.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe uint StringSearch( std.f* text,std.f* pattern,int start,std.f* result );

  /// <summary>
  /// StatusConstruct overloads: default, copy from another status, six std.f values, or an int code
  /// pointer plus five values. A further overload with a char* code appears later.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusConstruct( ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusConstruct( ixtador.status* status,ixtador.status* source );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusConstruct( ixtador.status* status,std.f* arg1,std.f* arg2,std.f* arg3,std.f* arg4,std.f* arg5,std.f* arg6 );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusConstruct( ixtador.status* status,int* code,std.f* arg2,std.f* arg3,std.f* arg4,std.f* arg5,std.f* arg6 );

  /// <summary>
  /// StatusDestroy ends a status built by any StatusConstruct. StatusAssign copies target-first and
  /// returns the target.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StatusDestroy( ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusAssign( ixtador.status* target,ixtador.status* source );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringConstruct( std.f* target );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringCopy( std.f* target,std.f* source );

  /// <summary>
  /// Combines left and right into result. StringConcat and StringCombinePath have the same
  /// result-first shape.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringCombine( std.f* result,std.f* left,std.f* right );

  /// <summary>
  /// StatusSet takes a code and a message, StatusAddError and StatusAddWarning take only a message,
  /// and each returns a status pointer.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusSet( ixtador.status* status,std.f* code,std.f* message );

  /// <summary>
  /// Calls through a MethodArguments with count values from the af pointer and reports through the
  /// returned status. InvokeCalculateMatrix does the same for a matrix-calculation delegate without
  /// a count.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* InvokeArguments( external.MethodArguments* arguments,ixtador.status* status,int count,af* values );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* InvokeCalculateMatrix( external.DelegateCalculateMatrix* function,ixtador.status* status,af* values );

  /// <summary>
  /// Erases the iterator range from first to last and writes the resulting iterator into result.
  /// The iterators go by value while result goes by pointer.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.g.iterator* StringVectorErase( std.g* vector,std.g.iterator* result,std.g.iterator first,std.g.iterator last );

  /// <summary>
  /// Inserts count copies of value at position. StringVectorInsertAt inserts one value and reports
  /// the new position through result.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringVectorInsert( std.g* vector,std.g.iterator position,uint count,std.f* value );

  /// <summary>
  /// Formats the int behind value with format into result.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* FormatInt( std.f* result,int* value,std.f* format );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusAddError( ixtador.status* status,std.f* message );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusAddWarning( ixtador.status* status,std.f* message );

  /// <summary>
  /// Validity check on a std.f, returned as a one-byte bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool StringIsValid( std.f* text );

  /// <summary>
  /// Resizes the vector to size, filling new slots with value. The overload without a value further
  /// down fills them some other way.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringVectorResize( std.g* vector,uint size,std.f* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.g.iterator* StringVectorInsertAt( std.g* vector,std.g.iterator* result,std.g.iterator position,std.f* value );

  /// <summary>
  /// ReadDouble and ReadInt fill the pointed-to value by name, and WriteDouble and WriteInt store
  /// it by name. Each returns a status pointer instead of throwing.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* ReadDouble( ixtador.status* status,std.f* name,double* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* ReadInt( ixtador.status* status,std.f* name,int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringVectorResize( std.g* vector,uint size );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringVectorPushBack( std.g* vector,std.f* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* WriteDouble( ixtador.status* status,std.f* name,double* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* WriteInt( ixtador.status* status,std.f* name,int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* ObjectDelete( external.Object* obj,uint flags );

  /// <summary>
  /// The Engine family works on an opaque void* pointer: creation (with or without a size, or from
  /// text), per-index values tagged with a kind, sizes reported through rows and columns pointers,
  /// evaluation of two doubles, and Release or Destroy at the end.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void EngineRelease( void* engine );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void EngineSetValue( void* engine,uint index,int kind,double value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void EngineGetSize( void* engine,int kind,int* rows,int* columns,uint index );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* EngineCreate( uint size );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* EngineCreate();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void EngineDestroy( void* engine );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* EngineCreateFromText( std.f* text,uint size,int kind );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe double EngineEvaluate( void* engine,double first,double second,int kind );

  /// <summary>
  /// Takes the double by pointer and returns a one-byte bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool IsFiniteValue( double* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringAssign( std.f* target,sbyte* source );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe double EngineGetValue( void* engine,uint index,int kind );

  /// <summary>
  /// StringFromData writes into result from an ao pointer. ShowDataDialog takes a window handle, a
  /// kind and the same ao pointer, and returns a one-byte bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringFromData( std.f* result,ao* data );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool ShowDataDialog( HWND__* window,int kind,ao* data );

  /// <summary>
  /// Runtime helper that raises a native C++ exception object described by the throw information.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void _CxxThrowException( void* exception,_s__ThrowInfo* info );

  /// <summary>
  /// Win32 loader call with a narrow-character file name. It returns the module handle, or null
  /// when loading fails.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe HINSTANCE__* LoadLibraryA( sbyte* fileName );

  /// <summary>
  /// Four Allocate and Deallocate pairs with letter suffixes. Each Deallocate takes a count as well
  /// as the pointer.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void DeallocateA( uint count,void* memory );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* AllocateA( uint count );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void DeallocateB( uint count,void* memory );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* AllocateB( uint count );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void DeallocateC( uint count,void* memory );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* AllocateC( uint count );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void DeallocateD( uint count,void* memory );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void* AllocateD( uint count );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringCombinePath( std.f* result,std.f* left,std.f* right );

  /// <summary>
  /// Writes the status message into result and returns a std.f pointer.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StatusMessage( ixtador.status* status,std.f* result );

  /// <summary>
  /// Takes a text, a pattern and a replacement.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringReplace( std.f* text,std.f* pattern,std.f* replacement );

  /// <summary>
  /// Multiplies a rows x inner matrix by an inner x columns matrix into a rows x columns result,
  /// all row-major. result must not share memory with left or right, because later sums still read
  /// inputs that an aliased write would already have changed. Example: the 1x2 row [1 2] times the
  /// 2x1 column [3;4] gives 1*3+2*4 = 11.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  public static unsafe void MxM( double* result,double* left,double* right,int rows,int inner,int columns )
  {
    for( int i = 0 ; i < rows ; ++i )
    {
      for( int j = 0 ; j < columns ; ++j )
      {
        // The sum restarts at zero for each output cell, so result needs no clearing beforehand.
        double sum = 0;
        for( int k = 0 ; k < inner ; ++k )
          sum += left[i * inner + k] * right[k * columns + j];
        result[i * columns + j] = sum;
      }
    }
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void MxC( double* matrix,double factor,int rows,int columns )
  {
    // Scales all rows*columns elements in place; shape matters only through the product, so a 2x3
    // and a 3x2 matrix are treated the same.
    for( int i = 0 ; i < rows * columns ; ++i )
      matrix[i] *= factor;
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void MtM( double* result,double* matrix,int rows,int columns )
  {
    // Writes the transpose: element (i,j) of the rows x columns input goes to (j,i) of a columns x
    // rows result whose rows are rows long. Example: in a 2x3 input, index 1 (i=0, j=1) lands at
    // 1*2+0 = 2. result needs its own buffer, since writing in place would overwrite elements not
    // yet read.
    for( int i = 0 ; i < rows ; ++i )
    {
      for( int j = 0 ; j < columns ; ++j )
        result[j * rows + i] = matrix[i * columns + j];
    }
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void MpM( double* target,double* source,int rows,int columns )
  {
    // Adds source into target element by element over rows*columns entries; both must hold at
    // least that many doubles.
    for( int i = 0 ; i < rows * columns ; ++i )
      target[i] += source[i];
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void MmM( double* target,double* source,int rows,int columns )
  {
    // Subtracts source from target in place, with the same element count and size rule as MpM.
    for( int i = 0 ; i < rows * columns ; ++i )
      target[i] -= source[i];
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void MpC( double* matrix,double value,int rows,int columns )
  {
    // Adds value to every element in place.
    for( int i = 0 ; i < rows * columns ; ++i )
      matrix[i] += value;
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void VxV2M( double* result,double* left,double* right,int size )
  {
    // Outer product into a size x size row-major result: result[i*size+j] is left[i]*right[j].
    // Example: [1,2] and [3,4] give [3,4,6,8].
    for( int i = 0 ; i < size ; ++i )
    {
      for( int j = 0 ; j < size ; ++j )
        result[i * size + j] = left[i] * right[j];
    }
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe double fVxV2C( double* left,double* right,int size )
  {
    // Dot product of two vectors of length size. Example: [1,2]·[3,4] = 3+8 = 11. A size of 0 or
    // less returns 0.
    double sum = 0;
    for( int i = 0 ; i < size ; ++i )
      sum += left[i] * right[i];
    return sum;
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void NULLM( double* matrix,int rows,int columns )
  {
    // Zero-fills rows*columns elements; with a zero dimension nothing is written.
    for( int i = 0 ; i < rows * columns ; ++i )
      matrix[i] = 0;
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void* malloc( uint size )
  {
    // Same allocation as @new. CreateMatrixMemory uses this and FreeMatrixMemory pairs it with
    // free.
    return (void*)Marshal.AllocHGlobal( (int)size );
  }

  [SuppressUnmanagedCodeSecurity]
  public static unsafe void free( void* memory )
  {
    // Releases through FreeHGlobal, so the pointer must come from malloc or @new.
    Marshal.FreeHGlobal( (IntPtr)memory );
  }

  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  public static unsafe bool RangeEqual( double* first,double* last,double* other )
  {
    // Walks the range from first up to last against other in step. An empty range returns true.
    // Doubles are compared with !=, so any NaN makes the ranges unequal, while 0.0 and -0.0 count
    // as equal.
    for( ; first != last ; ++first,++other )
    {
      if( *first != *other )
        return false;
    }
    return true;
  }

  /// <summary>
  /// The License family reports name, version, path and code, whether it is ready, and a file by
  /// index. The Version and News families further down have the same four-part shape.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* LicenseProductName( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* LicenseProductVersion( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* LicenseProductPath( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static uint LicenseProductCode();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static bool IsLicenseReady();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe char* GetLicenseFile( int index );

  /// <summary>
  /// One IntVectorDestroy overload for each of std.bg and std.bh. The IntVectorInsert,
  /// IntVectorInsertAt and IntVectorPushBack overloads follow the same split.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void IntVectorDestroy( std.bg* vector );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void IntVectorDestroy( std.bh* vector );

  /// <summary>
  /// LicenseThreadDestroy and LicenseThreadRelease act on a thread.bl. LicenseThreadStart takes a
  /// thread.bi worker and a request.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void LicenseThreadDestroy( thread.bl* worker );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringAssign( std.f* target,std.ae* stream );

  /// <summary>
  /// Copies the range from first up to last into uninitialised int storage; there is one overload
  /// per allocator type.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int* IntUninitializedCopy( int* first,int* last,int* destination,std.bj* allocator,std._Scalar_ptr_iterator_tag tag );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int* IntUninitializedCopy( int* first,int* last,int* destination,std.bk* allocator,std._Scalar_ptr_iterator_tag tag );

  /// <summary>
  /// Returns the data pointer of an ixtador.bb request. LicenseRequestConstruct takes such a data
  /// pointer together with a ProcessExclusiveAccess.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.LicenseUpdate.Data* LicenseRequestData( ixtador.bb* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void LicenseThreadRelease( thread.bl* worker );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void LicenseRequestDestroy( ixtador.bb* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void IntVectorInsert( std.bg* vector,std.bg.iterator position,uint count,int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void IntVectorInsert( std.bh* vector,std.bh.iterator position,uint count,int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void LicenseRequestRelease( ixtador.bb* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.bg.iterator* IntVectorInsertAt( std.bg* vector,std.bg.iterator* result,std.bg.iterator position,int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.bh.iterator* IntVectorInsertAt( std.bh* vector,std.bh.iterator* result,std.bh.iterator position,int* value );

  /// <summary>
  /// Builds a request from a ProcessExclusiveAccess and a data pointer. The Version and News
  /// request constructors take the same two arguments.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.bb* LicenseRequestConstruct( ixtador.bb* request,thread.ProcessExclusiveAccess* access,IXTADOR.LicenseUpdate.Data* data );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* StatusConstruct( ixtador.status* status,char* code,std.f* arg2,std.f* arg3,std.f* arg4,std.f* arg5,std.f* arg6 );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void IntVectorPushBack( std.bg* vector,int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void IntVectorPushBack( std.bh* vector,int* value );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.bb* LicenseThreadStart( thread.bi* worker,ixtador.bb* request );

  /// <summary>
  /// LicenseUpdateRun reports into a status. LicenseUpdateResult returns a status pointer.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void LicenseUpdateRun( IXTADOR.LicenseUpdate* update,ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* LicenseUpdateResult( IXTADOR.LicenseUpdate* update,ixtador.status* status );

  /// <summary>
  /// Win32 call that queues a message to the window's thread and returns without waiting for it to
  /// be handled. A nonzero result means the message was queued.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int PostMessageA( HWND__* window,uint message,uint wParam,int lParam );

  /// <summary>
  /// Runtime helpers for registering, filtering and detecting rethrows of native C++ exception
  /// objects.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void __CxxUnregisterExceptionObject( void* storage,int rethrow );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int __CxxRegisterExceptionObject( void* exception,void* storage );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StreamDestroy( std.ae* stream );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* StreamCStr( std.ae* stream );

  /// <summary>
  /// C runtime conversion of a narrow string to int. It returns 0 when the text starts with no
  /// digits.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int atoi( sbyte* text );

  /// <summary>
  /// Builds a std.ae from a std.f. The overload without text further down builds an empty one, and
  /// StreamCStr exposes its contents as narrow characters.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.ae* StreamConstruct( std.ae* stream,std.f* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int mktime( tm* time );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static int __CxxQueryExceptionSize();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int __CxxDetectRethrow( void* exception );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int __CxxExceptionFilter( void* exception,void* type,int adjectives,void* handler );

  /// <summary>
  /// Starts a license update with two std.ae values and a window handle. LicenseUpdateRun and
  /// LicenseUpdateResult work on the same update object.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void BeginGetLicenseUpdate( std.ae* first,std.ae* second,IXTADOR.LicenseUpdate* update,HWND__* window,ixtador.status* status );

  /// <summary>
  /// Win32 call that returns a message number that is the same for every caller using the same name
  /// in the session, or 0 on failure. The number can then be sent with PostMessageA.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe uint RegisterWindowMessageA( sbyte* name );

  /// <summary>
  /// C runtime start-up and shut-down for this module, next to DllEnsureInit and DllForceTerm.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static int __crt_dll_initialize();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static int __crt_dll_terminate();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static bool DllEnsureInit();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static void DllForceTerm();

  [SuppressUnmanagedCodeSecurity]
  public static double ComposeVersion( double major,double minor )
  {
    double scale = 1;
    // scale grows by powers of 10 until it exceeds minor, so minor/scale lands below 1 and becomes
    // the decimal part. Examples: (4,0) keeps scale 1 because 1 <= 0 is false and gives 4.0; (4,5)
    // gives scale 10 and 4.5; (4,30) gives scale 100 and 4.3.
    while( scale <= minor )
      scale *= 10;
    return major + minor / scale;
  }

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringConstruct( std.f* target,char* text,uint length );

  /// <summary>
  /// The Version family reports name, version, path and code. The request, thread and run members
  /// below follow the License pattern.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* VersionProductName( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* VersionProductVersion( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* VersionProductPath( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static uint VersionProductCode();

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* NewsProductName( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* NewsProductVersion( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* NewsProductPath( std.f* result );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static uint NewsProductCode();

  /// <summary>
  /// Returns the std.f at a const_iterator. IteratorDereference reuses it for plain iterators.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* ConstIteratorDereference( std.g.const_iterator* iterator );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void VersionThreadDestroy( thread.bx* worker );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void NewsThreadDestroy( thread.bz* worker );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.VersionInfo.Data* VersionRequestData( ixtador.bo* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.OnlineNews.Data* NewsRequestData( ixtador.bu* request );

  /// <summary>
  /// StringVectorHasIndex tests an index and returns a one-byte bool. StringVectorAt returns the
  /// std.f pointer at that index.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool StringVectorHasIndex( std.g* vector,uint index );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void VersionThreadRelease( thread.bx* worker );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void NewsThreadRelease( thread.bz* worker );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.g* StringVectorConstruct( std.g* vector );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringVectorAt( std.g* vector,uint index );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void VersionRequestDestroy( ixtador.bo* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void NewsRequestDestroy( ixtador.bu* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void VersionRequestRelease( ixtador.bo* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void NewsRequestRelease( ixtador.bu* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.bo* VersionRequestConstruct( ixtador.bo* request,thread.ProcessExclusiveAccess* access,IXTADOR.VersionInfo.Data* data );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.bu* NewsRequestConstruct( ixtador.bu* request,thread.ProcessExclusiveAccess* access,IXTADOR.OnlineNews.Data* data );

  /// <summary>
  /// VersionThreadStart and NewsThreadStart take a worker and a request and return the request
  /// type.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.bo* VersionThreadStart( thread.bv* worker,ixtador.bo* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.bu* NewsThreadStart( thread.bw* worker,ixtador.bu* request );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void VersionInfoRun( IXTADOR.VersionInfo* info,ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* VersionInfoResult( IXTADOR.VersionInfo* info,ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void OnlineNewsRun( IXTADOR.OnlineNews* news,ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe ixtador.status* OnlineNewsResult( IXTADOR.OnlineNews* news,ixtador.status* status );

  /// <summary>
  /// Starts a news request from three std.f values and a window handle. OnlineNewsRun and
  /// OnlineNewsResult report through status.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void BeginGetOnlineNews( std.f* first,std.f* second,std.f* third,IXTADOR.OnlineNews* news,HWND__* window,ixtador.status* status );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringVectorClear( std.g* vector );

  /// <summary>
  /// Sorts the vector. StringLess takes the same pair of std.f operands and returns a one-byte
  /// bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringVectorSort( std.g* vector );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool StringLess( std.f* left,std.f* right );

  /// <summary>
  /// Splits text at separators and writes the pieces into result, a std.g.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void StringSplit( std.g* result,std.f* text,std.f* separators );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* StringConstruct( std.f* target,char* text );

  /// <summary>
  /// Starts a version request from four std.f values and a window handle. VersionInfoRun and
  /// VersionInfoResult report through status.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void BeginGetLatestVersionInfo( std.f* first,std.f* second,std.f* third,std.f* fourth,IXTADOR.VersionInfo* info,HWND__* window,ixtador.status* status );

  /// <summary>
  /// C runtime case-insensitive comparison of at most count narrow characters. It returns a
  /// negative number, zero or a positive number.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int _strnicmp( sbyte* left,sbyte* right,uint count );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void XmlWriterDestroy( IXTADOR.XmlElemWriter* writer );

  /// <summary>
  /// Takes two sbyte** arguments and returns one sbyte*.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* SelectText( sbyte** first,sbyte** second );

  /// <summary>
  /// Xml accessors each return a narrow C string: name and value for bm, cb and br, and the text of
  /// a bp.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* XmlNodeName( bm* node );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* XmlNodeValue( bm* node );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* XmlAttributeName( cb* attribute );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* XmlAttributeValue( cb* attribute );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* XmlTextName( br* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* XmlTextValue( br* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* XmlCommentText( bp* comment );

  /// <summary>
  /// XmlElemWriter iteration members: construction from a writer handle or by copy, then Next,
  /// Child, Dereference, Equal and Destroy. XmlWriterBegin writes the first position into result.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.XmlElemWriter* XmlIteratorDereference( IXTADOR.XmlElemWriter.iterator* iterator );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool XmlIteratorEqual( IXTADOR.XmlElemWriter.iterator* left,IXTADOR.XmlElemWriter.iterator* right );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void XmlWriterHandleDestroy( ixtador.writer_handle* handle );

  /// <summary>
  /// CompareText compares two narrow strings. FindTagRange and FindTag search between text and end
  /// for an open and close tag, and FindTagRange also reports a start and a length.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe int CompareText( sbyte* left,sbyte* right );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* FindTagRange( sbyte* text,sbyte* end,sbyte* openTag,sbyte* closeTag,int* start,int* length );

  /// <summary>
  /// Compares two statuses and returns a one-byte bool.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs( UnmanagedType.U1 )]
  extern public static unsafe bool StatusEqual( ixtador.status* left,ixtador.status* right );

  /// <summary>
  /// XmlWriterHandleRelease and XmlWriterHandleDestroy both take a writer_handle.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void XmlWriterHandleRelease( ixtador.writer_handle* handle );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe sbyte* FindTag( sbyte* text,sbyte* end,sbyte* openTag,sbyte* closeTag );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.XmlElemWriter.iterator* XmlIteratorConstruct( IXTADOR.XmlElemWriter.iterator* iterator,ixtador.writer_handle* handle );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.XmlElemWriter.iterator* XmlIteratorConstruct( IXTADOR.XmlElemWriter.iterator* iterator,IXTADOR.XmlElemWriter.iterator* source );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.XmlElemWriter.iterator* XmlIteratorNext( IXTADOR.XmlElemWriter.iterator* iterator );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void XmlIteratorDestroy( IXTADOR.XmlElemWriter.iterator* iterator );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.XmlElemWriter.iterator* XmlIteratorChild( IXTADOR.XmlElemWriter.iterator* iterator );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe IXTADOR.XmlElemWriter.iterator* XmlWriterBegin( IXTADOR.XmlElemWriter* writer,IXTADOR.XmlElemWriter.iterator* result );

  /// <summary>
  /// Writes an escaped form of text into result.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.f* XmlEscape( std.f* result,std.f* text );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SpecialName]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe std.ae* StreamConstruct( std.ae* stream );

  /// <summary>
  /// xml_file_read reads a named file into reader and reports through status. xml_file_read2 takes
  /// a data pointer and a size pointer instead of a name, and xml_file_write writes from a writer
  /// handle.
  /// </summary>
  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void xml_file_read( ixtador.status* status,std.f* fileName,ixtador.reader_handle* reader );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void xml_file_read2( ixtador.status* status,void* data,void* size,ixtador.reader_handle* reader );

  [MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig )]
  [SuppressUnmanagedCodeSecurity]
  extern public static unsafe void xml_file_write( ixtador.status* status,std.f* fileName,ixtador.writer_handle* writer );

    /// <summary>
    /// Copies the raw element block of a Ixtador.Matrix into caller-owned native memory. No
    /// conversion is done, so both buffers must use the same element order.
    /// </summary>
    public static unsafe void get_matrix( object pObj,double* mtx,int n,int m )
    {
        // The cast throws InvalidCastException unless pObj is the managed Matrix type, so nothing
        // is copied for any other object.
        double* pData = ((Ixtador.Matrix)pObj).Data();
        // The byte count is n*m shifted left by 3, which is times 8, the size of a double. A 3 x 4
        // matrix copies 96 bytes, so mtx must hold at least that much.
        Module.memcpy( mtx,pData,(uint)(n * m << 3) );
    }

    public static int ArgumentKind( System.Type type )
    {
        // Each recognised type maps to a distinct power of two: void 1, double 2, uint 4, int 8,
        // string 16, the managed Matrix 32 and a by-ref Stresses 64. Type.Equals matches exactly,
        // so derived types do not qualify.
        if( type.Equals( typeof( double ) ) )
            return 2;

        if( type.Equals( typeof( void ) ) )
            return 1;

        if( type.Equals( typeof( uint ) ) )
            return 4;

        if( type.Equals( typeof( int ) ) )
            return 8;

        if( type.Equals( typeof( string ) ) )
            return 16;

        if( type.Equals( typeof( Ixtador.Matrix ) ) )
            return 32;

        // The by-ref case compares the element type of the by-ref type with Ixtador.Stresses.
        if( type.IsByRef
         && type.GetElementType().Equals( typeof( Ixtador.Stresses ) ) )
            return 64;

        // Any other type yields 0, including a Stresses passed by value or any other by-ref type.
        return 0;
    }

    public static BindingFlags DefaultBindingFlags()
    {
        // Reflection lookups using these flags see only public instance members. Static and
        // non-public ones are left out.
        return BindingFlags.Instance | BindingFlags.Public;
    }

    [SpecialName]
    public static unsafe external.MethodArguments* MethodArgumentsConstruct( external.MethodArguments* pThis,external.Signature* signature )
    {
        // Eight bytes give two 4-byte GCHandle slots: the object holder at offset 0 and the
        // argument-array holder at offset 4.
        external.impl.MethodArgumentsImpl* pNew = (external.impl.MethodArgumentsImpl*)@new( 8u );

        // If building the holders throws, the raw block is freed and the exception rethrown; pThis
        // is never assigned in that case.
        try {
            if( pNew == null )
                *(external.impl.MethodArgumentsImpl**)pThis = null;
            else
                *(external.impl.MethodArgumentsImpl**)pThis = ConstructMethodArgumentsImpl( pNew );
        }
        catch
        {
            delete( pNew );
            throw;
        }

        // This runs only after the impl exists, because it writes into the holder at offset 4. It
        // sizes the argument array from signature->nArguments.
        MethodArgumentsSetSignature( pThis,signature );

        return pThis;
    }

    public static unsafe void DestroyMethodArguments( external.MethodArguments* pThis )
    {
        // The impl pointer lives in the wrapper's first slot, where MethodArgumentsConstruct
        // stored it.
        external.impl.MethodArgumentsImpl* pa = *(external.impl.MethodArgumentsImpl**)pThis;

        // Objects are disposed while the handles are still alive, because once the handles are
        // freed these objects can no longer be reached from here. The as-cast skips nulls and
        // types that are not IDisposable.
        System.IDisposable p = ObjectHolderGet( (ObjectHolder*)pa ) as System.IDisposable;
        if( p != null )
            p.Dispose();

        // The bound is re-read from the holder on each pass. A signature with zero arguments skips
        // the loop.
        for( int pIndex = 0 ; pIndex < ArgumentsHolderTarget( (ArgumentsHolder*)((byte*)pa + 4) ).GetLength( 0 ) ; ++pIndex )
        {
            p = ArgumentsHolderGet( (ArgumentsHolder*)((byte*)pa + 4) )[pIndex] as System.IDisposable;
            if( p != null )
                p.Dispose();
        }

        // Holders are freed before the impl block, then the wrapper's slot is cleared so later
        // reads find null instead of a freed block.
        if( pa != null )
        {
            DestroyMethodArgumentsImpl( pa );
            delete( pa );
        }

        *(external.impl.MethodArgumentsImpl**)pThis = null;
    }

    /// <summary>
    /// Builds the two holders of the impl: the object at offset 0 and the argument array at
    /// offset 4.
    /// </summary>
    [SpecialName]
    public static unsafe external.impl.MethodArgumentsImpl* ConstructMethodArgumentsImpl( external.impl.MethodArgumentsImpl* pThis )
    {
        // Each holder Construct allocates a GCHandle with a null target, so both slots hold live
        // handles before any Assign.
        ObjectHolderConstruct( (ObjectHolder*)pThis );
        ArgumentsHolderConstruct( (ArgumentsHolder*)((byte*)pThis + 4) );

        return pThis;
    }

    public static unsafe void DestroyMethodArgumentsImpl( external.impl.MethodArgumentsImpl* pThis )
    {
        // Holders are freed in the reverse of their construction order.
        ArgumentsHolderDestroy( (ArgumentsHolder*)((byte*)pThis + 4) );
        ObjectHolderDestroy( (ObjectHolder*)pThis );
    }

    /// <summary>
    /// Gives the argument array one slot for each argument of the signature.
    /// </summary>
    public static unsafe void MethodArgumentsSetSignature( external.MethodArguments* pThis,external.Signature* signature )
    {
        external.impl.MethodArgumentsImpl* pa = *(external.impl.MethodArgumentsImpl**)pThis;
        // Assigning a new array replaces the handle's target. Example: nArguments of 3 gives three
        // null slots, which callers fill in afterwards.
        ArgumentsHolderAssign( (ArgumentsHolder*)((byte*)pa + 4),new object[signature->nArguments] );
    }

    [SpecialName]
    public static unsafe external.Method* MethodConstruct( external.Method* pThis,external.impl.MethodImpl* pImpl )
    {
        // A Method holds an int counter at offset 0, starting at 0, and the impl pointer at offset
        // 4. Method handles count against the Method block itself, so the counter must sit first.
        HandleRefCounterConstruct( (ixtador.handle_ref_counter*)pThis );

        *(external.impl.MethodImpl**)((byte*)pThis + 4) = pImpl;
        return pThis;
    }

    public static unsafe void DestroyMethod( external.Method* pThis )
    {
        // The Method owns the impl it was given. A null impl skips destruction, and otherwise the
        // impl is destroyed and then freed.
        external.impl.MethodImpl* pa = *(external.impl.MethodImpl**)((byte*)pThis + 4);

        if( pa != null )
        {
            DestroyMethodImpl( pa );
            delete( pa );
        }
    }

    public static unsafe void DestroyMethodImpl( external.impl.MethodImpl* pThis )
    {
        // A MethodImpl holds only its MethodInfo holder at offset 0.
        MethodInfoHolderDestroy( (MethodInfoHolder*)pThis );
    }

    [SpecialName]
    public static unsafe external.impl.TypeImpl* ConstructTypeImpl( external.impl.TypeImpl* pThis )
    {
        // A TypeImpl holds only a TypeHolder, which TypeDelete later frees.
        TypeHolderConstruct( (TypeHolder*)pThis );

        return pThis;
    }

    [SpecialName]
    public static unsafe external.impl.MethodImpl* ConstructMethodImpl( external.impl.MethodImpl* pThis )
    {
        // Sets up the MethodInfo holder with an empty handle. MethodConstruct then takes the impl
        // by pointer.
        MethodInfoHolderConstruct( (MethodInfoHolder*)pThis );

        return pThis;
    }

    /// <summary>
    /// The 8-byte impl is set up by ConstructCalculateMatrixImpl. If that throws, the raw block is
    /// freed before the exception is rethrown.
    /// </summary>
    [SpecialName]
    public static unsafe external.DelegateCalculateMatrix* ConstructCalculateMatrix( external.DelegateCalculateMatrix* pThis )
    {
        external.impl.CalculateMatrixImpl* pImpl = (external.impl.CalculateMatrixImpl*)@new( 8u );

        try {
            // A null from @new leaves a null impl pointer, which DestroyCalculateMatrix treats as
            // nothing to free.
            if( pImpl == null )
                *(external.impl.CalculateMatrixImpl**)pThis = null;
            else
                *(external.impl.CalculateMatrixImpl**)pThis = ConstructCalculateMatrixImpl( pImpl );
        }
        catch
        {
            delete( pImpl );
            throw;
        }

        return pThis;
    }

    /// <summary>
    /// DestroyCalculateMatrixImpl releases what the impl holds before the memory itself is deleted.
    /// The order matters, because it reads the block.
    /// </summary>
    public static unsafe void DestroyCalculateMatrix( external.DelegateCalculateMatrix* pThis )
    {
        external.impl.CalculateMatrixImpl* pa = *(external.impl.CalculateMatrixImpl**)pThis;
        if( pa != null )
        {
            DestroyCalculateMatrixImpl( pa );
            delete( pa );
        }
    }

    /// <summary>
    /// Builds the two holders of the impl: the FnCalculateMatrix delegate at offset 0 and the
    /// Ixtador.Matrix at offset 4.
    /// </summary>
    [SpecialName]
    public static unsafe external.impl.CalculateMatrixImpl* ConstructCalculateMatrixImpl( external.impl.CalculateMatrixImpl* pThis )
    {
        CalculateMatrixHolderConstruct( (CalculateMatrixHolder*)pThis );
        MatrixHolderConstruct( (MatrixHolder*)((byte*)pThis + 4) );

        return pThis;
    }

    /// <summary>
    /// Holders are freed in reverse order: the Matrix at offset 4 first, then the delegate at
    /// offset 0.
    /// </summary>
    public static unsafe void DestroyCalculateMatrixImpl( external.impl.CalculateMatrixImpl* pThis )
    {
        MatrixHolderDestroy( (MatrixHolder*)((byte*)pThis + 4) );
        CalculateMatrixHolderDestroy( (CalculateMatrixHolder*)pThis );
    }

    [return: MarshalAs( UnmanagedType.U1 )]
    public static unsafe bool IsCalculateMatrixValid( external.DelegateCalculateMatrix* pThis )
    {
        // True only once a delegate has been assigned. A fresh impl's handle targets null, so this
        // stays false until CalculateMatrixHolderAssign runs.
        return CalculateMatrixHolderGet( (CalculateMatrixHolder*)*(external.impl.CalculateMatrixImpl**)pThis ) != null;
    }

    /// <summary>
    /// Same pattern as the matrix-calculation wrapper: an 8-byte impl set up by
    /// ConstructUpdateStressesImpl, and freed if that throws.
    /// </summary>
    [SpecialName]
    public static unsafe external.DelegateUpdateStresses* ConstructUpdateStresses( external.DelegateUpdateStresses* pThis )
    {
        external.impl.UpdateStressesImpl* pImpl = (external.impl.UpdateStressesImpl*)@new( 8u );

        try {
            // As with the matrix-calculation wrapper, a null block leaves a null impl pointer, and
            // DestroyUpdateStresses skips it.
            if( pImpl == null )
                *(external.impl.UpdateStressesImpl**)pThis = null;
            else
                *(external.impl.UpdateStressesImpl**)pThis = ConstructUpdateStressesImpl( pImpl );
        }
        catch
        {
            delete( pImpl );
            throw;
        }

        return pThis;
    }

    /// <summary>
    /// Releases both holders through DestroyUpdateStressesImpl before the 8-byte block is freed,
    /// because that step reads the block.
    /// </summary>
    public static unsafe void DestroyUpdateStresses( external.DelegateUpdateStresses* pThis )
    {
        external.impl.UpdateStressesImpl* pa = *(external.impl.UpdateStressesImpl**)pThis;
        if( pa != null )
        {
            DestroyUpdateStressesImpl( pa );
            delete( pa );
        }
    }

    /// <summary>
    /// Builds the two holders of the impl: the FnUpdateStresses delegate at offset 0 and the
    /// Ixtador.Matrix at offset 4.
    /// </summary>
    [SpecialName]
    public static unsafe external.impl.UpdateStressesImpl* ConstructUpdateStressesImpl( external.impl.UpdateStressesImpl* pThis )
    {
        UpdateStressesHolderConstruct( (UpdateStressesHolder*)pThis );
        MatrixHolderConstruct( (MatrixHolder*)((byte*)pThis + 4) );

        return pThis;
    }

    public static unsafe void DestroyUpdateStressesImpl( external.impl.UpdateStressesImpl* pThis )
    {
        // The Matrix holder at offset 4 is freed first, then the delegate holder at offset 0, the
        // reverse of construction.
        MatrixHolderDestroy( (MatrixHolder*)((byte*)pThis + 4) );
        UpdateStressesHolderDestroy( (UpdateStressesHolder*)pThis );
    }

    [return: MarshalAs( UnmanagedType.U1 )]
    public static unsafe bool IsUpdateStressesValid( external.DelegateUpdateStresses* pThis )
    {
        // True only after UpdateStressesHolderAssign has stored a delegate; a freshly built impl
        // reports false.
        return UpdateStressesHolderGet( (UpdateStressesHolder*)*(external.impl.UpdateStressesImpl**)pThis ) != null;
    }

    [SpecialName]
    public static unsafe external.DelegateFunctor* ConstructFunctor( external.DelegateFunctor* pThis )
    {
        // Four bytes are enough here: the functor impl holds a single CalculateHolder slot. The
        // same free-and-rethrow handling applies.
        external.impl.DelegateFunctorImpl* pImpl = (external.impl.DelegateFunctorImpl*)@new( 4u );

        try {
            if( pImpl == null )
                *(external.impl.DelegateFunctorImpl**)pThis = null;
            else
                *(external.impl.DelegateFunctorImpl**)pThis = ConstructFunctorImpl( pImpl );
        }
        catch
        {
            delete( pImpl );
            throw;
        }

        return pThis;
    }

    [SpecialName]
    public static unsafe external.impl.DelegateFunctorImpl* ConstructFunctorImpl( external.impl.DelegateFunctorImpl* pThis )
    {
        CalculateHolderConstruct( (CalculateHolder*)pThis );

        return pThis;
    }

    public static unsafe void DestroyFunctor( external.DelegateFunctor* pThis )
    {
        // A null impl, as left by a failed @new, is skipped; otherwise the holder is freed before
        // the block.
        external.impl.DelegateFunctorImpl* pa = *(external.impl.DelegateFunctorImpl**)pThis;
        if( pa != null )
        {
            DestroyFunctorImpl( pa );
            delete( pa );
        }
    }

    public static unsafe void DestroyFunctorImpl( external.impl.DelegateFunctorImpl* pThis )
    {
        CalculateHolderDestroy( (CalculateHolder*)pThis );
    }

    [return: MarshalAs( UnmanagedType.U1 )]
    public static unsafe bool IsFunctorValid( external.DelegateFunctor* pThis )
    {
        // True once CalculateHolderAssign has stored an FnCalculate; null before that.
        return CalculateHolderGet( (CalculateHolder*)*(external.impl.DelegateFunctorImpl**)pThis ) != null;
    }

    [SpecialName]
    public static unsafe ObjectHolder* ObjectHolderConstruct( ObjectHolder* pThis )
    {
        // GCHandle.Alloc(null) makes a Normal handle with no target. Its value is stored in the
        // holder's single int, the 4-byte width that sets the offset-4 layout of the impls.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void ObjectHolderDestroy( ObjectHolder* pThis )
    {
        // Turning the int back into a GCHandle and freeing it releases the handle. The slot is
        // zeroed, so a second destroy fails in the IntPtr-to-GCHandle conversion instead of
        // freeing another handle.
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe ObjectHolder* ObjectHolderAssign( ObjectHolder* pThis,object t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        // A Normal handle keeps its target reachable until it is replaced or the handle is freed.
        // It does not pin the object, so its address can still move.
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe object ObjectHolderGet( ObjectHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return lHandle.Target;
    }

    /// <summary>
    /// Same read as ObjectHolderGet.
    /// </summary>
    public static unsafe object ObjectHolderGetConst( ObjectHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return lHandle.Target;
    }

    [SpecialName]
    public static unsafe ArgumentsHolder* ArgumentsHolderConstruct( ArgumentsHolder* pThis )
    {
        // Same empty-handle start as the object holder. Here the target will be an object[] sized
        // from a signature.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void ArgumentsHolderDestroy( ArgumentsHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe ArgumentsHolder* ArgumentsHolderAssign( ArgumentsHolder* pThis,object[] t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe object[] ArgumentsHolderGet( ArgumentsHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        // The cast returns null for an unset handle and throws InvalidCastException if the target
        // is not an object[].
        return (object[])lHandle.Target;
    }

    public static unsafe object[] ArgumentsHolderTarget( ArgumentsHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (object[])lHandle.Target;
    }

    [SpecialName]
    public static unsafe ixtador.type_handle* TypeHandleConstruct( ixtador.type_handle* pThis,external.Type* p )
    {
        // The Type block serves as its own counter: its first int is what
        // HandleManagementConstruct increments, so each handle built on p adds one owner. A null p
        // counts nothing.
        HandleManagementConstruct( (ixtador.handle_mgmt_refcounted*)pThis,(ixtador.handle_ref_counter*)p );
        *(external.Type**)pThis = p;
        return pThis;
    }

    public static unsafe void TypeHandleDestroy( ixtador.type_handle* pThis )
    {
        // Delegates to ReleaseTypeHandle, which deletes the Type when this handle was its last
        // owner.
        ReleaseTypeHandle( pThis );
    }

    [SpecialName]
    public static unsafe ixtador.type_handle* TypeHandleAssign( ixtador.type_handle* pThis,ixtador.type_handle* rhs )
    {
        // The self-assignment guard is needed because ReleaseTypeHandle nulls this slot. With rhs
        // being the same handle, the copy below would then read null and drop the target.
        if( pThis == rhs )
            return pThis;

        // Release comes before the copy so the old target's count drops. The new target's count is
        // then raised by HandleManagementAssign.
        ReleaseTypeHandle( pThis );
        external.Type* pType = *(external.Type**)rhs;
        *(external.Type**)pThis = pType;
        HandleManagementAssign( (ixtador.handle_mgmt_refcounted*)pThis,(ixtador.handle_ref_counter*)pType,(ixtador.handle_mgmt_refcounted*)rhs );
        return pThis;
    }

    [SpecialName]
    public static unsafe MethodInfoHolder* MethodInfoHolderConstruct( MethodInfoHolder* pThis )
    {
        // The MethodInfo holder uses the same empty-handle start as the other holders.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void MethodInfoHolderDestroy( MethodInfoHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe MethodInfoHolder* MethodInfoHolderAssign( MethodInfoHolder* pThis,MethodInfo t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe MethodInfo MethodInfoHolderGet( MethodInfoHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (MethodInfo)lHandle.Target;
    }

    public static unsafe MethodInfo MethodInfoHolderTarget( MethodInfoHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (MethodInfo)lHandle.Target;
    }

    [SpecialName]
    public static unsafe TypeHolder* TypeHolderConstruct( TypeHolder* pThis )
    {
        // The TypeHolder uses the same layout; TypeDelete frees it directly through
        // TypeHolderDestroy.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void TypeHolderDestroy( TypeHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe TypeHolder* TypeHolderAssign( TypeHolder* pThis,System.Type t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe System.Type TypeHolderGet( TypeHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (System.Type)lHandle.Target;
    }

    public static unsafe void MethodHandleDestroy( ixtador.method_handle* pThis )
    {
        // Delegates to ReleaseMethodHandle, which deletes the Method with MethodDelete when this
        // handle was its last owner.
        ReleaseMethodHandle( pThis );
    }

    [SpecialName]
    public static unsafe CalculateMatrixHolder* CalculateMatrixHolderConstruct( CalculateMatrixHolder* pThis )
    {
        // Holds an FnCalculateMatrix delegate, which IsCalculateMatrixValid tests for null.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void CalculateMatrixHolderDestroy( CalculateMatrixHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe CalculateMatrixHolder* CalculateMatrixHolderAssign( CalculateMatrixHolder* pThis,external.impl.FnCalculateMatrix t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe external.impl.FnCalculateMatrix CalculateMatrixHolderGet( CalculateMatrixHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (external.impl.FnCalculateMatrix)lHandle.Target;
    }

    /// <summary>
    /// Keeps a managed Ixtador.Matrix reachable while native code refers to it.
    /// </summary>
    [SpecialName]
    public static unsafe MatrixHolder* MatrixHolderConstruct( MatrixHolder* pThis )
    {
        // The handle starts empty; MatrixHolderAssign sets the Matrix it keeps reachable.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void MatrixHolderDestroy( MatrixHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe MatrixHolder* MatrixHolderAssign( MatrixHolder* pThis,Ixtador.Matrix t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe Ixtador.Matrix MatrixHolderGet( MatrixHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (Ixtador.Matrix)lHandle.Target;
    }

    public static unsafe Ixtador.Matrix MatrixHolderTarget( MatrixHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (Ixtador.Matrix)lHandle.Target;
    }

    [SpecialName]
    public static unsafe UpdateStressesHolder* UpdateStressesHolderConstruct( UpdateStressesHolder* pThis )
    {
        // Holds an FnUpdateStresses delegate, which IsUpdateStressesValid tests for null.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void UpdateStressesHolderDestroy( UpdateStressesHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe UpdateStressesHolder* UpdateStressesHolderAssign( UpdateStressesHolder* pThis,external.impl.FnUpdateStresses t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe external.impl.FnUpdateStresses UpdateStressesHolderGet( UpdateStressesHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (external.impl.FnUpdateStresses)lHandle.Target;
    }

    [SpecialName]
    public static unsafe CalculateHolder* CalculateHolderConstruct( CalculateHolder* pThis )
    {
        // Holds an FnCalculate delegate for the functor wrapper.
        GCHandle lHandle = GCHandle.Alloc( null );
        *(int*)pThis = ((System.IntPtr)lHandle).ToInt32();
        return pThis;
    }

    public static unsafe void CalculateHolderDestroy( CalculateHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Free();
        *(int*)pThis = 0;
    }

    [SpecialName]
    public static unsafe CalculateHolder* CalculateHolderAssign( CalculateHolder* pThis,external.impl.FnCalculate t )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        lHandle.Target = t;
        return pThis;
    }

    public static unsafe external.impl.FnCalculate CalculateHolderGet( CalculateHolder* pThis )
    {
        GCHandle lHandle = (GCHandle)new System.IntPtr( *(int*)pThis );
        return (external.impl.FnCalculate)lHandle.Target;
    }

    public static unsafe void ReleaseTypeHandle( ixtador.type_handle* pThis )
    {
        // IsLast is asked before the decrement. With a count of 1 it returns true, the count drops
        // to 0, and TypeDelete with flags 1 destroys the impl and frees the Type block. With a
        // count of 3 only the count drops, to 2.
        bool isLast = HandleManagementIsLast( (ixtador.handle_mgmt_refcounted*)pThis,(ixtador.handle_ref_counter*)*(external.Type**)pThis );
        HandleManagementRelease( (ixtador.handle_mgmt_refcounted*)pThis,(ixtador.handle_ref_counter*)*(external.Type**)pThis );
        if( isLast )
        {
            external.Type* lpBase = *(external.Type**)pThis;
            if( lpBase != null )
            {
                TypeDelete( lpBase,1u );
            }
        }
        *(external.Type**)pThis = null;
    }

    public static unsafe void ReleaseMethodHandle( ixtador.method_handle* pThis )
    {
        // The same sequence as ReleaseTypeHandle, with the Method block as counter and
        // MethodDelete freeing it for the last owner. The slot is cleared in either case.
        bool isLast = HandleManagementIsLast( (ixtador.handle_mgmt_refcounted*)pThis,(ixtador.handle_ref_counter*)*(external.Method**)pThis );
        HandleManagementRelease( (ixtador.handle_mgmt_refcounted*)pThis,(ixtador.handle_ref_counter*)*(external.Method**)pThis );
        if( isLast )
        {
            external.Method* lpBase = *(external.Method**)pThis;
            if( lpBase != null )
            {
                MethodDelete( lpBase,1u );
            }
        }
        *(external.Method**)pThis = null;
    }

    [SpecialName]
    public static unsafe std.g.iterator* IteratorConstruct( std.g.iterator* pThis,std.f* _Ptr )
    {
        // The plain iterator is built through the const_iterator constructor by reinterpreting its
        // pointer.
        ConstIteratorConstruct( (std.g.const_iterator*)pThis,_Ptr );
        return pThis;
    }

    public static unsafe std.f* StringUpper( std.f* pThis )
    {
        // Changes the value in place and returns the same pointer, so callers can chain it.
        StringMakeUpper( pThis );
        return pThis;
    }

    public static unsafe std.f* StringLower( std.f* pThis )
    {
        // Lower-case counterpart of StringUpper: it changes the value in place and returns the
        // same pointer.
        StringMakeLower( pThis );
        return pThis;
    }

    /// <summary>
    /// Allocates one block: a 16-byte header followed by the elements. Rows sit at offset 0,
    /// columns at offset 4, and a data pointer at offset 8 that points to offset 16 of the same
    /// block. A 2 x 3 matrix takes 6 * 8 + 16 = 64 bytes.
    /// </summary>
    public static unsafe System.IntPtr CreateMatrixMemory( int nRow,int nCol )
    {
        // malloc throws on failure instead of returning null, so the header writes below always
        // have a block. A 0-element matrix still gets the 16-byte header, with its data pointer at
        // the end of the block.
        Ixtador.Matrix.MatrixData* a1stDoubleMatrix = (Ixtador.Matrix.MatrixData*)Module.malloc( (uint)(nRow * nCol * 8 + 16) );
        *(int*)a1stDoubleMatrix = nRow;
        *(int*)((byte*)a1stDoubleMatrix + 4) = nCol;
        *(double**)((byte*)a1stDoubleMatrix + 8) = (double*)((byte*)a1stDoubleMatrix + 16);

        return new System.IntPtr( a1stDoubleMatrix );
    }

    public static unsafe void FreeMatrixMemory( ref System.IntPtr mem )
    {
        // The caller's IntPtr is zeroed through ref, so the same variable no longer names the
        // freed block.
        Module.free( (void*)mem );
        mem = new System.IntPtr( 0 );
    }

    public static unsafe Ixtador.Matrix.MatrixData* MatrixHeader( ref System.IntPtr mem )
    {
        // This reinterprets the pointer as the header without any check; mem must come from
        // CreateMatrixMemory.
        return (Ixtador.Matrix.MatrixData*)(void*)mem;
    }

    public static unsafe double* MatrixElement( ref System.IntPtr mem,int i,int j )
    {
        Ixtador.Matrix.MatrixData* a1stDoubleMatrix = (Ixtador.Matrix.MatrixData*)(void*)mem;
        // Row-major: element (i,j) sits at data + columns*i + j. For a 2x3 matrix, (1,2) is 3*1+2
        // = 5, the last element. A row or column index at or past its count throws
        // ArgumentOutOfRangeException.
        if( i < *(int*)a1stDoubleMatrix )
        {
            int columns = *(int*)((byte*)a1stDoubleMatrix + 4);
            if( j < columns )
                return *(double**)((byte*)a1stDoubleMatrix + 8) + (columns * i + j);
        }
        throw new System.ArgumentOutOfRangeException();
    }

    public static unsafe int MatrixSize( ref System.IntPtr mem )
    {
        Ixtador.Matrix.MatrixData* hdlMatrix = Module.MatrixHeader( ref mem );
        // Columns at offset 4 times rows at offset 0; a 2x3 matrix has 6 elements.
        return *(int*)((byte*)Module.MatrixHeader( ref mem ) + 4) * *(int*)hdlMatrix;
    }

    [return: MarshalAs( UnmanagedType.U1 )]
    public static unsafe bool MatrixEquals( ref System.IntPtr lhs_mem,ref System.IntPtr rhs_mem )
    {
        Ixtador.Matrix.MatrixData* hdlMatrix2ndDoubleMatrix;
        Ixtador.Matrix.MatrixData* hdlMatrix1stDoubleMatrix = Module.MatrixHeader( ref lhs_mem );
        hdlMatrix2ndDoubleMatrix = Module.MatrixHeader( ref rhs_mem );
        // Shapes are compared first, so matrices with different rows or columns are unequal
        // without reading any element. A 2x3 and a 3x2 matrix count as different even though both
        // have 6 elements.
        if( *(int*)hdlMatrix1stDoubleMatrix == *(int*)hdlMatrix2ndDoubleMatrix && *(int*)((byte*)hdlMatrix1stDoubleMatrix + 4) == *(int*)((byte*)hdlMatrix2ndDoubleMatrix + 4) )
        {
            double* ptr;
            uint size = (uint)Module.MatrixSize( ref lhs_mem );
            ptr = *(double**)((byte*)hdlMatrix1stDoubleMatrix + 8);
            // Compares all rows*columns elements through RangeEqual, so a NaN anywhere makes the
            // matrices unequal.
            return RangeEqual( ptr,ptr + size,*(double**)((byte*)hdlMatrix2ndDoubleMatrix + 8) );
        }
        return false;
    }

    public static unsafe int VectorLength( ref System.IntPtr mem )
    {
        // A single row gives the column count and a single column gives the row count. A 1x1
        // matrix takes the first branch and returns 1. Examples: 1x5 gives 5, 4x1 gives 4, 2x3
        // gives -1.
        if( *(int*)Module.MatrixHeader( ref mem ) == 1 )
            return *(int*)((byte*)Module.MatrixHeader( ref mem ) + 4);
        if( *(int*)((byte*)Module.MatrixHeader( ref mem ) + 4) == 1 )
            return *(int*)Module.MatrixHeader( ref mem );
        return -1;
    }

    /// <summary>
    /// Copies the first int of *_Val1 to offset 0 and of *_Val2 to offset 4.
    /// </summary>
    [SpecialName]
    public static unsafe std.au* PairConstruct( std.au* pThis,double** _Val1,double** _Val2 )
    {
        *(int*)pThis = *(int*)_Val1;
        *(int*)((byte*)pThis + 4) = *(int*)_Val2;
        return pThis;
    }

    /// <summary>
    /// Stores the raw int pointer as the iterator's only field. The std.bh overload below does the
    /// same.
    /// </summary>
    [SpecialName]
    public static unsafe std.bg.iterator* IteratorConstruct( std.bg.iterator* pThis,int* _Ptr )
    {
        *(int**)pThis = _Ptr;
        return pThis;
    }

    [SpecialName]
    public static unsafe std.bh.iterator* IteratorConstruct( std.bh.iterator* pThis,int* _Ptr )
    {
        *(int**)pThis = _Ptr;
        return pThis;
    }

    public static double CLRVersion()
    {
        System.Version version = System.Environment.Version;
        // Builds the runtime version as a double through ComposeVersion; for example, a runtime
        // version of 4.0 gives 4.0.
        return Module.ComposeVersion( version.Major,version.Minor );
    }

    public static unsafe std.f* IteratorDereference( std.g.iterator* Mycont )
    {
        // Reuses the const_iterator dereference by reinterpreting the iterator pointer, since both
        // share one layout.
        return Module.ConstIteratorDereference( (std.g.const_iterator*)Mycont );
    }

    [SpecialName]
    public static unsafe ixtador.reader_handle* ReaderHandleConstruct( ixtador.reader_handle* pThis,IXTADOR.XmlElemReader* p )
    {
        ixtador.handle_ref_counter* pCounter;
        // A reader keeps its counter at offset 4, unlike a Type, which counts at offset 0. A null
        // reader yields a null counter, so nothing is counted.
        if( p == null )
            pCounter = null;
        else
            pCounter = (ixtador.handle_ref_counter*)((byte*)p + 4);

        HandleManagementConstruct( (ixtador.handle_mgmt_refcounted*)pThis,pCounter );
        *(IXTADOR.XmlElemReader**)pThis = p;
        return pThis;
    }

    public static unsafe void ReaderHandleDestroy( ixtador.reader_handle* pThis )
    {
        ReleaseReaderHandle( pThis );
    }

    [SpecialName]
    public static unsafe ixtador.reader_handle* ReaderHandleAssign( ixtador.reader_handle* pThis,ixtador.reader_handle* rhs )
    {
        // Self-assignment returns early, because the release below nulls this slot and the copy
        // would then lose the reader.
        if( pThis == rhs )
            return pThis;

        ReleaseReaderHandle( pThis );
        IXTADOR.XmlElemReader* pReader = *(IXTADOR.XmlElemReader**)rhs;
        *(IXTADOR.XmlElemReader**)pThis = pReader;
        ixtador.handle_ref_counter* pCounter;
        // The counter is worked out from the new reader before it is counted, with null giving no
        // counter.
        if( pReader != null )
            pCounter = (ixtador.handle_ref_counter*)((byte*)pReader + 4);
        else
            pCounter = null;

        HandleManagementAssign( (ixtador.handle_mgmt_refcounted*)pThis,pCounter,(ixtador.handle_mgmt_refcounted*)rhs );
        return pThis;
    }

    /// <summary>
    /// The counter is worked out again from the slot before the release. IsLast is queried first,
    /// because after the release the count can no longer show whether this was the final owner.
    /// Only the last owner passes the reader to ReaderDelete. The slot ends null either way.
    /// </summary>
    public static unsafe void ReleaseReaderHandle( ixtador.reader_handle* pThis )
    {
        IXTADOR.XmlElemReader* pReader = *(IXTADOR.XmlElemReader**)pThis;
        ixtador.handle_ref_counter* pCounter = pReader != null ? (ixtador.handle_ref_counter*)((byte*)pReader + 4) : null;
        bool isLast = HandleManagementIsLast( (ixtador.handle_mgmt_refcounted*)pThis,pCounter );

        pReader = *(IXTADOR.XmlElemReader**)pThis;
        pCounter = pReader != null ? (ixtador.handle_ref_counter*)((byte*)pReader + 4) : null;
        HandleManagementRelease( (ixtador.handle_mgmt_refcounted*)pThis,pCounter );

        // ReaderDelete reads the slot after the release. The slot still holds the reader, because
        // it is nulled only on the next line.
        if( isLast )
            ReaderDelete( *(IXTADOR.XmlElemReader**)pThis );

        *(IXTADOR.XmlElemReader**)pThis = null;
    }

    /// <summary>
    /// Frees the reader's block once its last handle has gone.
    /// </summary>
    public static unsafe void ReaderDelete( IXTADOR.XmlElemReader* pThis )
    {
        // Uses the one-argument delete, so a reader block must come from @new or malloc.
        delete( pThis );
    }

    /// <summary>
    /// Copies the first int of *_Val1 to offset 0 and of *_Val2 to offset 4, the same as the std.au
    /// overload.
    /// </summary>
    [SpecialName]
    public static unsafe std.ck* PairConstruct( std.ck* pThis,sbyte** _Val1,sbyte** _Val2 )
    {
        *(int*)pThis = *(int*)_Val1;
        *(int*)((byte*)pThis + 4) = *(int*)_Val2;
        return pThis;
    }
  }
