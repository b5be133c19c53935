/* A plain stand-in for the camera component's COM server and its camera; not the component.
 * Built into libole32.so, where Mono looks for "ole32.dll" when code does `new` on a ComImport
 * class: CoCreateInstance answers the component's creatable classes over one simulated camera.
 * Objects are dual: IUnknown's 3 slots, IDispatch's 4 (E_NOTIMPL), then the declared members.
 * StandInControl() gives the control, a connection point container for _IICImagingControlEvents;
 * StandInUnplug() raises DeviceLost. Mono's COM-callable wrapper doesn't implement
 * IDispatch::Invoke, so events are called through the sink's vtable: slot 7 + the event's place in
 * the interface. Mouse and scroll events need a display window and are never raised.
 * Mono can't marshal a SAFEARRAY here: GetImageData gives the pixels' address as a VT_I8. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#define STB_IMAGE_WRITE_STATIC
#define STB_IMAGE_WRITE_IMPLEMENTATION
#include <stb/stb_image_write.h>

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
#define E_UNEXPECTED ((HRESULT)0x8000FFFF)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_ADVISELIMIT ((HRESULT)0x80040201)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

/* the component's GUIDs: E0110BE7-EBF0-4612-B2F8-817194557Exx and the VCD family */
#define IC(x, y) {0xE0110BE7, 0xEBF0, 0x4612, {0xB2, 0xF8, 0x81, 0x71, 0x94, 0x55, x, y}}
#define VCD(a, y) {a, 0xBFE1, 0x4083, {0xAD, 0xA1, 0xBE, 0x70, 0x3F, 0x4B, 0x8E, y}}
#define SYS(a) {a, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}}
#define CP(a) {a, 0xBAB4, 0x101A, {0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 7}}
static const GUID IID_IUnknown = SYS(0), IID_IDispatch = SYS(0x20400), IID_IEnumVARIANT = SYS(0x20404),
    IID_IConnectionPointContainer = CP(0xB196B284), IID_IConnectionPoint = CP(0xB196B286),
    CLSID_VideoFormats = IC(0x7E, 0x05), IID_VideoFormats = IC(0x7E, 0x04),
    CLSID_VideoNorms = IC(0x7E, 0x09), IID_VideoNorms = IC(0x7E, 0x08),
    CLSID_InputChannels = IC(0x7E, 0x0D), IID_InputChannels = IC(0x7E, 0x0C),
    CLSID_Containers = IC(0x7E, 0x1F), IID_Containers = IC(0x7E, 0x1E),
    CLSID_VCDItems = IC(0x7F, 0x11), IID_VCDItems = VCD(0x99B44938, 0), IID_VCDItem = VCD(0x99B44938, 1),
    CLSID_VCDElements = IC(0x7F, 0x13), IID_VCDElements = VCD(0x99B44938, 2), IID_VCDElement = VCD(0x99B44938, 3),
    IID_VCDInterface = VCD(0x99B44938, 5), IID_Range = VCD(0x99B44940, 3), IID_Switch = VCD(0x99B44940, 4),
    IID_Button = VCD(0x99B44940, 5), IID_MapStrings = VCD(0x99B44940, 6), IID_AbsoluteValue = VCD(0x99B44940, 8),
    CLSID_ImageBuffers = IC(0x7D, 0xFD), IID_ImageBuffers = IC(0x7D, 0xFC), IID_ImageBuffer = IC(0x7D, 0xFA),
    CLSID_Overlay = IC(0x7E, 0x15), IID_Overlay = IC(0x7E, 0x14), IID_Events = IC(0x7D, 0xE9),
    CLSID_MediaStreamSink = IC(0x7E, 0x19), IID_MediaStreamSink = IC(0x7E, 0x18), IID_BaseSink = IC(0x7E, 0x17);

/* One object layout for every class: the vtable first, then what its class uses. */
typedef struct O O;
struct O {
    void **vt;
    const GUID **iid;   /* interfaces answered besides IUnknown, 0-ended */
    int ref, dyn;       /* dyn: allocated, freed at the last Release */
    int n, pos;         /* count of kid/names; enumerator position */
    O **kid;            /* objects held (enumerated, found) */
    const char **names; /* name lists */
    const char *id;     /* VCD tree: the node's id, its parent, an interface's value */
    O *up;
    int val;            /* also a buffer's index in the ring */
    uint32_t *px;       /* image buffers and the overlay: W x H pixels 0x00RRGGBB, top row first */
    int locks;
    void *target;       /* a media stream sink's attached target */
};

