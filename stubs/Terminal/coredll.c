/*
 * Stand-in for coredll.dll (Windows CE's kernel), plain: the functions the project declares.
 * Events are real (mutex and condition), local memory is the C heap, the decoder devices DCDn:
 * open as handles of decodeapi.c, and the device answers a fixed device id, platform type and
 * battery status.
 */
#include <errno.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "terminal.h"

#define MAX_ZDARZEN 256
#define PIERWSZE_ZDARZENIE 0x1000
#define WAIT_OBJECT_0 0x0u
#define WAIT_TIMEOUT 0x102u
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NOT_SUPPORTED 50
#define IOCTL_HAL_GET_DEVICEID ((0x101 << 16) | (21 << 2))
#define SPI_GETPLATFORMTYPE 257

static pthread_mutex_t blokada = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t zmiana = PTHREAD_COND_INITIALIZER;
static struct { int uzyte, reczne, stan; } zdarzenia[MAX_ZDARZEN];

intptr_t dekoder_otworz(const char *nazwa);
BOOL dekoder_zamknij(intptr_t h);

static int indeks(intptr_t h)
{
    int i = (int)(h - PIERWSZE_ZDARZENIE);
    return i >= 0 && i < MAX_ZDARZEN && zdarzenia[i].uzyte ? i : -1;
}

intptr_t CreateEvent(void *atrybuty, BOOL reczne, BOOL poczatkowy, const char *nazwa)
{
    intptr_t h = 0;
    pthread_mutex_lock(&blokada);
    for (int i = 0; i < MAX_ZDARZEN; i++)
        if (!zdarzenia[i].uzyte)
        {
            zdarzenia[i].uzyte = 1;
            zdarzenia[i].reczne = reczne;
            zdarzenia[i].stan = poczatkowy;
            h = PIERWSZE_ZDARZENIE + i;
            break;
        }
    pthread_mutex_unlock(&blokada);
    return h;
}

void zdarzenie_ustaw(intptr_t h)
{
    pthread_mutex_lock(&blokada);
    int i = indeks(h);
    if (i >= 0)
        zdarzenia[i].stan = 1;
    pthread_cond_broadcast(&zmiana);
    pthread_mutex_unlock(&blokada);
}

/* EVENT_PULSE 1, EVENT_RESET 2, EVENT_SET 3 */
int EventModify(intptr_t h, uint32_t funkcja)
{
    if (indeks(h) < 0)
        return 0;
    if (funkcja == 3 || funkcja == 1)
        zdarzenie_ustaw(h);
    if (funkcja == 2 || funkcja == 1)
    {
        if (funkcja == 1)
        {
            struct timespec chwila = { 0, 10 * 1000 * 1000 };
            nanosleep(&chwila, NULL);
        }
        pthread_mutex_lock(&blokada);
        zdarzenia[indeks(h)].stan = 0;
        pthread_mutex_unlock(&blokada);
    }
    return 1;
}

BOOL CloseHandle(intptr_t h)
{
    if (dekoder_zamknij(h))
        return 1;
    pthread_mutex_lock(&blokada);
    int i = indeks(h);
    if (i >= 0)
        zdarzenia[i].uzyte = 0;
    pthread_cond_broadcast(&zmiana);
    pthread_mutex_unlock(&blokada);
    return i >= 0;
}

uint32_t WaitForMultipleObjects(uint32_t ile, const int32_t *uchwyty, uint32_t wszystkie, uint32_t ms)
{
    struct timespec koniec;
    clock_gettime(CLOCK_REALTIME, &koniec);
    koniec.tv_sec += ms / 1000;
    koniec.tv_nsec += (long)(ms % 1000) * 1000000;
    if (koniec.tv_nsec >= 1000000000) { koniec.tv_sec++; koniec.tv_nsec -= 1000000000; }
    pthread_mutex_lock(&blokada);
    for (;;)
    {
        uint32_t gotowe = 0, pierwsze = WAIT_FAILED;
        for (uint32_t n = 0; n < ile; n++)
        {
            int i = indeks(uchwyty[n]);
            if (i < 0)
            {
                pthread_mutex_unlock(&blokada);
                return WAIT_FAILED;
            }
            if (zdarzenia[i].stan)
            {
                gotowe++;
                if (pierwsze == WAIT_FAILED)
                    pierwsze = n;
            }
        }
        if (wszystkie ? gotowe == ile : gotowe > 0)
        {
            for (uint32_t n = 0; n < ile; n++)
            {
                int i = indeks(uchwyty[n]);
                if (!zdarzenia[i].reczne && (wszystkie || n == pierwsze))
                    zdarzenia[i].stan = 0;
            }
            pthread_mutex_unlock(&blokada);
            return WAIT_OBJECT_0 + (wszystkie ? 0 : pierwsze);
        }
        if (ms != INFINITE)
        {
            if (ms == 0 || pthread_cond_timedwait(&zmiana, &blokada, &koniec) == ETIMEDOUT)
            {
                pthread_mutex_unlock(&blokada);
                return WAIT_TIMEOUT;
            }
        }
        else
            pthread_cond_wait(&zmiana, &blokada);
    }
}

