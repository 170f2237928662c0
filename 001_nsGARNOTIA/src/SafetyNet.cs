using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace nsGARNOTIA {
	/// <summary>
	/// Writes a dump of the process when an exception is left unhandled (on any thread but the UI
	/// thread, whose exceptions go to UnhandledExceptions), into the local application data folder.
	/// </summary>
	internal class SafetyNet {
		[DllImport("dbghelp.dll")]
		private static extern bool MiniDumpWriteDump(IntPtr hProcess, int processId, SafeFileHandle hFile, MINIDUMP_TYPE dumpType,
			ref MINIDUMP_EXCEPTION_INFORMATION exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);

		public static void Initialize() {
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
		}

		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e) {
			MiniDumpArgs args;
			args.m_dumpPath = AppSettings.LocalAppDataDirectoryPath + @"\crash_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".dmp";
			args.m_dumpType = MINIDUMP_TYPE.MiniDumpNormal;
			WriteDump(args);
		}

		private static void WriteDump(MiniDumpArgs args) {
			MINIDUMP_EXCEPTION_INFORMATION info;
			info.ThreadId = AppDomain.GetCurrentThreadId();
			// Mono has no exception pointers (NotImplementedException): the dump then goes without them.
			try {
				info.ExceptionPointers = Marshal.GetExceptionPointers();
			}
			catch (NotImplementedException) {
				info.ExceptionPointers = IntPtr.Zero;
			}
			info.ClientPointers = false;
			Directory.CreateDirectory(AppSettings.LocalAppDataDirectoryPath);
			using (FileStream stream = new FileStream(args.m_dumpPath, FileMode.Create, FileAccess.Write)) {
				Process process = Process.GetCurrentProcess();
				MiniDumpWriteDump(process.Handle, process.Id, stream.SafeFileHandle, args.m_dumpType, ref info, IntPtr.Zero, IntPtr.Zero);
			}
		}
	}
}