/* the camera */
#define W 320
#define H 240
#define RING 4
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

/* The VCD property tree: items hold elements, elements hold interfaces; paths join ids with ':' */
static HRESULT Ok(void) { return S_OK; }
static HRESULT Push(O *o);
static void *vtValue[] = {DISPATCH, (void *)Ok}, *vtButton[] = {DISPATCH, (void *)Ok, (void *)Push};
static const GUID *idRange[] = {&IID_IDispatch, &IID_VCDInterface, &IID_Range, 0},
    *idSwitch[] = {&IID_IDispatch, &IID_VCDInterface, &IID_Switch, 0},
    *idButton[] = {&IID_IDispatch, &IID_VCDInterface, &IID_Button, 0},
    *idMapStrings[] = {&IID_IDispatch, &IID_VCDInterface, &IID_MapStrings, 0},
    *idAbsoluteValue[] = {&IID_IDispatch, &IID_VCDInterface, &IID_AbsoluteValue, 0},
    *idItems[] = {&IID_IDispatch, &IID_VCDItems, 0}, *idItem[] = {&IID_IDispatch, &IID_VCDItem, 0},
    *idElements[] = {&IID_IDispatch, &IID_VCDElements, 0}, *idElement[] = {&IID_IDispatch, &IID_VCDElement, 0};
static void *vtItems[], *vtElements[], *vtItem[], *vtElement[];
static void *vtBuffer[], *vtOverlay[];
static const GUID *idBuffer[] = {&IID_IDispatch, &IID_ImageBuffer, 0}, *idOverlay[] = {&IID_IDispatch, &IID_Overlay, 0};
static O *items[3], *ring[RING], *overlay;
static int nitems;

static O *node(void **vt, const GUID **iid, const char *id, O *up, int val) {
    O *o = make(vt, iid);
    o->dyn = 0, o->id = id, o->up = up, o->val = val;
    if (up) up->kid = realloc(up->kid, (up->n + 1) * sizeof(O *)), up->kid[up->n++] = o;
    return o;
}
static O *element(const char *item, const char *id) {
    if (!nitems || strcmp(items[nitems - 1]->id, item)) items[nitems++] = node(vtItem, idItem, item, 0, 0);
    return node(vtElement, idElement, id, items[nitems - 1], 0);
}
static void camera(void) {
    if (nitems) return;
    node(vtValue, idRange, "Range", element("Brightness", "Value"), 128);
    node(vtValue, idAbsoluteValue, "AbsoluteValue", element("Exposure", "Value"), 100);
    node(vtValue, idSwitch, "Switch", element("Exposure", "Auto"), 0);
    node(vtButton, idButton, "Button", element("Trigger", "Software Trigger"), 0);
    node(vtValue, idMapStrings, "MapStrings", element("Trigger", "Polarity"), 0);
    for (int i = 0; i < RING; i++) ring[i] = node(vtBuffer, idBuffer, 0, 0, i), ring[i]->px = calloc(W * H, 4);
    overlay = node(vtOverlay, idOverlay, 0, 0, 0), overlay->px = calloc(W * H, 4);
}

