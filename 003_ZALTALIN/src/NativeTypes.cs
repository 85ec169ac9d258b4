// Stand-in: native types of the formula engine's core and of the C/C++ runtime (a host not
// rebuilt). Module1 only points at them, so each is an opaque struct.
namespace std
{
    /// <summary>
    /// Empty struct nested in namespace std; like every type in this file it declares no fields.
    /// </summary>
    internal struct _Ref_count_base { }
}

/// <summary>
/// not_initialized is the only member and has the value 0, so default(__scrt_native_startup_state)
/// equals it.
/// </summary>
internal enum __scrt_native_startup_state { not_initialized }

/// <summary>
/// C# gives an empty struct a size of 1, so sizeof(_GUID) is 1, and pointer arithmetic on any of
/// these types steps one byte, not the native size.
/// </summary>
internal struct _GUID { }
internal struct _EXCEPTION_POINTERS { }
internal struct EHExceptionRecord { }
internal struct _s__ThrowInfo { }
internal struct __std_exception_data { }
internal struct ParseState { }
internal struct StringId { }
internal struct InnerVariableInfo { }
internal struct IParseState { }
internal struct VariableInfo { }

/// <summary>
/// Fieldless structs used as pointer targets, as in km(au*) and kn(aw*); there is nothing for
/// managed code to read through such a pointer.
/// </summary>
internal struct ae { }
internal struct ak { }
internal struct an { }
internal struct ao { }
internal struct ap { }
internal struct at { }
internal struct au { }
internal struct aw { }
internal struct ay { }
internal struct az { }
internal struct ba { }
internal struct bc { }
internal struct be { }
internal struct bf { }
internal struct bh { }
internal struct bk { }
internal struct bl { }
internal struct bp { }
internal struct bq { }
internal struct br { }
internal struct bs { }
internal struct bt { }
internal struct bu { }
internal struct bz { }
internal struct ca { }
internal struct cc { }
internal struct ce { }
internal struct cf { }
internal struct ch { }
internal struct ci { }
internal struct cj { }
internal struct ck { }
internal struct cl { }
internal struct co { }
internal struct cp { }
internal struct cq { }
internal struct cs { }
internal struct ct { }
internal struct cv { }
internal struct cx { }
internal struct de { }
internal struct di { }
internal struct dk { }
internal struct i { }
internal struct j { }
internal struct l { }
/// <summary>
/// k also nests an empty _Bxty; a k* is what kp takes.
/// </summary>
internal struct k { internal struct _Bxty { } }
