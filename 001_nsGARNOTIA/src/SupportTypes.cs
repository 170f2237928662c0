// Compiled C++/CLI support types that Module1 and MiniDump.cs name only as field, pointer or
// P/Invoke parameter types; nothing reads them, so they are declared without members.

namespace vc_attributes {
	internal enum AccessType { }
	internal enum YesNoMaybe { }
}

namespace ModuleSupport {
	internal class Progress {
		internal enum State { }
	}
}

namespace a {
	internal struct r { }
}

namespace nsGARNOTIA {
	internal struct q { }
	internal struct u { }
	internal struct _s__RTTICompleteObjectLocator { }
	internal struct _s__RTTIClassHierarchyDescriptor { }
	internal struct _s__RTTIBaseClassDescriptor2 { }
	internal struct __type_info_node { }
	internal struct _tiddata { }
	internal struct PMD { }
	internal struct FrameInfo { }
	internal struct _EXCEPTION_POINTERS { }

	/// <summary>
	/// The dump type passed to dbghelp's MiniDumpWriteDump.
	/// </summary>
	internal enum MINIDUMP_TYPE {
		MiniDumpNormal = 0,
	}
}
