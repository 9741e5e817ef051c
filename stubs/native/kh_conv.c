/*
 * Stand-in for kh_conv.dll, the PDF page extractor that PdfImageExtractor (001) imports.
 * Page counting and page rendering are handed on to poppler-utils (pdfinfo, pdftoppm); the
 * rendered page is written as a 24-bit BMP named after the PDF into the output folder.
 * Built as libkh_conv.so, which Mono loads for "kh_conv.dll".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/wait.h>

/* Runs argv[0] with its arguments; when out is not NULL its standard output is read into out. */
static int run(char *const argv[], char *out, size_t outsize)
{
    int fd[2];
    if (out && pipe(fd) != 0)
        return -1;
    pid_t pid = fork();
    if (pid < 0)
        return -1;
    if (pid == 0) {
        if (out) {
            dup2(fd[1], 1);
            close(fd[0]);
            close(fd[1]);
        }
        execvp(argv[0], argv);
        _exit(127);
    }
    if (out) {
        size_t len = 0;
        ssize_t n;
        close(fd[1]);
        while (len + 1 < outsize && (n = read(fd[0], out + len, outsize - 1 - len)) > 0)
            len += (size_t)n;
        out[len] = '\0';
        close(fd[0]);
    }
    int status;
    if (waitpid(pid, &status, 0) < 0 || !WIFEXITED(status))
        return -1;
    return WEXITSTATUS(status);
}

/* Base name of the PDF without folder and extension. */
static void base_name(const char *path, char *out, size_t size)
{
    const char *p = strrchr(path, '/');
    const char *b = strrchr(path, '\\');
    if (b && (!p || b > p))
        p = b;
    snprintf(out, size, "%s", p ? p + 1 : path);
    char *dot = strrchr(out, '.');
    if (dot)
        *dot = '\0';
}

static void put32(unsigned char *p, unsigned v)
{
    p[0] = v & 0xff; p[1] = (v >> 8) & 0xff; p[2] = (v >> 16) & 0xff; p[3] = (v >> 24) & 0xff;
}

/* Converts a binary PPM (P6) file into a bottom-up 24-bit BMP with the given resolution. */
static int ppm_to_bmp(const char *ppm, const char *bmp, int dpi)
{
    FILE *in = fopen(ppm, "rb");
    if (!in)
        return -1;
    int w, h, maxval;
    if (fscanf(in, "P6 %d %d %d", &w, &h, &maxval) != 3 || maxval != 255 || w <= 0 || h <= 0) {
        fclose(in);
        return -1;
    }
    fgetc(in);
    size_t row = (size_t)w * 3, stride = (row + 3) & ~(size_t)3;
    unsigned char *pixels = malloc(row * h);
    if (!pixels || fread(pixels, 1, row * h, in) != row * h) {
        free(pixels);
        fclose(in);
        return -1;
    }
    fclose(in);
    FILE *out = fopen(bmp, "wb");
    if (!out) {
        free(pixels);
        return -1;
    }
    unsigned char hdr[54] = { 'B', 'M' };
    unsigned ppm_m = (unsigned)(dpi / 0.0254 + 0.5);
    put32(hdr + 2, (unsigned)(54 + stride * h));
    put32(hdr + 10, 54);
    put32(hdr + 14, 40);
    put32(hdr + 18, (unsigned)w);
    put32(hdr + 22, (unsigned)h);
    hdr[26] = 1;
    hdr[28] = 24;
    put32(hdr + 34, (unsigned)(stride * h));
    put32(hdr + 38, ppm_m);
    put32(hdr + 42, ppm_m);
    fwrite(hdr, 1, 54, out);
    unsigned char *line = calloc(1, stride);
    for (int y = h - 1; y >= 0; y--) {
        const unsigned char *src = pixels + row * y;
        for (int x = 0; x < w; x++) {
            line[x * 3] = src[x * 3 + 2];
            line[x * 3 + 1] = src[x * 3 + 1];
            line[x * 3 + 2] = src[x * 3];
        }
        fwrite(line, 1, stride, out);
    }
    free(line);
    free(pixels);
    fclose(out);
    return 0;
}

/* ExtractPages: renders page `first` of the PDF into <output_path>/<name>.bmp; 0 = success. */
int _kh_func1(const char *pdf, const char *output_path, int first, int last, int output_flag,
              int zoom, const char *owner_password, const char *user_password, void *hwnd, unsigned msg)
{
    char name[1024], prefix[2048], ppm[2100], bmp[2100], page[16], res[16];
    int dpi = 72 * (zoom > 0 ? zoom : 100) / 100;
    (void)last; (void)output_flag; (void)hwnd; (void)msg;
    base_name(pdf, name, sizeof name);
    snprintf(prefix, sizeof prefix, "%s/%s", output_path, name);
    snprintf(ppm, sizeof ppm, "%s.ppm", prefix);
    snprintf(bmp, sizeof bmp, "%s.bmp", prefix);
    snprintf(page, sizeof page, "%d", first);
    snprintf(res, sizeof res, "%d", dpi);
    char *argv[20];
    int n = 0;
    argv[n++] = "pdftoppm";
    argv[n++] = "-f"; argv[n++] = page;
    argv[n++] = "-l"; argv[n++] = page;
    argv[n++] = "-r"; argv[n++] = res;
    argv[n++] = "-singlefile";
    if (owner_password && *owner_password) { argv[n++] = "-opw"; argv[n++] = (char *)owner_password; }
    if (user_password && *user_password) { argv[n++] = "-upw"; argv[n++] = (char *)user_password; }
    argv[n++] = (char *)pdf;
    argv[n++] = prefix;
    argv[n] = NULL;
    if (run(argv, NULL, 0) != 0)
        return 1;
    int rc = ppm_to_bmp(ppm, bmp, dpi);
    unlink(ppm);
    return rc == 0 ? 0 : 1;
}

void _kh_func2(void)
{
}

/* GetPageCount: the number of pages of the PDF, or 0 when it can't be read. */
int _kh_func3(const char *pdf, const char *owner_password, const char *user_password)
{
    char out[8192];
    char *argv[10];
    int n = 0;
    argv[n++] = "pdfinfo";
    if (owner_password && *owner_password) { argv[n++] = "-opw"; argv[n++] = (char *)owner_password; }
    if (user_password && *user_password) { argv[n++] = "-upw"; argv[n++] = (char *)user_password; }
    argv[n++] = (char *)pdf;
    argv[n] = NULL;
    if (run(argv, out, sizeof out) != 0)
        return 0;
    char *p = strstr(out, "Pages:");
    return p ? atoi(p + 6) : 0;
}