static char *path(O *o, O *from, char *buf) {   /* o's ids joined with ':', below from */
    if (o->up && o->up != from) strcat(strcat(path(o->up, from, buf), ":"), o->id);
    else strcpy(buf, o->id);
    return buf;
}
static int level(O *o) { return o->up ? 1 + level(o->up) : 0; }
static O *find(O **kid, int n, const char *s, int depth, O *from) {
    char p[1024];
    for (int i = 0; i < n; i++) {
        O *f = kid[i];
        if (level(f) == depth && !strcmp(path(f, from, p), s)) return f;
        if ((f = find(f->kid, f->n, s, depth, from))) return f;
    }
    return 0;
}
static HRESULT lookup(O *o, BSTR b, int depth, O **out) {  /* by path; an element by interface id */
    char s[512];
    *out = find(o->kid, o->n, cs(b, s, sizeof s), depth, o->id ? o : 0);
    if (*out) AddRef(*out);
    return S_OK;
}
static HRESULT FindItem(O *o, BSTR b, O **out) { return lookup(o, b, 0, out); }
static HRESULT FindElement(O *o, BSTR b, O **out) { return lookup(o, b, 1, out); }
static HRESULT FindInterface(O *o, BSTR b, O **out) { return lookup(o, b, 2, out); }
static HRESULT Supported(O *o, BSTR b, int16_t *yes) {
    char s[512];
    *yes = find(items, nitems, cs(b, s, sizeof s), 0, 0) ? -1 : 0;
    return S_OK;
}
static HRESULT Add(O *o, O *item) {
    if (!item || item->vt != vtItem) return E_INVALIDARG;
    o->kid = realloc(o->kid, (o->n + 1) * sizeof(O *));
    o->kid[o->n++] = item;
    AddRef(item);
    return S_OK;
}

/* Settings: a line "item:element:interface=value" for every value */
static void save(FILE *f, O **kid, int n) {
    char p[1024];
    for (int i = 0; i < n; i++) {
        if (kid[i]->vt == vtValue) fprintf(f, "%s=%d\n", path(kid[i], 0, p), kid[i]->val);
        save(f, kid[i]->kid, kid[i]->n);
    }
}
static BSTR saved(O **kid, int n) {
    char *text;
    size_t len;
    FILE *f = open_memstream(&text, &len);
    save(f, kid, n);
    fclose(f);
    BSTR b = bstr(text);
    free(text);
    return b;
}
static HRESULT load(O **kid, int n, BSTR b) {   /* all lines are checked before any value is set */
    size_t len = 0;
    while (b && b[len]) len++;
    char *text = malloc(len + 1), *line, *end, *rest;
    O **set = malloc((len + 1) * sizeof(O *));
    int *val = malloc((len + 1) * sizeof(int)), count = 0, ok = 1;
    cs(b, text, len + 1);
    for (line = strtok_r(text, "\r\n", &rest); ok && line; line = strtok_r(0, "\r\n", &rest)) {
        char *eq = strchr(line, '=');
        if (eq) *eq = 0, val[count] = strtol(eq + 1, &end, 10), set[count] = find(kid, n, line, 2, 0);
        ok = eq && eq[1] && !*end && set[count] && set[count]->vt == vtValue;
        count++;
    }
    for (int i = 0; ok && i < count; i++) set[i]->val = val[i];
    free(text), free(set), free(val);
    return ok ? S_OK : E_INVALIDARG;
}
static HRESULT SaveAll(O *o, BSTR *out) { *out = saved(o->kid, o->n); return S_OK; }
static HRESULT LoadAll(O *o, BSTR b) { return load(o->kid, o->n, b); }
static HRESULT SaveItem(O *o, BSTR *inout) { bfree(*inout); *inout = saved(&o, 1); return S_OK; }
static HRESULT LoadItem(O *o, BSTR b) { return load(&o, 1, b); }

static void *vtItems[] = {DISPATCH, (void *)GetEnumerator, (void *)Add, (void *)Ok, (void *)SaveAll, (void *)LoadAll,
    (void *)Supported, (void *)FindItem, (void *)FindElement, (void *)FindInterface},
    *vtElements[] = {DISPATCH, (void *)GetEnumerator, (void *)FindElement, (void *)FindInterface},
    *vtItem[] = {DISPATCH, (void *)Ok, (void *)SaveItem, (void *)LoadItem},
    *vtElement[] = {DISPATCH, (void *)GetEnumerator, (void *)FindInterface, (void *)Ok};

static O *collection(void **vt, const GUID **iid, int depth) {   /* every item, or every element */
    O *o = make(vt, iid);
    camera();
    for (int i = 0; i < nitems; i++)
        for (int j = 0; j < (depth ? items[i]->n : 1); j++)
            o->kid = realloc(o->kid, (o->n + 1) * sizeof(O *)), o->kid[o->n++] = depth ? items[i]->kid[j] : items[i];
    return o;
}