uint32_t WaitForSingleObject(intptr_t h, uint32_t ms)
{
    int32_t uchwyt = (int32_t)h;
    return WaitForMultipleObjects(1, &uchwyt, 0, ms);
}

/* LMEM_ZEROINIT 0x40 */
void *LocalAlloc(int flagi, int ile)
{
    return flagi & 0x40 ? calloc(1, ile > 0 ? ile : 1) : malloc(ile > 0 ? ile : 1);
}

void *LocalFree(void *p)
{
    free(p);
    return NULL;
}

void *LocalReAlloc(void *p, int ile, int flagi)
{
    return realloc(p, ile > 0 ? ile : 1);
}

/* Only the decoder devices DCD1: ... DCD9: can be opened. */
intptr_t CreateFile(const char *nazwa, int dostep, int wspoldzielenie, void *atrybuty, int tworzenie, int flagi, void *wzor)
{
    return dekoder_otworz(nazwa);
}

/* The device id: DEVICE_ID with a preset id (8 bytes) and the platform id (the serial number,
 * ASCII). A buffer too small gets ERROR_INSUFFICIENT_BUFFER and the size needed in its first
 * four bytes. */
BOOL KernelIoControl(int kod, void *we, int ile_we, uint8_t *wy, int ile_wy, int32_t *zwrocono)
{
    static const uint8_t preset[8] = { 0x56, 0x4C, 0x52, 0x41, 0x07, 0x00, 0x12, 0x34 };
    static const char platforma[] = "VLR7000123456";
    const int32_t rozmiar = 20 + 8 + (int32_t)sizeof platforma - 1;
    if (kod != IOCTL_HAL_GET_DEVICEID)
    {
        errno = ERROR_NOT_SUPPORTED;
        return 0;
    }
    if (wy == NULL || ile_wy < rozmiar)
    {
        if (wy != NULL && ile_wy >= 4)
            memcpy(wy, &rozmiar, 4);
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    int32_t naglowek[5] = { rozmiar, 20, 8, 28, (int32_t)sizeof platforma - 1 };
    memcpy(wy, naglowek, sizeof naglowek);
    memcpy(wy + 20, preset, 8);
    memcpy(wy + 28, platforma, sizeof platforma - 1);
    if (zwrocono)
        *zwrocono = rozmiar;
    return 1;
}

/* The platform type, as wide characters. */
int SystemParametersInfoW(uint32_t akcja, uint32_t param, WCHAR *bufor, uint32_t ini)
{
    if (akcja != SPI_GETPLATFORMTYPE || bufor == NULL || param < 9)
        return 0;
    na_wide(bufor, "PocketPC", (int)param);
    return 1;
}

/* SYSTEM_POWER_STATUS_EX, 24 bytes: on battery, "high", 85 % */
uint32_t GetSystemPowerStatusEx(uint8_t *stan, BOOL odswiez)
{
    if (stan == NULL)
        return 0;
    memset(stan, 0, 24);
    stan[0] = 0;
    stan[1] = 1;
    stan[2] = 85;
    stan[14] = 100;
    return 1;
}

void na_wide(WCHAR *cel, const char *zrodlo, int n)
{
    int i = 0;
    for (; zrodlo[i] && i < n - 1; i++)
        cel[i] = (WCHAR)(unsigned char)zrodlo[i];
    cel[i] = 0;
}
