/*
 * Stands in for myregutil.dll, the native helper that DataFilePickerDialogue calls around the
 * Windows open-file dialog (InitializeRegistry / ResetRegistry). The original redirected the
 * current user's registry so that the Windows dialog read its own places bar. LansaTo's managed
 * OpenFileDialog reads no places bar and Mono keeps its registry in files, so no key is ever
 * redirected here: InitializeRegistry hands back no key, and ResetRegistry has nothing to restore
 * and reports success (ERROR_SUCCESS, 0).
 *
 * Built by LansaTo/LansaTo.csproj into libmyregutil.so beside LansaTo.exe; Mono finds it for
 * [DllImport("myregutil.dll")] by dropping ".dll" and adding "lib" and ".so".
 */
#include <stddef.h>

void *InitializeRegistry(void)
{
    return NULL;
}

int ResetRegistry(void *hKey)
{
    (void)hKey;
    return 0;
}
