/*
 * Stand-in for dbghelp.dll's MiniDumpWriteDump (the crash dump of SafetyNet), which is part of the
 * Windows host and absent here: not the Windows library, and it writes no real minidump. Mono maps
 * [DllImport("dbghelp.dll")] to libdbghelp.so beside the exe; this file, built with gcc into that
 * library, writes a small plain-text record of the call (process, thread, dump type, exception
 * pointers) to the file handle it is given, which under Mono is the Unix file descriptor of the
 * caller's FileStream.
 * Build: gcc -shared -fPIC -o libdbghelp.so dbghelp.c
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#pragma pack(push, 4)
typedef struct {
	uint32_t ThreadId;
	void *ExceptionPointers;
	int32_t ClientPointers;
} MINIDUMP_EXCEPTION_INFORMATION;
#pragma pack(pop)

int MiniDumpWriteDump(void *hProcess, uint32_t ProcessId, void *hFile, int DumpType,
	MINIDUMP_EXCEPTION_INFORMATION *ExceptionParam, void *UserStreamParam, void *CallbackParam)
{
	char record[512];
	int len = snprintf(record, sizeof record,
		"MDMP stand-in dump record\nprocess id: %u\ndump type: 0x%x\n", ProcessId, DumpType);
	if (ExceptionParam != NULL)
		len += snprintf(record + len, sizeof record - len,
			"thread id: %u\nexception pointers: %p\nclient pointers: %d\n",
			ExceptionParam->ThreadId, ExceptionParam->ExceptionPointers, ExceptionParam->ClientPointers);
	return write((int)(intptr_t)hFile, record, len) == len;
}
