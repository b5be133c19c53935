/* A plain stand-in for the camera component's COM server and its camera; not the component.
 * Built into libole32.so, where Mono looks for "ole32.dll" when code does `new` on a ComImport
 * class: CoCreateInstance answers the component's creatable classes over one simulated camera.
 * Objects are dual: IUnknown's 3 slots, IDispatch's 4 (E_NOTIMPL), then the declared members. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t WCHAR, *BSTR;
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef struct { uint16_t vt, r[3]; union { int64_t ll; void *p; BSTR s; void *rec[2]; }; } VARIANT;
enum { VT_EMPTY = 0, VT_BSTR = 8, VT_DISPATCH = 9, VT_I8 = 20 };
#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_FAIL ((HRESULT)0x80004005)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

/* the component's GUIDs: E0110BE7-EBF0-4612-B2F8-817194557Exx and the VCD family */
#define IC(x, y) {0xE0110BE7, 0xEBF0, 0x4612, {0xB2, 0xF8, 0x81, 0x71, 0x94, 0x55, x, y}}
#define SYS(a) {a, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}}
static const GUID IID_IUnknown = SYS(0), IID_IDispatch = SYS(0x20400), IID_IEnumVARIANT = SYS(0x20404),
    CLSID_VideoFormats = IC(0x7E, 0x05), IID_VideoFormats = IC(0x7E, 0x04),
    CLSID_VideoNorms = IC(0x7E, 0x09), IID_VideoNorms = IC(0x7E, 0x08),
    CLSID_InputChannels = IC(0x7E, 0x0D), IID_InputChannels = IC(0x7E, 0x0C),
    CLSID_Containers = IC(0x7E, 0x1F), IID_Containers = IC(0x7E, 0x1E);

/* One object layout for every class: the vtable first, then what its class uses. */
typedef struct O O;
struct O {
    void **vt;
    const GUID **iid;   /* interfaces answered besides IUnknown, 0-ended */
    int ref, dyn;       /* dyn: allocated, freed at the last Release */
    int n, pos;         /* count of kid/names; enumerator position */
    O **kid;            /* objects held (enumerated, found) */
    const char **names; /* name lists */
};

/* the camera */
static const char *formats[] = {"Y800 (320x240)", "RGB24 (320x240)", "RGB32 (320x240)", 0},
    *norms[] = {"NTSC_M", "PAL_B", "PAL_M", 0},
    *channels[] = {"Composite", "S-Video", "SVHS", 0},
    *containers[] = {"AVI", "MPEG", "OGG", 0};

/* BSTR as Mono frees it: the byte length in the 4 bytes before the text, malloc'd from there */
static BSTR bstr(const char *s) {
    size_t n = strlen(s);
    uint32_t *p = malloc(4 + 2 * n + 2);
    *p = 2 * n;
    BSTR w = (BSTR)(p + 1);
    for (size_t i = 0; i <= n; i++) w[i] = (unsigned char)s[i];
    return w;
}
static void bfree(BSTR b) { if (b) free((char *)b - 4); }
static char *cs(BSTR b, char *out, size_t max) {   /* a BSTR's text as a C string */
    size_t i = 0;
    for (; b && b[i] && i < max - 1; i++) out[i] = b[i] < 128 ? b[i] : '?';
    out[i] = 0;
    return out;
}

static HRESULT QueryInterface(O *o, const GUID *iid, void **pv) {
    int ok = !memcmp(iid, &IID_IUnknown, sizeof(GUID));
    for (const GUID **g = o->iid; !ok && *g; g++) ok = !memcmp(iid, *g, sizeof(GUID));
    *pv = ok ? o : 0;
    if (ok) o->ref++;
    return ok ? S_OK : E_NOINTERFACE;
}
static uint32_t AddRef(O *o) { return ++o->ref; }
static uint32_t Release(O *o) {
    if (--o->ref || !o->dyn) return o->ref;
    free(o->kid);
    free(o);
    return 0;
}
static HRESULT NotImpl(void) { return E_NOTIMPL; }
#define UNKNOWN (void *)QueryInterface, (void *)AddRef, (void *)Release
#define DISPATCH UNKNOWN, (void *)NotImpl, (void *)NotImpl, (void *)NotImpl, (void *)NotImpl

