/*
 * Stand-in for decodeApi.dll (the terminal's decoder), plain: a parameter table with limits
 * (SetParam stages a value, read back at once; EXIT_AND_COMMIT applies, EXIT_AND_RESTORE drops
 * the staged values), keyboard wedge bits, two decoder devices (DCD1: barcode, DCD2: magnetic
 * stripe with a spot beam) and read requests that a delivered barcode completes. A run delivers
 * one with DecodeStandInDeliver(device number, text, code id): every request posted on that
 * device gets it and its read event is set.
 */
#include <pthread.h>
#include <string.h>
#include "terminal.h"

#define ILE_PAR 0x10000
#define PIERWSZY_DEKODER 0x100
#define ILE_DEKODEROW 2
#define ILE_ZADAN 16
#define PARAM_INDEX 0xA0A00400u
#define PARAM_MIN 0xA0A00401u
#define PARAM_MAX 0xA0A00402u
#define EXIT_AND_RESTORE 0xFF3D
#define EXIT_AND_SAVE 0xFF3E
#define EXIT_AND_COMMIT 0xFF3F
#define DEFAULTS_MINIMUM 0xFF39
#define DEFAULTS_REGISTRY 0xFF3C

typedef struct { int32_t index, val; } DecodeParam;
typedef struct { int32_t index, min, max; } DecodeParamLimit;

static pthread_mutex_t blokada = PTHREAD_MUTEX_INITIALIZER;
static int32_t wartosci[ILE_PAR], zmienione[ILE_PAR];
static uint8_t czy_zmienione[ILE_PAR];
static int32_t klin = 0x1000;

static const int32_t mozliwosci[9] = { 0x3, 0x25, 0, 0, 0, 0, 0, 0, 0 };
static const char *nazwy[ILE_DEKODEROW] = { "Barcode Decoder", "MSR Decoder" };
static struct
{
    int otwarty;
    struct { int id, typ; intptr_t odczyt, limit; char dane[512]; int dlugosc, kod; } zadania[ILE_ZADAN];
} dekodery[ILE_DEKODEROW];
static int nastepne_id = 1;

/* Parameters that exist: the general ones 0-43, the symbology groups 0x01xx-0x0Dxx and the
 * miscellaneous 0xFF00-0xFF3F. In a group the flags (offset below 0x20) take 0 or 1, the values
 * 0-255; the miscellaneous ones 0-100 and the commands (0xFF39 upward) 0. */
static int granice(int indeks, int32_t *min, int32_t *max)
{
    int przesuniecie = indeks & 0xFF;
    *min = 0;
    if (indeks >= 0 && indeks <= 43)
        *max = indeks < 32 ? 1 : 255;
    else if (indeks >= 0x0100 && indeks < 0x0E00)
        *max = przesuniecie < 0x20 ? 1 : 255;
    else if (indeks >= 0xFF00 && indeks <= 0xFF3F)
        *max = indeks >= DEFAULTS_MINIMUM ? 0 : 100;
    else
        return 0;
    return 1;
}

static uint32_t sprawdz(int32_t indeks, int32_t wartosc)
{
    int32_t min, max;
    if (!granice(indeks, &min, &max))
        return PARAM_INDEX;
    return wartosc < min ? PARAM_MIN : wartosc > max ? PARAM_MAX : 0;
}

int DecodeGetParam(int indeks)
{
    int32_t min, max;
    if (!granice(indeks, &min, &max))
        return -1;
    return czy_zmienione[indeks] ? zmienione[indeks] : wartosci[indeks];
}

BOOL DecodeSetParam(int indeks, int wartosc)
{
    if (sprawdz(indeks, wartosc) != 0)
        return 0;
    pthread_mutex_lock(&blokada);
    if (indeks == EXIT_AND_COMMIT || indeks == EXIT_AND_SAVE || indeks == EXIT_AND_RESTORE)
    {
        for (int i = 0; i < ILE_PAR; i++)
            if (czy_zmienione[i])
            {
                if (indeks != EXIT_AND_RESTORE)
                    wartosci[i] = zmienione[i];
                czy_zmienione[i] = 0;
            }
    }
    else if (indeks >= DEFAULTS_MINIMUM && indeks <= DEFAULTS_REGISTRY)
    {
        memset(wartosci, 0, sizeof wartosci);
        memset(czy_zmienione, 0, sizeof czy_zmienione);
    }
    else
    {
        zmienione[indeks] = wartosc;
        czy_zmienione[indeks] = 1;
    }
    pthread_mutex_unlock(&blokada);
    return 1;
}

