/* Stand-in for kernel32.dll off Windows (Mono maps it through Win32Api.dll.config).
   Only the exports that Win32Api declares. */
