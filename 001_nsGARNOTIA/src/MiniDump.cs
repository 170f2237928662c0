/*
 * Declares records for writing a minidump: a native-layout exception record packed on 4 bytes, and
 * a pair holding the dump file path and dump type.
 */
using System;
using System.Runtime.InteropServices;

namespace nsGARNOTIA {
	#region Exceptions

	[StructLayout(LayoutKind.Sequential, Pack=4)]
	internal struct MINIDUMP_EXCEPTION_INFORMATION {
		public int ThreadId;
		public IntPtr ExceptionPointers;
		[MarshalAs(UnmanagedType.Bool)]
		public bool ClientPointers;
	};

	#endregion

	#region Structures for passing values

	internal struct MiniDumpArgs {
		public string				m_dumpPath;
		public MINIDUMP_TYPE		m_dumpType;
	};

	#endregion
}