BOOL DecodeGetParams(DecodeParam *p, int ile)
{
    for (int i = 0; i < ile; i++)
    {
        int32_t min, max;
        if (!granice(p[i].index, &min, &max))
            return 0;
        p[i].val = DecodeGetParam(p[i].index);
    }
    return 1;
}

/* Applies all or nothing, straight to the device. */
BOOL DecodeSetParams(DecodeParam *p, int ile)
{
    for (int i = 0; i < ile; i++)
        if (sprawdz(p[i].index, p[i].val) != 0)
            return 0;
    pthread_mutex_lock(&blokada);
    for (int i = 0; i < ile; i++)
    {
        wartosci[p[i].index] = p[i].val;
        czy_zmienione[p[i].index] = 0;
    }
    pthread_mutex_unlock(&blokada);
    return 1;
}

/* 0 when every value fits, else the error code of the first that does not. */
intptr_t DecodeTestParams(DecodeParam *p, int ile)
{
    for (int i = 0; i < ile; i++)
    {
        uint32_t blad = sprawdz(p[i].index, p[i].val);
        if (blad != 0)
            return (intptr_t)(int32_t)blad;
    }
    return 0;
}

BOOL DecodeGetParamLimits(DecodeParamLimit *p, int ile)
{
    for (int i = 0; i < ile; i++)
        if (!granice(p[i].index, &p[i].min, &p[i].max))
            return 0;
    return 1;
}

BOOL DecodeGetWedge(int typ) { return (klin & typ) == typ && typ != 0; }

BOOL DecodeSetWedge(int typ, BOOL wlacz)
{
    klin = wlacz ? (klin | typ) : (klin & ~typ);
    return 1;
}

BOOL DecodeEnumDevices(int32_t *caps)
{
    memcpy(caps, mozliwosci, sizeof mozliwosci);
    return 1;
}

/* CreateFile("DCDn:") of coredll.c; INVALID_HANDLE_VALUE (-1) when it cannot be opened */
intptr_t dekoder_otworz(const char *nazwa)
{
    if (nazwa == NULL || strncmp(nazwa, "DCD", 3) != 0 || nazwa[3] < '1' || nazwa[3] > '9' || strcmp(nazwa + 4, ":") != 0)
        return -1;
    int n = nazwa[3] - '1';
    if (n >= ILE_DEKODEROW || mozliwosci[n] == 0)
        return -1;
    pthread_mutex_lock(&blokada);
    int zajety = dekodery[n].otwarty;
    dekodery[n].otwarty = 1;
    pthread_mutex_unlock(&blokada);
    return zajety ? -1 : PIERWSZY_DEKODER + n;
}

static int dekoder(intptr_t h)
{
    int n = (int)(h - PIERWSZY_DEKODER);
    return n >= 0 && n < ILE_DEKODEROW && dekodery[n].otwarty ? n : -1;
}

BOOL dekoder_zamknij(intptr_t h)
{
    int n = dekoder(h);
    if (n < 0)
        return 0;
    pthread_mutex_lock(&blokada);
    memset(&dekodery[n], 0, sizeof dekodery[n]);
    pthread_mutex_unlock(&blokada);
    return 1;
}

int DecodeGetDeviceCaps(intptr_t h)
{
    int n = dekoder(h);
    return n < 0 ? 0 : mozliwosci[n];
}

BOOL DecodeGetFriendlyName(intptr_t h, int32_t *dlugosc, char *nazwa, int ile)
{
    int n = dekoder(h);
    if (n < 0 || nazwa == NULL || ile < 1)
        return 0;
    strncpy(nazwa, nazwy[n], (size_t)ile - 1);
    nazwa[ile - 1] = 0;
    if (dlugosc)
        *dlugosc = (int32_t)strlen(nazwa);
    return 1;
}

static int zadanie(intptr_t h, int typ, intptr_t odczyt, intptr_t limit)
{
    int n = dekoder(h), id = -1;
    if (n < 0)
        return -1;
    pthread_mutex_lock(&blokada);
    for (int i = 0; i < ILE_ZADAN; i++)
        if (dekodery[n].zadania[i].id == 0)
        {
            memset(&dekodery[n].zadania[i], 0, sizeof dekodery[n].zadania[i]);
            id = dekodery[n].zadania[i].id = nastepne_id++;
            dekodery[n].zadania[i].typ = typ;
            dekodery[n].zadania[i].odczyt = odczyt;
            dekodery[n].zadania[i].limit = limit;
            break;
        }
    pthread_mutex_unlock(&blokada);
    return id;
}

