/*
 * Holds the static helpers behind a mixed native and managed formula module. It declares native
 * runtime and formula entry points, provides raw allocation, copy and release routines over 32-bit
 * pointer layouts, converts managed enums to native variant and factory types, and keeps the
 * module's load, unload and exit-list bookkeeping. The array allocators share one pattern: a count
 * limit past which jc is called, null for zero bytes, and AllocateAligned for requests of 4096
 * bytes or more. On the load path, InitializeLanguageSupport creates a GCHandle, and each stage
 * stores its error text through SetErrorMessage. LoadNativeModule then increments ht and, on
 * failure, gives the count back before throwing ModuleLoadException with the last stored text.
 * OnUnloadEvent and CompleteUnloadWithException both decrement ht, run the app exit callback and
 * call sl when it reaches 0.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using std;
using ZALTALIN.Conversion;
using ZALTALIN.Formula;
using ZALTALIN.FormulaNET;
using CrtImplementationDetails;

internal partial class Module1
{
/// <summary>
/// Stage marker that ResetShutdownProgress returns to Progress.NotStarted. FixedAddressValueType
/// keeps each of these static value-type fields at one memory location, so its address stays valid
/// for native code.
/// </summary>
[FixedAddressValueType]
internal static Progress ShutdownProgress;

/// <summary>
/// OnUnloadEvent sets this to 1 through Interlocked.Exchange, so its unload work runs at most once
/// until ResetUnloadGuard puts it back to 0.
/// </summary>
[FixedAddressValueType]
internal static int UnloadGuard;

[FixedAddressValueType]
internal static Progress StartupProgress;

/// <summary>
/// OnUnloadEvent does nothing while this is 0, and ResetUnloadCount sets it to 0.
/// </summary>
[FixedAddressValueType]
internal static int UnloadEventsPending;

[FixedAddressValueType]
internal static Progress LoadProgress;

/// <summary>
/// Cleared by ResetIsInitialized.
/// </summary>
[FixedAddressValueType]
internal static bool NativeStartupDone;

[FixedAddressValueType]
internal static Progress ExitProgress;

/// <summary>
/// End of the app-domain exit list, kept in EncodePointer form like the begin pointer;
/// _initatexit_app_domain sets it equal to the begin pointer, which means an empty list.
/// </summary>
[FixedAddressValueType]
internal static unsafe delegate*<void>* __onexitend_app_domain;

/// <summary>
/// Raw GCHandle value that GetExitCookieObject turns back into a handle; null means none is stored,
/// and SetExitCookieObject clears it before handing the new object to sy.
/// </summary>
[FixedAddressValueType]
internal static unsafe void* ExitCookieHandle;

/// <summary>
/// Nesting count that IncrementInitializationDepth restarts at 0 when no exit cookie exists and
/// then raises by 1; DecrementInitializationDepth calls ta when it falls back to 0.
/// </summary>
[FixedAddressValueType]
internal static int InitializationDepth;

/// <summary>
/// Capacity of the app-domain exit list in entries; 32 entries of four bytes fill the 128-byte
/// block that _initatexit_app_domain allocates.
/// </summary>
[FixedAddressValueType]
internal static uint __exit_list_size_app_domain;

[FixedAddressValueType]
internal static unsafe delegate*<void>* __onexitbegin_app_domain;

/// <summary>
/// Pointers stored through EncodePointer, such as the exit-list begin pointers, must pass through
/// DecodePointer before they are dereferenced.
/// </summary>
[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
[SecurityCritical]
[SuppressUnmanagedCodeSecurity]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
public static extern unsafe void*
DecodePointer(
	void* _Ptr);

[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
[SuppressUnmanagedCodeSecurity]
public static extern unsafe void*
EncodePointer(
	void* _Ptr);

[DllImport("VCRUNTIME140.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
_CxxThrowException(
	void* p0,
	_s__ThrowInfo* p1);

/// <summary>
/// Native sized delete; the second argument is the block size in bytes, e.g. 16 for the nodes
/// released in ReleaseBaNode and 24 for those in DestroyCcNode.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
delete(
	void* p0,
	uint p1);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_copy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
__std_exception_copy(
	__std_exception_data* p0,
	__std_exception_data* p1);

[DllImport("MSVCP140.dll", EntryPoint = "RaiseNativeError", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
RaiseNativeError(
	sbyte* p0);

/// <summary>
/// Allocates the given byte count; AllocateAligned checks the result for null, while the array
/// allocators return it unchanged.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void*
@new(
	uint p0);

[DllImport("ucrtbase.dll", EntryPoint = "_invoke_watson", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
_invoke_watson(
	char* p0,
	char* p1,
	char* p2,
	uint p3,
	uint p4);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
FreeSizedBlock(
	void* p0,
	uint p1);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_destroy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
__std_exception_destroy(
	__std_exception_data* p0);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern int
__CxxQueryExceptionSize();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ParseState*
ConstructParseState(
	ParseState* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ay*
ConstructAyFromChars(
	ay* p0,
	char* p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe char*
GetStringIdChars(
	StringId* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe i*
ConstructErrorText(
	i* p0,
	ZALTALIN.Formula.Exception.Code p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe at*
CreateVariable(
	at* p0,
	ay* p1,
	FactoryFactory.Type p2,
	an* p3,
	ao* p4);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int
__CxxDetectRethrow(
	void* p0);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
__CxxUnregisterExceptionObject(
	void* p0,
	int p1);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int
__CxxExceptionFilter(
	void* p0,
	void* p1,
	int p2,
	void* p3);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int
__CxxRegisterExceptionObject(
	void* p0,
	void* p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe StringId*
ConstructStringId(
	StringId* p0,
	char* p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ISVariant*
CopyVariant(
	ISVariant* p0,
	ISVariant* p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ak*
GetVariantAk(
	ISVariant* p0,
	ak* p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe i*
ConvertVariantToText(
	ISVariant* p0,
	i* p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe i*
FormatVariantText(
	ISVariant* p0,
	i* p1);

/// <summary>
/// Every Copy and Move helper below copies through this call, which allows the source and
/// destination to overlap.
/// </summary>
[DllImport("VCRUNTIME140.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void*
memmove(
	void* p0,
	void* p1,
	uint p2);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe at*
CreateContainer(
	at* p0,
	ay* p1,
	FactoryFactory.Type p2,
	ao* p3);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ZALTALIN.Formula.IExtension*
ConstructExtension(
	ZALTALIN.Formula.IExtension* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
DestroyExtension(
	ZALTALIN.Formula.IExtension* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ISVariant*
CloneVariant(
	ISVariant* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ISVariant*
CloneVariantAs(
	ISVariant* p0,
	ISVariant.Type p1);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void*
_getFiberPtrId();

[DllImport("ucrtbase.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
_cexit();

[DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
Sleep(
	uint p0);

[DllImport("ucrtbase.dll", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
abort();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
__security_init_cookie();

[DllImport("VCRUNTIME140.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int
__FrameUnwindFilter(
	_EXCEPTION_POINTERS* p0);

[DllImport("VCRUNTIME140.dll", EntryPoint = "__current_exception_context", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void**
__current_exception_context();

[DllImport("ucrtbase.dll", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
terminate();

[DllImport("VCRUNTIME140.dll", EntryPoint = "__current_exception", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void**
__current_exception();

internal static unsafe void*
AllocateAligned(
	uint _Bytes)
{
	// The 35 extra bytes cover up to 31 bytes of alignment slack plus the four-byte stored
	// address.
	uint paddedBytes = _Bytes + 35;
	// If the addition wraps past uint.MaxValue, the sum is no larger than the request (0xFFFFFFF0
	// + 35 gives 0x13), and jc is called.
	if (paddedBytes <= _Bytes)
	{
		jc();
	}
	void* block = @new(paddedBytes);
	if (block == null)
	{
		_invoke_watson(null, null, null, 0U, 0U);
	}
	// The mask 4294967264 clears the low five bits, rounding down to a multiple of 32. For a block
	// at 0x1004, 0x1004 + 35 = 0x1027 rounds to 0x1020, and the original address is written at
	// 0x101C, which is still inside the block.
	void* result = (void*)(((uint)block + 35) & 4294967264u);
	*((uint*)result - 1) = (uint)block;
	return result;
}

/// <summary>
/// Does nothing; the pointer is never read.
/// </summary>
internal static unsafe void
ReleaseRefCountBlock(
	_Ref_count_base* e)
{
}

internal static unsafe void
ReleaseStringIdBlock(
	StringId* e)
{
}

/// <summary>
/// Reads the word at offset 4 and passes it to jn only when it is nonzero; the same pattern repeats
/// in the other Free*Buffer helpers that call jn.
/// </summary>
internal static unsafe void
FreeAoBuffer(
	ao* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
FreeAnBuffer(
	an* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
DestroyAuStorage(
	au* e)
{
	km(e);
}

internal static unsafe void
DestroyAwStorage(
	aw* e)
{
	kn(e);
}

internal static unsafe void
FreeAyBuffer(
	ay* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
ReleaseStdJBlock(
	j* e)
{
}

internal static unsafe void
DestroyBxtyBlock(
	k._Bxty* e)
{
}

internal static unsafe void
ReleaseBfBlock(
	bf* e)
{
}

internal static unsafe void
ReleaseBhBlock(
	bh* e)
{
}

/// <summary>
/// Swaps the two four-byte words of the two az values in place: offset 0 is read as an IParseState
/// pointer and offset 4 as a _Ref_count_base pointer, and no reference count is touched.
/// </summary>
internal static unsafe void
SwapAzHandles(
	az* e,
	az* _Right)
{
	IParseState* parseState = (IParseState*)*(int*)e;
	*(int*)e = *(int*)_Right;
	*(int*)_Right = (int)parseState;
	_Ref_count_base* refCount = (_Ref_count_base*)*(int*)((byte*)e + 4);
	*(int*)((byte*)e + 4) = *(int*)((byte*)_Right + 4);
	*(int*)((byte*)_Right + 4) = (int)refCount;
}

/// <summary>
/// Fixed limit; e is not read.
/// </summary>
internal static unsafe uint
GetMaxSizeI(
	i* e)
{
	return 2147483646u;
}

internal static unsafe void
ReleaseBaNode(
	bk* _Al,
	ba* _Ptr)
{
	// The buffer word sits eight bytes into the node plus four more, at offset 12. It goes to jn
	// when nonzero, and then the whole 16-byte node is deleted; _Al is not read.
	uint buffer = *(uint*)((byte*)_Ptr + 8 + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
	delete(_Ptr, 16u);
}

internal static unsafe void
FreeBlBuffer(
	bl* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		// Unlike the jn-based helpers, this deletes the buffer at offset 4 directly, with a size
		// argument of 64.
		delete((void*)buffer, 64u);
	}
}

internal static unsafe bc*
AllocateBeArray(
	be* e,
	uint _Count)
{
	// 67108863 is the largest count whose 64-byte size fits a uint (67108863 × 64 = 4294967232),
	// so larger counts go to jc before the multiply can wrap.
	if (_Count > 67108863)
	{
		jc();
	}
	uint bytes = _Count * 64;
	// A zero count gives zero bytes and returns null without allocating.
	if (bytes == 0)
	{
		return null;
	}
	// 64 elements make exactly 4096 bytes and take the aligned path, while 63 elements (4032
	// bytes) use @new directly.
	if (bytes >= 4096)
	{
		return (bc*)AllocateAligned(bytes);
	}
	return (bc*)@new(bytes);
}

internal static unsafe char*
AllocateWideCharArray(
	l* e,
	uint _Count)
{
	// Two-byte elements: counts above 2147483647 would overflow the one-bit shift, and 2048
	// characters (4096 bytes) is the first count sent to AllocateAligned.
	if (_Count > 2147483647u)
	{
		jc();
	}
	uint bytes = _Count << 1;
	if (bytes == 0)
	{
		return null;
	}
	if (bytes >= 4096)
	{
		return (char*)AllocateAligned(bytes);
	}
	return (char*)@new(bytes);
}

internal static unsafe void
FreeApBuffer(
	ap* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static ISVariant.Type
ToVariantType(
	ZALTALIN.FormulaNET.ValueType type)
{
	// Maps each managed value type onto a native variant type; String maps to DIGITAL, Vector to
	// LIST, Signal to REF and Tag to REF2.
	switch (type)
	{
	case ZALTALIN.FormulaNET.ValueType.Real:
		return ISVariant.Type.REAL;
	case ZALTALIN.FormulaNET.ValueType.Integer:
		return ISVariant.Type.INTEGER;
	case ZALTALIN.FormulaNET.ValueType.String:
		return ISVariant.Type.DIGITAL;
	case ZALTALIN.FormulaNET.ValueType.Vector:
		return ISVariant.Type.LIST;
	case ZALTALIN.FormulaNET.ValueType.Signal:
		return ISVariant.Type.REF;
	case ZALTALIN.FormulaNET.ValueType.Tag:
		return ISVariant.Type.REF2;
	}
	// Reached for any value outside the six listed cases, such as an integer cast to ValueType.
	throw new ArgumentException("Invalid value for ValueType");
}

internal static double
ToUnixSeconds(
	DateTime time)
{
	// Fractional seconds since ManHelper.s_Epoch; times earlier than it give negative results.
	return (time - ManHelper.s_Epoch).TotalSeconds;
}

internal static FactoryFactory.Type
ToFactoryType(
	ProgramMode mode)
{
	// The three modes map one to one, and any other value throws ArgumentOutOfRangeException.
	return mode switch
	{
		ProgramMode.Offline => FactoryFactory.Type.OFFLINE, 
		ProgramMode.Online => FactoryFactory.Type.ONLINE, 
		ProgramMode.Config => FactoryFactory.Type.CONFIG, 
		_ => throw new ArgumentOutOfRangeException(), 
	};
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool
IsNonNegative(
	uint w)
{
	// True when the unsigned value also fits a non-negative int, that is, when it is at most
	// 2147483647.
	return w <= int.MaxValue;
}

internal static unsafe int
SaturateToInt(
	uint w,
	Saturate* __unnamed001)
{
	// Clamps instead of wrapping: 3000000000 would cast to a negative int, so it returns
	// int.MaxValue, while 5 returns 5.
	if (w > int.MaxValue)
	{
		return int.MaxValue;
	}
	return (int)w;
}

internal static unsafe void
DestroyBuBlock(
	bu* e)
{
	mv(e);
}

/// <summary>
/// Zeroes the three words at offsets 0, 4 and 8. GrowBuCapacity reads offsets 0 and 8 as begin and
/// end of storage, so the capacity starts at 0.
/// </summary>
internal static unsafe bu*
InitializeBuStorage(
	bu* e)
{
	*(long*)e = 0L;
	*(int*)((byte*)e + 8) = 0;
	return e;
}

internal static unsafe void
FreeBrBuffer(
	br* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
DestroyBzBlock(
	bz* e)
{
	my(e);
}

internal static unsafe void
FreeBqBuffer(
	bq* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
DestroyBsBlock(
	bs* e)
{
	mz(e);
}

internal static unsafe bs*
InitializeBsStorage(
	bs* e)
{
	*(long*)e = 0L;
	*(int*)((byte*)e + 8) = 0;
	return e;
}

internal static unsafe void
DestroyAeBlock(
	ae* e)
{
	nb(e);
}

/// <summary>
/// Same three-word zeroing as InitializeBuStorage, so GrowAeCapacity starts from a capacity of 0.
/// </summary>
internal static unsafe ae*
InitializeAeStorage(
	ae* e)
{
	*(long*)e = 0L;
	*(int*)((byte*)e + 8) = 0;
	return e;
}

internal static unsafe void
FreeAkBuffer(
	ak* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe uint
GetBuMaxSize(
	bu* e)
{
	// 536870911 is uint.MaxValue / 8, the count limit for eight-byte elements, and GrowBuCapacity
	// caps its result here.
	return 536870911u;
}

internal static unsafe void
AllocateBzNode(
	bz* e)
{
	// Allocates one 24-byte cc and points its first two words at itself before storing it in e's
	// first word, so the node starts linked only to itself.
	cc* ptr = AllocateCcArray((ch*)e, 1u);
	*(int*)ptr = (int)ptr;
	*(int*)((byte*)ptr + 4) = (int)ptr;
	*(int*)e = (int)ptr;
}

internal static unsafe uint
GetAeMaxSize(
	ae* e)
{
	// 1073741823 is uint.MaxValue / 4, the count limit for four-byte elements.
	return 1073741823u;
}

/// <summary>
/// Counts 16-bit units up to the first zero, so "abc" gives 3 and an empty string gives 0 without
/// entering the loop. _First must point at a zero-terminated sequence.
/// </summary>
internal static unsafe uint
GetStringLength(
	char* _First)
{
	char* ptr = _First;
	if (*(short*)_First != 0)
	{
		do
		{
			ptr++;
		}
		while (*(short*)ptr != 0);
	}
	return (uint)(int)(ptr - _First);
}

internal static unsafe double*
CopyDoublesN(
	double* _First,
	uint _Count,
	double* _Dest,
	ce* _Al)
{
	CopyDoublesFast(_First, _Count, _Dest);
	// The result is one past the last slot written; three doubles copied to 0x1000 return 0x1018.
	// _Al is not read.
	return (double*)((byte*)_Dest + (int)(_Count * 8));
}

internal static unsafe double*
CopyDoubleRange(
	double* _First,
	double* _Last,
	double* _Dest,
	ce* _Al)
{
	CopyDoubleRangeFast(_First, _Last, _Dest);
	return _Dest + (_Last - _First);
}

/// <summary>
/// Does nothing, since doubles have no destructor to run.
/// </summary>
internal static unsafe void
DestroyDoubleRange(
	double* _First,
	double* _Last,
	ce* _Al)
{
}

internal static unsafe double*
CopyDoubleRangeForward(
	double* _First,
	double* _Last,
	double* _Dest)
{
	return CopyDoubleRangeFast(_First, _Last, _Dest);
}

internal static unsafe int*
CopyIntsN(
	int* _First,
	uint _Count,
	int* _Dest,
	cf* _Al)
{
	CopyIntsFast(_First, _Count, _Dest);
	// Four-byte elements: three ints copied to 0x1000 return 0x100C.
	return (int*)((byte*)_Dest + (int)(_Count * 4));
}

internal static unsafe int*
CopyIntRange(
	int* _First,
	int* _Last,
	int* _Dest,
	cf* _Al)
{
	CopyIntRangeFast(_First, _Last, _Dest);
	return _Dest + (_Last - _First);
}

internal static unsafe void
DestroyIntRange(
	int* _First,
	int* _Last,
	cf* _Al)
{
}

internal static unsafe int*
CopyIntRangeForward(
	int* _First,
	int* _Last,
	int* _Dest)
{
	return CopyIntRangeFast(_First, _Last, _Dest);
}

internal static unsafe cc*
AllocateCcArray(
	ch* e,
	uint _Count)
{
	// 178956970 × 24 = 4294967280 is the largest size that fits a uint. 171 elements (4104 bytes)
	// is the first count sent to AllocateAligned, while 170 (4080 bytes) still uses @new.
	if (_Count > 178956970)
	{
		jc();
	}
	uint bytes = _Count * 24;
	if (bytes == 0)
	{
		return null;
	}
	if (bytes >= 4096)
	{
		return (cc*)AllocateAligned(bytes);
	}
	return (cc*)@new(bytes);
}

internal static unsafe void
FreeCiStorage(
	ci* e)
{
	// Unlike the offset-4 helpers, this reads the word at offset 0 and passes it to mz when
	// nonzero.
	uint buffer = *(uint*)e;
	if (buffer != 0)
	{
		mz(buffer);
	}
}

internal static unsafe uint
GrowBuCapacity(
	bu* e,
	uint _Newsize)
{
	// The current capacity is the byte span from begin (offset 0) to end of storage (offset 8),
	// divided by the eight-byte element size.
	uint capacity = (uint)(*(int*)((byte*)e + 8) - *(int*)e >> 3);
	uint maxSize = GetBuMaxSize(e);
	uint growth = capacity >> 1;
	// Comparing with maxSize - growth keeps growth + capacity from exceeding the maximum; when it
	// would, the maximum itself is returned.
	if (capacity > maxSize - growth)
	{
		return maxSize;
	}
	uint grownCapacity = growth + capacity;
	// Growth is by half: a capacity of 10 grows to 15, so a request for 12 gets 15 and a request
	// for 20 gets 20.
	if (grownCapacity >= _Newsize)
	{
		return grownCapacity;
	}
	return _Newsize;
}

internal static unsafe uint
GetBzMaxSize(
	bz* e)
{
	// 178956970 matches the count limit AllocateCcArray enforces for 24-byte elements.
	return 178956970u;
}

internal static unsafe uint
GrowAeCapacity(
	ae* e,
	uint _Newsize)
{
	// Same 1.5× policy for four-byte elements, so the byte span is shifted right by 2 instead of
	// 3.
	uint capacity = (uint)(*(int*)((byte*)e + 8) - *(int*)e >> 2);
	uint maxSize = GetAeMaxSize(e);
	uint growth = capacity >> 1;
	if (capacity > maxSize - growth)
	{
		return maxSize;
	}
	uint grownCapacity = growth + capacity;
	if (grownCapacity >= _Newsize)
	{
		return grownCapacity;
	}
	return _Newsize;
}

internal static unsafe double*
CopyDoublesFast(
	double* _First,
	uint _Object_count,
	double* _Dest)
{
	// The byte count is the element count shifted left by 3, and the destination end is returned.
	uint n = _Object_count << 3;
	memmove(_Dest, _First, n);
	return (double*)((byte*)_Dest + (int)n);
}

internal static unsafe double*
CopyDoubleRangeFast(
	double* _First,
	double* _Last,
	double* _Dest)
{
	uint n = (uint)(int)((byte*)_Last - (byte*)_First);
	memmove(_Dest, _First, n);
	return (double*)((byte*)_Dest + (int)n);
}

internal static unsafe double*
MoveDoubleRangeBackwardFast(
	double* _First,
	double* _Last,
	double* _Dest)
{
	// Here _Dest is the end of the destination, and the copy is placed so it finishes there. Three
	// doubles (24 bytes) with _Dest at 0x2018 land at 0x2000, which memmove returns as the start.
	uint n = (uint)(int)((byte*)_Last - (byte*)_First);
	return (double*)memmove((byte*)_Dest - (int)n, _First, n);
}

internal static unsafe int*
CopyIntsFast(
	int* _First,
	uint _Object_count,
	int* _Dest)
{
	uint n = _Object_count << 2;
	memmove(_Dest, _First, n);
	return (int*)((byte*)_Dest + (int)n);
}

internal static unsafe int*
CopyIntRangeFast(
	int* _First,
	int* _Last,
	int* _Dest)
{
	uint n = (uint)(int)((byte*)_Last - (byte*)_First);
	memmove(_Dest, _First, n);
	return (int*)((byte*)_Dest + (int)n);
}

internal static unsafe int*
MoveIntRangeBackward(
	int* _First,
	int* _Last,
	int* _Dest)
{
	uint n = (uint)(int)((byte*)_Last - (byte*)_First);
	// Same end-anchored copy for ints: three ints with _Dest at 0x200C are copied to 0x2000.
	return (int*)memmove((byte*)_Dest - (int)n, _First, n);
}

internal static unsafe void
DestroyCcNode(
	ch* _Al,
	cc* _Ptr)
{
	// The ISVariant eight bytes into the node is handed to jq before the 24-byte node is deleted;
	// 24 bytes is the element size AllocateCcArray uses.
	jq((ISVariant*)((byte*)_Ptr + 8));
	delete(_Ptr, 24u);
}

internal static unsafe void
ReleaseCjBlock(
	cj* e)
{
}

internal static unsafe void
FreeCkBuffer(
	ck* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		// Deletes the buffer at offset 4 with a size argument of 24.
		delete((void*)buffer, 24u);
	}
}

internal static unsafe double*
AllocateDoubleArray(
	ce* e,
	uint _Count)
{
	// Eight-byte elements: 512 doubles (4096 bytes) is the first count sent to AllocateAligned.
	if (_Count > 536870911)
	{
		jc();
	}
	uint bytes = _Count << 3;
	if (bytes == 0)
	{
		return null;
	}
	if (bytes >= 4096)
	{
		return (double*)AllocateAligned(bytes);
	}
	return (double*)@new(bytes);
}

internal static unsafe void
ReserveBsCapacity(
	bs* e,
	uint _Newcapacity)
{
	// Points begin and current end at a fresh array and sets end of storage to begin +
	// _Newcapacity × 4. Existing pointers in e are overwritten, so e must hold no storage; a
	// capacity of 0 leaves all three words null.
	uint* ptr = AllocateUIntArray((bt*)e, _Newcapacity);
	*(int*)e = (int)ptr;
	*(int*)((byte*)e + 4) = (int)ptr;
	*(int*)((byte*)e + 8) = (int)((byte*)ptr + (int)_Newcapacity * 4);
}

internal static unsafe uint
GetBsMaxSize(
	bs* e)
{
	return 1073741823u;
}

internal static unsafe int*
AllocateIntArray(
	cf* e,
	uint _Count)
{
	// 1073741823 × 4 fits a uint, and 1024 ints (4096 bytes) is the first count sent to
	// AllocateAligned.
	if (_Count > 1073741823)
	{
		jc();
	}
	uint bytes = _Count << 2;
	if (bytes == 0)
	{
		return null;
	}
	if (bytes >= 4096)
	{
		return (int*)AllocateAligned(bytes);
	}
	return (int*)@new(bytes);
}

internal static unsafe uint*
AllocateUIntArray(
	bt* e,
	uint _Count)
{
	if (_Count > 1073741823)
	{
		jc();
	}
	uint bytes = _Count << 2;
	if (bytes == 0)
	{
		return null;
	}
	if (bytes >= 4096)
	{
		return (uint*)AllocateAligned(bytes);
	}
	return (uint*)@new(bytes);
}

internal static unsafe void
DestroyBpBlock(
	bp* e)
{
	oy(e);
}

internal static unsafe void
AllocateBpNode(
	bp* e)
{
	// Same self-linked setup as AllocateBzNode, but with a 16-byte ca node.
	ca* ptr = AllocateCaArray((cl*)e, 1u);
	*(int*)ptr = (int)ptr;
	*(int*)((byte*)ptr + 4) = (int)ptr;
	*(int*)e = (int)ptr;
}

internal static unsafe ca*
AllocateCaArray(
	cl* e,
	uint _Count)
{
	// 268435455 × 16 = 4294967280 fits a uint, and 256 elements is the first count to reach 4096
	// bytes.
	if (_Count > 268435455)
	{
		jc();
	}
	uint bytes = _Count * 16;
	if (bytes == 0)
	{
		return null;
	}
	if (bytes >= 4096)
	{
		return (ca*)AllocateAligned(bytes);
	}
	return (ca*)@new(bytes);
}

internal static unsafe void
DestroyCaNode(
	cl* _Al,
	ca* _Ptr)
{
	// Same release as ReleaseBaNode: the buffer word at offset 12 goes to jn when nonzero, and
	// then the 16-byte node is deleted.
	uint buffer = *(uint*)((byte*)_Ptr + 8 + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
	delete(_Ptr, 16u);
}

internal static unsafe string
PtrToStringUni(
	char* s)
{
	IntPtr ptr = new IntPtr(s);
	// Copies characters up to the first zero into a new string; for a null pointer,
	// Marshal.PtrToStringUni returns null.
	return Marshal.PtrToStringUni(ptr);
}

internal static unsafe string
PtrToStringUniFromStd(
	i* s)
{
	// The character pointer comes from kp, and the copy then stops at the first zero.
	char* chars = kp((k*)s);
	IntPtr ptr = new IntPtr(chars);
	return Marshal.PtrToStringUni(ptr);
}

internal static unsafe void
FreeCoBuffer(
	co* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
FreeCpBuffer(
	cp* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
FreeVariableInfoBuffer(
	VariableInfo* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool
IsNonNegativeUnsigned(
	uint w)
{
	return w <= int.MaxValue;
}

internal static unsafe int
SaturateToIntUnsigned(
	uint w,
	Saturate* __unnamed001)
{
	if (w > int.MaxValue)
	{
		return int.MaxValue;
	}
	return (int)w;
}

internal static unsafe void
FreeCqBuffer(
	cq* e)
{
	uint buffer = *(uint*)((byte*)e + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
}

internal static unsafe void
DestroyCsBlock(
	cs* e)
{
	pv(e);
}

internal static unsafe void
ReleaseCvBlock(
	cv* e)
{
}

internal static unsafe void
DestroyCtNode(
	cx* _Al,
	ct* _Ptr)
{
	// The InnerVariableInfo starts eight bytes into the node, so its buffer word is at node offset
	// 12; the node itself is 20 bytes.
	InnerVariableInfo* ptr = (InnerVariableInfo*)((byte*)_Ptr + 8);
	uint buffer = *(uint*)((byte*)ptr + 4);
	if (buffer != 0)
	{
		jn(buffer);
	}
	delete(_Ptr, 20u);
}

[SecuritySafeCritical]
internal static unsafe ZALTALIN.FormulaNET.IExtension
GetExtensionFromHandle(
	de* e)
{
	// e's first word holds a GCHandle value. Its target is cast to IExtension, which throws
	// InvalidCastException for any other object, so this must not run after FreeExtensionHandle
	// has zeroed the word.
	GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)e);
	return (ZALTALIN.FormulaNET.IExtension)gCHandle.Target;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void
FreeExtensionHandle(
	de* e)
{
	GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)e);
	// The word is zeroed after Free, so no freed handle value is left in e.
	gCHandle.Free();
	*(int*)e = 0;
}

[SecuritySafeCritical]
internal static unsafe ZALTALIN.FormulaNET.IFunctionDef
GetFunctionDefFromHandle(
	di* e)
{
	// Same handle read as GetExtensionFromHandle, cast to IFunctionDef.
	GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)e);
	return (ZALTALIN.FormulaNET.IFunctionDef)gCHandle.Target;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void
FreeFunctionDefHandle(
	di* e)
{
	GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)e);
	gCHandle.Free();
	*(int*)e = 0;
}

internal static unsafe void
AllocateAwNode(
	aw* e)
{
	// Same self-linked setup as AllocateBzNode, using one 64-byte bc from AllocateBeArray.
	bc* ptr = AllocateBeArray((be*)e, 1u);
	*(int*)ptr = (int)ptr;
	*(int*)((byte*)ptr + 4) = (int)ptr;
	*(int*)e = (int)ptr;
}

/// <summary>
/// Sets the word at offset 16 to 0 and the word at offset 20 to 7, and writes a zero character at
/// offset 0, so the text reads as empty.
/// </summary>
internal static unsafe void
InitializeEmptyText(
	i* e)
{
	*(int*)((byte*)e + 16) = 0;
	*(int*)((byte*)e + 20) = 7;
	*(short*)e = 0;
}

internal static unsafe uint
GetAwMaxSize(
	aw* e)
{
	// Equals the count limit AllocateBeArray enforces for its 64-byte elements.
	return 67108863u;
}

internal static void
ThrowNestedModuleLoadException(
	System.Exception innerException,
	System.Exception nestedException)
{
	// Carries both the primary failure and the later one raised while the load was being undone.
	throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
}

internal static void
ThrowModuleLoadException(
	string errorMessage)
{
	throw new ModuleLoadException(errorMessage);
}

internal static void
ThrowModuleLoadExceptionWithInner(
	string errorMessage,
	System.Exception innerException)
{
	throw new ModuleLoadException(errorMessage, innerException);
}

internal static void
RegisterUninitializer(
	EventHandler handler)
{
	// RegisterUnloadEvents uses this to add OnUnloadEvent to ModuleUninitializer's handlers.
	ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
}

[SecuritySafeCritical]
internal static unsafe Guid
ToGuid(
	_GUID* guid)
{
	// Reads the 16-byte GUID layout field by field: a uint at offset 0, ushorts at 4 and 6, then
	// the eight bytes from 8 to 15 in order.
	return new Guid(*(uint*)guid, *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *((byte*)guid + 8), *((byte*)guid + 9), *((byte*)guid + 10), *((byte*)guid + 11), *((byte*)guid + 12), *((byte*)guid + 13), *((byte*)guid + 14), *((byte*)guid + 15));
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool
__scrt_is_safe_for_managed_code()
{
	// False while the native DllMain reason is 0 or 1 (DLL_PROCESS_DETACH or DLL_PROCESS_ATTACH),
	// and true for any other value.
	return __scrt_native_dllmain_reason switch
	{
		1u => false, 
		0u => false, 
		_ => true, 
	};
}

[SecuritySafeCritical]
internal static unsafe int
KeepAliveAndReturnZero(
	void* cookie)
{
	GC.KeepAlive(int.MaxValue);
	// The cookie is not read, and the result is always 0.
	return 0;
}

[SecuritySafeCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool
ShouldRunNativeShutdown()
{
	// True in two cases: rq() returns true while hs is false, or rr() returns true while hz is
	// false and native startup is still not_initialized.
	if (rq() && !hs)
	{
		return true;
	}
	if (rr() && !hz && __scrt_current_native_startup_state == __scrt_native_startup_state.not_initialized)
	{
		return true;
	}
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool
IsRuntimeReady()
{
	return hq;
}

internal static void
ResetUnloadCount()
{
	UnloadEventsPending = 0;
}

internal static void
ResetUnloadGuard()
{
	UnloadGuard = 0;
}

internal static void
ResetIsInitialized()
{
	NativeStartupDone = false;
}

internal static void
ResetExitProgress()
{
	ExitProgress = Progress.NotStarted;
}

internal static void
ResetLoadProgress()
{
	LoadProgress = Progress.NotStarted;
}

internal static void
ResetShutdownProgress()
{
	ShutdownProgress = Progress.NotStarted;
}

internal static void
ResetStartupProgress()
{
	StartupProgress = Progress.NotStarted;
}

[SecuritySafeCritical]
internal static unsafe void
InitializeDefaultAppDomain(
	LanguageSupport* e)
{
	// The message is stored before ru runs, so a handler that reads GetErrorMessage after a
	// failure in ru gets this stage's text.
	SetErrorMessage((dk*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
	ru();
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void
RegisterUnloadEvents(
	LanguageSupport* e)
{
	// As in InitializeDefaultAppDomain, the stage text is set before the step it describes.
	SetErrorMessage((dk*)e, "The C++ module failed to load during registration for the unload events.\n");
	RegisterUninitializer(new EventHandler(OnUnloadEvent));
}

[SecurityCritical]
internal static void
RunAppExitCallback()
{
	_app_exit_callback();
}

[SecurityCritical]
internal static unsafe int
OnProcessExit(
	void* cookie)
{
	// Runs _exit_callback and clears hs. Only when hw is set does it call _cexit, reset native
	// startup to not_initialized and clear hw; after that, hz is cleared and 0 is returned.
	_exit_callback();
	hs = false;
	if (hw)
	{
		_cexit();
		__scrt_current_native_startup_state = __scrt_native_startup_state.not_initialized;
		hw = false;
	}
	hz = false;
	return 0;
}

[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
[PrePrepareMethod]
internal static void
OnUnloadEvent(
	object sender,
	EventArgs e)
{
	// Both conditions must hold: unload events are pending, and this call is the first to swap
	// UnloadGuard from 0 to 1. Later or concurrent calls see 1 and skip the work.
	if (UnloadEventsPending != 0 && Interlocked.Exchange(ref UnloadGuard, 1) == 0)
	{
		// The decremented value is kept, so sl runs only in the call that brings ht to 0, and only
		// after the app exit callback.
		int remaining = Interlocked.Decrement(ref ht);
		RunAppExitCallback();
		if (remaining == 0)
		{
			sl();
		}
	}
}

[DebuggerStepThrough]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
internal static unsafe void
CompleteUnloadWithException(
	LanguageSupport* e,
	System.Exception innerException)
{
	// Does the same release as OnUnloadEvent but without its guard, for a load that already took
	// its ht count. A failure is rethrown as a nested exception that carries both innerException
	// and the new exception.
	try
	{
		int remaining = Interlocked.Decrement(ref ht);
		RunAppExitCallback();
		if (remaining == 0)
		{
			sl();
		}
	}
	catch (System.Exception ex)
	{
		ThrowNestedModuleLoadException(innerException, ex);
	}
}

[SecurityCritical]
internal static unsafe LanguageSupport*
InitializeLanguageSupport(
	LanguageSupport* e)
{
	// Creates the GCHandle that SetErrorMessage and GetErrorMessage go through, so this must run
	// before either; DisposeLanguageSupport frees it.
	AllocateLanguageHandle((dk*)e);
	return e;
}

[SecurityCritical]
internal static unsafe void
DisposeLanguageSupport(
	LanguageSupport* e)
{
	FreeLanguageSupportHandle((dk*)e);
}

[DebuggerStepThrough]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
internal static unsafe void
LoadNativeModule(
	LanguageSupport* e)
{
	// Stays false if the failure happens before ht was incremented, so the catch gives back only a
	// count this call actually took.
	bool countTaken = false;
	RuntimeHelpers.PrepareConstrainedRegions();
	try
	{
		SetErrorMessage((dk*)e, "The C++ module failed to load.\n");
		// The increment sits in the finally of an empty constrained try, so a thread abort cannot
		// land between the increment and setting countTaken, which then tells the catch whether the
		// count must be given back.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
		}
		finally
		{
			Interlocked.Increment(ref ht);
			countTaken = true;
		}
		// si runs only after the count is taken, so a failure inside it is undone through
		// CompleteUnloadWithException.
		si(e);
	}
	catch (System.Exception ex)
	{
		if (countTaken)
		{
			// If this throws its nested exception, that exception replaces the ModuleLoadException
			// below.
			CompleteUnloadWithException(e, ex);
		}
		// The message is the stage text stored last, so it names the step that failed.
		ThrowModuleLoadExceptionWithInner(GetErrorMessage((dk*)e), ex);
	}
}

[SecuritySafeCritical]
internal static unsafe string
GetErrorMessage(
	dk* e)
{
	// The handle starts with a null target from AllocateLanguageHandle, so this returns null until
	// SetErrorMessage has stored text.
	GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)e);
	return (string)gCHandle.Target;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe dk*
SetErrorMessage(
	dk* e,
	string t)
{
	GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)e);
	// Replaces the target in place, keeping the same handle value in e.
	gCHandle.Target = t;
	return e;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void
FreeLanguageSupportHandle(
	dk* e)
{
	GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)e);
	// After Free the word is zeroed, so the handle value cannot be reused from e.
	gCHandle.Free();
	*(int*)e = 0;
}

[DebuggerStepThrough]
[SecuritySafeCritical]
internal static unsafe dk*
AllocateLanguageHandle(
	dk* e)
{
	// The handle is created with a null target and is filled later by SetErrorMessage.
	IntPtr target = (IntPtr)GCHandle.Alloc(null);
	*(int*)e = (int)target;
	return e;
}

[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
[SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
internal static unsafe int
CxxExceptionFilter(
	_EXCEPTION_POINTERS* pExPtrs)
{
	// A filter result of 0 is EXCEPTION_CONTINUE_SEARCH, which is what non-C++ exceptions get.
	const uint EH_EXCEPTION_NUMBER = 0xE06D7363;

	// The first word of the pointers block is the exception record, and the record's first field
	// is the exception code compared below.
	EHExceptionRecord* pExRec = (EHExceptionRecord*)*(int*)pExPtrs;

	// If it is not a C++ EH exception, don't handle it.
	if (*(uint*)pExRec != EH_EXCEPTION_NUMBER)
		return 0;

	// Stash the completed exception pointer in the __current_exception slot.
	*(int*)__current_exception() = (int)pExRec;

	// The second word of the pointers block is the context record, and it fills the matching
	// context slot before terminate.
	int pExCtx = *(int*)((byte*)pExPtrs + 4);
	*(int*)__current_exception_context() = pExCtx;

	terminate();
	return 0;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe System.ValueType
GetExitCookieObject()
{
	// Rebuilds a GCHandle from ExitCookieHandle and returns it boxed; with no handle stored, the
	// result is null.
	if (ExitCookieHandle != null)
	{
		IntPtr target = new IntPtr(ExitCookieHandle);
		return (System.ValueType)GCHandle.FromIntPtr(target);
	}
	return null;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void
SetExitCookieObject(
	object value)
{
	ExitCookieHandle = null;
	sy(value);
}

[DebuggerStepThrough]
[SecurityCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool
HasExitCookie()
{
	return sz() != null;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static void
IncrementInitializationDepth()
{
	// With no exit cookie, a new object is stored and the depth restarts at 0, so the first call
	// leaves it at 1.
	if (!HasExitCookie())
	{
		SetExitCookieObject(new object());
		InitializationDepth = 0;
	}
	InitializationDepth = InitializationDepth + 1;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static void
DecrementInitializationDepth()
{
	// Calls to this must match calls to IncrementInitializationDepth; ta runs only when the count
	// returns to exactly 0.
	InitializationDepth = InitializationDepth - 1;
	if (InitializationDepth == 0)
	{
		ta();
	}
}

[DebuggerStepThrough]
[SecurityCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool
TryIncrementInitializationDepth()
{
	// The depth is raised whether or not this returns true.
	IncrementInitializationDepth();
	return HasExitCookie();
}

[DebuggerStepThrough]
[SecurityCritical]
internal static void
ReleaseInitializationDepth()
{
	DecrementInitializationDepth();
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe int
_initatexit_m()
{
	// Stays 0, and nothing is allocated, when TryIncrementInitializationDepth returns false.
	int result = 0;
	if (TryIncrementInitializationDepth())
	{
		// 128 bytes hold 32 four-byte slots. AllocHGlobal throws OutOfMemoryException rather than
		// returning zero, so no null check follows.
		IntPtr intPtr = Marshal.AllocHGlobal(128);
		__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
		// End equals begin in encoded form, which marks the list as empty.
		__onexitend_m = __onexitbegin_m;
		__exit_list_size_m = 32u;
		result = 1;
	}
	return result;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe int
_initatexit_app_domain()
{
	// Same setup for the app-domain list, but 1 is returned whether or not the list was set up.
	if (TryIncrementInitializationDepth())
	{
		IntPtr intPtr = Marshal.AllocHGlobal(128);
		__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
		__onexitend_app_domain = __onexitbegin_app_domain;
		__exit_list_size_app_domain = 32u;
	}
	return 1;
}

[DebuggerStepThrough]
internal static ModuleHandle
GetThisModuleHandle()
{
	return typeof(ThisModule).Module.ModuleHandle;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe delegate*<void*>
ResolveMethodFunctionPointer(
	delegate*<void*> methodToken)
{
	ModuleHandle moduleHandle = GetThisModuleHandle();
	// The incoming pointer is never called. Its value, cut to 32 bits, is used as a method token
	// resolved in this module, and the native entry point of that method is returned.
	RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
	IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
	return (delegate*<void*>)functionPointer.ToPointer();
}
}
