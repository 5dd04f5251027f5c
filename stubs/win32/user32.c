/* Stand-in for user32.dll off Windows (Mono maps it through Win32Api.dll.config).
   Only the exports that Win32Api declares. There are no windows here: PostMessageW appends the message it
   was asked to post as one line, "PostMessage hWnd=0x.. msg=0x.. wParam=.. lParam=..", to the file that
   the environment variable USER32_STANDIN_MESSAGES names (standard error when it is unset), and succeeds. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

int PostMessageW(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    const char *path = getenv("USER32_STANDIN_MESSAGES");
    FILE *out = path && *path ? fopen(path, "a") : stderr;
    if (!out)
        return 0;
    fprintf(out, "PostMessage hWnd=%#lx msg=%#x wParam=%ld lParam=%ld\n",
            (unsigned long)(uintptr_t)hWnd, msg, (long)wParam, (long)lParam);
    if (out != stderr)
        fclose(out);
    return 1;
}