int DecodePostRequestEventEx(intptr_t h, int typ, intptr_t odczyt, intptr_t limit) { return zadanie(h, typ, odczyt, limit); }
int DecodePostRequestEvent(intptr_t h, int typ, intptr_t odczyt) { return zadanie(h, typ, odczyt, 0); }
int DecodePostRequestWait(intptr_t h, int typ) { return zadanie(h, typ, 0, 0); }
/* No window messages on this machine: the request is posted, no message is sent. */
int DecodePostRequestMsg(intptr_t h, int typ, intptr_t okno, uint32_t komunikat) { return zadanie(h, typ, 0, 0); }
int DecodePostRequestMsgEx(intptr_t h, int typ, intptr_t okno, uint32_t odczyt, uint32_t limit) { return zadanie(h, typ, 0, 0); }

static void *znajdz(intptr_t h, int id)
{
    int n = dekoder(h);
    if (n < 0)
        return NULL;
    for (int i = 0; i < ILE_ZADAN; i++)
        if (dekodery[n].zadania[i].id == id && id != 0)
            return &dekodery[n].zadania[i];
    return NULL;
}

BOOL DecodeCancelRequest(intptr_t h, int id)
{
    pthread_mutex_lock(&blokada);
    int *z = znajdz(h, id);
    if (z)
        *z = 0;
    pthread_mutex_unlock(&blokada);
    return z != NULL;
}

/* The request's label as wide characters (nMaxLen 0: only its length). */
int DecodeReadString(intptr_t h, int id, int32_t *dlugosc, WCHAR *tekst, int ile, int32_t *kod)
{
    pthread_mutex_lock(&blokada);
    typeof(dekodery[0].zadania[0]) *z = znajdz(h, id);
    int wynik = 0;
    if (z)
    {
        wynik = z->dlugosc;
        if (dlugosc)
            *dlugosc = z->dlugosc;
        if (kod)
            *kod = z->kod;
        for (int i = 0; tekst != NULL && i < z->dlugosc && i < ile; i++)
            tekst[i] = (WCHAR)(unsigned char)z->dane[i];
    }
    pthread_mutex_unlock(&blokada);
    return wynik;
}

int DecodeGetCodeID(intptr_t h, int id)
{
    pthread_mutex_lock(&blokada);
    typeof(dekodery[0].zadania[0]) *z = znajdz(h, id);
    int kod = z ? z->kod : 0;
    pthread_mutex_unlock(&blokada);
    return kod;
}

BOOL DecodeFlushData(intptr_t h)
{
    int n = dekoder(h);
    if (n < 0)
        return 0;
    pthread_mutex_lock(&blokada);
    for (int i = 0; i < ILE_ZADAN; i++)
        dekodery[n].zadania[i].dlugosc = 0;
    pthread_mutex_unlock(&blokada);
    return 1;
}

BOOL DecodeSoftTrigger(intptr_t h, int typ, int limit) { return dekoder(h) >= 0; }
BOOL DecodeSoftTriggerStop(void) { return 1; }
BOOL DecodeGoodRead(uint32_t typ) { return 1; }

/* The scan of one label on device numer (1 = DCD1:); returns how many requests got it. */
int DecodeStandInDeliver(int numer, const char *tekst, int kod)
{
    int n = numer - 1, ile = 0;
    if (n < 0 || n >= ILE_DEKODEROW)
        return 0;
    intptr_t do_ustawienia[ILE_ZADAN];
    pthread_mutex_lock(&blokada);
    for (int i = 0; i < ILE_ZADAN; i++)
        if (dekodery[n].zadania[i].id != 0)
        {
            typeof(dekodery[0].zadania[0]) *z = &dekodery[n].zadania[i];
            strncpy(z->dane, tekst, sizeof z->dane - 1);
            z->dlugosc = (int)strlen(z->dane);
            z->kod = kod;
            do_ustawienia[ile++] = z->odczyt;
        }
    pthread_mutex_unlock(&blokada);
    for (int i = 0; i < ile; i++)
        if (do_ustawienia[i])
            zdarzenie_ustaw(do_ustawienia[i]);
    return ile;
}
