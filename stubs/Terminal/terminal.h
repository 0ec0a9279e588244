/*
 * Stand-in for the terminal's native DLLs (coredll.dll, deviceapi.dll, decodeApi.dll), which
 * exist only on the device: shared declarations of the three files beside, built into one
 * library, libzalvolia_terminal.so, that the project's assemblies map those DLL names to.
 */
#ifndef TERMINAL_H
#define TERMINAL_H
#include <stdint.h>

typedef int32_t BOOL;
typedef uint16_t WCHAR;

/* Events of coredll.c, which decodeapi.c signals. Handles are small numbers, as the project
 * keeps them in 32 bits. */
void zdarzenie_ustaw(intptr_t h);

/* A wide (UTF-16) string from an ASCII one, at most n - 1 characters and a terminator. */
void na_wide(WCHAR *cel, const char *zrodlo, int n);
#endif
