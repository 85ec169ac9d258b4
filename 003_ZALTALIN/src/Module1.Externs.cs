/*
 * Declares part of the partial class Module1, which is static fields of start-up state and a set
 * of extern methods whose bodies are in unmanaged code, as MethodImplOptions.Unmanaged marks.
 * PreserveSig keeps each signature exactly as declared, with no failure HRESULT turned into an
 * exception. SuppressUnmanagedCodeSecurity drops the runtime's unmanaged-code permission check on
 * each call. Most of these methods take a single pointer to one of the fieldless structs declared
 * with the native types, so the managed side passes addresses without reading what they point at.
 */
using System.Runtime.CompilerServices;
using System.Security;
using ZALTALIN.Formula;
using CrtImplementationDetails;

// The rest of Module1: functions of the native core and the runtime's start-up glue (a host not
// rebuilt), and the start-up state they share.
internal partial class Module1
{
/// <summary>
/// Static, so it starts false, as do the next three flags; ht starts at 0.
/// </summary>
internal static bool hs;
internal static bool hz;
internal static bool hq;
internal static bool hw;
internal static int ht;
/// <summary>
/// A pointer to a slot holding a function pointer that takes no arguments and returns nothing; it
/// starts null, as does __onexitend_m.
/// </summary>
internal static unsafe delegate*<void>* __onexitbegin_m;
internal static unsafe delegate*<void>* __onexitend_m;
/// <summary>
/// Starts at 0, as does __scrt_native_dllmain_reason.
/// </summary>
internal static uint __exit_list_size_m;
internal static uint __scrt_native_dllmain_reason;
/// <summary>
/// Starts as not_initialized, since that member has the value 0 and is the only one the enum
/// declares.
/// </summary>
internal static __scrt_native_startup_state __scrt_current_native_startup_state;

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
jc();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
jn(
	uint p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
km(
	au* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
kn(
	aw* p0);

/// <summary>
/// Returns a char*, which in C# points at 16-bit UTF-16 units, not bytes.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe char*
kp(
	k* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
mv(
	bu* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
my(
	bz* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
mz(
	bs* p0);

/// <summary>
/// Overload of the mz above: a uint argument selects this one and a bs* pointer selects the other.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
mz(
	uint p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
nb(
	ae* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
oy(
	bp* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
pv(
	cs* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
jq(
	ISVariant* p0);

/// <summary>
/// rq and rr return bool across the unmanaged boundary; PreserveSig means the value arrives as
/// returned, with no HRESULT check.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern bool
rq();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern bool
rr();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
ru();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void
si(
	LanguageSupport* p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
sl();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
sy(
	object p0);

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern object
sz();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
ta();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
_app_exit_callback();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void
_exit_callback();
}
