using Standard;
using CrtImplementationDetails;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.PowerPoint;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address for the life of the domain.
	/// OnAppExit sets this flag from 0 to 1 with Interlocked.Exchange so its cleanup body runs at
	/// most once; ResetExitGuard puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitGuardFlag;

	[FixedAddressValueType]
	internal static Progress.State CleanupProgress;

	[FixedAddressValueType]
	internal static bool ExitPending;

	[FixedAddressValueType]
	internal static Progress.State InitProgress;

	/// <summary>
	/// While this is 0, OnAppExit returns without doing anything. ResetShutdownRequested clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int ShutdownRequested;

	[FixedAddressValueType]
	internal static Progress.State LoadProgress;

	[FixedAddressValueType]
	internal static Progress.State UnloadProgress;

	/// <summary>
	/// Capacity of the app-domain exit list in entries. _initatexit_app_domain sets it to 32 when
	/// it allocates the list.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored in encoded form from _encode_pointer. It must be
	/// decoded before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the app-domain exit list, also encoded. When it equals the start pointer, the list
	/// holds no entries, which is how _initatexit_app_domain leaves it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the shared managed object, or null when none exists.
	/// GetManagedHandleValue turns it back into a GCHandle, and EnsureManagedHandle creates it when
	/// it is missing.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* ManagedHandle;

	/// <summary>
	/// Number of EnsureManagedHandle calls not yet matched by ReleaseNestingDepth. The handle is
	/// freed when this drops back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int NestingDepth;

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _getFiberPtrId();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[DllImport("msvcm90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LogFailure", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void LogFailure(string p0, Exception p1);

	[DllImport("msvcm90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LogMessage", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void LogMessage(string p0);

	[DllImport("msvcm90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ClearNativeErrors", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ClearNativeErrors();

	[DllImport("msvcm90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CombineExceptions", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void CombineExceptions(Exception p0, Exception p1);

	[DllImport("msvcm90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AddUnloadHandler", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AddUnloadHandler(EventHandler p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	/// <summary>
	/// Every msvcp90 import declared with ThisCall passes its first pointer argument as the object
	/// the native member function acts on.
	/// </summary>
	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "AssignString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeHandle* AssignString(NativeHandle* p0, NativeHandle* p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DestroyString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyString(NativeHandle* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GetStringChars", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* GetStringChars(NativeHandle* p0);

	/// <summary>
	/// malloc returns null when it cannot allocate, and createConvertPDFInstance checks for that
	/// before it constructs anything.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* AllocateMemory(uint p0);

	/// <summary>
	/// Both delete and ReleaseMemory bind to free, so memory from AllocateMemory or calloc can be
	/// released through either one.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ReleaseMemory(void* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "AssignException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe exception* AssignException(exception* p0, exception* p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DestroyException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyException(exception* p0);

	/// <summary>
	/// _encode_pointer and _decode_pointer are inverses. A pointer stored through _encode_pointer,
	/// such as the exit-list starts, has to go through _decode_pointer before it is used.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encode_pointer", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encode_pointer(void* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_decode_pointer", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _decode_pointer(void* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "AssignCString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeHandle* AssignCString(NativeHandle* p0, sbyte* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_purecall", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _purecall();

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GetExceptionMessage", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* GetExceptionMessage(exception* p0);

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetLocalTime", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void GetLocalTime(_SYSTEMTIME* p0);

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetLastError", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcstombs_s", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "setlocale", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* setlocale(int p0, sbyte* p1);

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetTempPathA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetTempPathA(uint p0, sbyte* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strcpy_s", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_mbscmp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _mbscmp(byte* p0, byte* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_invalid_parameter_noinfo", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CxxThrowException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CloneException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe exception* CloneException(exception* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ConstructException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe exception* ConstructException(exception* p0, sbyte** p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strlen", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetStringLength(sbyte* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "IsSamePointerValue", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool IsSamePointerValue(int* p0, int* p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "IsStreamGood", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool IsStreamGood(ios_base* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GetStreamState", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetStreamState(ios_base* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GetStreamFlags", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetStreamFlags(ios_base* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SetStreamFlags", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetStreamFlags(ios_base* p0, int p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateIoStream", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeIoStream* CreateIoStream(NativeIoStream* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ReleaseFacet", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ReleaseFacet(NativeFacet* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DefaultConstructString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeHandle* DefaultConstructString(NativeHandle* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "AssignFromCString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeHandle* AssignFromCString(NativeHandle* p0, sbyte* p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SetIoFlags", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SetIoFlags(NativeIoState* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GetIoLocale", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeStreamBuf* GetIoLocale(NativeIoState* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SeekStream", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeIoStream* SeekStream(NativeIoStream* p0, int p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "FlushStream", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeIoStream* FlushStream(NativeIoStream* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "InitFacet", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeFacet* InitFacet(NativeFacet* p0, sbyte* p1, int p2, int p3, int p4);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PutChar", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int PutChar(NativeStreamBuf* p0, sbyte p1);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DestroyStreamBuf", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyStreamBuf(NativeStreamBuf* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PeekChar", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte PeekChar(NativeIoState* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ConstructStreamBuf", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ConstructStreamBuf(NativeStreamBuf* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GetStreamBuf", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeIoStream* GetStreamBuf(NativeIoState* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DestroyStream", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyStream(NativeIoStream* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WriteChars", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WriteChars(NativeStreamBuf* p0, sbyte* p1, int p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_splitpath_s", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _splitpath_s(sbyte* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, sbyte* p5, uint p6, sbyte* p7, uint p8);

	[DllImport("msvcm90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "IsNativeReady", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsNativeReady();

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "ReleaseMutex", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ReleaseMutex(void* p0);

	[DllImport("msvcp90", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AppendString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe NativeIoStream* AppendString(NativeIoStream* p0, NativeHandle* p1);

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "WaitForSingleObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenMutexA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* OpenMutexA(uint p0, int p1, sbyte* p2);

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateMutexA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2);

	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetModuleFileNameA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "calloc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* calloc(uint p0, uint p1);

	/// <summary>
	/// Returns true unless both reason values are set and the DLL-main reason is 0 or 1. The three
	/// byte flags are each converted straight into the boolean tests that follow them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		byte b;
		// Example: if __native_dllmain_reason is uint.MaxValue, b is 0 and the method returns true
		// at once, whatever the other value is.
		if (__native_dllmain_reason != uint.MaxValue)
		{
			b = 1;
		}
		else
		{
			b = 0;
		}
		if (b == 0)
		{
			return true;
		}
		byte b2;
		// Reached only when the DLL-main reason is set. A vcclrit reason other than uint.MaxValue
		// also gives true.
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			b2 = 1;
		}
		else
		{
			b2 = 0;
		}
		if (b2 != 0)
		{
			return true;
		}
		byte x;
		// Example: dllmain reason 1 and vcclrit reason uint.MaxValue make x 0, so the result is
		// false. With dllmain reason 2, x is 1 and the result is true.
		if (__native_dllmain_reason != 1U && __native_dllmain_reason != 0U)
		{
			x = 1;
		}
		else
		{
			x = 0;
		}
		return x != 0;
	}

	internal static unsafe int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Reports true when per-process initializers exist but have not run, or when native
	/// initializers exist, have not run, and native startup is still in the __uninitialized state.
	/// A native startup that is already in progress or done does not count as pending.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationPending()
	{
		byte x;
		if ((HasPerProcessInitializers() && !PerProcessInitialized) || (HasNativeInitializers() && !NativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			x = 1;
		}
		else
		{
			x = 0;
		}
		return x != 0;
	}

	/// <summary>
	/// Each Reset method here only writes 0 or false back into one of the fixed-address statics
	/// above and does nothing else.
	/// </summary>
	internal static void ResetShutdownRequested()
	{
		ShutdownRequested = 0;
	}

	internal static void ResetExitGuard()
	{
		ExitGuardFlag = 0;
	}

	internal static void ResetExitPending()
	{
		ExitPending = false;
	}

	internal static void ResetLoadProgress()
	{
		LoadProgress = 0;
	}

	internal static void ResetInitProgress()
	{
		InitProgress = 0;
	}

	internal static void ResetUnloadProgress()
	{
		UnloadProgress = 0;
	}

	internal static void ResetCleanupProgress()
	{
		CleanupProgress = 0;
	}

	/// <summary>
	/// The error text is stored before InitializeDefaultAppDomain runs. If that call throws,
	/// RunManagedInit logs this message, naming the stage that failed.
	/// </summary>
	internal static unsafe void ReportInitFailure(LanguageSupport* t)
	{
		SetNativeErrorMessage((NativeHandleSlot*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultAppDomain();
	}

	/// <summary>
	/// Stores this stage's failure text first, then registers OnAppExit as the unload handler. That
	/// handler later drives the InitCount countdown.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void RegisterUnloadEvents(LanguageSupport* t)
	{
		SetNativeErrorMessage((NativeHandleSlot*)t, "The C++ module failed to load during registration for the unload events.\n");
		AddUnloadHandler(new EventHandler(OnAppExit));
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback, then undoes initialization. Only the domain that owns native startup
	/// runs _cexit and returns the native state to __uninitialized. The cookie argument is not
	/// read, and 0 is always returned.
	/// </summary>
	internal static unsafe int OnAppDomainUnload(void* cookie)
	{
		_exit_callback();
		PerProcessInitialized = false;
		if (NativeStartupOwned)
		{
			// _cexit runs the C runtime's exit processing. Clearing NativeStartupOwned afterwards
			// keeps a second unload from running it again.
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			NativeStartupOwned = false;
		}
		NativeInitialized = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void OnAppExit(object source, EventArgs arguments)
	{
		// Because of the && short-circuit, the Exchange is attempted only when ShutdownRequested
		// is set. A call made while it is 0 leaves ExitGuardFlag at 0, so a later call can still
		// run the cleanup.
		if (ShutdownRequested != 0 && Interlocked.Exchange(ref ExitGuardFlag, 1) == 0)
		{
			// The counter InitCount is decremented before the callback, so only the call that brings
			// it to zero runs the final cleanup OnAppDomainUnload.
			var isLast = Interlocked.Decrement(ref InitCount) == 0;
			_app_exit_callback();
			if (isLast)
			{
				OnAppDomainUnload(null);
			}
		}
	}

	/// <summary>
	/// Used on the init failure path to undo the InitCount increment and run the exit callback. Any
	/// exception thrown during this cleanup is merged with the original failure through
	/// CombineExceptions rather than replacing it.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void HandleUnloadError(LanguageSupport* t, Exception innerException)
	{
		try
		{
			var isLast = Interlocked.Decrement(ref InitCount) == 0;
			RunAppExitCallback();
			if (isLast)
			{
				OnAppDomainUnload(null);
			}
		}
		catch (Exception ex)
		{
			// Reports both the original init failure and the cleanup failure together.
			CombineExceptions(innerException, ex);
			return;
		}
		catch
		{
			// A thrown object that is not an Exception has no managed value to pass, so null goes
			// in its place.
			CombineExceptions(innerException, null);
		}
	}

	/// <summary>
	/// Sets the general failure text, increments InitCount exactly once, then runs the init stages.
	/// Any failure is logged with whatever message the slot in t holds at that moment, which the
	/// stages overwrite as they progress.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void RunManagedInit(LanguageSupport* t)
	{
		var flag = false;
		// Marks the following try as a constrained execution region, so its finally block is
		// prepared ahead of time.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetNativeErrorMessage((NativeHandleSlot*)t, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// Placing the increment in a finally of an empty try means the increment and
				// setting flag cannot be split by an asynchronous abort. flag then tells the catch
				// blocks whether there is a count to undo.
				Interlocked.Increment(ref InitCount);
				flag = true;
			}
			RunInitStages(t);
		}
		catch (Exception innerException)
		{
			// A failure before the increment skips HandleUnloadError, so InitCount is never
			// decremented below what was added.
			if (flag)
			{
				HandleUnloadError(t, innerException);
			}
			// GetNativeErrorMessage returns the text of the last stage that called
			// SetNativeErrorMessage, for example the default-appdomain message from
			// ReportInitFailure.
			LogFailure(GetNativeErrorMessage((NativeHandleSlot*)t), innerException);
		}
		catch
		{
			if (flag)
			{
				HandleUnloadError(t, null);
			}
			LogFailure(GetNativeErrorMessage((NativeHandleSlot*)t), null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle slot that the error-message helpers read and write, then returns the
	/// same pointer unchanged.
	/// </summary>
	internal static unsafe LanguageSupport* PassThroughLanguageSupport(LanguageSupport* t)
	{
		AllocNativeHandle((NativeHandleSlot*)t);
		return t;
	}

	internal static unsafe void ReleaseNativeHandle(LanguageSupport* t)
	{
		FreeNativeHandle((NativeHandleSlot*)t);
	}

	/// <summary>
	/// Creates a normal GCHandle with no target and stores its value as an int in the first four
	/// bytes of t. SetNativeErrorMessage and GetNativeErrorMessage both require this to have run
	/// first.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe NativeHandleSlot* AllocNativeHandle(NativeHandleSlot* t)
	{
		var value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(int*)t = (int)value.ToPointer();
		return t;
	}

	/// <summary>
	/// Frees the GCHandle held in the slot and writes 0 back, so a freed slot reads as 0.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void FreeNativeHandle(NativeHandleSlot* t)
	{
		var intPtr = new IntPtr(*(int*)t);
		var gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the int in the slot and points it at value. The slot keeps the
	/// same handle, and only the target changes.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe NativeHandleSlot* SetNativeErrorMessage(NativeHandleSlot* t, string value)
	{
		var intPtr = new IntPtr(*(int*)t);
		var gchandle = (GCHandle)intPtr;
		gchandle.Target = value;
		return t;
	}

	/// <summary>
	/// Returns the string the slot's handle currently targets, or null if nothing has been set
	/// since AllocNativeHandle.
	/// </summary>
	internal static unsafe string GetNativeErrorMessage(NativeHandleSlot* t)
	{
		var intPtr = new IntPtr(*(int*)t);
		var gchandle = (GCHandle)intPtr;
		return (string)gchandle.Target;
	}

	/// <summary>
	/// Reads the native string member at byte offset 12 of the logic_error and returns its
	/// character pointer through GetStringChars.
	/// </summary>
	internal static unsafe sbyte* GetLogicErrorMessage(logic_error* t)
	{
		return GetStringChars((NativeHandle*)((byte*)t + 12));
	}

	/// <summary>
	/// Returns the GCHandle boxed as a ValueType, or null when ManagedHandle is null. That null
	/// result is what HasManagedHandle tests for.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe ValueType GetManagedHandleValue()
	{
		if (ManagedHandle != null)
		{
			var value = new IntPtr(ManagedHandle);
			return GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasManagedHandle()
	{
		byte x;
		if (GetManagedHandleValue() == null)
		{
			x = 0;
		}
		else
		{
			x = 1;
		}
		return x != 0;
	}

	/// <summary>
	/// On the first call, this creates a new object, allocates the shared handle for it and resets
	/// the depth to 0. Every call then increments the depth. Example: two calls leave NestingDepth
	/// at 2, and only the second matching ReleaseNestingDepth frees the handle.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void EnsureManagedHandle()
	{
		if (!HasManagedHandle())
		{
			var obj = new object();
			// ManagedHandle is cleared before allocation so a stale value cannot be mistaken for a
			// live handle.
			ManagedHandle = null;
			AllocManagedHandle(obj);
			NestingDepth = 0;
		}
		NestingDepth++;
	}

	/// <summary>
	/// Returns whether a handle exists after the ensure step. In either case the depth has already
	/// been raised by one.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnsureManagedHandle()
	{
		EnsureManagedHandle();
		return HasManagedHandle();
	}

	/// <summary>
	/// Must be paired with an earlier EnsureManagedHandle. Reaching 0 frees the shared handle, and
	/// the next Ensure call allocates a fresh one.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseNestingDepth()
	{
		NestingDepth--;
		if (NestingDepth == 0)
		{
			FreeManagedHandle();
		}
	}

	/// <summary>
	/// Builds an empty module exit list, returning 1 on success and 0 when no managed handle is
	/// available. The list is left untouched in the 0 case.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		var result = 0;
		if (TryEnsureManagedHandle())
		{
			// 128 bytes hold 32 entries of 4 bytes each, matching the 32 written to
			// __exit_list_size below.
			var intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			// Setting the end equal to the start marks the list as empty.
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32U;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Does the same as _initatexit_m for the app-domain list, but returns 1 even when no managed
	/// handle could be obtained and the list was not created.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		if (TryEnsureManagedHandle())
		{
			var ptr = (delegate*<void>*)_encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitbegin_app_domain = ptr;
			__onexitend_app_domain = ptr;
			__exit_list_size_app_domain = 32U;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetOwnModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a metadata method token, resolves it against this assembly's
	/// module, and returns the method's native entry point. A token that does not belong to the
	/// module makes ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		var moduleHandle = GetOwnModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		var intPtr = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)intPtr.ToPointer();
	}

	internal static unsafe void delete(void* t, void* value)
	{
	}

	internal static unsafe CConvertPDF* PassThroughConvertPdf(CConvertPDF* t, CConvertPDF* value)
	{
		return t;
	}

	/// <summary>
	/// Allocates 608 bytes of raw memory and constructs the object in place with
	/// ConstructInnerConvertPdf. If construction throws, the finally block frees the memory, so no
	/// half-built object leaks. A failed allocation returns null instead.
	/// </summary>
	internal static unsafe CConvertPDF* createConvertPDFInstance()
	{
		var ptr = (CInnerConvertPDF*)AllocateMemory(608U);
		var flag = false;
		CInnerConvertPDF* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructInnerConvertPdf(ptr);
				flag = true;
			}
			else
			{
				result = null;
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
		return (CConvertPDF*)result;
	}

	internal static int fnConvertPDF()
	{
		return 0;
	}

	/// <summary>
	/// Runs the destructor DestructInnerConvertPdf before the memory is freed; a null pointer is
	/// ignored.
	/// </summary>
	internal static unsafe void DestroyInnerConvertPdf(CInnerConvertPDF* t)
	{
		if (t != null)
		{
			DestructInnerConvertPdf(t);
			delete(t);
		}
	}

	/// <summary>
	/// Returns 1 after a finished export, -1 when the int at offset 524 of t equals 1 at one of the
	/// three checks, and 0 on an exception. The int at offset 524 is re-read after each step, so a
	/// change made during a step takes effect at the next check.
	/// </summary>
	internal static unsafe int ConvertExcelToPdf(CInnerConvertPDF* t, string strFile, string strOutFile)
	{
		object value = null;
		Excel.ApplicationClass applicationClass = null;
		int result;
		Workbook workbook = null;
		try
		{
			*(int*)((byte*)t + 528) = 1;
			// Missing.Value fills each optional COM parameter so the application uses its own
			// default.
			value = Missing.Value;
			OUTPUT(0, "\nStarting Microsoft Excel...");
			applicationClass = new Excel.ApplicationClass();
			OUTPUT(0, "gcnew Excel::ApplicationClass()...");
			if (*(int*)((byte*)t + 524) == 1)
			{
				OUTPUT(0, "gcnew Excel::ApplicationClass()... Stop");
				*(int*)((byte*)t + 528) = 0;
				result = -1;
			}
			else
			{
				applicationClass.Visible = false;
				// Opens the workbook with every optional argument left at its default. Passing the
				// path as an object is what this interop overload expects.
				workbook = applicationClass.Workbooks.Open(strFile, value, value, value, value, value, value, value, value, value, value, value, value, value, value);
				OUTPUT(0, "pExcel->Workbooks->Open");
				if (*(int*)((byte*)t + 524) == 1)
				{
					OUTPUT(0, "pExcel->Workbooks->Open Stop");
					*(int*)((byte*)t + 528) = 0;
					result = -1;
				}
				else
				{
					((_Workbook)workbook).ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, strOutFile, XlFixedFormatQuality.xlQualityStandard, value, value, value, value, value, value);
					// The workbook was exported as a standard-quality PDF to strOutFile. The next
					// check decides whether it is closed, with false meaning unsaved changes are
					// discarded.
					OUTPUT(0, "pBook->ExportAsFixedFormat");
					if (*(int*)((byte*)t + 524) == 1)
					{
						OUTPUT(0, "pBook->ExportAsFixedFormat Stop");
						*(int*)((byte*)t + 528) = 0;
						result = -1;
					}
					else
					{
						((_Workbook)workbook).Close(false, value, value);
						OUTPUT(0, "pBook->Close");
						// The workbook wrapper is released before QuitExcelIfIdle, so the
						// application's window count no longer includes this workbook when it is
						// checked.
						Marshal.ReleaseComObject(workbook);
						OUTPUT(0, "pBook->ReleaseComObject");
						QuitExcelIfIdle(t, applicationClass);
						OUTPUT(0, "pBook->Quit");
						Marshal.ReleaseComObject(applicationClass);
						OUTPUT(0, "pBook->ReleaseComObject");
						// Forces a collection so COM wrappers that are no longer referenced are
						// collected.
						GC.Collect();
						OUTPUT(0, "GC->Collect");
						result = 1;
					}
				}
			}
		}
		catch (Exception ex)
		{
			*(int*)((byte*)t + 8) = (int)GetLastError();
			// The int at offset 8 of t now holds GetLastError. Next, the exception text is copied
			// into the native buffer at offset 12 and also stored in the handle slot at offset 4.
			OUTPUT(3, "Error automating Excel...");
			OUTPUT(3, ex.Message);
			CopyToNativeBuffer(t, ex.Message, (sbyte*)((byte*)t + 12));
			SetNativeErrorMessage((NativeHandleSlot*)((byte*)t + 4), ex.Message);
			result = 0;
		}
		finally
		{
			// The finally block only writes a log line. It does not release any COM object on any
			// path.
			OUTPUT(1, "finally");
		}
		return result;
	}

	/// <summary>
	/// Returns 1 after the presentation is saved as PDF and 0 on an exception. The PowerPoint
	/// instance is quit only if no window of any kind remains open.
	/// </summary>
	internal static unsafe int ConvertPowerPointToPdf(CInnerConvertPDF* t, string strFile, string strOutFile)
	{
		PowerPoint.ApplicationClass applicationClass = null;
		_Presentation presentation = null;
		try
		{
			OUTPUT(1, "Start PowerPoint");
			applicationClass = new PowerPoint.ApplicationClass();
			OUTPUT(1, applicationClass.Version);
			OUTPUT(1, "Open PowerPoint");
			// The three msoFalse arguments open the file as not read-only, not untitled, and
			// without a window.
			presentation = applicationClass.Presentations.Open(strFile, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
			OUTPUT(1, "Saveas PowerPoint");
			// Saves directly as PDF, with msoCTrue for the embed-fonts argument.
			presentation.SaveAs(strOutFile, PpSaveAsFileType.ppSaveAsPDF, MsoTriState.msoCTrue);
			OUTPUT(1, "Close PowerPoint");
			presentation.Close();
			Marshal.ReleaseComObject(presentation);
			// Runs after the presentation wrapper is released, so the closed presentation is no
			// longer counted.
			QuitPowerPointIfIdle(t, applicationClass);
			Marshal.ReleaseComObject(applicationClass);
			GC.Collect();
			return 1;
		}
		catch (Exception ex)
		{
			*(int*)((byte*)t + 8) = (int)GetLastError();
			OUTPUT(3, "Error automating PowerPoint...");
			OUTPUT(3, ex.Message);
			CopyToNativeBuffer(t, ex.Message, (sbyte*)((byte*)t + 12));
			SetNativeErrorMessage((NativeHandleSlot*)((byte*)t + 4), ex.Message);
		}
		// Only the exception path reaches this point, since the try returns 1. A failure therefore
		// waits 500 ms before returning 0.
		Sleep(500U);
		return 0;
	}

	/// <summary>
	/// Returns 1 after a full export and 0 on an exception. On failure, it writes the same error
	/// fields into t as the Excel and PowerPoint paths.
	/// </summary>
	internal static unsafe int ConvertWordToPdf(CInnerConvertPDF* t, string strFile, string strOutFile)
	{
		object value = null;
		Word.ApplicationClass applicationClass = null;
		_Document document = null;
		Documents documents = null;
		try
		{
			value = Missing.Value;
			OUTPUT(0, "\nStarting Microsoft Word...");
			applicationClass = new Word.ApplicationClass();
			applicationClass.Visible = false;
			OUTPUT(0, applicationClass.Version);
			documents = applicationClass.Documents;
			// Documents.Open takes every argument by ref, so the path is boxed into a local
			// object, and Missing.Value is passed by ref for each optional argument.
			object filename = strFile;
			document = documents.Open(ref filename, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value, ref value);
			// Exports the whole document with markup to PDF, optimized for on-screen viewing,
			// without bookmarks, and does not open the result afterwards.
			document.ExportAsFixedFormat(strOutFile, WdExportFormat.wdExportFormatPDF, false, WdExportOptimizeFor.wdExportOptimizeForOnScreen, WdExportRange.wdExportAllDocument, 0, 0, WdExportItem.wdExportDocumentWithMarkup, true, true, WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true, false, ref value);
			// Closing with wdDoNotSaveChanges leaves the source file untouched.
			object saveChanges = WdSaveOptions.wdDoNotSaveChanges;
			document.Close(ref saveChanges, ref value, ref value);
			// Wrappers are released innermost first: document, then the Documents collection, then
			// the application after the quit check.
			Marshal.ReleaseComObject(document);
			Marshal.ReleaseComObject(documents);
			QuitWordIfIdle(t, applicationClass, value, value, value);
			Marshal.ReleaseComObject(applicationClass);
			GC.Collect();
			return 1;
		}
		catch (Exception ex)
		{
			*(int*)((byte*)t + 8) = (int)GetLastError();
			OUTPUT(3, "Error automating Word...");
			OUTPUT(3, ex.Message);
			CopyToNativeBuffer(t, ex.Message, (sbyte*)((byte*)t + 12));
			SetNativeErrorMessage((NativeHandleSlot*)((byte*)t + 4), ex.Message);
		}
		return 0;
	}

	/// <summary>
	/// Wraps GetWordVersionProc and returns its result. The result is 1 when the version was copied
	/// into tc_ver and 0 when an exception was caught.
	/// </summary>
	internal static unsafe int GetWordVersionSafe(CInnerConvertPDF* t, sbyte* tc_ver)
	{
		OUTPUT(1, "GetWordVersion");
		var result = 0;
		try
		{
			result = GetWordVersionProc(t, tc_ver);
		}
		catch (Exception ex)
		{
			OUTPUT(3, ex.Message);
			return 0;
		}
		return result;
	}

	/// <summary>
	/// Starts Word hidden only to read its Version property, then quits it if no window is open and
	/// releases it.
	/// </summary>
	internal static unsafe int GetWordVersionProc(CInnerConvertPDF* t, sbyte* tc_ver)
	{
		Word.ApplicationClass applicationClass = null;
		object value = null;
		OUTPUT(1, "GetWordVersionProc");
		int result;
		try
		{
			value = Missing.Value;
			applicationClass = new Word.ApplicationClass();
			applicationClass.Visible = false;
			// CopyToNativeBuffer copies the managed version string into the native buffer tc_ver; the
			// caller must provide a buffer large enough for it.
			CopyToNativeBuffer(t, applicationClass.Version, tc_ver);
			OUTPUT(1, "doc " + applicationClass.Version);
			// The missing values are passed through as the three by-ref arguments of Word's Quit.
			QuitWordIfIdle(t, applicationClass, value, value, value);
			Marshal.ReleaseComObject(applicationClass);
			GC.Collect();
		}
		catch (Exception ex)
		{
			OUTPUT(3, ex.Message);
			result = 0;
			return result;
		}
		return 1;
	}

	/// <summary>
	/// Follows the same pattern as GetWordVersionSafe, but for Excel. It returns 1 on success and 0
	/// on any exception.
	/// </summary>
	internal static unsafe int GetExcelVersionSafe(CInnerConvertPDF* t, sbyte* tc_ver)
	{
		OUTPUT(1, "GetExcelVersion");
		var result = 0;
		try
		{
			result = GetExcelVersionProc(t, tc_ver);
		}
		catch (Exception ex)
		{
			OUTPUT(3, ex.Message);
			return 0;
		}
		return result;
	}

	/// <summary>
	/// Reads Excel's Version into tc_ver, with the same caller-sized-buffer requirement as the Word
	/// version query. The application is quit only when it is idle.
	/// </summary>
	internal static unsafe int GetExcelVersionProc(CInnerConvertPDF* t, sbyte* tc_ver)
	{
		Excel.ApplicationClass applicationClass = null;
		int result;
		OUTPUT(1, "GetExcelVersionProc");
		try
		{
			applicationClass = new Excel.ApplicationClass();
			CopyToNativeBuffer(t, applicationClass.Version, tc_ver);
			OUTPUT(1, "xls " + applicationClass.Version);
			QuitExcelIfIdle(t, applicationClass);
			Marshal.ReleaseComObject(applicationClass);
			GC.Collect();
		}
		catch (Exception ex)
		{
			OUTPUT(3, ex.Message);
			result = 0;
			return result;
		}
		return 1;
	}

	/// <summary>
	/// Follows the same pattern as GetWordVersionSafe, but for PowerPoint. It returns 1 on success
	/// and 0 on any exception.
	/// </summary>
	internal static unsafe int GetPowerPointVersionSafe(CInnerConvertPDF* t, sbyte* tc_ver)
	{
		OUTPUT(1, "GetPowerPointVersion");
		var result = 0;
		try
		{
			result = GetPowerPointVersionProc(t, tc_ver);
		}
		catch (Exception ex)
		{
			OUTPUT(3, ex.Message);
			return 0;
		}
		return result;
	}

	/// <summary>
	/// Reads PowerPoint's Version into tc_ver. The extra log lines trace the release step by step.
	/// </summary>
	internal static unsafe int GetPowerPointVersionProc(CInnerConvertPDF* t, sbyte* tc_ver)
	{
		OUTPUT(1, "GetPowerPointVersionProc");
		PowerPoint.ApplicationClass applicationClass = null;
		int result;
		try
		{
			applicationClass = new PowerPoint.ApplicationClass();
			OUTPUT(1, "ppt " + applicationClass.Version);
			CopyToNativeBuffer(t, applicationClass.Version, tc_ver);
			QuitPowerPointIfIdle(t, applicationClass);
			OUTPUT(1, "GetPPT Version Close Start");
			Marshal.ReleaseComObject(applicationClass);
			OUTPUT(1, "GetPPT Version Close Release");
			GC.Collect();
			OUTPUT(1, "GetPPT Version Close End");
		}
		catch (Exception ex)
		{
			OUTPUT(3, ex.Message);
			result = 0;
			return result;
		}
		return 1;
	}

	/// <summary>
	/// Quits Excel only when normal and Protected View windows together number zero. Example: 1
	/// workbook window and 0 protected ones give 1, so the instance keeps running.
	/// </summary>
	internal static unsafe void QuitExcelIfIdle(CInnerConvertPDF* t, Excel.ApplicationClass pExcel)
	{
		// The counts are read again for the log line below, so the logged figures come from a
		// second round of COM calls.
		var num = pExcel.Windows.Count + pExcel.ProtectedViewWindows.Count;
		OUTPUT(1, string.Concat(new string[]
		{
			"Excel:[Windows-",
			pExcel.Windows.Count.ToString(),
			", Protected-",
			pExcel.ProtectedViewWindows.Count.ToString(),
			"]"
		}));
		if (num <= 0)
		{
			pExcel.Quit();
		}
	}

	/// <summary>
	/// Follows the same idle test as QuitExcelIfIdle, counting normal plus Protected View windows.
	/// </summary>
	internal static unsafe void QuitWordIfIdle(CInnerConvertPDF* t, Word.ApplicationClass pWord, object oMissing1, object oMissing2, object oMissing3)
	{
		var num = pWord.Windows.Count + pWord.ProtectedViewWindows.Count;
		OUTPUT(1, string.Concat(new string[]
		{
			"Word:[Windows-",
			pWord.Windows.Count.ToString(),
			", Protected-",
			pWord.ProtectedViewWindows.Count.ToString(),
			"]"
		}));
		if (num <= 0)
		{
			// Word's Quit takes its three optional arguments by ref, which is why the caller
			// passes its missing values through.
			pWord.Quit(ref oMissing1, ref oMissing2, ref oMissing3);
		}
	}

	/// <summary>
	/// Follows the same idle test, but also counts slide show windows.
	/// </summary>
	internal static unsafe void QuitPowerPointIfIdle(CInnerConvertPDF* t, PowerPoint.ApplicationClass pPowerPoint)
	{
		var num = pPowerPoint.SlideShowWindows.Count + pPowerPoint.Windows.Count;
		// Example: 0 normal windows, 1 slide show and 0 protected give 1, so PowerPoint is not
		// quit.
		var num2 = pPowerPoint.ProtectedViewWindows.Count + num;
		OUTPUT(1, string.Concat(new string[]
		{
			"PPT:[Windows-",
			pPowerPoint.Windows.Count.ToString(),
			", Silede-",
			pPowerPoint.SlideShowWindows.Count.ToString(),
			", Protected-",
			pPowerPoint.ProtectedViewWindows.Count.ToString(),
			"]"
		}));
		if (num2 <= 0)
		{
			pPowerPoint.Quit();
		}
	}

	/// <summary>
	/// Frees the pointer stored in the first four bytes of t. The buffer object itself is not
	/// freed.
	/// </summary>
	internal static unsafe void FreeStdBuffer(NativeBuffer* t)
	{
		delete((void*)*(int*)t);
	}

	/// <summary>
	/// Frees _Ptr with a single free call. The count argument is not read.
	/// </summary>
	internal static unsafe void FreeExtTemp(NativeTag* t, CInnerConvertPDF._EXT_tmp* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}
}
