/*
 * Stand-in for the handheld's native libraries (Windows CE coredll.dll and aygshell.dll).
 * It answers as a device with no status bar, no tap-and-hold gesture and no extra window
 * styles. GradientFill draws for real: under Mono a Graphics.GetHdc() handle is libgdiplus'
 * own graphics object, so the handle is released, the rectangles are filled with a linear
 * gradient brush and the handle is taken again.
 * Built by handheld.targets into libcoredll.so, libCoredll.so and libaygshell.so.
 */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

typedef struct { int32_t x, y; uint16_t red, green, blue, alpha; } TRIVERTEX;
typedef struct { uint32_t upperLeft, lowerRight; } GRADIENT_RECT;
typedef struct { int32_t x, y, width, height; } GP_RECT;

void *GetCapture(void) { return NULL; }
void *SetCapture(void *hwnd) { return NULL; }
int32_t GetWindowLong(void *hwnd, int32_t index) { return 0; }
int32_t SetWindowLong(void *hwnd, int32_t index, int32_t value) { return 0; }
void *FindWindow(const void *className, const void *windowName) { return NULL; }
int32_t ShowWindow(void *hwnd, int32_t command) { return 0; }
int32_t EnableWindow(void *hwnd, int32_t enable) { return 0; }
uint32_t SHRecognizeGesture(void *info) { return 0; }

static void *gdiplus(const char *name)
{
    static void *library;
    if (library == NULL)
        library = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (library == NULL)
        library = dlopen("libgdiplus.so", RTLD_LAZY);
    return library != NULL ? dlsym(library, name) : NULL;
}

static uint32_t argb(const TRIVERTEX *vertex)
{
    return 0xFF000000u | (uint32_t)(vertex->red >> 8) << 16 | (uint32_t)(vertex->green >> 8) << 8 | (uint32_t)(vertex->blue >> 8);
}

/* mode 0 fills left to right, 1 top to bottom: the same values as libgdiplus' LinearGradientMode. */
int32_t GradientFill(void *hdc, TRIVERTEX *vertices, uint32_t vertexCount, GRADIENT_RECT *mesh, uint32_t meshCount, uint32_t mode)
{
    int (*releaseDC)(void *, void *) = gdiplus("GdipReleaseDC");
    int (*getDC)(void *, void **) = gdiplus("GdipGetDC");
    int (*createBrush)(const GP_RECT *, uint32_t, uint32_t, int, int, void **) = gdiplus("GdipCreateLineBrushFromRectI");
    int (*fill)(void *, void *, int32_t, int32_t, int32_t, int32_t) = gdiplus("GdipFillRectangleI");
    int (*deleteBrush)(void *) = gdiplus("GdipDeleteBrush");
    void *graphics = hdc;
    int32_t done = 1;

    if (releaseDC == NULL || getDC == NULL || createBrush == NULL || fill == NULL || deleteBrush == NULL || mode > 1)
        return 0;
    if (releaseDC(graphics, hdc) != 0)
        return 0;
    for (uint32_t i = 0; i < meshCount; i++) {
        if (mesh[i].upperLeft >= vertexCount || mesh[i].lowerRight >= vertexCount)
            return 0;
        TRIVERTEX *from = &vertices[mesh[i].upperLeft], *to = &vertices[mesh[i].lowerRight];
        GP_RECT rect = { from->x, from->y, to->x - from->x, to->y - from->y };
        void *brush = NULL;
        if (rect.width <= 0 || rect.height <= 0)
            continue;
        /* wrap mode 3 (flip in both directions) keeps the far edge in the end colour */
        if (createBrush(&rect, argb(from), argb(to), (int)mode, 3, &brush) != 0) {
            done = 0;
            continue;
        }
        if (fill(graphics, brush, rect.x, rect.y, rect.width, rect.height) != 0)
            done = 0;
        deleteBrush(brush);
    }
    getDC(graphics, &hdc);
    return done;
}