static O *make(void **vt, const GUID **iid) {
    O *o = calloc(1, sizeof(O));
    o->vt = vt, o->iid = iid, o->ref = 1, o->dyn = 1;
    return o;
}

/* IEnumVARIANT over names (VT_BSTR) or objects (VT_DISPATCH) */
static HRESULT Next(O *e, uint32_t celt, VARIANT *v, uint32_t *fetched) {
    uint32_t i = 0;
    for (; i < celt && e->pos < e->n; i++, e->pos++) {
        memset(&v[i], 0, sizeof(VARIANT));
        if (e->names) v[i].vt = VT_BSTR, v[i].s = bstr(e->names[e->pos]);
        else v[i].vt = VT_DISPATCH, v[i].p = e->kid[e->pos], AddRef(e->kid[e->pos]);
    }
    if (fetched) *fetched = i;
    return i == celt ? S_OK : S_FALSE;
}
static HRESULT Skip(O *e, uint32_t celt) {
    e->pos += celt;
    if (e->pos <= e->n) return S_OK;
    e->pos = e->n;
    return S_FALSE;
}
static HRESULT Reset(O *e) { e->pos = 0; return S_OK; }
static HRESULT Clone(O *e, O **out);
static void *vtEnum[] = {UNKNOWN, (void *)Next, (void *)Skip, (void *)Reset, (void *)Clone};
static const GUID *idEnum[] = {&IID_IEnumVARIANT, 0};
static O *enumerate(O **kid, const char **names, int n) {
    O *e = make(vtEnum, idEnum);
    e->names = names, e->n = n;
    if (kid) e->kid = malloc(n * sizeof(O *) + 1), memcpy(e->kid, kid, n * sizeof(O *));
    return e;
}
static HRESULT Clone(O *e, O **out) {
    *out = enumerate(e->kid, e->names, e->n);
    (*out)->pos = e->pos;
    return S_OK;
}
static HRESULT GetEnumerator(O *o, O **out) { *out = enumerate(o->kid, o->names, o->n); return S_OK; }

/* VideoFormats, VideoNorms, InputChannels, MediaStreamContainers */
static HRESULT FindIndex(O *o, BSTR name, int *index) {
    char s[256];
    cs(name, s, sizeof s);
    for (*index = o->n - 1; *index >= 0 && strcmp(o->names[*index], s); --*index) {}
    return S_OK;
}
static void *vtList[] = {DISPATCH, (void *)GetEnumerator, (void *)FindIndex};
static const GUID *idFormats[] = {&IID_IDispatch, &IID_VideoFormats, 0}, *idNorms[] = {&IID_IDispatch, &IID_VideoNorms, 0},
    *idChannels[] = {&IID_IDispatch, &IID_InputChannels, 0}, *idContainers[] = {&IID_IDispatch, &IID_Containers, 0};

static O *list(const GUID **iid, const char **names) {
    O *o = make(vtList, iid);
    o->names = names;
    while (names[o->n]) o->n++;
    return o;
}

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t ctx, const GUID *iid, void **pv) {
    O *o = 0;
    if (!memcmp(clsid, &CLSID_VideoFormats, sizeof(GUID))) o = list(idFormats, formats);
    else if (!memcmp(clsid, &CLSID_VideoNorms, sizeof(GUID))) o = list(idNorms, norms);
    else if (!memcmp(clsid, &CLSID_InputChannels, sizeof(GUID))) o = list(idChannels, channels);
    else if (!memcmp(clsid, &CLSID_Containers, sizeof(GUID))) o = list(idContainers, containers);
    *pv = 0;
    if (!o) return REGDB_E_CLASSNOTREG;
    HRESULT hr = QueryInterface(o, iid, pv);
    Release(o);
    return hr;
}