/* Events: the sinks advised on the control's connection point */
#define SINKS 16
static void *sinks[SINKS];
#define CALL(p, slot, type, ...) ((HRESULT(*) type)(*(void ***)(p))[slot])(p, ##__VA_ARGS__)
#define RAISE(event, type, ...) \
    for (int s = 0; s < SINKS; s++) \
        if (sinks[s]) CALL(sinks[s], 7 + event, type, ##__VA_ARGS__)
static HRESULT Advise(O *o, void *unknown, uint32_t *cookie) {
    int s = 0;
    while (s < SINKS && sinks[s]) s++;
    if (s == SINKS) return CONNECT_E_ADVISELIMIT;
    HRESULT hr = CALL(unknown, 0, (void *, const GUID *, void **), &IID_Events, &sinks[s]);
    *cookie = hr ? 0 : s + 1;
    return hr;
}
static HRESULT Unadvise(O *o, uint32_t cookie) {
    if (cookie < 1 || cookie > SINKS || !sinks[cookie - 1]) return CONNECT_E_NOCONNECTION;
    CALL(sinks[cookie - 1], 2, (void *)), sinks[cookie - 1] = 0;
    return S_OK;
}
static void *vtPoint[] = {UNKNOWN, (void *)NotImpl, (void *)NotImpl, (void *)Advise, (void *)Unadvise, (void *)NotImpl};
static const GUID *idPoint[] = {&IID_IConnectionPoint, 0}, *idControl[] = {&IID_IConnectionPointContainer, 0};
static O *control, *point;
static HRESULT FindConnectionPoint(O *o, const GUID *iid, O **out) {
    *out = memcmp(iid, &IID_Events, sizeof(GUID)) ? 0 : point;
    return *out ? AddRef(point), S_OK : CONNECT_E_NOCONNECTION;
}
static void *vtControl[] = {UNKNOWN, (void *)NotImpl, (void *)FindConnectionPoint};
void *StandInControl(void) {
    camera();
    if (!control) control = node(vtControl, idControl, 0, 0, 0), point = node(vtPoint, idPoint, 0, 0, 0);
    AddRef(control);
    return control;
}
void StandInUnplug(void) { RAISE(4, (void *)); }

/* Frames: Push on the software trigger renders frame n into the next unlocked buffer of the ring */
static int frame, newest = -1;
static HRESULT Push(O *o) {
    int brightness = find(items, nitems, "Brightness:Value:Range", 2, 0)->val, b = newest, i = 0;
    RAISE(7, (void *, O *, double, double), overlay, frame / 30.0, (frame + 1) / 30.0);
    for (; i < RING && ring[b = (newest + 1 + i) % RING]->locks; i++) {}
    if (i < RING) {   /* with every buffer locked the frame is dropped */
        for (int y = 0; y < H; y++)
            for (int x = 0; x < W; x++) {
                uint32_t over = overlay->px[y * W + x];
                ring[b]->px[y * W + x] = over ? over & 0xFFFFFF : ((x + 4 * frame) & 255) << 16 | ((y + 4 * frame) & 255) << 8 | (brightness & 255);
            }
        newest = b;
        RAISE(3, (void *, int), b);
    }
    frame++;
    return S_OK;
}

/* Image buffers */
static void put32(uint8_t *p, uint32_t v) { memcpy(p, &v, 4); }
static HRESULT bitmap(O *o, BSTR name, int bpp) {   /* a BMP file: 8-bit grey, 24-bit or 32-bit colour */
    char file[4096];
    FILE *f = fopen(cs(name, file, sizeof file), "wb");
    if (!f) return E_FAIL;
    int row = (W * bpp / 8 + 3) & ~3, palette = bpp == 8 ? 1024 : 0;
    uint8_t head[54] = {'B', 'M'}, line[W * 4 + 4] = {0};
    put32(head + 2, 54 + palette + row * H), put32(head + 10, 54 + palette), put32(head + 14, 40);
    put32(head + 18, W), put32(head + 22, H), head[26] = 1, head[28] = bpp, put32(head + 34, row * H);
    fwrite(head, 1, 54, f);
    for (int i = 0; i < palette / 4; i++) put32(line, i * 0x010101), fwrite(line, 1, 4, f);
    for (int y = H - 1; y >= 0; y--) {
        for (int x = 0; x < W; x++) {
            uint32_t p = o->px[y * W + x];
            if (bpp == 8) line[x] = ((p >> 16 & 255) * 77 + (p >> 8 & 255) * 150 + (p & 255) * 29) >> 8;
            else put32(line + x * bpp / 8, p);   /* 24-bit: the next pixel overwrites the 4th byte */
        }
        fwrite(line, 1, row, f);
    }
    return fclose(f) ? E_FAIL : S_OK;
}
static HRESULT SaveImage(O *o, BSTR name) { return bitmap(o, name, 24); }
static HRESULT SaveAsBitmap(O *o, BSTR name, int format) {
    return format >= 0 && format <= 2 ? bitmap(o, name, (int[]){8, 24, 32}[format]) : E_INVALIDARG;
}
static HRESULT SaveAsJpeg(O *o, BSTR name, int quality) {
    char file[4096];
    uint8_t *rgb = malloc(W * H * 3);
    for (int i = 0; i < W * H; i++) rgb[3 * i] = o->px[i] >> 16, rgb[3 * i + 1] = o->px[i] >> 8, rgb[3 * i + 2] = o->px[i];
    int ok = stbi_write_jpg(cs(name, file, sizeof file), W, H, 3, rgb, quality);
    free(rgb);
    return ok ? S_OK : E_FAIL;
}
static HRESULT GetImageData(O *o, VARIANT *v) {
    memset(v, 0, sizeof *v);
    v->vt = VT_I8, v->ll = (intptr_t)o->px;
    return S_OK;
}
static HRESULT ReleaseImageData(O *o, VARIANT *v) { memset(v, 0, sizeof *v); return S_OK; }
static uint8_t **dibs;
static int ndibs;
static HRESULT GetDib(O *o, int *handle) {   /* a copy of the buffer as a top-down 32-bit DIB */
    uint8_t *d = calloc(1, 40 + W * H * 4);
    put32(d, 40), put32(d + 4, W), put32(d + 8, -H), d[12] = 1, d[14] = 32;
    memcpy(d + 40, o->px, W * H * 4);
    dibs = realloc(dibs, (ndibs + 1) * sizeof *dibs);
    dibs[ndibs++] = d;
    *handle = ndibs;
    return S_OK;
}
static HRESULT Lock(O *o) { o->locks++; return S_OK; }
static HRESULT Unlock(O *o) { return o->locks ? o->locks--, S_OK : E_UNEXPECTED; }
static HRESULT ForceUnlock(O *o) { o->locks = 0; return S_OK; }
static void *vtBuffer[] = {DISPATCH, (void *)SaveImage, (void *)GetImageData, (void *)ReleaseImageData, (void *)GetDib,
    (void *)Lock, (void *)Unlock, (void *)ForceUnlock, (void *)SaveAsJpeg, (void *)SaveAsBitmap};
static void *vtBuffers[] = {DISPATCH, (void *)GetEnumerator};
static const GUID *idBuffers[] = {&IID_IDispatch, &IID_ImageBuffers, 0};

/* The overlay: one canvas, drawn on through every overlay object (each `new` gets its own, which Mono
 * wraps as the class; the events pass the camera's). Colour 0 is transparent; shapes take the
 * corners (x0, y0)-(x1, y1), both drawn. */
static int dc, dcs;
static HRESULT GetDC(O *o, int *handle) { *handle = dc = 0xDC00 + ++dcs; return S_OK; }
static HRESULT ReleaseDC(O *o, int handle) { return dc && handle == dc ? dc = 0, S_OK : E_INVALIDARG; }
static void dot(int c, int x, int y) { if (x >= 0 && x < W && y >= 0 && y < H) overlay->px[y * W + x] = c; }
static int inside(double dx, double dy, double rx, double ry, int ellipse) {
    if (rx <= 0 || ry <= 0) return 0;
    return ellipse ? dx * dx / (rx * rx) + dy * dy / (ry * ry) <= 1 : dx * dx <= rx * rx && dy * dy <= ry * ry;
}
static void shape(int c, int x0, int y0, int x1, int y1, int ellipse, int frame) {
    double cx = (x0 + x1) / 2.0, cy = (y0 + y1) / 2.0, rx = abs(x1 - x0) / 2.0, ry = abs(y1 - y0) / 2.0;
    for (int y = cy - ry < 0 ? 0 : cy - ry; y <= cy + ry && y < H; y++)
        for (int x = cx - rx < 0 ? 0 : cx - rx; x <= cx + rx && x < W; x++)
            if (inside(x - cx, y - cy, rx + .5, ry + .5, ellipse) && !(frame && inside(x - cx, y - cy, rx - .5, ry - .5, ellipse)))
                dot(c, x, y);
}
static HRESULT DrawText(O *o, int c, int x, int y, BSTR text) {   /* no fonts: an 8x8 cell per character */
    for (int i = 0; text && text[i]; i++) shape(c, x + 8 * i, y, x + 8 * i + 7, y + 7, 0, 0);
    return S_OK;
}
static HRESULT DrawLine(O *o, int c, int x0, int y0, int x1, int y1) {
    int dx = abs(x1 - x0), sx = x0 < x1 ? 1 : -1, dy = -abs(y1 - y0), sy = y0 < y1 ? 1 : -1, err = dx + dy;
    for (dot(c, x0, y0); x0 != x1 || y0 != y1; dot(c, x0, y0)) {
        int e2 = 2 * err;
        if (e2 >= dy) err += dy, x0 += sx;
        if (e2 <= dx) err += dx, y0 += sy;
    }
    return S_OK;
}
static HRESULT Fill(O *o, int c) { shape(c, 0, 0, W - 1, H - 1, 0, 0); return S_OK; }
static HRESULT DrawSolidRect(O *o, int c, int x0, int y0, int x1, int y1) { shape(c, x0, y0, x1, y1, 0, 0); return S_OK; }
static HRESULT DrawFrameRect(O *o, int c, int x0, int y0, int x1, int y1) { shape(c, x0, y0, x1, y1, 0, 1); return S_OK; }
static HRESULT DrawSolidEllipse(O *o, int c, int x0, int y0, int x1, int y1) { shape(c, x0, y0, x1, y1, 1, 0); return S_OK; }
static HRESULT DrawFrameEllipse(O *o, int c, int x0, int y0, int x1, int y1) { shape(c, x0, y0, x1, y1, 1, 1); return S_OK; }
static void *vtOverlay[] = {DISPATCH, (void *)GetDC, (void *)ReleaseDC, (void *)DrawText, (void *)DrawLine,
    (void *)DrawSolidRect, (void *)Fill, (void *)DrawFrameRect, (void *)DrawSolidEllipse, (void *)DrawFrameEllipse};

/* The media stream sink keeps what it is attached to */
static HRESULT Attach(O *o, void *target) { return target ? o->target = target, S_OK : E_POINTER; }
static void *vtSink[] = {DISPATCH, (void *)Attach};
static const GUID *idSink[] = {&IID_IDispatch, &IID_MediaStreamSink, &IID_BaseSink, 0};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t ctx, const GUID *iid, void **pv) {
    O *o = 0;
    if (!memcmp(clsid, &CLSID_VideoFormats, sizeof(GUID))) o = list(idFormats, formats);
    else if (!memcmp(clsid, &CLSID_VideoNorms, sizeof(GUID))) o = list(idNorms, norms);
    else if (!memcmp(clsid, &CLSID_InputChannels, sizeof(GUID))) o = list(idChannels, channels);
    else if (!memcmp(clsid, &CLSID_Containers, sizeof(GUID))) o = list(idContainers, containers);
    else if (!memcmp(clsid, &CLSID_VCDItems, sizeof(GUID))) o = collection(vtItems, idItems, 0);
    else if (!memcmp(clsid, &CLSID_VCDElements, sizeof(GUID))) o = collection(vtElements, idElements, 1);
    else if (!memcmp(clsid, &CLSID_ImageBuffers, sizeof(GUID))) {
        camera();
        o = make(vtBuffers, idBuffers), o->n = RING, o->kid = malloc(sizeof ring), memcpy(o->kid, ring, sizeof ring);
    } else if (!memcmp(clsid, &CLSID_Overlay, sizeof(GUID))) camera(), o = make(vtOverlay, idOverlay);
    else if (!memcmp(clsid, &CLSID_MediaStreamSink, sizeof(GUID))) o = make(vtSink, idSink);
    *pv = 0;
    if (!o) return REGDB_E_CLASSNOTREG;
    HRESULT hr = QueryInterface(o, iid, pv);
    Release(o);
    return hr;
}
