/*
 * Stand-in for the three Windows system libraries that the terminal file dialogs
 * (TerminalSaveFileDialog, TerminalOpenFileDialog) call through DllImport: Wtsapi32.dll,
 * shell32.dll and user32.dll, which can't be had off Windows. test.sh builds it with
 * `cc -shared -fPIC` under the names Mono's DllImport probing finds for them (libWtsapi32.so,
 * libshell32.so, libuser32.so).
 * It answers as a machine that is no terminal session, whose shell icons are blank placeholders.
 * Under Mono an HICON is a libgdiplus image, so the icons come from libgdiplus (-lgdiplus).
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

/* libgdiplus, which Mono's System.Drawing loads. */
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
int GdipDisposeImage(void *image);

#define SHGFI_ICON 0x100
#define SHGFI_SMALLICON 0x1
#define PixelFormat32bppARGB 0x26200A

/* A blank icon of the asked size (small 16, large 32) in the SHFILEINFO's hIcon, its first
   field, for every path; 0 when no icon is asked for or none can be made. */
void *SHGetFileInfo(const char *path, uint32_t file_attributes, void *file_info, uint32_t file_info_size, uint32_t flags)
{
    void *bitmap = NULL, *icon = NULL;
    int size = (flags & SHGFI_SMALLICON) ? 16 : 32;
    (void)path; (void)file_attributes;
    (void)file_info_size;
    if (!(flags & SHGFI_ICON))
        return NULL;
    if (GdipCreateBitmapFromScan0(size, size, 0, PixelFormat32bppARGB, NULL, &bitmap) != 0)
        return NULL;
    if (GdipCreateHICONFromBitmap(bitmap, &icon) != 0)
        icon = NULL;
    GdipDisposeImage(bitmap);
    *(void **)file_info = icon;
    return icon;
}

/* user32's DestroyIcon: frees an icon handed out above. Mono's Icon.FromHandle keeps a copy. */
int DestroyIcon(void *icon)
{
    return icon != NULL && GdipDisposeImage(icon) == 0;
}
