/*
 * Stand-in for the two Windows system libraries that the terminal file dialogs
 * (TerminalSaveFileDialog, TerminalOpenFileDialog) call through DllImport: Wtsapi32.dll and
 * shell32.dll, which can't be had off Windows. test.sh builds it with `cc -shared -fPIC` under
 * the names Mono's DllImport probing finds for them (libWtsapi32.so, libshell32.so).
 * It answers as a machine that is no terminal session and has no shell icons.
 */
#include <stddef.h>
#include <stdint.h>

/* No terminal session: the query fails (FALSE), with no buffer and 0 bytes. */
int WTSQuerySessionInformation(void *server, int session_id, int info_class, void **buffer, uint32_t *bytes_returned)
{
    (void)server; (void)session_id; (void)info_class;
    if (buffer) *buffer = NULL;
    if (bytes_returned) *bytes_returned = 0;
    return 0;
}

/* Nothing was ever handed out by the query above. */
void WTSFreeMemory(void *memory)
{
    (void)memory;
}

/* No shell icon for any path: 0, the SHFILEINFO left as the caller passed it. */
void *SHGetFileInfo(const char *path, uint32_t file_attributes, void *file_info, uint32_t file_info_size, uint32_t flags)
{
    (void)path; (void)file_attributes; (void)file_info; (void)file_info_size; (void)flags;
    return NULL;
}
