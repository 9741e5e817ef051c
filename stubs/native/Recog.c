/*
 * Stand-in for Recog.dll, the ruled-box finder that ItiDocument imports. It reads a 24- or 32-bit
 * BMP, takes dark pixels as lines, and finds the white areas enclosed by lines inside the given
 * region (4-connected, not touching the region's edge, nearly rectangular, larger than 5 pixels).
 * Each box is appended to the result file as a "left,top,right,bottom" line; the return value is
 * the number of boxes, or -1 when the image can't be read. Built as libRecog.so.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
    int left, top, right, bottom;
} RECT;

static unsigned get32(const unsigned char *p)
{
    return p[0] | (p[1] << 8) | (p[2] << 16) | ((unsigned)p[3] << 24);
}

/* Loads the BMP as a top-down map of 1 = white, 0 = dark. */
static unsigned char *load_bmp(const char *path, int *pw, int *ph)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    unsigned char hdr[54];
    if (fread(hdr, 1, 54, f) != 54 || hdr[0] != 'B' || hdr[1] != 'M') {
        fclose(f);
        return NULL;
    }
    unsigned offset = get32(hdr + 10);
    int w = (int)get32(hdr + 18), h = (int)get32(hdr + 22);
    int bpp = hdr[28] | (hdr[29] << 8);
    int topdown = h < 0;
    if (topdown)
        h = -h;
    if ((bpp != 24 && bpp != 32) || w <= 0 || h <= 0) {
        fclose(f);
        return NULL;
    }
    size_t stride = ((size_t)w * (bpp / 8) + 3) & ~(size_t)3;
    unsigned char *row = malloc(stride), *map = malloc((size_t)w * h);
    fseek(f, offset, SEEK_SET);
    for (int i = 0; i < h; i++) {
        if (fread(row, 1, stride, f) != stride)
            memset(row, 255, stride);
        int y = topdown ? i : h - 1 - i;
        for (int x = 0; x < w; x++) {
            const unsigned char *p = row + x * (bpp / 8);
            int lum = (p[0] * 114 + p[1] * 587 + p[2] * 299) / 1000;
            map[(size_t)y * w + x] = lum >= 128;
        }
    }
    free(row);
    fclose(f);
    *pw = w;
    *ph = h;
    return map;
}

int RecognizeRectangleOfImageFile(const char *image, const char *result, RECT region)
{
    int w, h;
    unsigned char *map = load_bmp(image, &w, &h);
    if (!map)
        return -1;
    int l = region.left < 0 ? 0 : region.left, t = region.top < 0 ? 0 : region.top;
    int r = region.right > w ? w : region.right, b = region.bottom > h ? h : region.bottom;
    if (r - l < 3 || b - t < 3) {
        free(map);
        return -1;
    }
    FILE *out = fopen(result, "a");
    if (!out) {
        free(map);
        return -1;
    }
    int count = 0;
    int *stack = malloc(sizeof(int) * 2 * (size_t)(r - l) * (b - t));
    for (int y = t; y < b; y++) {
        for (int x = l; x < r; x++) {
            if (map[(size_t)y * w + x] != 1)
                continue;
            /* flood-fill one white area, marking it 2 */
            int sp = 0, minx = x, maxx = x, miny = y, maxy = y, edge = 0;
            long area = 0;
            map[(size_t)y * w + x] = 2;
            stack[sp++] = x;
            stack[sp++] = y;
            while (sp > 0) {
                int cy = stack[--sp], cx = stack[--sp];
                area++;
                if (cx < minx) minx = cx;
                if (cx > maxx) maxx = cx;
                if (cy < miny) miny = cy;
                if (cy > maxy) maxy = cy;
                if (cx == l || cx == r - 1 || cy == t || cy == b - 1)
                    edge = 1;
                const int dx[4] = { 1, -1, 0, 0 }, dy[4] = { 0, 0, 1, -1 };
                for (int k = 0; k < 4; k++) {
                    int nx = cx + dx[k], ny = cy + dy[k];
                    if (nx < l || nx >= r || ny < t || ny >= b || map[(size_t)ny * w + nx] != 1)
                        continue;
                    map[(size_t)ny * w + nx] = 2;
                    stack[sp++] = nx;
                    stack[sp++] = ny;
                }
            }
            int bw = maxx - minx + 1, bh = maxy - miny + 1;
            if (!edge && bw > 5 && bh > 5 && area * 10 >= (long)bw * bh * 9) {
                fprintf(out, "%d,%d,%d,%d\n", minx, miny, maxx + 1, maxy + 1);
                count++;
            }
        }
    }
    free(stack);
    fclose(out);
    free(map);
    return count;
}
