using System.Runtime.InteropServices;

// The native types that Module1 handles through pointers. Only CInnerConvertPDF is laid out: the
// converter object the native caller holds, whose fields Module1 reads at raw offsets (4: the GC
// handle slot for the last message, 8: the last error, 12: the message as chars, 524: the stop
// request, 528: a conversion in progress).
[StructLayout(LayoutKind.Sequential, Size = 608)]
internal struct CInnerConvertPDF
{
	internal struct _EXT_tmp
	{
	}
}

internal struct CConvertPDF
{
}

internal struct _SYSTEMTIME
{
}

internal struct _SECURITY_ATTRIBUTES
{
}

internal struct HINSTANCE__
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct _s__ThrowInfo
{
}

internal enum __enative_startup_state
{
	__uninitialized
}

namespace Standard
{
	// The C++ library's types, handled only through pointers.
	internal struct exception
	{
	}

	internal struct logic_error
	{
	}

	internal struct ios_base
	{
	}

	internal struct NativeHandle
	{
	}

	internal struct NativeIoStream
	{
	}

	internal struct NativeStreamBuf
	{
	}

	internal struct NativeIoState
	{
	}

	internal struct NativeFacet
	{
	}

	internal struct NativeBuffer
	{
	}

	internal struct NativeTag
	{
	}
}

namespace CrtImplementationDetails
{
	// The C++ runtime's types.
	internal static class Progress
	{
		internal enum State
		{
		}
	}

	/// <summary>
	/// Holds the 4-byte value of a GC handle.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct NativeHandleSlot
	{
	}

	/// <summary>
	/// Its message slot is at offset 0.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct LanguageSupport
	{
	}

	internal class ThisModule
	{
	}
}
