using CrtImplementationDetails;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	[FixedAddressValueType]
	internal static bool PerProcessInitialized;

	[FixedAddressValueType]
	internal static bool NativeInitialized;

	[FixedAddressValueType]
	internal static bool NativeStartupOwned;

	[FixedAddressValueType]
	internal static int InitCount;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_m;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_m;

	[FixedAddressValueType]
	internal static uint __exit_list_size;

	// uint.MaxValue means unset.
	[FixedAddressValueType]
	internal static uint __native_dllmain_reason = uint.MaxValue;

	[FixedAddressValueType]
	internal static uint __native_vcclrit_reason = uint.MaxValue;

	[FixedAddressValueType]
	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// Constructs the converter in place: all 608 bytes zero, then a GC handle in the slot at
	/// offset 4 for the last message.
	/// </summary>
	internal static unsafe CInnerConvertPDF* ConstructInnerConvertPdf(CInnerConvertPDF* t)
	{
		for (var i = 0; i < sizeof(CInnerConvertPDF); i++)
		{
			((byte*)t)[i] = 0;
		}
		AllocNativeHandle((NativeHandleSlot*)((byte*)t + 4));
		return t;
	}

	/// <summary>
	/// The destructor: frees the GC handle at offset 4.
	/// </summary>
	internal static unsafe void DestructInnerConvertPdf(CInnerConvertPDF* t)
	{
		FreeNativeHandle((NativeHandleSlot*)((byte*)t + 4));
	}

	/// <summary>
	/// Copies value into buffer as NUL-terminated ANSI bytes; the caller's buffer must be large
	/// enough. t is not read.
	/// </summary>
	internal static unsafe void CopyToNativeBuffer(CInnerConvertPDF* t, string value, sbyte* buffer)
	{
		var ansi = Marshal.StringToHGlobalAnsi(value);
		var i = 0;
		do
		{
			buffer[i] = ((sbyte*)ansi)[i];
		}
		while (buffer[i++] != 0);
		Marshal.FreeHGlobal(ansi);
	}

	/// <summary>
	/// The module's log: one line per message, errors (level 3) on standard error.
	/// </summary>
	internal static void OUTPUT(int level, string message)
	{
		if (level == 3)
		{
			Console.Error.WriteLine(message);
		}
		else
		{
			Console.WriteLine(message);
		}
	}

	internal static unsafe void AllocManagedHandle(object o)
	{
		ManagedHandle = GCHandle.ToIntPtr(GCHandle.Alloc(o)).ToPointer();
	}

	internal static unsafe void FreeManagedHandle()
	{
		GCHandle.FromIntPtr(new IntPtr(ManagedHandle)).Free();
		ManagedHandle = null;
	}

	internal static unsafe void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m);
	}

	internal static unsafe void _exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	/// <summary>
	/// Calls the functions of an exit list newest first, then frees the list. The bounds and the
	/// entries are stored encoded.
	/// </summary>
	internal static unsafe void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
	{
		var first = (delegate*<void>*)_decode_pointer(begin);
		var last = (delegate*<void>*)_decode_pointer(end);
		while (--last >= first)
		{
			((delegate*<void>)_decode_pointer(*last))();
		}
		Marshal.FreeHGlobal(new IntPtr(first));
		begin = null;
		end = null;
	}

	// This build has no per-process and no native initializers.
	internal static bool HasPerProcessInitializers()
	{
		return false;
	}

	internal static bool HasNativeInitializers()
	{
		return false;
	}

	internal static void InitializeDefaultAppDomain()
	{
	}

	/// <summary>
	/// The stages that RunManagedInit runs.
	/// </summary>
	internal static unsafe void RunInitStages(LanguageSupport* t)
	{
		ReportInitFailure(t);
		_initatexit_m();
		_initatexit_app_domain();
		ShutdownRequested = 1;
		RegisterUnloadEvents(t);
	}
}
