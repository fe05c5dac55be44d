/* Small working replacement for the native image search library that the program loads as
 * includes/imgsearchLANRALIA: finds a BMP pattern inside a saved BMP screen image. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

typedef struct { int w, h; uint32_t *px; } Image; /* top-down rows, pixels as 0xRRGGBB */

static uint32_t rd16(const unsigned char *p) { return p[0] | p[1] << 8; }
static uint32_t rd32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

/* Loads an uncompressed 24- or 32-bit BMP, whatever the file is called. Returns 0 on failure. */
static int load_bmp(const char *path, Image *img)
{
    FILE *f = fopen(path, "rb");
    unsigned char *buf = NULL;
    long size;
    int ok = 0;
    img->px = NULL;
    if (!f) return 0;
    if (fseek(f, 0, SEEK_END) == 0 && (size = ftell(f)) >= 54 && fseek(f, 0, SEEK_SET) == 0
        && (buf = malloc(size)) != NULL && fread(buf, 1, size, f) == (size_t)size) {
        uint32_t off = rd32(buf + 10), hdr = rd32(buf + 14), bpp = rd16(buf + 28), comp = rd32(buf + 30);
        int32_t w = (int32_t)rd32(buf + 18), h = (int32_t)rd32(buf + 22);
        int topdown = h < 0;
        if (topdown) h = -h;
        if (buf[0] == 'B' && buf[1] == 'M' && hdr >= 40 && (bpp == 24 || bpp == 32)
            && (comp == 0 || (comp == 3 && bpp == 32))
            && w > 0 && h > 0 && w <= 32768 && h <= 32768) {
            size_t stride = ((size_t)w * bpp + 31) / 32 * 4, bytes = bpp / 8;
            if ((size_t)off + stride * h <= (size_t)size
                && (img->px = malloc((size_t)w * h * sizeof(uint32_t))) != NULL) {
                for (int y = 0; y < h; y++) {
                    const unsigned char *row = buf + off + stride * (topdown ? y : h - 1 - y);
                    uint32_t *dst = img->px + (size_t)y * w;
                    for (int x = 0; x < w; x++, row += bytes)
                        dst[x] = (uint32_t)row[2] << 16 | row[1] << 8 | row[0]; /* stored as B,G,R */
                }
                img->w = w;
                img->h = h;
                ok = 1;
            }
        }
    }
    free(buf);
    fclose(f);
    return ok;
}

/* True when every channel of a and b differs by at most tol. */
static int close_enough(uint32_t a, uint32_t b, int tol)
{
    for (int s = 0; s < 24; s += 8) {
        int d = (int)((a >> s) & 0xFF) - (int)((b >> s) & 0xFF);
        if (d > tol || -d > tol) return 0;
    }
    return 1;
}

/* pattern is "[*tolerance ][*transparency ]path": returns "1|x|y|w|h" for the first match
 * (top to bottom, then left to right) inside x..right, y..bottom (inclusive), otherwise "0". */
const char *ImageSearch(int x, int y, int right, int bottom, const char *pattern, const char *screen)
{
    static char reply[64];
    long opt[2] = { 0, -1 };
    int nopt = 0;
    Image pat, scr;
    const char *p = pattern;

    strcpy(reply, "0");
    if (!pattern || !screen) return reply;
    while (*p == ' ') p++;
    while (*p == '*') {
        char *end;
        long v = strtol(p + 1, &end, 10);
        if (end == p + 1) return reply; /* "*" not followed by a number */
        if (nopt < 2) opt[nopt++] = v;
        for (p = end; *p == ' '; p++) {}
    }
    int tol = opt[0] < 0 ? 0 : opt[0] > 255 ? 255 : (int)opt[0];
    long trans = opt[1]; /* -1 means no transparent colour */

    if (!load_bmp(p, &pat)) return reply;
    if (!load_bmp(screen, &scr)) { free(pat.px); return reply; }

    /* Clip the search area to the screen; right and bottom are the last usable pixel. */
    if (x < 0) x = 0;
    if (y < 0) y = 0;
    if (right > scr.w - 1) right = scr.w - 1;
    if (bottom > scr.h - 1) bottom = scr.h - 1;
    int lastx = right - pat.w + 1, lasty = bottom - pat.h + 1; /* last top-left positions */

    for (int sy = y; sy <= lasty; sy++) {
        for (int sx = x; sx <= lastx; sx++) {
            int match = 1;
            for (int py = 0; py < pat.h && match; py++) {
                const uint32_t *srow = scr.px + (size_t)(sy + py) * scr.w + sx;
                const uint32_t *prow = pat.px + (size_t)py * pat.w;
                for (int px = 0; px < pat.w; px++) {
                    if ((long)prow[px] == trans) continue;
                    if (!close_enough(prow[px], srow[px], tol)) { match = 0; break; }
                }
            }
            if (match) {
                snprintf(reply, sizeof reply, "1|%d|%d|%d|%d", sx, sy, pat.w, pat.h);
                goto done;
            }
        }
    }
done:
    free(pat.px);
    free(scr.px);
    return reply;
}
