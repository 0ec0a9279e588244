/*
 * Stand-in for deviceapi.dll (the terminal's device functions), plain: fixed answers where a
 * device would answer (model, versions, serial number, battery, hardware), settings kept so that
 * a value set is the value read, and a Bluetooth pairing list. A run sets the serial number with
 * DeviceStandInSetSerialNumber ("" = no Velrara terminal: DeviceGetSerialNumber fails).
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include "terminal.h"

static char numer_seryjny[17] = "VLR7000123456";
static int mnozenie = 2, jasnosc = 3, podswietlenie = 1, dotyk = 1, wejscie_klawiszy = 0;
static int telefon = 0, gps = 0, wifi = 1, bt_wlaczony = 0, bt_zainicjowany = 0;
static int wyzwalacze[8] = { 0x1000, 0x1000, 0x1000, 0x1000, 0x1000, 0x1000, 0x1000, 0x1000 };
static uint16_t prog[2] = { 20, 5 };
static char mapa[17] = "STANDARD";

#define MAX_PAR 15
static struct { char adres[14]; int port; } pary[MAX_PAR];
static int ile_par = 1;
static int pary_zainicjowane = 0;

static void tekst(char *cel, int n, const char *zrodlo)
{
    if (cel != NULL && n > 0)
        snprintf(cel, (size_t)n, "%s", zrodlo);
}

void DeviceStandInSetSerialNumber(const char *numer)
{
    tekst(numer_seryjny, sizeof numer_seryjny, numer);
}

int DeviceGetModel(void) { return 7000; }
int DeviceGetVersionCount(void) { return 2; }

BOOL DeviceGetVersionInfo(uint32_t indeks, char *etykieta, int ile_etykieta, char *wersja, int ile_wersja)
{
    static const char *etykiety[] = { "Firmware", "Bootloader" }, *wersje[] = { "FW 2.04.0117", "BL 1.10" };
    if (indeks > 1)
        return 0;
    tekst(etykieta, ile_etykieta, etykiety[indeks]);
    tekst(wersja, ile_wersja, wersje[indeks]);
    return 1;
}

BOOL DeviceGetSerialNumber(char *numer, int ile)
{
    if (numer_seryjny[0] == 0)
        return 0;
    tekst(numer, ile, numer_seryjny);
    return 1;
}

int DeviceGetBootType(void) { return 0; }

/* capacity (4), year (2), week (2), serial (16 WCHAR), manufacturer (16 WCHAR) */
BOOL DeviceGetBatteryInfo(uint8_t *info)
{
    uint32_t pojemnosc = 2200;
    uint16_t rok = 2024, tydzien = 17;
    memset(info, 0, 72);
    memcpy(info, &pojemnosc, 4);
    memcpy(info + 4, &rok, 2);
    memcpy(info + 6, &tydzien, 2);
    na_wide((WCHAR *)(info + 8), "BAT0042", 16);
    na_wide((WCHAR *)(info + 40), "Velrara", 16);
    return 1;
}

BOOL DeviceSetBatteryThreshold(uint16_t *p) { memcpy(prog, p, 4); return 1; }
BOOL DeviceGetBatteryThreshold(uint16_t *p) { memcpy(p, prog, 4); return 1; }
BOOL DeviceGetHardwareInfo(int32_t *p) { *p = 0x3; return 1; }
int DeviceGetMetric(int indeks) { return indeks >= 0 ? 100 + indeks : -1; }

int KeybdGetType(void) { return 1; }
int KeybdGetMultitapDelay(void) { return mnozenie; }
BOOL KeybdSetMultitapDelay(int d) { if (d < 0 || d > 4) return 0; mnozenie = d; return 1; }
int KeybdLoadKeymap(const char *sciezka) { tekst(mapa, sizeof mapa, sciezka); return 0; }
BOOL KeybdGetKeymapID(char *id, int ile) { tekst(id, ile, mapa); return 1; }
uint32_t KeybdGetKeyInputState(void) { return (uint32_t)wejscie_klawiszy; }
BOOL KeybdSetKeyInputState(uint32_t s) { wejscie_klawiszy = (int)s; return 1; }

int DisplayGetBkltBrightness(void) { return jasnosc; }
int DisplaySetBkltBrightness(int j) { int stara = jasnosc; jasnosc = j; return stara; }
int DisplayBkltEnable(int w) { int stary = podswietlenie; podswietlenie = w; return stary; }
int DisplayGetBkltState(void) { return podswietlenie; }

