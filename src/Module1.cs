/*
 * Static helpers behind AO tracking and calibration code. They cover native imports, module
 * start-up and shutdown bookkeeping, a reference-counted module lock, and functions that read and
 * write native objects at fixed byte offsets. Pointers are handled as four-byte ints throughout.
 * Rotator angles become steps at 29.25 per degree, so 10530 steps make one turn, and the steps
 * reach hardware through AORotatorDevice. Managed objects are reached through GCHandles stored
 * inside native blocks. Statics such as SMX, CI and CalibrateAO are shared by every instance, so
 * the last Tracking_ctor or MaximCameraDriver_SetDriver call decides where results go.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;
using AO.Device;
using CrtImplementationDetails;
using ManagedUnmanaged;
using SteadyStarEngine;

internal unsafe partial class Module1
{
/// <summary>
/// The Progress.State fields record how far each start-up phase has got, and the Reset functions
/// near the end set each one back to NotStarted. FixedAddressValueType keeps each such static at
/// one address for the life of the domain.
/// </summary>
[FixedAddressValueType]
internal static Progress.State InitializedVtables;

/// <summary>
/// DomainUnload sets this to 1 through Interlocked.Exchange, so its unload work runs at most once.
/// ResetCurrentDomainUninitialized puts it back to 0.
/// </summary>
[FixedAddressValueType]
internal static int CurrentDomainUninitialized;

[FixedAddressValueType]
internal static bool IsDefaultDomain;

[FixedAddressValueType]
internal static Progress.State InitializedNative;

/// <summary>
/// DomainUnload does nothing while this is 0.
/// </summary>
[FixedAddressValueType]
internal static int CurrentDomainInitialized;

[FixedAddressValueType]
internal static Progress.State InitializedPerProcess;

[FixedAddressValueType]
internal static Progress.State InitializedPerAppDomain;

/// <summary>
/// Capacity, in entries, of the app-domain exit list. _initatexit_app_domain sets it to 32 for a
/// 128-byte block of four-byte entries.
/// </summary>
[FixedAddressValueType]
internal static uint __exit_list_size_app_domain;

/// <summary>
/// Begin and end of that list, both stored after passing through _encode_pointer. Begin equal to
/// end means the list is empty.
/// </summary>
[FixedAddressValueType]
internal static delegate*<void>* __onexitbegin_app_domain;

[FixedAddressValueType]
internal static delegate*<void>* __onexitend_app_domain;

/// <summary>
/// Cleared before each cco call in AddLockRef and SetLockHandle. GetLockHandle turns a non-null
/// value back into a GCHandle.
/// </summary>
[FixedAddressValueType]
internal static void* LockHandle;

/// <summary>
/// Counts AddLockRef calls not yet matched by ReleaseLockRef or ReleaseLock, and ccq runs when it
/// returns to 0. It is a plain int and is not changed with Interlocked.
/// </summary>
[FixedAddressValueType]
internal static int LockRefCount;

/// <summary>
/// Written by Tracking_ctor, and holds one value for all Tracking objects.
/// </summary>
internal static CaptureInterface2* CI;

/// <summary>
/// Read by Tracking_GetCalibrationValue, which returns -1 while this is null.
/// </summary>
internal static Calibrate* CalibrateAO;

/// <summary>
/// Raised by Tracking_StopCapture. Nothing shown here lowers it again.
/// </summary>
internal static bool EndCaptureThread;

/// <summary>
/// Reset to 0 by Tracking_ctor.
/// </summary>
internal static int MaxMissedFrames;

/// <summary>
/// Block stored by MaximCameraDriver_SetDriver. Every MaximCameraDriver report function writes into
/// it, whichever driver instance the call is made on, so it must be set before any report.
/// </summary>
internal static CCDPlugSteadyStarAO* SMX;

/// <summary>
/// Cleared by Tracking_ctor and by Tracking_StopCapture.
/// </summary>
internal static void* pExposureThread;

// uint.MaxValue means not inside DllMain, which IsInDllMain and IsSafeForManagedCode test for.
internal static uint __native_dllmain_reason = uint.MaxValue;

/// <summary>
/// Uses the same uint.MaxValue sentinel as __native_dllmain_reason, and is tested by IsInVcclrit
/// and IsSafeForManagedCode.
/// </summary>
internal static uint __native_vcclrit_reason = uint.MaxValue;

/// <summary>
/// NeedsInitialization compares this with __uninitialized, and NativeExit sets it back to that
/// value.
/// </summary>
internal static __enative_startup_state __native_startup_state;

/// <summary>
/// Cleared by NativeExit. NeedsInitialization asks for start-up while this is false and cbd()
/// returns true.
/// </summary>
internal static bool avz;

/// <summary>
/// Returned by GetDefaultDomainFlag.
/// </summary>
internal static bool awa;

/// <summary>
/// Cleared by NativeExit, and tested together with the native start-up state in
/// NeedsInitialization.
/// </summary>
internal static bool awb;

/// <summary>
/// While set, NativeExit also runs _cexit and resets the start-up state, then clears this flag.
/// </summary>
internal static bool awk;

/// <summary>
/// Shared count, raised in LanguageSupport_Initialize and lowered with Interlocked by DomainUnload
/// and LanguageSupport_Cleanup. Whichever caller lowers it to 0 also calls cby.
/// </summary>
internal static int awc;

/// <summary>
/// Head of a singly linked list of facet nodes built by Facet_Register. Each node holds the next
/// node and a facet pointer, newest first.
/// </summary>
internal static std._Fac_node* awp;

/// <summary>
/// Capacity of the list made by _initatexit_m: 32 entries in its 128 bytes.
/// </summary>
internal static uint awq;

/// <summary>
/// Encoded begin of that list. aws is its end and starts equal to this.
/// </summary>
internal static delegate*<void>* awr;

internal static delegate*<void>* aws;

/// <summary>
/// Every import below is marked Unmanaged, with unmanaged code security suppressed. The ThisCall
/// imports take the native object as their first argument, which is why most of them take a pointer
/// first.
/// </summary>
[DllImport("GetTickCount", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern uint GetTickCount();

[DllImport("cdc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* cdc(
	uint p0);

[DllImport("LeaveCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void LeaveCriticalSection(
	_RTL_CRITICAL_SECTION* p0);

[DllImport("EnterCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void EnterCriticalSection(
	_RTL_CRITICAL_SECTION* p0);

[DllImport("InitializeCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void InitializeCriticalSection(
	_RTL_CRITICAL_SECTION* p0);

[DllImport("__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void __CxxUnregisterExceptionObject(
	void* p0,
	int p1);

[DllImport("__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int __CxxQueryExceptionSize();

[DllImport("__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int __CxxDetectRethrow(
	void* p0);

[DllImport("__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int __CxxRegisterExceptionObject(
	void* p0,
	void* p1);

[DllImport("__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int __CxxExceptionFilter(
	void* p0,
	void* p1,
	int p2,
	void* p3);

[DllImport("cdd", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdd(
	void* p0);

[DllImport("delete", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void delete(
	void* p0);

[DllImport("cde", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern ATL.dp* cde(
	ATL.dp* p0);

/// <summary>
/// Two overloads bind the same entry, one taking a C string and the other a second std.aa.
/// </summary>
[DllImport("cdf", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern std.aa* cdf(
	std.aa* p0,
	sbyte* p1);

[DllImport("cdf", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern std.aa* cdf(
	std.aa* p0,
	std.aa* p1);

[DllImport("cdg", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdg(
	std.aa* p0);

[DllImport("cdh", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern sbyte* cdh(
	std.aa* p0);

[DllImport("cdi", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern std.hd* cdi(
	std.hd* p0,
	std.hd* p1);

[DllImport("new", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* @new(
	uint p0);

[DllImport("GetLengthSid", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern uint GetLengthSid(
	void* p0);

[DllImport("SysStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern uint SysStringByteLen(
	char* p0);

[DllImport("_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void _CxxThrowException(
	void* p0,
	_s__ThrowInfo* p1);

[DllImport("InitializeSid", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int InitializeSid(
	void* p0,
	_SID_IDENTIFIER_AUTHORITY* p1,
	byte p2);

[DllImport("GetSidLengthRequired", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern uint GetSidLengthRequired(
	byte p0);

[DllImport("AddAccessAllowedAce", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int AddAccessAllowedAce(
	_ACL* p0,
	uint p1,
	uint p2,
	void* p3);

[DllImport("AfxThrowOleException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void AfxThrowOleException(
	int p0);

[DllImport("InitializeAcl", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int InitializeAcl(
	_ACL* p0,
	uint p1,
	uint p2);

[DllImport("GetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern uint GetLastError();

[DllImport("_invalid_parameter_noinfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void _invalid_parameter_noinfo();

[DllImport("SetSecurityDescriptorDacl", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int SetSecurityDescriptorDacl(
	void* p0,
	int p1,
	_ACL* p2,
	int p3);

[DllImport("InitializeSecurityDescriptor", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int InitializeSecurityDescriptor(
	void* p0,
	uint p1);

[DllImport("Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void Sleep(
	uint p0);

[DllImport("AfxThrowMemoryException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void AfxThrowMemoryException();

[DllImport("CopySid", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int CopySid(
	uint p0,
	void* p1,
	void* p2);

[DllImport("SysAllocStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern char* SysAllocStringByteLen(
	sbyte* p0,
	uint p1);

[DllImport("GetProcessHeap", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* GetProcessHeap();

[DllImport("GetTokenInformation", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int GetTokenInformation(
	void* p0,
	_TOKEN_INFORMATION_CLASS p1,
	void* p2,
	uint p3,
	uint* p4);

[DllImport("VariantCopy", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int VariantCopy(
	tagVARIANT* p0,
	tagVARIANT* p1);

[DllImport("malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* malloc(
	uint p0);

[DllImport("HeapFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int HeapFree(
	void* p0,
	uint p1,
	void* p2);

[DllImport("GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* GetCurrentProcess();

[DllImport("HeapAlloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* HeapAlloc(
	void* p0,
	uint p1,
	uint p2);

[DllImport("GetSidSubAuthority", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern uint* GetSidSubAuthority(
	void* p0,
	uint p1);

[DllImport("cdj", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern std.exception* cdj(
	std.exception* p0,
	std.exception* p1);

[DllImport("cdj", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern std.exception* cdj(
	std.exception* p0,
	sbyte** p1);

[DllImport("cdj", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern std.exception* cdj(
	std.exception* p0);

[DllImport("cdk", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdk(
	std.exception* p0);

[DllImport("OpenProcessToken", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int OpenProcessToken(
	void* p0,
	uint p1,
	void** p2);

[DllImport("fseek", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int fseek(
	_iobuf* p0,
	int p1,
	int p2);

[DllImport("fopen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern _iobuf* fopen(
	sbyte* p0,
	sbyte* p1);

[DllImport("fflush", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int fflush(
	_iobuf* p0);

[DllImport("ceil", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern double ceil(
	double p0);

[DllImport("AfxEndThread", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void AfxEndThread(
	uint p0,
	int p1);

[DllImport("clock", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int clock();

[DllImport("LoadLibraryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern HINSTANCE__* LoadLibraryW(
	char* p0);

[DllImport("__iob_func", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern _iobuf* __iob_func();

[DllImport("FreeLibrary", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int FreeLibrary(
	HINSTANCE__* p0);

[DllImport("free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void free(
	void* p0);

[DllImport("_time64", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern long _time64(
	long* p0);

[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
public static extern void* _getFiberPtrId();

[DllImport("_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void _amsg_exit(
	int p0);

[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
public static extern void __security_init_cookie();

/// <summary>
/// LanguageSupport_Initialize uses the two-argument form, passing the caught Exception or null when
/// the thrown object is not an Exception.
/// </summary>
[DllImport("cdl", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdl(
	string p0,
	System.Exception p1);

[DllImport("cdl", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdl(
	string p0);

[DllImport("cdm", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdm();

/// <summary>
/// LanguageSupport_Cleanup passes the exception that started the failure and the one thrown during
/// cleanup, or null for a throw that is not an Exception.
/// </summary>
[DllImport("cdn", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdn(
	System.Exception p0,
	System.Exception p1);

[DllImport("cdo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdo(
	System.EventHandler p0);

[DllImport("_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void _cexit();

[DllImport("__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int __FrameUnwindFilter(
	_EXCEPTION_POINTERS* p0);

[DllImport("terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void terminate();

[DllImport("cdq", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern std.locale.facet* cdq(
	std.locale.facet* p0);

[DllImport("cdr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cdr(
	int p0);

[DllImport("cds", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cds(
	int p0);

[DllImport("abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void abort();

[DllImport("_encode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* _encode_pointer(
	void* p0);

[DllImport("_decode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* _decode_pointer(
	void* p0);

[DllImport("_encoded_null", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void* _encoded_null();

[DllImport("aye", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void aye(
	MaximCameraDriver* p0);

[DllImport("bcw", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void bcw();

[DllImport("bcy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern HotPixel* bcy(
	std.gr* p0,
	uint p1);

[DllImport("bdj", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void bdj(
	std.df* p0,
	int p1);

[DllImport("bjn", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void bjn(
	Calibrate* p0);

[DllImport("bnl", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern Point* bnl(
	Centroid* p0,
	Matrix* p1,
	int p2);

[DllImport("bql", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern LSIAOCom* bql(
	LSIAOCom* p0);

[DllImport("bqn", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[return: MarshalAs(UnmanagedType.U1)]
public static extern bool bqn(
	LSIAOCom* p0);

[DllImport("bqo", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[return: MarshalAs(UnmanagedType.U1)]
public static extern bool bqo(
	LSIAOCom* p0);

[DllImport("bqw", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern sbyte* bqw(
	LSIAOCom* p0);

[DllImport("bqz", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void bqz(
	LSIAOCom* p0,
	[MarshalAs(UnmanagedType.U1)]bool p1);

[DllImport("bts", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern float bts(
	Matrix* p0);

[DllImport("btt", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern float btt(
	Matrix* p0,
	float p1);

[DllImport("btu", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void btu(
	Matrix* p0);

[DllImport("btx", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void btx(
	Matrix* p0,
	float p1);

[DllImport("bub", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern Matrix* bub(
	Matrix* p0,
	int p1,
	int p2,
	int p3,
	int p4,
	[MarshalAs(UnmanagedType.U1)]bool p5);

[DllImport("byg", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void byg(
	HotPixelMap* p0);

[DllImport("byk", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[return: MarshalAs(UnmanagedType.U1)]
public static extern bool byk(
	HotPixelMap* p0,
	int p1,
	int p2);

[DllImport("byu", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void byu(
	Tracking* p0);

[DllImport("byv", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void byv(
	Tracking* p0);

[DllImport("bzj", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[return: MarshalAs(UnmanagedType.U1)]
public static extern bool bzj(
	Tracking* p0,
	int p1);

[DllImport("cal", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cal(
	std.gn* p0);

[DllImport("cbd", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[return: MarshalAs(UnmanagedType.U1)]
public static extern bool cbd();

[DllImport("cbe", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[return: MarshalAs(UnmanagedType.U1)]
public static extern bool cbe();

[DllImport("cbh", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cbh();

[DllImport("cbv", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cbv(
	LanguageSupport* p0);

[DllImport("cby", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cby();

[DllImport("cci", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cci(
	std._Fac_node* p0);

[DllImport("cco", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void cco(
	object p0);

[DllImport("ccp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern object ccp();

[DllImport("ccq", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void ccq();

[DllImport("_app_exit_callback", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void _app_exit_callback();

/// <summary>
/// A nonzero return means the registration failed, and _AtModuleExit_m then aborts the process.
/// </summary>
[DllImport("_atexit_m_appdomain", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern int _atexit_m_appdomain(
	delegate*<void> p0);

[DllImport("_exit_callback", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
public static extern void _exit_callback();

/// <summary>
/// Base camera behaviour: every action reports failure, the three Can queries report support,
/// GetStatus reports 0 and the void members do nothing. The MaximCameraDriver functions below give
/// their own Connect, Disconnect, SetGain, Update, IsExposureDone and GetName.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_Connect(CameraDriver* a)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_Disconnect(CameraDriver* a)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_StartExposure(
	CameraDriver* a,
	int millisecconds)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_SetGain(
	CameraDriver* a,
	int gain)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_StopExposure(CameraDriver* a)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_IsExposureDone(CameraDriver* a)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_ReadImage(CameraDriver* a)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_SetFrame(
	CameraDriver* a,
	int left,
	int top,
	int right,
	int bottom)
{
	return false;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_CanSetGain(CameraDriver* a)
{
	return true;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_CanSetFrame(CameraDriver* a)
{
	return true;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_CanGuide(CameraDriver* a)
{
	return true;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CameraDriver_SetBinning(
	CameraDriver* a,
	int x,
	int y)
{
	return false;
}

internal static void CameraDriver_GetName(
	CameraDriver* a,
	sbyte** name)
{
}

internal static int CameraDriver_GetStatus(CameraDriver* a)
{
	return 0;
}

internal static void CameraDriver_Update(CameraDriver* a)
{
}

internal static void CameraDriver_GuidePulse(
	CameraDriver* a,
	int duration,
	int port)
{
}

/// <summary>
/// Copies the two ints, eight bytes in all, of rhs over a and returns a so that assignments can
/// chain.
/// </summary>
[SpecialName]
internal static delegate_base* delegate_base_Assign(
	delegate_base* a,
	delegate_base* rhs)
{
	*(int*)a = *(int*)rhs;
	*(((int*)a) + 1) = *(((int*)rhs) + 1);
	return a;
}

/// <summary>
/// a is ignored and the pointer is kept in the static SMX, so the last call wins for every
/// MaximCameraDriver.
/// </summary>
internal static void MaximCameraDriver_SetDriver(
	MaximCameraDriver* a,
	void* drv)
{
	SMX = (CCDPlugSteadyStarAO*)drv;
}

/// <summary>
/// Sets byte 96 of the driver to 1 before calling aye, and reports success whatever aye does.
/// MaximCameraDriver_Disconnect sets the same byte back to 0.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool MaximCameraDriver_Connect(MaximCameraDriver* a)
{
	*((sbyte*)a + 96) = (sbyte)1;
	aye(a);
	return true;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool MaximCameraDriver_Disconnect(MaximCameraDriver* a)
{
	*((sbyte*)a + 96) = (sbyte)0;
	return true;
}

/// <summary>
/// SetGain, Update, IsExposureDone and GetName do no work here. SetGain and IsExposureDone report
/// false, and GetName leaves *name untouched.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool MaximCameraDriver_SetGain(
	MaximCameraDriver* a,
	int gain)
{
	return false;
}

internal static void MaximCameraDriver_Update(MaximCameraDriver* a)
{
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool MaximCameraDriver_IsExposureDone(MaximCameraDriver* a)
{
	return false;
}

internal static void MaximCameraDriver_GetName(
	MaximCameraDriver* a,
	sbyte** name)
{
}

/// <summary>
/// isCalibrating is stored at byte 12 of the plugin block and lastSuccess at byte 13.
/// </summary>
internal static void MaximCameraDriver_ReportCalibration(
	MaximCameraDriver* a,
	[MarshalAs(UnmanagedType.U1)]bool isCalibrating,
	[MarshalAs(UnmanagedType.U1)]bool lastSuccess)
{
	*(bool*)((sbyte*)SMX + 12) = isCalibrating;
	*(bool*)((sbyte*)SMX + 13) = lastSuccess;
}

/// <summary>
/// agg is accepted and dropped.
/// </summary>
internal static void MaximCameraDriver_SetAggressiveness(
	MaximCameraDriver* a,
	int agg)
{
}

/// <summary>
/// Writes x and y as floats at bytes 12 and 16 of SMX. The calibration, tracking and auto-home
/// reports write to the same area, so each report overwrites the previous one.
/// </summary>
internal static void MaximCameraDriver_ReportStarPosition(
	MaximCameraDriver* a,
	float x,
	float y)
{
	*(((float*)SMX) + 3) = x;
	*(((float*)SMX) + 4) = y;
}

/// <summary>
/// Writes tracking results into the plugin block, from its byte 12 on: the AO X and Y positions
/// as shorts, errorX and errorY as floats, trackBoxCount as an int, then a byte set to 1. AO
/// positions are mapped onto a 0..4096 range centred on 2048 with integer arithmetic. For example,
/// aoPos 94 gives 4096, aoPos -47 gives 1024, and aoPos 10 gives 20480/94 = 217, so 2265.
/// </summary>
internal static void MaximCameraDriver_ReportTracking(
	MaximCameraDriver* a,
	float errorX,
	float errorY,
	int aoPosX,
	int aoPosY,
	int trackBoxCount)
{
	// sMX points at byte 12 of SMX, and X is its first short. The Y short is written through SMX
	// at short index 7, which is byte 14, directly after X.
	CCDPlugSteadyStarAO* sMX = ((CCDPlugSteadyStarAO*)(((sbyte*)SMX) + 12));
	*((float*)sMX + 1) = errorX;
	*((float*)sMX + 2) = errorY;
	*(short*)sMX = (short)(aoPosX * 2048 / 94 + 2048);
	*((short*)SMX + 7) = (short)(aoPosY * 2048 / 94 + 2048);
	*(((int*)sMX) + 3) = trackBoxCount;
	*((sbyte*)sMX + 16) = (sbyte)1;
}

/// <summary>
/// Writes the flag to byte 12, the first byte the other report functions also use.
/// </summary>
internal static void MaximCameraDriver_ReportAutoHome(
	MaximCameraDriver* a,
	[MarshalAs(UnmanagedType.U1)]bool isAutoHome)
{
	*(bool*)((sbyte*)SMX + 12) = isAutoHome;
}

/// <summary>
/// floorf and floor both round toward negative infinity through Math.Floor, computing in double.
/// For example, -1.5 gives -2.
/// </summary>
internal static float floorf(float _X)
{
	return (float)Math.Floor(_X);
}

internal static float floor(float _X)
{
	return (float)Math.Floor(_X);
}

/// <summary>
/// Placement form of new: it allocates nothing and returns _Where, so a constructor can run on
/// memory that is already held. size is ignored.
/// </summary>
internal static void* @new(
	uint size,
	void* _Where)
{
	return _Where;
}

/// <summary>
/// The code -2147024882 is routed to AfxThrowMemoryException before AfxThrowOleException is
/// reached. Every other code goes straight to AfxThrowOleException.
/// </summary>
internal static void ThrowHResult(int hr)
{
	if (hr == -2147024882)
	{
		AfxThrowMemoryException();
	}
	AfxThrowOleException(hr);
}

/// <summary>
/// Copies the source string by its byte length rather than up to its first null, so embedded nulls
/// survive. A null source leaves a null. A non-null source whose copy fails raises the code that
/// ThrowHResult sends to AfxThrowMemoryException.
/// </summary>
[SpecialName]
internal static ATL.CComBSTR* CComBSTR_Assign(
	ATL.CComBSTR* a,
	ATL.CComBSTR* src)
{
	char* ss;
	uint num;
	num = *(uint*)src;
	if (num == 0u)
	{
		ss = null;
	}
	else
	{
		ss = SysAllocStringByteLen(*(sbyte**)src, SysStringByteLen((char*)num));
	}
	*(char**)a = ss;
	if (*(void**)src != null && ss == null)
	{
		ThrowHResult(-2147024882);
	}
	return a;
}

/// <summary>
/// Makes the same copy as CComBSTR_Assign but hands the new string to the caller. A null source and
/// a failed copy both give null, with nothing thrown.
/// </summary>
internal static char* CComBSTR_Copy(ATL.CComBSTR* a)
{
	uint num;
	num = *(uint*)a;
	if (num == 0u)
	{
		return null;
	}
	return SysAllocStringByteLen(*(sbyte**)a, SysStringByteLen((char*)num));
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CComBSTR_IsNull(ATL.CComBSTR* a)
{
	return *(void**)a == null;
}

/// <summary>
/// vt is set to 0 first so that VariantCopy, which clears its destination before copying, does not
/// release stale bytes left in a. If the copy fails, a becomes a variant of type 10 holding the
/// HRESULT at byte 8, and ThrowHResult then raises it.
/// </summary>
[SpecialName]
internal static ATL.CComVariant* CComVariant_Assign(
	ATL.CComVariant* a,
	ATL.CComVariant* varSrc)
{
	*(short*)a = 0;
	int num = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
	if (num < 0)
	{
		*(short*)a = 10;
		*(((int*)a) + 2) = num;
		ThrowHResult(num);
	}
	return a;
}

/// <summary>
/// Returns VariantCopy's HRESULT without throwing and without first setting vt to 0, unlike
/// CComVariant_Assign.
/// </summary>
internal static int CComVariant_Copy(
	ATL.CComVariant* a,
	tagVARIANT* pSrc)
{
	int num = VariantCopy((tagVARIANT*)a, pSrc);
	return num;
}

/// <summary>
/// Has the same failure handling as CComVariant_Assign, but keeps whatever vt was in a before the
/// copy.
/// </summary>
internal static void CComVariant_InternalCopy(
	ATL.CComVariant* a,
	tagVARIANT* pSrc)
{
	int num = VariantCopy((tagVARIANT*)a, pSrc);
	if (num < 0)
	{
		*((short*)a) = 10;
		*(((int*)a) + 2) = num;
		ThrowHResult(num);
	}
}

/// <summary>
/// Copies the 64-bit span value.
/// </summary>
[SpecialName]
internal static ATL.CFileTimeSpan* CFileTimeSpan_Assign(
	ATL.CFileTimeSpan* a,
	ATL.CFileTimeSpan* span)
{
	*(long*)a = *(long*)span;
	return a;
}

internal static int _AfxInitManaged()
{
	return 0;
}

/// <summary>
/// arSrc is ignored. The only work is running cde on the member at byte 20 of a.
/// </summary>
[SpecialName]
internal static CArchive* CArchive_Assign(
	CArchive* a,
	CArchive* arSrc)
{
	cde((ATL.dp*)((int)a + 20));
	return a;
}

[SpecialName]
internal static CDumpContext* CDumpContext_Assign(
	CDumpContext* a,
	CDumpContext* dcSrc)
{
	return a;
}

/// <summary>
/// The aux container node holds one int, the owning container's address, and returns it.
/// </summary>
internal static std._Container_base_aux* Aux_cont_GetContainer(std._Aux_cont* a)
{
	return (std._Container_base_aux*)*(int*)a;
}

[SpecialName]
internal static std._Container_base_aux* Container_base_aux_Assign(
	std._Container_base_aux* a,
	std._Container_base_aux* other)
{
	return a;
}

/// <summary>
/// A zero container proxy marks an iterator bound to no container, and
/// Iterator_base_aux_HasContainer tests exactly this.
/// </summary>
internal static std._Iterator_base_aux* Iterator_base_aux_ctor(std._Iterator_base_aux* a)
{
	*(int*)a = 0;
	return a;
}

/// <summary>
/// Copies the container's proxy pointer, the int at its offset 0, rather than the container's own
/// address. Iterators taken from one container therefore compare equal in SameContainer.
/// </summary>
internal static void Iterator_base_aux_SetContainer(
	std._Iterator_base_aux* a,
	std._Container_base_aux* _Pcont)
{
	*(int*)a = *(int*)_Pcont;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool Iterator_base_aux_SameContainer(
	std._Iterator_base_aux* a,
	std._Iterator_base_aux* _Other)
{
	return *(int*)a == *(int*)_Other;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool Iterator_base_aux_HasContainer(std._Iterator_base_aux* a)
{
	int num;
	if (*(int*)a == 0)
	{
		num = 0;
	}
	else
	{
		num = 1;
	}
	return (byte)num != 0;
}

/// <summary>
/// Both what() functions hand the string object at byte 12 of the exception to cdh.
/// </summary>
internal static sbyte* logic_error_what(std.logic_error* a)
{
	return cdh((std.aa*)((int)a + 12));
}

internal static sbyte* runtime_error_what(std.runtime_error* a)
{
	return cdh((std.aa*)((int)a + 12));
}

/// <summary>
/// Point is two floats, x at offset 0 and y at offset 4, and every Point function below uses this
/// layout.
/// </summary>
internal static Point* Point_ctor(
	Point* a,
	float x,
	float y)
{
	*(float*)a = x;
	*(((float*)a) + 1) = y;
	return a;
}

internal static float Point_GetX(Point* a)
{
	return *(float*)a;
}

internal static float Point_GetY(Point* a)
{
	float num = *(((float*)a) + 1);
	return num;
}

/// <summary>
/// HotPixel is 12 bytes: int x, int y and float factor. The HotPixelVector functions step through
/// memory by that size.
/// </summary>
internal static HotPixel* HotPixel_ctor(
	HotPixel* a,
	int x,
	int y,
	float factor)
{
	*(((float*)a) + 2) = factor;
	*(int*)a = x;
	*(((int*)a) + 1) = y;
	return a;
}

/// <summary>
/// Returns the char pointer stored at byte 12. AOTrackingException_GetMessage reads the same slot
/// of its own exception.
/// </summary>
internal static sbyte* AOComException_GetMessage(AOComException* a)
{
	return (sbyte*)*(int*)((int)a + 12);
}

internal static void AOComException_dtor(AOComException* a)
{
	cdk((std.exception*)a);
}

/// <summary>
/// Deleting-destructor pattern shared by the _Delete functions. The destructor always runs, memory
/// is released only when bit 0 of flags is set, and the pointer is returned either way. Flags 0
/// therefore destroys the object in place without freeing it.
/// </summary>
internal static void* Matrix_Delete(
	Matrix* a,
	uint flags)
{
	Matrix_dtor(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

/// <summary>
/// Uses byv as the destructor step.
/// </summary>
internal static void* Tracking_Delete(
	Tracking* a,
	uint flags)
{
	byv(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

internal static void* LSIAOCom_Delete(
	LSIAOCom* a,
	uint flags)
{
	LSIAOCom_dtor(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

/// <summary>
/// Allocates a Normal GCHandle to t, which keeps t from being collected until ManagedRoot_dtor
/// frees it. The handle is stored as an int in the first four bytes.
/// </summary>
internal static fb* ManagedRoot_ctor(
	fb* a,
	ManagedUnmanagedInterface t)
{
	IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
	*(int*)a = (int)intPtr.ToPointer();
	return a;
}

/// <summary>
/// Gives a its own new handle to r's target instead of sharing r's handle. Each root can then be
/// freed by ManagedRoot_dtor without affecting the other.
/// </summary>
[SpecialName]
internal static fb* ManagedRoot_Copy(
	fb* a,
	fb* r)
{
	IntPtr intPtr = new IntPtr(*(int*)r);
	IntPtr value = (IntPtr)GCHandle.Alloc(((GCHandle)intPtr).Target);
	*(int*)a = (int)value.ToPointer();
	return a;
}

/// <summary>
/// Frees the handle and zeroes the slot. Casting a zero IntPtr to GCHandle throws, so a second call
/// on the same root throws rather than freeing the handle twice.
/// </summary>
[DebuggerStepThrough]
internal static void ManagedRoot_dtor(fb* a)
{
	IntPtr value = new IntPtr(*(int*)a);
	((GCHandle)value).Free();
	*(int*)a = 0;
}

/// <summary>
/// HotPixel vector layout: the first-element pointer is at byte 12, the last at 16 and the end of
/// storage at 20. Size is the byte gap divided by 12, so a gap of 36 bytes means three hot pixels.
/// </summary>
internal static uint HotPixelVector_size(std.gn* a)
{
	return (uint)((*(int*)((int)a + 16) - *(int*)((int)a + 12)) / 12);
}

/// <summary>
/// A position equal to or past the size is reported through _invalid_parameter_noinfo. The address
/// returned is first + pos × 12.
/// </summary>
internal static HotPixel* HotPixelVector_at(
	std.gn* a,
	uint _Pos)
{
	uint num = (uint)((*(int*)((int)a + 16) - *(int*)((int)a + 12)) / 12);
	if (_Pos >= num)
	{
		_invalid_parameter_noinfo();
	}
	return (HotPixel*)((int)(_Pos * 12u) + *(int*)((int)a + 12));
}

/// <summary>
/// Null storage means capacity 0. Otherwise capacity is the gap from first to the end of storage,
/// divided by 12.
/// </summary>
internal static uint HotPixelVector_capacity(std.gn* a)
{
	uint num = (uint)(*(int*)((int)a + 12));
	int num2;
	if (num == 0u)
	{
		num2 = 0;
	}
	else
	{
		num2 = (*(int*)((int)a + 20) - (int)num) / 12;
	}
	return (uint)num2;
}

/// <summary>
/// Builds an iterator as a pair: the container proxy copied from offset 0 of the vector, then the
/// element pointer. First lying past last is reported through _invalid_parameter_noinfo.
/// </summary>
internal static std.ha* HotPixelVector_begin(
	std.gn* a,
	std.ha* b)
{
	HotPixel* ptr = (HotPixel*)*(int*)((int)a + 12);
	*(int*)b = 0;
	if (!((uint)ptr <= (uint)(*(int*)((int)a + 16))))
	{
		_invalid_parameter_noinfo();
	}
	*(int*)b = *(int*)a;
	*(((int*)b) + 1) = (int)ptr;
	return b;
}

internal static std.ha* HotPixelVector_end(
	std.gn* a,
	std.ha* b)
{
	HotPixel* ptr = (HotPixel*)*(int*)((int)a + 16);
	*(int*)b = 0;
	if (!((uint)(*(int*)((int)a + 12)) <= (uint)ptr))
	{
		_invalid_parameter_noinfo();
	}
	*(int*)b = *(int*)a;
	*(((int*)b) + 1) = (int)ptr;
	return b;
}

[SpecialName]
internal static std.gr* HotPixelAllocator_Assign(
	std.gr* a,
	std.gr* other)
{
	return a;
}

/// <summary>
/// 357913941 is the largest count whose byte size, at 12 bytes each, still fits in a uint:
/// 357913941 × 12 = 4294967292.
/// </summary>
internal static uint HotPixelVector_max_size(std.gn* a)
{
	return 357913941u;
}

/// <summary>
/// Destroying HotPixel elements needs no work, so DestroyRange, HotPixelAllocator_destroy and
/// DestroyHotPixel are empty as well.
/// </summary>
internal static void HotPixelVector_Destroy(
	std.gn* a,
	HotPixel* _First,
	HotPixel* _Last)
{
}

/// <summary>
/// count is ignored, and the whole block is released with one delete call.
/// </summary>
internal static void HotPixelAllocator_deallocate(
	std.gr* a,
	HotPixel* _Ptr,
	uint count)
{
	delete(_Ptr);
}

/// <summary>
/// Checks that _Pvector is non-null and that _Ptr lies between its first and last element,
/// inclusive, so an end iterator is accepted. Any failure is reported through
/// _invalid_parameter_noinfo.
/// </summary>
internal static std.ha* HotPixelIterator_ctor(
	std.ha* a,
	HotPixel* _Ptr,
	std._Container_base_aux* _Pvector)
{
	*(int*)a = 0;
	if (_Pvector == null || (uint)(*(int*)((int)_Pvector + 12)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((int)_Pvector + 16))))
	{
		_invalid_parameter_noinfo();
	}
	*(int*)a = *(int*)_Pvector;
	*(((int*)a) + 1) = (int)_Ptr;
	return a;
}

/// <summary>
/// Both iterators must carry the same non-null container proxy. The result is their byte distance
/// divided by 12, so pointers 60 and 24 bytes into the storage give 3.
/// </summary>
internal static int HotPixelConstIterator_Difference(
	std.df* a,
	std.df* _Right)
{
	uint num = (uint)(*(int*)a);
	int num2;
	if (num == 0u)
	{
		num2 = 0;
	}
	else
	{
		num2 = 1;
	}
	if ((byte)num2 == 0 || !((int)num == *(int*)_Right))
	{
		_invalid_parameter_noinfo();
	}
	return (*(int*)((int)a + 4) - *(int*)((int)_Right + 4)) / 12;
}

/// <summary>
/// Makes the same proxy check as HotPixelConstIterator_Difference, then compares the element
/// pointers.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool HotPixelConstIterator_NotEqual(
	std.df* a,
	std.df* _Right)
{
	uint num = (uint)(*(int*)a);
	int num2;
	if (num == 0u)
	{
		num2 = 0;
	}
	else
	{
		num2 = 1;
	}
	if ((byte)num2 == 0 || !((int)num == *(int*)_Right))
	{
		_invalid_parameter_noinfo();
	}
	bool result;
	if (*(int*)((int)a + 4) != *(int*)((int)_Right + 4))
	{
		result = true;
	}
	else
	{
		result = false;
	}
	return result;
}

internal static uint HotPixelAllocator_max_size(std.gr* a)
{
	return 357913941u;
}

/// <summary>
/// Forwards the offset to bdj, with the same object viewed as a const iterator, and returns a for
/// chaining.
/// </summary>
internal static std.ha* HotPixelIterator_Add(
	std.ha* a,
	int _Off)
{
	bdj((std.df*)a, _Off);
	return a;
}

internal static std.df* HotPixelConstIterator_ctor(
	std.df* a,
	HotPixel* _Ptr,
	std._Container_base_aux* _Pvector)
{
	*(int*)a = 0;
	if (_Pvector == null || (uint)(*(int*)((int)_Pvector + 12)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((int)_Pvector + 16))))
	{
		_invalid_parameter_noinfo();
	}
	*(int*)a = *(int*)_Pvector;
	*(((int*)a) + 1) = (int)_Ptr;
	return a;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool HotPixelConstIterator_Equal(
	std.df* a,
	std.df* _Right)
{
	uint num = (uint)(*(int*)a);
	int num2;
	if (num == 0u)
	{
		num2 = 0;
	}
	else
	{
		num2 = 1;
	}
	if ((byte)num2 == 0 || !((int)num == *(int*)_Right))
	{
		_invalid_parameter_noinfo();
	}
	return *(int*)((int)a + 4) == *(int*)((int)_Right + 4);
}

/// <summary>
/// Both InitEmpty overloads zero the first int, the slot that holds the aux-container pointer.
/// </summary>
internal static std.hj* InitEmpty(std.hj* a)
{
	*(int*)a = 0;
	return a;
}

internal static std.hk* InitEmpty(std.hk* a)
{
	*(int*)a = 0;
	return a;
}

internal static void DestroyRange(
	HotPixel* _First,
	HotPixel* _Last,
	std.gr* _Al)
{
}

internal static HotPixel* CheckedBase(HotPixel** _It)
{
	return *_It;
}

internal static std.random_access_iterator_tag* IteratorCategory(
	std.random_access_iterator_tag* a,
	HotPixel** _It1,
	HotPixel** _It2)
{
	return a;
}

internal static std._Nonscalar_ptr_iterator_tag PtrCategory(
	HotPixel** _T1,
	HotPixel** _T2)
{
	std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
	return result;
}

internal static void DestroyRange(
	HotPixel* _First,
	HotPixel* _Last,
	std.gr* _Al,
	std._Nonscalar_ptr_iterator_tag tag)
{
}

internal static std._Undefined_move_tag MoveCategory(HotPixel** _It)
{
	std._Undefined_move_tag result = default(std._Undefined_move_tag);
	return result;
}

internal static void HotPixelAllocator_destroy(
	std.gr* a,
	HotPixel* _Ptr)
{
}

internal static HotPixel* CheckedBase(
	HotPixel** _It,
	std._Unchanged_checked_iterator_base_type_tag tag)
{
	return *_It;
}

internal static void DestroyHotPixel(HotPixel* _Ptr)
{
}

/// <summary>
/// These float math helpers compute in double through Math and narrow the result to float. The ceil
/// forms go through the imported C ceil instead.
/// </summary>
internal static float fabsf(float _X)
{
	return (float)Math.Abs(_X);
}

internal static float ceilf(float _X)
{
	return (float)ceil((double)_X);
}

internal static float expf(float _X)
{
	return (float)Math.Exp(_X);
}

internal static float sqrtf(float _X)
{
	return (float)Math.Sqrt(_X);
}

internal static float abs(float _X)
{
	return (float)Math.Abs(_X);
}

internal static float ceil(float _X)
{
	return (float)ceil((double)_X);
}

internal static float exp(float _X)
{
	return (float)Math.Exp(_X);
}

internal static float sqrt(float _X)
{
	return (float)Math.Sqrt(_X);
}

/// <summary>
/// Adds a to x and b to y in place. l is the point being moved.
/// </summary>
internal static void Point_Offset(
	Point* l,
	float a,
	float b)
{
	*(float*)l = *(float*)l + a;
	*(((float*)l) + 1) = *(((float*)l) + 1) + b;
}

/// <summary>
/// Truncates each coordinate toward zero, using Floor for positive values and ceil for zero or
/// negative ones. For example, 2.7 becomes 2 and -2.7 becomes -2.
/// </summary>
internal static void Point_Truncate(Point* a)
{
	float num;
	float num2;
	float num3;
	if (*(float*)a > 0f)
	{
		num = *(float*)a;
		*(float*)a = (float)Math.Floor(num);
	}
	else
	{
		num2 = *(float*)a;
		*((float*)a) = (float)ceil((double)num2);
	}
	if (*(((float*)a) + 1) > 0f)
	{
		num3 = *(((float*)a) + 1);
		*(((float*)a) + 1) = (float)Math.Floor(num3);
	}
	else
	{
		num = *(((float*)a) + 1);
		*(((float*)a) + 1) = (float)ceil((double)num);
	}
}

/// <summary>
/// Writes a scaled by x into b and returns b. a is unchanged unless a and b are the same point.
/// </summary>
internal static Point* Point_Multiply(
	Point* a,
	Point* b,
	float x)
{
	*(float*)b = *(float*)a * x;
	*(((float*)b) + 1) = *(((float*)a) + 1) * x;
	return b;
}

/// <summary>
/// Divides a by b and writes the result into l. b is turned into a float first, so b = 0 gives
/// infinities or NaN rather than an exception.
/// </summary>
internal static Point* Point_Divide(
	Point* a,
	Point* l,
	int b)
{
	float num = b;
	*(float*)l = *(float*)a / num;
	*(((float*)l) + 1) = *(((float*)a) + 1) / num;
	return l;
}

/// <summary>
/// Returns -1, 0 or 1. For example, -5 gives -1, 0 gives 0 and 7 gives 1.
/// </summary>
internal static int sign(int a)
{
	int result;
	if (a == 0)
	{
		result = 0;
	}
	else
	{
		int num = -1;
		if (a >= 0)
		{
			num = -num;
		}
		result = num;
	}
	return result;
}

/// <summary>
/// Zeroes only floats 0 to 3, 9 and 10. Floats 4 to 8 keep whatever the memory already held.
/// </summary>
internal static CalibrationParameters* CalibrationParameters_ctor(CalibrationParameters* a)
{
	*(float*)a = 0f;
	*(((float*)a) + 1) = 0f;
	*(((float*)a) + 2) = 0f;
	*(((float*)a) + 3) = 0f;
	*(((float*)a) + 9) = 0f;
	*(((float*)a) + 10) = 0f;
	return a;
}

internal static ST4LimitPoints* ST4LimitPoints_ctor(ST4LimitPoints* a)
{
	*(float*)a = 0f;
	*(((float*)a) + 1) = 0f;
	*(((float*)a) + 2) = 0f;
	*(((float*)a) + 3) = 0f;
	*(((float*)a) + 4) = 0f;
	*(((float*)a) + 5) = 0f;
	*(((float*)a) + 6) = 0f;
	*(((float*)a) + 7) = 0f;
	return a;
}

internal static void Point_Clear(Point* a)
{
	*(float*)a = 0f;
	*(((float*)a) + 1) = 0f;
}

internal static StepsPerPixel* StepsPerPixel_ctor(StepsPerPixel* a)
{
	*(float*)a = 0f;
	*(((float*)a) + 1) = 0f;
	*(((float*)a) + 2) = 0f;
	*(((float*)a) + 3) = 0f;
	return a;
}

internal static void AOGuider_dtor(AOGuider* a)
{
}

internal static float atanf(float _X)
{
	return (float)Math.Atan(_X);
}

internal static float atan2f(
	float _Y,
	float _X)
{
	return (float)Math.Atan2(_Y, _X);
}

internal static float cosf(float _X)
{
	return (float)Math.Cos(_X);
}

internal static float sinf(float _X)
{
	return (float)Math.Sin(_X);
}

internal static double abs(double _X)
{
	return Math.Abs(_X);
}

internal static float atan(float _X)
{
	return (float)Math.Atan(_X);
}

internal static float atan2(
	float _Y,
	float _X)
{
	return (float)Math.Atan2(_Y, _X);
}

internal static float cos(float _X)
{
	return (float)Math.Cos(_X);
}

internal static float sin(float _X)
{
	return (float)Math.Sin(_X);
}

/// <summary>
/// Axis 0 gives x, and any other value gives y.
/// </summary>
internal static float Point_GetAxis(
	Point* a,
	int axis)
{
	if (axis == 0)
	{
		return *(float*)a;
	}
	return *(((float*)a) + 1);
}

/// <summary>
/// Squares and sums in double, narrows the sum to float, then takes the square root. For example,
/// (3, 4) gives 5.
/// </summary>
internal static float Point_Length(Point* a)
{
	double oarg = *(((float*)a) + 1);
	double oarg2 = *(float*)a;
	return (float)Math.Sqrt((float)(oarg2 * oarg2 + oarg * oarg));
}

/// <summary>
/// Returns atan2(y, x) in radians, from -π to π. For example, (0, -1) gives about -1.571.
/// </summary>
internal static float Point_Angle(Point* a)
{
	float oarg = *(((float*)a) + 1);
	float oarg2 = *(float*)a;
	return (float)Math.Atan2(oarg, oarg2);
}

/// <summary>
/// Returns an angle rather than a ratio. The result is 0 whenever y is 0, π/2 when only x is 0
/// (even for a negative y), and otherwise atan(y / x) between -π/2 and π/2. For example, (1, 1)
/// gives about 0.785 and (-1, 1) about -0.785.
/// </summary>
internal static float Point_Slope(Point* a)
{
	if (*(((float*)a) + 1) == 0f)
	{
		return 0f;
	}
	if (*(float*)a == 0f)
	{
		return 1.57079637f;
	}
	return (float)Math.Atan(*(((float*)a) + 1) / *(float*)a);
}

/// <summary>
/// Rotates the point counter-clockwise by alpha radians. The new x is held in num until y has been
/// updated, because y needs the old x. For example, (1, 0) rotated by π/2 gives about (0, 1).
/// </summary>
internal static void Point_Rotate(
	Point* a,
	float alpha)
{
	float oarg = cos(alpha);
	float oarg2 = *(float*)a * oarg;
	float oarg3 = sin(alpha);
	float num = oarg2 - *(((float*)a) + 1) * oarg3;
	oarg2 = sin(alpha);
	oarg3 = cos(alpha);
	*(((float*)a) + 1) = *(((float*)a) + 1) * oarg3 + *(float*)a * oarg2;
	*(float*)a = num;
}

/// <summary>
/// Float form of sign. NaN fails both tests and gives 1.
/// </summary>
internal static int sign(float a)
{
	int result;
	if (a == 0f)
	{
		result = 0;
	}
	else
	{
		int num;
		if (a < 0f)
		{
			num = -1;
		}
		else
		{
			num = 1;
		}
		result = num;
	}
	return result;
}

/// <summary>
/// Zeroes the calibration record field by field. The only non-zero defaults are 200 in the int at
/// byte 192 and 1 in the float at byte 2196.
/// </summary>
internal static Calibrate* Calibrate_ctor(Calibrate* a)
{
	*(((float*)a) + 49) = 0f;
	*(((float*)a) + 50) = 0f;
	*(((float*)a) + 51) = 0f;
	*(((float*)a) + 52) = 0f;
	*(((float*)a) + 58) = 0f;
	*(((float*)a) + 59) = 0f;
	// Two arrays of 80 float pairs start at bytes 268 and 1228. Each pass clears 8 bytes, so each
	// array spans 640 bytes.
	Calibrate* ptr = (Calibrate*)((int)a + 268);
	for (int i = 79; i >= 0; i--)
	{
		*(float*)ptr = 0f;
		*(((float*)ptr) + 1) = 0f;
		ptr = (Calibrate*)((int)ptr + 8);
	}
	Calibrate* ptr2 = (Calibrate*)((int)a + 1228);
	for (int j = 79; j >= 0; j--)
	{
		*(float*)ptr2 = 0f;
		*(((float*)ptr2) + 1) = 0f;
		ptr2 = (Calibrate*)((int)ptr2 + 8);
	}
	*(((float*)a) + 573) = 0f;
	*(((float*)a) + 574) = 0f;
	*(((float*)a) + 575) = 0f;
	*(((float*)a) + 576) = 0f;
	*(((float*)a) + 577) = 0f;
	*(((float*)a) + 578) = 0f;
	*(((float*)a) + 584) = 0f;
	*(((float*)a) + 585) = 0f;
	// 255 AOCalibrationSample entries of 16 bytes start at byte 2388. Only their first two floats
	// are cleared here; AOCalibrationSample_ctor clears the other two.
	AOCalibrationSample* ptr3 = (AOCalibrationSample*)((int)a + 2388);
	for (int k = 254; k >= 0; k--)
	{
		*(float*)ptr3 = 0f;
		*(((float*)ptr3) + 1) = 0f;
		ptr3 = (AOCalibrationSample*)((int)ptr3 + 16);
	}
	*(((float*)a) + 1616) = 0f;
	*(((float*)a) + 1617) = 0f;
	*(((float*)a) + 1618) = 0f;
	*(((float*)a) + 1619) = 0f;
	*(((float*)a) + 1620) = 0f;
	*(((float*)a) + 1621) = 0f;
	*(((float*)a) + 1624) = 0f;
	*(((float*)a) + 1625) = 0f;
	*(((float*)a) + 1626) = 0f;
	*(((float*)a) + 1627) = 0f;
	*(((float*)a) + 1628) = 0f;
	*(((float*)a) + 1629) = 0f;
	*(((float*)a) + 1630) = 0f;
	*(((float*)a) + 1631) = 0f;
	*(((int*)a) + 48) = 200;
	*(((int*)a) + 63) = 0;
	*((sbyte*)a + 256) = (sbyte)0;
	*((sbyte*)a + 257) = (sbyte)0;
	// Each pass clears one float at ptr4 and one 964 bytes lower, which clears two 80-float
	// arrays, at bytes 908 and 1872. Tracking_GetCalibrationValue reads the one at 1872.
	Calibrate* ptr4 = (Calibrate*)((int)a + 1872);
	for (uint num = 80u; num > 0u; num -= 1u)
	{
		*(float*)((int)ptr4 - 964) = 0f;
		*(float*)ptr4 = 0f;
		ptr4 = (Calibrate*)((int)ptr4 + 4);
	}
	*(((float*)a) + 549) = 1f;
	*(((int*)a) + 467) = 0;
	return a;
}

internal static AOCalibrationSample* AOCalibrationSample_ctor(AOCalibrationSample* a)
{
	*(((float*)a) + 2) = 0f;
	*(((float*)a) + 3) = 0f;
	return a;
}

/// <summary>
/// The LSIAOCom pointer goes at byte 2192, just past the 80-float array that ends there (1872 +
/// 320).
/// </summary>
internal static void Calibrate_SetAOCom(
	Calibrate* a,
	LSIAOCom* aoCOM)
{
	*(int*)((int)a + 2192) = (int)aoCOM;
}

internal static void Calibrate_dtor(Calibrate* a)
{
}

internal static void Calibrate_Run(Calibrate* a)
{
	bjn(a);
}

/// <summary>
/// The AO settings are stored as ints at bytes 2352 to 2372, skipping 2360, and the three floats go
/// at bytes 6544 to 6552. The flags at 2376 and 2377 are set, and the four ints at bytes 6528 to
/// 6540 are cleared. The uint arguments are stored bit for bit, so a value above int.MaxValue reads
/// back as a negative int.
/// </summary>
internal static void Calibrate_SetAOParameters(
	Calibrate* a,
	uint maxStepsPerCommand,
	uint maxCorrectionAmplitude,
	uint sleepTimeBeforeSampling,
	uint sleepTimeBeforeConsecutiveCommands,
	uint numberOfCalibrationCycles,
	float maxAngleErrorPercentage,
	float minSimmetry,
	float minGainPerStep)
{
	*(int*)((int)a + 2352) = (int)maxStepsPerCommand;
	*(int*)((int)a + 2356) = (int)maxCorrectionAmplitude;
	*(int*)((int)a + 2364) = (int)sleepTimeBeforeSampling;
	*(int*)((int)a + 2368) = (int)sleepTimeBeforeConsecutiveCommands;
	*(int*)((int)a + 2372) = (int)numberOfCalibrationCycles;
	*(((float*)a) + 1636) = maxAngleErrorPercentage;
	*(((float*)a) + 1637) = minSimmetry;
	*(((float*)a) + 1638) = minGainPerStep;
	*((sbyte*)a + 2376) = (sbyte)1;
	*((sbyte*)a + 2377) = (sbyte)1;
	*(((int*)a) + 1632) = 0;
	*(((int*)a) + 1633) = 0;
	*(((int*)a) + 1634) = 0;
	*(((int*)a) + 1635) = 0;
}

/// <summary>
/// The four ST4 limits go in floats 1640 to 1643 (bytes 6560 to 6572), next to the AO limits set by
/// Calibrate_SetAOParameters.
/// </summary>
internal static void Calibrate_SetST4Parameters(
	Calibrate* a,
	float maxST4AngleErrorPercentage,
	float maxST4Assimmetry,
	float maxST4ParallelError,
	float minST4GainPerStep)
{
	*(((float*)a) + 1640) = maxST4AngleErrorPercentage;
	*(((float*)a) + 1641) = maxST4Assimmetry;
	*(((float*)a) + 1642) = maxST4ParallelError;
	*(((float*)a) + 1643) = minST4GainPerStep;
}

/// <summary>
/// Starts with a GCHandle whose target is null, freed later by CaptureInterface_dtor.
/// </summary>
internal static CaptureInterface* CaptureInterface_ctor(CaptureInterface* a)
{
	IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
	*(int*)a = (int)intPtr.ToPointer();
	return a;
}

internal static void CaptureInterface_dtor(CaptureInterface* a)
{
	IntPtr value = new IntPtr(*(int*)a);
	((GCHandle)value).Free();
	*(int*)a = 0;
}

/// <summary>
/// Allocates a handle with no target. StringRoot_Assign later points it at a message string, and
/// StringRoot_Get reads it back.
/// </summary>
[DebuggerStepThrough]
internal static sr* StringRoot_ctor(sr* a)
{
	IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
	*(int*)a = (int)intPtr.ToPointer();
	return a;
}

[DebuggerStepThrough]
internal static void StringRoot_dtor(sr* a)
{
	IntPtr value = new IntPtr(*(int*)a);
	((GCHandle)value).Free();
	*(int*)a = 0;
}

/// <summary>
/// Each CaptureInterface2 callback reads the GCHandle at byte 4, casts its target to
/// ManagedUnmanagedInterface and calls the method of the same name. Arguments and return values
/// pass through unchanged. A handle whose target is null makes the call throw
/// NullReferenceException.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool CaptureInterface2_NewBuffer(CaptureInterface2* a)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	return ((ManagedUnmanagedInterface)((GCHandle)value).Target).NewBuffer();
}

internal static void CaptureInterface2_CalibrationFinished(CaptureInterface2* a)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	((ManagedUnmanagedInterface)((GCHandle)value).Target).CalibrationFinished();
}

internal static void CaptureInterface2_DarkFrameFinished(CaptureInterface2* a)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	((ManagedUnmanagedInterface)((GCHandle)value).Target).DarkFrameFinished();
}

internal static void CaptureInterface2_HotPixelMapFinished(CaptureInterface2* a)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	((ManagedUnmanagedInterface)((GCHandle)value).Target).HotPixelMapFinished();
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool CaptureInterface2_Stop(CaptureInterface2* a)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	return ((ManagedUnmanagedInterface)((GCHandle)value).Target).Stop();
}

/// <summary>
/// extraInformation is passed on as a raw native pointer; no managed string is made here.
/// </summary>
internal static void CaptureInterface2_TrackingStatusChanged(
	CaptureInterface2* a,
	int type,
	int step,
	int maxStep,
	sbyte* extraInformation)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	((ManagedUnmanagedInterface)((GCHandle)value).Target).TrackingStatusChanged(type, step, maxStep, extraInformation);
}

internal static void CaptureInterface2_ASCOMGuidePulseRequired(
	CaptureInterface2* a,
	int direction,
	int duration)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	((ManagedUnmanagedInterface)((GCHandle)value).Target).ASCOMGuidePulseRequired(direction, duration);
}

internal static void CaptureInterface2_CameraGuidePulseRequired(
	CaptureInterface2* a,
	int direction,
	int duration)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	((ManagedUnmanagedInterface)((GCHandle)value).Target).CameraGuidePulseRequired(direction, duration);
}

internal static void CaptureInterface2_StopLocating(CaptureInterface2* a)
{
	IntPtr value = new IntPtr(*(int*)((int)a + 4));
	((ManagedUnmanagedInterface)((GCHandle)value).Target).StopLocating();
}

/// <summary>
/// Uses the same handle pattern as the overload that takes t, but the target stays null until
/// ManagedRoot_Assign sets one.
/// </summary>
[DebuggerStepThrough]
internal static fb* ManagedRoot_ctor(fb* a)
{
	IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
	*(int*)a = (int)intPtr.ToPointer();
	return a;
}

/// <summary>
/// Retargets a's existing handle to r's object instead of allocating a new one, so a still owns
/// exactly one handle.
/// </summary>
internal static fb* ManagedRoot_Assign(
	fb* a,
	fb* r)
{
	IntPtr value = new IntPtr(*(int*)r);
	ManagedUnmanagedInterface target = (ManagedUnmanagedInterface)((GCHandle)value).Target;
	IntPtr value2 = new IntPtr(*(int*)a);
	GCHandle handle = (GCHandle)value2;
	handle.Target = target;
	return a;
}

internal static ManagedUnmanagedInterface ManagedRoot_Get(fb* a)
{
	IntPtr value = new IntPtr(*(int*)a);
	return (ManagedUnmanagedInterface)((GCHandle)value).Target;
}

internal static ManagedUnmanagedInterface ManagedRoot_Target(fb* a)
{
	IntPtr value = new IntPtr(*(int*)a);
	return (ManagedUnmanagedInterface)((GCHandle)value).Target;
}

/// <summary>
/// The wrapper's callbacks do nothing, and NewBuffer always reports true.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool CaptureInterfaceWrapper_NewBuffer(CaptureInterfaceWrapper* a)
{
	return true;
}

internal static void CaptureInterfaceWrapper_CalibrationFinished(CaptureInterfaceWrapper* a)
{
}

internal static void CaptureInterfaceWrapper_DarkFrameFinished(CaptureInterfaceWrapper* a)
{
}

internal static void CaptureInterfaceWrapper_HotPixelMapFinished(CaptureInterfaceWrapper* a)
{
}

internal static float powf(
	float _X,
	float _Y)
{
	return (float)Math.Pow(_X, _Y);
}

/// <summary>
/// An integer exponent goes through IntegerPower, which multiplies instead of calling Math.Pow.
/// </summary>
internal static float pow(
	float _X,
	int _Y)
{
	return IntegerPower(_X, _Y);
}

/// <summary>
/// The default minimum SNR is 5; the other constructor takes it as an argument. Both zero the int
/// at byte 4, which global searches use, but leave the int at byte 8, which local searches use,
/// unset.
/// </summary>
internal static Centroid* Centroid_ctor(Centroid* a)
{
	*(((int*)a) + 1) = 0;
	*(((float*)a) + 7) = 5f;
	*(((float*)a) + 3) = 0f;
	*((sbyte*)a + 16) = (sbyte)1;
	*((sbyte*)a + 24) = (sbyte)0;
	return a;
}

internal static Centroid* Centroid_ctor(Centroid* a, float minimumSNR)
{
	*(((int*)a) + 1) = 0;
	*(((float*)a) + 7) = minimumSNR;
	*(((float*)a) + 3) = 0f;
	*((sbyte*)a + 16) = (sbyte)1;
	*((sbyte*)a + 24) = (sbyte)0;
	return a;
}

internal static void Centroid_dtor(Centroid* a)
{
}

/// <summary>
/// A global search passes bnl the int at byte 4, and a local search the int at byte 8. Any other
/// search type returns null without searching.
/// </summary>
internal static Point* Centroid_Find(
	Centroid* a,
	Matrix* matrix,
	CentroidSearchType searchType,
	CentroidSearchAlgorithm searchAlg)
{
	if (searchType != CentroidSearchType.Global)
	{
		if (searchType != CentroidSearchType.Local)
		{
			return null;
		}
		return bnl(a, matrix, *(((int*)a) + 2));
	}
	else
	{
		return bnl(a, matrix, *(((int*)a) + 1));
	}
}

/// <summary>
/// Exponentiation by squaring over the bits of |_Y|. For 2^5 (bits 101), num goes to 2 and then 32
/// while _X goes to 4 and then 16, in three passes. _Y = 0 returns 1, and a negative _Y returns the
/// reciprocal, so 2^-2 gives 0.25.
/// </summary>
internal static float IntegerPower(
	float _X,
	int _Y)
{
	uint num2;
	if (_Y >= 0)
	{
		num2 = (uint)_Y;
	}
	else
	{
		num2 = (uint)(-_Y);
	}
	float num = 1f;
	float result;
	while (true)
	{
		if ((num2 & 1u) != 0u)
		{
			num *= _X;
		}
		num2 >>= 1;
		if (num2 == 0u)
		{
			break;
		}
		_X *= _X;
	}
	if (_Y < 0)
	{
		result = 1f / num;
	}
	else
	{
		result = num;
	}
	return result;
}

/// <summary>
/// Correction is twelve four-byte fields (48 bytes), all set to zero. Guiding_ctor repeats this
/// layout for its array.
/// </summary>
internal static Correction* Correction_ctor(Correction* a)
{
	*(int*)a = 0;
	*(((int*)a) + 1) = 0;
	*((sbyte*)a + 8) = (sbyte)0;
	*(((int*)a) + 3) = 0;
	*(((int*)a) + 4) = 0;
	*(((float*)a) + 5) = 0f;
	*(((float*)a) + 6) = 0f;
	*(((float*)a) + 7) = 0f;
	*(((float*)a) + 8) = 0f;
	*(((float*)a) + 9) = 0f;
	*(((float*)a) + 10) = 0f;
	*(((float*)a) + 11) = 0f;
	return a;
}

/// <summary>
/// Non-zero defaults are set after the array: int 1 is 20, int 10 is 5, floats 5 and 6 are 0.1,
/// float 9 is 6 and float 11 is 1. The bytes at 16, 1024 and 1025 are set to 1.
/// </summary>
internal static Guiding* Guiding_ctor(Guiding* a)
{
	// Twenty 48-byte Correction records start at byte 56 and end at byte 1016. Each pass clears
	// one record the same way Correction_ctor does.
	Guiding* ptr = (Guiding*)((int)a + 56);
	for (int i = 19; i >= 0; i--)
	{
		*(int*)ptr = 0;
		*(((int*)ptr) + 1) = 0;
		*((sbyte*)ptr + 8) = (sbyte)0;
		*(((int*)ptr) + 3) = 0;
		*(((int*)ptr) + 4) = 0;
		*(((float*)ptr) + 5) = 0f;
		*(((float*)ptr) + 6) = 0f;
		*(((float*)ptr) + 7) = 0f;
		*(((float*)ptr) + 8) = 0f;
		*(((float*)ptr) + 9) = 0f;
		*(((float*)ptr) + 10) = 0f;
		*(((float*)ptr) + 11) = 0f;
		ptr = (Guiding*)((int)ptr + 48);
	}
	*(((float*)a) + 2) = 0f;
	*(((float*)a) + 3) = 0f;
	*((sbyte*)a + 16) = (sbyte)1;
	*((sbyte*)a + 17) = (sbyte)0;
	*(((float*)a) + 5) = 0.1f;
	*(((float*)a) + 6) = 0.1f;
	*(((float*)a) + 7) = 0f;
	*(((float*)a) + 8) = 0f;
	*(((float*)a) + 9) = 6f;
	*((sbyte*)a + 1024) = (sbyte)1;
	*((sbyte*)a + 1025) = (sbyte)1;
	*(int*)a = 0;
	*(((int*)a) + 1) = 20;
	*(((int*)a) + 10) = 5;
	*(((float*)a) + 11) = 1f;
	*(((int*)a) + 12) = 0;
	*(((int*)a) + 13) = 0;
	return a;
}

internal static void Guiding_dtor(Guiding* a)
{
}

/// <summary>
/// Frees the library whose handle sits at byte 52. LSIAOCom_Delete runs this before releasing the
/// 76-byte object that Tracking_ConnectAO allocates.
/// </summary>
internal static void LSIAOCom_dtor(LSIAOCom* a)
{
	FreeLibrary((HINSTANCE__*)*(int*)((int)a + 52));
}

/// <summary>
/// Zeroes only the first two ints and always reports success.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool LSIAOCom_Reset(LSIAOCom* a)
{
	*(int*)a = 0;
	*(((int*)a) + 1) = 0;
	return true;
}

internal static void LSIAOCom_SetReverse(
	LSIAOCom* a,
	[MarshalAs(UnmanagedType.U1)]bool reverse)
{
	*(bool*)((sbyte*)a + 32) = reverse;
}

/// <summary>
/// Turns by angle degrees relative to the current angle. Angles outside -360 to 360 are refused,
/// and 0 succeeds without moving. The sum is folded back by one turn, so a current 350 plus 20
/// gives 370, then 10, which brr moves to.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool LSIAOCom_Rotate(
	LSIAOCom* a,
	float angle)
{
	if (angle > 360f)
	{
		return false;
	}
	if (angle < -360f)
	{
		return false;
	}
	if (angle == 0f)
	{
		return true;
	}
	brm(a);
	float oarg = brm(a);
	float num = oarg + angle;
	if (num > 360f)
	{
		num -= 360f;
	}
	if (num < 0f)
	{
		num += 360f;
	}
	return brr(a, num);
}

/// <summary>
/// Makes the current angle the home angle.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool LSIAOCom_SetHome(LSIAOCom* a)
{
	return LSIAOCom_SetHome(a, brm(a));
}

/// <summary>
/// Stores a new step offset at int 7 so that angle reads as 0. The gap current − angle is folded
/// into 0 to 360 and turned into steps with the old offset added. With current 30, angle 90 and
/// offset 0 the gap is 300°, which is 8775 steps. If the offset passes ±maxAmplitude × 29.25 (float
/// 9 holds maxAmplitude), it moves by one turn of 10530. With maxAmplitude 200 the limit is 5850,
/// so 8775 becomes -1755.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool LSIAOCom_SetHome(
	LSIAOCom* a,
	float angle)
{
	float oarg = brm(a);
	float num = oarg - angle;
	if (num < 0f)
	{
		num = oarg + 360f - angle;
	}
	int num2 = LSIAOCom_AngleToStep(a, num, *((sbyte*)a + 32) != 0, *(((int*)a) + 7), 360f);
	*(((int*)a) + 7) = num2;
	if (num2 > (int)(*(((float*)a) + 9) * 29.25f))
	{
		*(((int*)a) + 7) = num2 - 10530;
	}
	num2 = *(((int*)a) + 7);
	if (num2 < (int)(*(((float*)a) + 9) * -29.25f))
	{
		*(((int*)a) + 7) = num2 + 10530;
	}
	return true;
}

/// <summary>
/// Stores the limit and applies the same one-turn fold to the offset as LSIAOCom_SetHome. An angle
/// of 200 gives a limit of 5850, so an offset of 8000 becomes -2530.
/// </summary>
internal static void LSIAOCom_SetMaxAmplitude(LSIAOCom* a, float angle)
{
	*(((float*)a) + 9) = angle;
	int num = *(((int*)a) + 7);
	if (num > (int)(angle * 29.25f))
	{
		*(((int*)a) + 7) = num - 10530;
	}
	num = *(((int*)a) + 7);
	if (num < (int)(angle * -29.25f))
	{
		*(((int*)a) + 7) = num + 10530;
	}
}

/// <summary>
/// Returns the last commanded step, kept at int 18, rather than a fresh reading; bro reads the
/// device.
/// </summary>
internal static int LSIAOCom_GetPosition(LSIAOCom* a)
{
	return *(((int*)a) + 18);
}

/// <summary>
/// Converts an angle in degrees to an absolute step count at 29.25 steps per degree, adds the
/// stored offset and rounds half away from zero. For example, 10° gives 292.5 steps, and with
/// offset 0 that returns 293. The same 10° with reverse set becomes 350°, which gives 10237.5
/// steps and returns 10238.
/// </summary>
internal static int LSIAOCom_AngleToStep(
	LSIAOCom* a,
	float angle,
	[MarshalAs(UnmanagedType.U1)]bool reverse,
	int offset,
	float maxAmplitude)
{
	if (reverse)
	{
		angle = (float)(-(float)(angle - 360f));
	}
	float num = angle * 29.25f + (float)(*(((int*)a) + 7));
	int num3;
	int result;
	if (num >= 0f)
	{
		int num2 = (int)num;
		if (num - num2 < 0.5f)
		{
			result = num2;
		}
		else
		{
			result = num2 + 1;
		}
	}
	else
	{
		// Negative totals also round half away from zero. For example, -292.5 truncates to -292,
		// the gap is exactly 0.5, and so -293 is returned.
		num3 = (int)num;
		if (num3 - num < 0.5f)
		{
			result = num3;
		}
		else
		{
			result = num3 - 1;
		}
	}
	return result;
}

/// <summary>
/// Folds by at most one turn each way, so it expects steps within one turn of the offset. With
/// offset 0, step -585 gives -20 and then 340; with reverse set, 340 becomes 20. A result of
/// exactly 360 after mirroring is reported as 0.
/// </summary>
internal static float LSIAOCom_StepToAngle(
	LSIAOCom* a,
	int currentStep,
	int offset,
	[MarshalAs(UnmanagedType.U1)]bool reverse)
{
	float num = (currentStep - offset) / 29.25f;
	if (num >= 360f)
	{
		num -= 360f;
	}
	if (num < 0f)
	{
		num += 360f;
	}
	if (reverse)
	{
		num = (float)(-(float)(num - 360f));
	}
	if (num == 360f)
	{
		num = 0f;
	}
	return num;
}

/// <summary>
/// Chooses between targetStep and its twin one turn (10530 steps) away, whichever is nearer
/// currentStep. It then keeps the result within offset ± maxAmplitude × 29.25 by moving one more
/// turn if needed. With target 10000, current 0, offset 0 and maxAmplitude 30, the twin -530 is 530
/// away instead of 10000 and lies inside -877 to 877, so -530 is returned.
/// </summary>
internal static int LSIAOCom_NearestStep(
	LSIAOCom* a,
	int targetStep,
	int currentStep,
	int offset,
	float maxAmplitude)
{
	int num3;
	// num2 is the upper bound and num the lower one. The int casts truncate toward zero, so 30 ×
	// 29.25 = 877.5 gives 877 on both sides.
	float num2 = offset - (int)(maxAmplitude * -29.25f);
	float num = offset - (int)(maxAmplitude * 29.25f);
	// A positive target is compared only with its lower twin, and any other target only with its
	// upper twin.
	if (targetStep > 0)
	{
		int num4 = currentStep - targetStep;
		int num5 = Math.Abs(num4 + 10530);
		num3 = Math.Abs(num4);
		if (num5 < num3)
		{
			targetStep -= 10530;
		}
	}
	else
	{
		int num4 = currentStep - targetStep;
		int num6 = Math.Abs(num4 - 10530);
		num3 = Math.Abs(num4);
		if (num6 < num3)
		{
			targetStep += 10530;
		}
	}
	float num7 = targetStep;
	if (num7 > num2)
	{
		targetStep -= 10530;
	}
	else if (num7 < num)
	{
		targetStep += 10530;
	}
	return targetStep;
}

/// <summary>
/// These relative conversions truncate toward zero, unlike LSIAOCom_AngleToStep. For example, 10°
/// gives 292 here, not 293.
/// </summary>
internal static int LSIAOCom_AngleToSteps(
	LSIAOCom* a,
	float angle)
{
	return (int)(angle * 29.25f);
}

internal static float LSIAOCom_StepsToAngle(
	LSIAOCom* a,
	int steps)
{
	return steps / 29.25f;
}

/// <summary>
/// Turns to an absolute angle, by the nearer of its step and that step's twin one turn away.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool brr(
	LSIAOCom* a,
	float angle)
{
	int num = LSIAOCom_AngleToStep(a, angle, *((sbyte*)a + 32) != 0, *(((int*)a) + 7), *(((float*)a) + 9));
	num = LSIAOCom_NearestStep(a, num, AORotatorDevice.Step, *(((int*)a) + 7), *(((float*)a) + 9));
	*(((int*)a) + 18) = num;
	AORotatorDevice.MoveTo(num);
	return true;
}

/// <summary>
/// The angle the rotator stands at now.
/// </summary>
internal static float brm(LSIAOCom* a)
{
	return LSIAOCom_StepToAngle(a, AORotatorDevice.Step, *(((int*)a) + 7), *((sbyte*)a + 32) != 0);
}

/// <summary>
/// The angle of the commanded position.
/// </summary>
internal static float brn(LSIAOCom* a)
{
	return LSIAOCom_StepToAngle(a, *(((int*)a) + 18), *(((int*)a) + 7), *((sbyte*)a + 32) != 0);
}

/// <summary>
/// Whether the rotator is turning.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool brj(LSIAOCom* a)
{
	return AORotatorDevice.IsMoving;
}

/// <summary>
/// Halts the rotator and keeps the step where it stopped as the position.
/// </summary>
internal static void brl(LSIAOCom* a)
{
	AORotatorDevice.Halt();
	*(((int*)a) + 18) = AORotatorDevice.Step;
}

/// <summary>
/// The step the rotator stands at now.
/// </summary>
internal static int bro(LSIAOCom* a)
{
	return AORotatorDevice.Step;
}

/// <summary>
/// Starts the home search; home is step 0.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool bru(LSIAOCom* a)
{
	AORotatorDevice.FindHome();
	*(((int*)a) + 18) = 0;
	return true;
}

/// <summary>
/// The home search's status: 0 none yet, 1 searching, 2 home found.
/// </summary>
internal static int brv(LSIAOCom* a)
{
	return AORotatorDevice.HomeStatus;
}

/// <summary>
/// Matrix is 32 bytes. The ints at offsets 0 and 4 take height and width, and the buffers at int 2
/// and int 7 start null. Floats 3 to 6 are the slots that Matrix_ResetStatistics and
/// Matrix_Normalize set to -1.
/// </summary>
internal static Matrix* Matrix_ctor(
	Matrix* a,
	int height,
	int width)
{
	*(int*)((int)a + 4) = width;
	*(int*)a = height;
	*(((int*)a) + 7) = 0;
	*(((int*)a) + 2) = 0;
	return a;
}

/// <summary>
/// The buffer at int 2 is released with free and the one at int 7 with delete, so each must come
/// from the matching allocator. Both slots are then zeroed, so a second call releases nothing.
/// </summary>
internal static void Matrix_dtor(Matrix* a)
{
	uint num = *(((uint*)a) + 2);
	if (num != 0u)
	{
		free((void*)num);
	}
	uint num2 = *(((uint*)a) + 7);
	if (num2 != 0u)
	{
		delete((void*)num2);
	}
	*(((int*)a) + 7) = 0;
	*(((int*)a) + 2) = 0;
}

/// <summary>
/// Does nothing; the sizes and buffers stay as they were.
/// </summary>
internal static void Matrix_Resize(
	Matrix* a,
	int height,
	int width)
{
}

internal static float Matrix_Deviation(Matrix* a)
{
	return btt(a, bts(a));
}

/// <summary>
/// A -1 in float 3 marks it unset, so btu runs first; btx then gets max divided by float 3.
/// Afterwards, floats 3 to 6 are all set back to -1.
/// </summary>
internal static void Matrix_Normalize(
	Matrix* a,
	float max)
{
	if (*(((float*)a) + 3) == -1f)
	{
		btu(a);
	}
	btx(a, max / *(((float*)a) + 3));
	*(((float*)a) + 3) = -1f;
	*(((float*)a) + 5) = -1f;
	*(((float*)a) + 4) = -1f;
	*(((float*)a) + 6) = -1f;
}

internal static void Matrix_ResetStatistics(Matrix* a)
{
	*(((float*)a) + 3) = -1f;
	*(((float*)a) + 5) = -1f;
	*(((float*)a) + 4) = -1f;
	*(((float*)a) + 6) = -1f;
}

/// <summary>
/// Passes false as bub's last argument.
/// </summary>
internal static Matrix* Matrix_SubMatrix(
	Matrix* a,
	int x,
	int y,
	int height,
	int width)
{
	return bub(a, x, y, height, width, false);
}

/// <summary>
/// Row-major index that uses the int at offset 0 as the row stride. For example, stride 640, x 3
/// and y 2 give 1283.
/// </summary>
internal static int Matrix_Index(
	Matrix* a,
	int x,
	int y)
{
	return *(int*)a * y + x;
}

/// <summary>
/// Three-way comparison. NaN on either side compares as equal and returns 0.
/// </summary>
internal static int cmpfun(
	double a,
	double b)
{
	int result;
	if (a > b)
	{
		result = 1;
	}
	else if (a < b)
	{
		result = -1;
	}
	else
	{
		result = 0;
	}
	return result;
}

/// <summary>
/// Sorts the_len floats in ascending order, in place; lengths 0 and 1 do nothing. num keeps the
/// largest value seen so far, so an element not below it needs no shifting. For 3, 1, 2: the 1
/// moves to the front, giving 1, 3, 2; then the 2 shifts the 3 right and lands at index 1, giving
/// 1, 2, 3.
/// </summary>
internal static void Matrix_InsertionSort(
	Matrix* a,
	float* This,
	int the_len)
{
	if (the_len > 1)
	{
		float num = *This;
		if (1 >= the_len)
		{
			return;
		}
		int num2 = 0;
		float* ptr = (float*)((int)This + 4);
		for (int num3 = the_len - 1; num3 > 0; num3--)
		{
			float num4 = *ptr;
			if (num > num4)
			{
				*ptr = num;
				int num5 = num2;
				if (num2 > 0)
				{
					do
					{
						// Shifts larger elements one place right until it meets one not greater
						// than num4 or reaches the front.
						float num6 = *(float*)((int)This + num5 * 4 - 4);
						if (num6 <= num4)
						{
							break;
						}
						*(float*)(num5 * 4 + (int)This) = num6;
						num5--;
					}
					while (num5 > 0);
				}
				*(float*)(num5 * 4 + (int)This) = num4;
			}
			else
			{
				num = num4;
			}
			ptr = (float*)((int)ptr + 4);
			num2++;
		}
	}
}

/// <summary>
/// Placement delete: releases nothing.
/// </summary>
internal static void delete(
	void* a,
	void* place)
{
}

internal static long GetTime(long* _Time)
{
	return _time64(_Time);
}

internal static std._Aux_cont* Aux_cont_ctor(
	std._Aux_cont* a,
	std._Container_base_aux* _Pcont)
{
	*(int*)a = (int)_Pcont;
	return a;
}

internal static std._Container_base_aux* Container_base_aux_ctor(std._Container_base_aux* a)
{
	return a;
}

internal static void Container_base_aux_dtor(std._Container_base_aux* a)
{
}

/// <summary>
/// The map begins with a hot pixel vector, which cal sets up; byg tears it down in
/// HotPixelMap_Delete.
/// </summary>
internal static HotPixelMap* HotPixelMap_ctor(HotPixelMap* a)
{
	cal((std.gn*)a);
	return a;
}

/// <summary>
/// Ring index in int 53 that runs over 0 to 9 and returns to 0 after 9.
/// </summary>
internal static void Tracking_NextHistoryIndex(Tracking* a)
{
	*(((int*)a) + 53) = *(((int*)a) + 53) + 1;
	if (*(((int*)a) + 53) == 10)
	{
		*(((int*)a) + 53) = 0;
	}
}

/// <summary>
/// Gives the index one before the current one, in the range -1 to 8. It is -1 right after the ring
/// wraps to 0.
/// </summary>
internal static int Tracking_LastHistoryIndex(Tracking* a)
{
	return *(((int*)a) + 53) - 1;
}

internal static sbyte* AOTrackingException_GetMessage(AOTrackingException* a)
{
	return (sbyte*)*(int*)((int)a + 12);
}

internal static void AOTrackingException_dtor(AOTrackingException* a)
{
	cdk((std.exception*)a);
}

/// <summary>
/// Has the shape of a thread entry point. It returns 1 without doing work when lParam is null;
/// otherwise it runs bjn on lParam as a Calibrate and returns 0.
/// </summary>
internal static uint CalThrd(void* lParam)
{
	if (lParam == null)
	{
		return 1u;
	}
	bjn((Calibrate*)lParam);
	return 0u;
}

/// <summary>
/// Clears two 80-entry arrays of float pairs at bytes 312 and 952, then runs byu. It keeps camera
/// at byte 52 and copies the camera's int at byte 92 to byte 56. CI, pExposureThread and
/// MaxMissedFrames are statics, so constructing any Tracking resets them for all Tracking objects.
/// </summary>
internal static Tracking* Tracking_ctor(
	Tracking* a,
	CameraDriver* camera,
	CaptureInterface2* ci)
{
	void* ptr = (void*)((int)a + 312);
	for (int i = 79; i >= 0; i--)
	{
		*(float*)ptr = 0f;
		*(((float*)ptr) + 1) = 0f;
		ptr = (void*)((int)ptr + 8);
	}
	void* ptr2 = (void*)((int)a + 952);
	for (int j = 79; j >= 0; j--)
	{
		*(float*)ptr2 = 0f;
		*(((float*)ptr2) + 1) = 0f;
		ptr2 = (void*)((int)ptr2 + 8);
	}
	byu(a);
	*(int*)((int)a + 52) = (int)camera;
	*(int*)((int)a + 56) = *(((int*)camera) + 23);
	CI = ci;
	pExposureThread = null;
	MaxMissedFrames = 0;
	return a;
}

internal static void* Guiding_Delete(
	Guiding* a,
	uint flags)
{
	Guiding_dtor(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

internal static void* AOGuider_Delete(
	AOGuider* a,
	uint flags)
{
	AOGuider_dtor(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

internal static void* Calibrate_Delete(
	Calibrate* a,
	uint flags)
{
	Calibrate_dtor(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

internal static void* HotPixelMap_Delete(
	HotPixelMap* a,
	uint flags)
{
	byg(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

/// <summary>
/// Byte 7 is the connection flag: it is cleared first and set only when every step succeeds. A
/// reconnect reuses the LSIAOCom at byte 148 and runs only bqo. Otherwise any old LSIAOCom is
/// destroyed, which frees its library, and a new 76-byte one is built. Both bqn and bqo must then
/// succeed.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool Tracking_ConnectAO(
	Tracking* a,
	[MarshalAs(UnmanagedType.U1)]bool isReconnect)
{
	*((sbyte*)a + 7) = (sbyte)0;
	if (isReconnect)
	{
		if (!bqo((LSIAOCom*)*(int*)((int)a + 148)))
		{
			return false;
		}
	}
	else
	{
		int num = *(int*)((int)a + 148);
		if (num != 0)
		{
			LSIAOCom* ptr = (LSIAOCom*)num;
			LSIAOCom_dtor(ptr);
			delete(ptr);
		}
		LSIAOCom* ptr3;
		LSIAOCom* ptr2 = (LSIAOCom*)@new(76u);
		bool flag = false;
		// If bql throws, flag stays false and the finally block releases the raw 76 bytes. Once
		// construction returns, the object belongs to this Tracking at byte 148.
		try
		{
			if (ptr2 != null)
			{
				ptr3 = bql(ptr2);
				flag = true;
			}
			else
			{
				ptr3 = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr2);
			}
		}
		*(int*)((int)a + 148) = (int)ptr3;
		if (!bqn(ptr3))
		{
			return false;
		}
		if (!bqo((LSIAOCom*)*(int*)((int)a + 148)))
		{
			return false;
		}
	}
	*((sbyte*)a + 7) = (sbyte)1;
	return true;
}

internal static sbyte* Tracking_GetAOInfo(Tracking* a)
{
	return bqw((LSIAOCom*)*(int*)((int)a + 148));
}

/// <summary>
/// The star position pointer at int 54 is handed out only while byte 2 is set; otherwise null is
/// returned.
/// </summary>
internal static Point* Tracking_GetStarPosition(Tracking* a)
{
	if (*((sbyte*)a + 2) != 0)
	{
		return (Point*)*(((int*)a) + 54);
	}
	return null;
}

/// <summary>
/// Passes the int at byte 20 to bzj.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool Tracking_Start(Tracking* a)
{
	return bzj(a, *(((int*)a) + 5));
}

internal static void* Centroid_Delete(
	Centroid* a,
	uint flags)
{
	Centroid_dtor(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

/// <summary>
/// Acts only when int 22 is 1 and byte 2 is set. Frames are then reset, byte 3032 is set and byte
/// 12 cleared; otherwise nothing changes and false is returned.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool Tracking_Restart(Tracking* a)
{
	if (*(((int*)a) + 22) == 1 && *((sbyte*)a + 2) != 0)
	{
		Tracking_ResetFrames(a);
		*((sbyte*)a + 3032) = (sbyte)1;
		*((sbyte*)a + 12) = (sbyte)0;
		return true;
	}
	return false;
}

/// <summary>
/// Clears bytes 10 and 11, then destroys the matrix at int 72 and the 31 matrices held at bytes
/// 2896 to 3016. It zeroes the int at byte 3028 and builds a new matrix. The new height is int 28 −
/// int 26 and the width int 29 − int 27, so 300 − 100 gives 200 rows.
/// </summary>
internal static void Tracking_ResetFrames(Tracking* a)
{
	*((sbyte*)a + 10) = (sbyte)0;
	*((sbyte*)a + 11) = (sbyte)0;
	uint num = *(((uint*)a) + 72);
	if (num != 0u)
	{
		Matrix* ptr = (Matrix*)num;
		Matrix_dtor(ptr);
		delete(ptr);
	}
	Tracking* ptr2 = (Tracking*)((int)a + 2896);
	for (uint num2 = 31u; num2 > 0u; num2 -= 1u)
	{
		uint num3 = *(uint*)ptr2;
		if (num3 != 0u)
		{
			Matrix* ptr3 = (Matrix*)num3;
			Matrix_dtor(ptr3);
			delete(ptr3);
			*(int*)ptr2 = 0;
		}
		ptr2 = (Tracking*)((int)ptr2 + 4);
	}
	*(((int*)a) + 757) = 0;
	Matrix* ptr4;
	Matrix* ptr5 = (Matrix*)@new(32u);
	bool flag = false;
	// If Matrix_ctor throws, the finally block releases the raw 32 bytes.
	try
	{
		if (ptr5 != null)
		{
			ptr4 = Matrix_ctor(ptr5, *(((int*)a) + 28) - *(((int*)a) + 26), *(((int*)a) + 29) - *(((int*)a) + 27));
			flag = true;
		}
		else
		{
			ptr4 = null;
			flag = true;
		}
	}
	finally
	{
		if (!flag)
		{
			delete(ptr5);
		}
	}
	*(((int*)a) + 72) = (int)ptr4;
}

internal static int cmpfun(
	float a,
	float b)
{
	int result;
	if (a > b)
	{
		result = 1;
	}
	else if (a < b)
	{
		result = -1;
	}
	else
	{
		result = 0;
	}
	return result;
}

/// <summary>
/// Same ascending insertion sort as Matrix_InsertionSort.
/// </summary>
internal static void Tracking_InsertionSort(
	Tracking* a,
	float* This,
	int the_len)
{
	if (the_len > 1)
	{
		float num = *This;
		if (1 >= the_len)
		{
			return;
		}
		int num2 = 0;
		float* ptr = (float*)((int)This + 4);
		for (int num3 = the_len - 1; num3 > 0; num3--)
		{
			float num4 = *ptr;
			if (num > num4)
			{
				*ptr = num;
				int num5 = num2;
				if (num2 > 0)
				{
					do
					{
						float num6 = *(float*)((int)This + num5 * 4 - 4);
						if (num6 <= num4)
						{
							break;
						}
						*(float*)(num5 * 4 + (int)This) = num6;
						num5--;
					}
					while (num5 > 0);
				}
				*(float*)(num5 * 4 + (int)This) = num4;
			}
			else
			{
				num = num4;
			}
			ptr = (float*)((int)ptr + 4);
			num2++;
		}
	}
}

/// <summary>
/// Raises EndCaptureThread, waits 300 ms, then drops pExposureThread. There is no join, so the
/// fixed wait is the only time given for another thread to notice the flag.
/// </summary>
internal static void Tracking_StopCapture(Tracking* a)
{
	EndCaptureThread = true;
	Sleep(300u);
	if (pExposureThread != null)
	{
		pExposureThread = null;
	}
}

/// <summary>
/// Clears bytes 15 and 14, sets byte 13, calls bqz with false on the LSIAOCom at byte 148 and waits
/// 200 ms. It then restarts exactly as Tracking_Restart does and returns that result.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool Tracking_StopAO(Tracking* a)
{
	*((sbyte*)a + 15) = (sbyte)0;
	*((sbyte*)a + 13) = (sbyte)1;
	*((sbyte*)a + 14) = (sbyte)0;
	bqz((LSIAOCom*)*(int*)((int)a + 148), false);
	Sleep(200u);
	if (*(((int*)a) + 22) == 1 && *((sbyte*)a + 2) != 0)
	{
		Tracking_ResetFrames(a);
		*((sbyte*)a + 3032) = (sbyte)1;
		*((sbyte*)a + 12) = (sbyte)0;
		return true;
	}
	return false;
}

/// <summary>
/// Computes int 75 × 24 + int 76. For example, 2 and 5 give 53.
/// </summary>
internal static int Tracking_GetTotalHours(Tracking* a)
{
	return *(((int*)a) + 75) * 24 + *(((int*)a) + 76);
}

/// <summary>
/// A missing hot pixel map (null at int 15) counts as success. Otherwise byk gets the same int 28
/// and int 29 that size the frame in Tracking_ResetFrames.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool Tracking_PrepareHotPixelMap(Tracking* a)
{
	uint num = *(((uint*)a) + 15);
	if (num == 0u)
	{
		return true;
	}
	return byk((HotPixelMap*)num, *(((int*)a) + 28), *(((int*)a) + 29));
}

/// <summary>
/// The uint cast pushes negative indexes above 80 as well, so both -1 and 80 give -1, the same
/// value returned while CalibrateAO is null. Index 3 reads the float at byte 1884.
/// </summary>
internal static float Tracking_GetCalibrationValue(
	Tracking* a,
	int index)
{
	if (CalibrateAO == null)
	{
		return -1f;
	}
	if ((uint)index < 80u)
	{
		return *(float*)(index * 4 + (int)CalibrateAO + 1872);
	}
	return -1f;
}

internal static void ContainerAux_dtor(std.gu* a)
{
	delete((void*)*(int*)a);
}

/// <summary>
/// Clears the three pointers first, so a request for zero leaves an empty vector and returns false.
/// Requests above 357913941 go to bcw. For a capacity of 10 the end of storage is first + 120
/// bytes; first and last start equal, so the size is 0.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool HotPixelVector_Buy(
	std.gn* a,
	uint _Capacity)
{
	*(int*)((int)a + 12) = 0;
	*(int*)((int)a + 16) = 0;
	*(int*)((int)a + 20) = 0;
	if (_Capacity == 0u)
	{
		return false;
	}
	if (357913941u < _Capacity)
	{
		bcw();
	}
	HotPixel* ptr = bcy((std.gr*)((int)a + 8), _Capacity);
	*(int*)((int)a + 12) = (int)ptr;
	*(int*)((int)a + 16) = (int)ptr;
	*(int*)((int)a + 20) = (int)(_Capacity * 12 + (uint)ptr);
	return true;
}

/// <summary>
/// Releases the storage when there is any and clears all three pointers, leaving size and capacity
/// at 0.
/// </summary>
internal static void HotPixelVector_Tidy(std.gn* a)
{
	uint num = *(((uint*)a) + 3);
	if (num != 0u)
	{
		delete((void*)num);
	}
	*(int*)((int)a + 12) = 0;
	*(int*)((int)a + 16) = 0;
	*(int*)((int)a + 20) = 0;
}

/// <summary>
/// Allocates the 4-byte aux node, which holds a back-pointer to this object, and stores it at
/// offset 0, where iterators copy it from. If setup throws before it completes, the finally block
/// calls the two-argument delete.
/// </summary>
internal static std.gu* ContainerAux_ctor(
	std.gu* a,
	std.gr* _Al)
{
	void* ptr = @new(4u);
	std._Aux_cont* ptr2;
	std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
	bool flag = false;
	try
	{
		if (ptr != null)
		{
			*(int*)ptr = (int)a;
			ptr2 = (std._Aux_cont*)ptr;
			flag = true;
		}
		else
		{
			ptr2 = null;
			flag = true;
		}
	}
	finally
	{
		if (!flag)
		{
			delete(ptr3, ptr);
		}
	}
	*(int*)a = (int)ptr2;
	return a;
}

internal static void ContainerAux_dtor(std.hb* a)
{
	delete((void*)*(int*)a);
}

internal static std.gr* HotPixelAllocator_ctor(std.gr* a)
{
	return a;
}

/// <summary>
/// Same construction as the std.gu overload, for std.hb.
/// </summary>
internal static std.hb* ContainerAux_ctor(
	std.hb* a,
	std.gr* _Al)
{
	void* ptr = @new(4u);
	std._Aux_cont* ptr2;
	std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
	bool flag = false;
	try
	{
		if (ptr != null)
		{
			*(int*)ptr = (int)a;
			ptr2 = (std._Aux_cont*)ptr;
			flag = true;
		}
		else
		{
			ptr2 = null;
			flag = true;
		}
	}
	finally
	{
		if (!flag)
		{
			delete(ptr3, ptr);
		}
	}
	*(int*)a = (int)ptr2;
	return a;
}

internal static void AuxAllocator_deallocate(
	std.hg* a,
	std._Aux_cont* _Ptr,
	uint count)
{
	delete(_Ptr);
}

internal static std.hg* AuxAllocator_ctor(
	std.hg* a,
	std.gr* allocator)
{
	return a;
}

/// <summary>
/// Any reason other than uint.MaxValue means DllMain is running.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsInDllMain()
{
	int result;
	if (Module1.__native_dllmain_reason != uint.MaxValue)
	{
		result = 1;
	}
	else
	{
		result = 0;
	}
	return (byte)result != 0;
}

/// <summary>
/// Reason 1 is process attach and reason 0 is process detach.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsInProcessAttach()
{
	return Module1.__native_dllmain_reason == 1u;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsInProcessDetach()
{
	return Module1.__native_dllmain_reason == 0u;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsInVcclrit()
{
	int result;
	if (Module1.__native_vcclrit_reason != uint.MaxValue)
	{
		result = 1;
	}
	else
	{
		result = 0;
	}
	return (byte)result != 0;
}

/// <summary>
/// Managed code is allowed outside DllMain, during vcclrit, and inside DllMain for any reason other
/// than 1 and 0. For example, reason 2 gives true.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsSafeForManagedCode()
{
	int num;
	if (Module1.__native_dllmain_reason != uint.MaxValue)
	{
		num = 1;
	}
	else
	{
		num = 0;
	}
	if ((byte)num == 0)
	{
		return true;
	}
	int num2;
	if (Module1.__native_vcclrit_reason != uint.MaxValue)
	{
		num2 = 1;
	}
	else
	{
		num2 = 0;
	}
	if ((byte)num2 != 0)
	{
		return true;
	}
	int result;
	if (Module1.__native_dllmain_reason != 1u && Module1.__native_dllmain_reason != 0u)
	{
		result = 1;
	}
	else
	{
		result = 0;
	}
	return (byte)result != 0;
}

internal static int KeepAliveCallback(void* cookie)
{
	GC.KeepAlive(int.MaxValue);
	return 0;
}

/// <summary>
/// Start-up is needed when cbd() holds and avz is clear, or when cbe() holds, awb is clear and
/// native start-up is still uninitialized.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool NeedsInitialization()
{
	int result;
	if ((cbd() && !Module1.avz) || (cbe() && !Module1.awb && Module1.__native_startup_state == __enative_startup_state.__uninitialized))
	{
		result = 1;
	}
	else
	{
		result = 0;
	}
	return (byte)result != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static bool GetDefaultDomainFlag()
{
	return Module1.awa;
}

/// <summary>
/// Each Reset function returns one start-up field to its initial value.
/// </summary>
internal static void ResetCurrentDomainInitialized()
{
	Module1.CurrentDomainInitialized = 0;
}

internal static void ResetCurrentDomainUninitialized()
{
	Module1.CurrentDomainUninitialized = 0;
}

internal static void ResetIsDefaultDomain()
{
	Module1.IsDefaultDomain = false;
}

internal static void ResetInitializedPerProcess()
{
	Module1.InitializedPerProcess = Progress.State.NotStarted;
}

internal static void ResetInitializedNative()
{
	Module1.InitializedNative = Progress.State.NotStarted;
}

internal static void ResetInitializedPerAppDomain()
{
	Module1.InitializedPerAppDomain = Progress.State.NotStarted;
}

internal static void ResetInitializedVtables()
{
	Module1.InitializedVtables = Progress.State.NotStarted;
}

/// <summary>
/// The message is stored before cbh runs, so a failure that follows reports this text through the
/// LanguageSupport string root.
/// </summary>
internal static void LanguageSupport_InitializeDefaultAppDomain(LanguageSupport* a)
{
	StringRoot_Assign((sr*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
	cbh();
}

/// <summary>
/// Stores its message, then registers DomainUnload through cdo.
/// </summary>
[DebuggerStepThrough]
internal static void LanguageSupport_InitializeUninitializer(LanguageSupport* a)
{
	StringRoot_Assign((sr*)a, "The C++ module failed to load during registration for the unload events.\n");
	cdo(new EventHandler(DomainUnload));
}

internal static void CallAppExitCallback()
{
	_app_exit_callback();
}

/// <summary>
/// Always runs _exit_callback and clears avz and awb. _cexit runs only while awk is set, and the
/// native start-up state then returns to __uninitialized.
/// </summary>
internal static int NativeExit(void* cookie)
{
	_exit_callback();
	Module1.avz = false;
	if (Module1.awk)
	{
		_cexit();
		Module1.__native_startup_state = __enative_startup_state.__uninitialized;
		Module1.awk = false;
	}
	Module1.awb = false;
	return 0;
}

/// <summary>
/// Runs at most once per domain, and only after CurrentDomainInitialized is set, because
/// Interlocked.Exchange lets only the first caller through. The awc decrement is taken before
/// _app_exit_callback runs, and the caller that reached 0 also calls cby.
/// </summary>
[PrePrepareMethod]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
internal static void DomainUnload(object source, EventArgs arguments)
{
	if (Module1.CurrentDomainInitialized != 0 && Interlocked.Exchange(ref Module1.CurrentDomainUninitialized, 1) == 0)
	{
		bool flag = Interlocked.Decrement(ref Module1.awc) == 0;
		_app_exit_callback();
		if (flag)
		{
			cby();
		}
	}
}

/// <summary>
/// Mirrors DomainUnload for a failed start-up: it lowers awc, runs the app exit callback and calls
/// cby when the count reaches 0. Anything thrown here goes to cdn together with the exception that
/// started the failure.
/// </summary>
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[DebuggerStepThrough]
internal static void LanguageSupport_Cleanup(LanguageSupport* a, Exception innerException)
{
	try
	{
		int num = (Interlocked.Decrement(ref Module1.awc) != 0) ? 0 : 1;
		CallAppExitCallback();
		if (num != 0)
		{
			cby();
		}
	}
	catch (Exception outerException)
	{
		cdn(innerException, outerException);
	}
	catch
	{
		cdn(innerException, null);
	}
}

/// <summary>
/// The awc increment and the flag both sit in the finally of an empty try, a constrained region, so
/// an asynchronous abort cannot land between them. Cleanup therefore runs only when the increment
/// happened. On any failure, cdl receives the message the string root held at that moment.
/// </summary>
[DebuggerStepThrough]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
internal static void LanguageSupport_Initialize(LanguageSupport* a)
{
	bool flag = false;
	RuntimeHelpers.PrepareConstrainedRegions();
	try
	{
		StringRoot_Assign((sr*)a, "The C++ module failed to load.\n");
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
		}
		finally
		{
			Interlocked.Increment(ref Module1.awc);
			flag = true;
		}
		cbv(a);
	}
	catch (Exception innerException)
	{
		if (flag)
		{
			LanguageSupport_Cleanup(a, innerException);
		}
		cdl(StringRoot_Get((sr*)a), innerException);
	}
	catch
	{
		if (flag)
		{
			LanguageSupport_Cleanup(a, null);
		}
		cdl(StringRoot_Get((sr*)a), null);
	}
}

/// <summary>
/// LanguageSupport begins with its string root; the constructor and destructor only manage that
/// handle.
/// </summary>
internal static LanguageSupport* LanguageSupport_ctor(LanguageSupport* a)
{
	StringRoot_ctor((sr*)a);
	return a;
}

internal static void LanguageSupport_dtor(LanguageSupport* a)
{
	StringRoot_dtor((sr*)a);
}

/// <summary>
/// Retargets the existing handle, which must have been allocated by StringRoot_ctor.
/// </summary>
[DebuggerStepThrough]
internal static sr* StringRoot_Assign(
	sr* a,
	string t)
{
	IntPtr intPtr = new IntPtr(*(int*)a);
	GCHandle handle = (GCHandle)intPtr;
	handle.Target = t;
	return a;
}

internal static string StringRoot_Get(sr* a)
{
	IntPtr intPtr = new IntPtr(*(int*)a);
	return (string)((GCHandle)intPtr).Target;
}

/// <summary>
/// A nonzero return from the registration is treated as fatal and aborts the process.
/// </summary>
internal static void _AtModuleExit_m(delegate*<void> pf)
{
	bool flag = _atexit_m_appdomain(pf) != 0;
	if (flag)
	{
		abort();
	}
}

/// <summary>
/// Node layout: the next pointer is at offset 0 and the facet pointer at offset 4.
/// </summary>
internal static std._Fac_node* Fac_node_ctor(
	std._Fac_node* a,
	std._Fac_node* _Nextarg,
	std.locale.facet* _Facptrarg)
{
	*(int*)a = (int)_Nextarg;
	*(((int*)a) + 1) = (int)_Facptrarg;
	return a;
}

/// <summary>
/// Pops every node from awp, newest first, and deletes each with flag 1, so cci runs and the memory
/// is freed. cdr(0) runs in a constrained finally, so cds(0) in the outer finally runs only when
/// cdr did.
/// </summary>
internal static void _Fac_tidy_m()
{
	int num = 0;
	bool flag = false;
	RuntimeHelpers.PrepareConstrainedRegions();
	try
	{
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
		}
		finally
		{
			cdr(num);
			flag = true;
		}
		while (Module1.awp != null)
		{
			std._Fac_node* ptr = Module1.awp;
			Module1.awp = (std._Fac_node*)*(int*)Module1.awp;
			Fac_node_Delete(ptr, 1u);
		}
	}
	finally
	{
		if (flag)
		{
			cds(num);
		}
	}
}

internal static void* Fac_node_Delete(
	std._Fac_node* a,
	uint flags)
{
	cci(a);
	if ((flags & 1u) != 0u)
	{
		delete(a);
	}
	return a;
}

/// <summary>
/// The first registration, made while awp is null, schedules _Fac_tidy_m for module exit; later
/// registrations only push. A new 8-byte node holds the old head and a, and becomes the new head.
/// </summary>
internal static void Facet_Register(
	std.locale.facet* a)
{
	if (Module1.awp == null)
	{
		_AtModuleExit_m((delegate*<void>)(&_Fac_tidy_m));
	}
	std._Fac_node* ptr = (std._Fac_node*)@new(8u);
	std._Fac_node* ptr2;
	bool flag = false;
	try
	{
		if (ptr != null)
		{
			*(int*)ptr = (int)Module1.awp;
			*(((int*)ptr) + 1) = (int)a;
			ptr2 = ptr;
			flag = true;
		}
		else
		{
			ptr2 = null;
			flag = true;
		}
	}
	finally
	{
		if (!flag)
		{
			delete(ptr);
		}
	}
	Module1.awp = ptr2;
}

[SpecialName]
internal static std.go* AllocatorAssign(std.go* a, std.go* other)
{
	return a;
}

/// <summary>
/// Rebuilds a GCHandle from the stored pointer and returns it boxed, or returns null when none is
/// stored.
/// </summary>
[DebuggerStepThrough]
internal static ValueType GetLockHandle()
{
	if (Module1.LockHandle != null)
	{
		IntPtr intPtr = new IntPtr(Module1.LockHandle);
		return (ValueType)GCHandle.FromIntPtr(intPtr);
	}
	return null;
}

[DebuggerStepThrough]
internal static void SetLockHandle(object value)
{
	Module1.LockHandle = null;
	cco(value);
}

[DebuggerStepThrough]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsLockInitialized()
{
	int result;
	if (ccp() != null)
	{
		result = 1;
	}
	else
	{
		result = 0;
	}
	return (byte)result != 0;
}

/// <summary>
/// On first use, creates a new object for the lock through cco and restarts the count at 0; then it
/// adds one reference. Each call must be matched by ReleaseLockRef or ReleaseLock.
/// </summary>
[DebuggerStepThrough]
internal static void AddLockRef()
{
	if (!IsLockInitialized())
	{
		object value = new object();
		Module1.LockHandle = null;
		cco(value);
		Module1.LockRefCount = 0;
	}
	Module1.LockRefCount++;
}

/// <summary>
/// The release that takes the count to 0 calls ccq.
/// </summary>
[DebuggerStepThrough]
internal static void ReleaseLockRef()
{
	Module1.LockRefCount--;
	if (Module1.LockRefCount == 0)
	{
		ccq();
	}
}

/// <summary>
/// EnterLock and ExitLock use the object ccp returns and assume it exists. TryEnterLock and
/// TryExitLock check for it first and report whether they acted.
/// </summary>
[DebuggerStepThrough]
internal static void EnterLock()
{
	Monitor.Enter(ccp());
}

[DebuggerStepThrough]
internal static void ExitLock()
{
	Monitor.Exit(ccp());
}

[DebuggerStepThrough]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool TryEnterLock()
{
	bool result = false;
	if (IsLockInitialized())
	{
		Monitor.Enter(ccp());
		result = true;
	}
	return result;
}

[DebuggerStepThrough]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool TryExitLock()
{
	bool result = false;
	if (IsLockInitialized())
	{
		Monitor.Exit(ccp());
		result = true;
	}
	return result;
}

/// <summary>
/// Adds a reference, creating the lock if needed, and reports whether the lock now exists.
/// </summary>
[DebuggerStepThrough]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool InitializeLock()
{
	AddLockRef();
	return IsLockInitialized();
}

[DebuggerStepThrough]
internal static void ReleaseLock()
{
	Module1.LockRefCount--;
	if (Module1.LockRefCount == 0)
	{
		ccq();
	}
}

/// <summary>
/// When the lock exists, allocates 128 bytes for 32 four-byte entries, stores the encoded start as
/// both begin and end, and returns 1. Otherwise it returns 0 and leaves the list unset.
/// </summary>
[DebuggerStepThrough]
internal static int _initatexit_m()
{
	bool flag = true;
	int num = 0;
	if (InitializeLock() == flag)
	{
		IntPtr intPtr = Marshal.AllocHGlobal(128);
		Module1.awr = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
		Module1.aws = Module1.awr;
		Module1.awq = 32u;
		num = 1;
	}
	return num;
}

/// <summary>
/// Sets up the app-domain exit list the same way, except that it returns 1 even when the lock does
/// not exist.
/// </summary>
[DebuggerStepThrough]
internal static int _initatexit_app_domain()
{
	bool flag = true;
	if (InitializeLock() == flag)
	{
		IntPtr intPtr = Marshal.AllocHGlobal(128);
		Module1.__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
		Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
		Module1.__exit_list_size_app_domain = 32u;
	}
	return 1;
}

[DebuggerStepThrough]
internal static ModuleHandle GetThisModuleHandle()
{
	return typeof(ThisModule).Module.ModuleHandle;
}

/// <summary>
/// The pointer's value is taken as a metadata method token of this module, resolved to a method
/// handle, and returned as that method's native entry point.
/// </summary>
[DebuggerStepThrough]
internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
{
	ModuleHandle moduleHandle = GetThisModuleHandle();
	RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
	IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
	return (delegate*<void*>)functionPointer.ToPointer();
}

}