int DeviceGetOSType(void) { return 1; }
int DeviceGetLanguage(void) { return 0; }
BOOL DeviceGetFlashFileRoot(char *sciezka, int ile) { tekst(sciezka, ile, "\\Flash Disk"); return 1; }
BOOL DeviceSetTouchScreenEnable(BOOL w) { dotyk = w; return 1; }
BOOL DeviceGetTouchScreenEnable(int32_t *w) { *w = dotyk; return 1; }
int DeviceGetTriggerType(int t) { return t >= 0 && t < 8 ? wyzwalacze[t] : 0; }
BOOL DeviceSetTriggerType(int t, int typ) { if (t < 0 || t >= 8) return 0; wyzwalacze[t] = typ; return 1; }

BOOL PhoneSetPowerState(BOOL w) { telefon = w; return 1; }
BOOL PhoneGetPowerStatus(void) { return telefon; }
BOOL GPSSetPowerState(BOOL w) { gps = w; return 1; }
BOOL GPSGetPowerStatus(void) { return gps; }
BOOL WiFiSetPowerState(BOOL w) { wifi = w; return 1; }
BOOL WiFiGetPowerStatus(void) { return wifi; }

BOOL BtInitialize(void) { bt_zainicjowany = 1; return 1; }
BOOL BtTerminate(void) { bt_zainicjowany = 0; return 1; }
BOOL BtStatus(int32_t *s) { *s = bt_wlaczony; return bt_zainicjowany; }
BOOL BtEnable(BOOL w) { if (!bt_zainicjowany) return 0; bt_wlaczony = w; return 1; }

static void poczatkowe_pary(void)
{
    if (pary_zainicjowane)
        return;
    pary_zainicjowane = 1;
    tekst(pary[0].adres, sizeof pary[0].adres, "0080A1B2C3D4");
    pary[0].port = 3;
}

int BtGetPairingCount(void) { poczatkowe_pary(); return ile_par; }

/* 616 bytes a pairing: address (8), class (4), address string (14 WCHAR), name (256 WCHAR),
 * auth at 580, encrypt at 584, port (7 WCHAR) at 588, port index at 602, direction at 606 */
BOOL BtGetPairingInfo(uint8_t *bufor, int ile)
{
    poczatkowe_pary();
    if (ile < ile_par)
        return 0;
    memset(bufor, 0, (size_t)616 * ile);
    for (int i = 0; i < ile_par; i++)
    {
        uint8_t *p = bufor + 616 * i;
        uint64_t adres = 0;
        uint32_t klasa = 0x1F00, prawda = 1;
        char port[8];
        sscanf(pary[i].adres, "%12llx", (unsigned long long *)&adres);
        memcpy(p, &adres, 8);
        memcpy(p + 8, &klasa, 4);
        na_wide((WCHAR *)(p + 12), pary[i].adres, 14);
        na_wide((WCHAR *)(p + 40), "Drukarka BT", 256);
        memcpy(p + 580, &prawda, 4);
        memcpy(p + 584, &prawda, 4);
        snprintf(port, sizeof port, "COM%d:", pary[i].port);
        na_wide((WCHAR *)(p + 588), port, 7);
        memcpy(p + 602, &pary[i].port, 4);
    }
    return 1;
}

/* The address comes as 12 hexadecimal characters, not terminated. */
BOOL BtCreateSerialPairing(const char *adres, int port)
{
    poczatkowe_pary();
    for (int i = 0; i < 12; i++)
        if (!isxdigit((unsigned char)adres[i]))
            return 0;
    if (ile_par >= MAX_PAR)
        return 0;
    memcpy(pary[ile_par].adres, adres, 12);
    pary[ile_par].adres[12] = 0;
    pary[ile_par++].port = port;
    return 1;
}

BOOL BtClearSerialPairing(const char *adres)
{
    poczatkowe_pary();
    for (int i = 0; i < ile_par; i++)
        if (strncmp(pary[i].adres, adres, 12) == 0)
        {
            pary[i] = pary[--ile_par];
            return 1;
        }
    return 0;
}

BOOL BtClearAllPairings(void) { poczatkowe_pary(); ile_par = 0; return 1; }
