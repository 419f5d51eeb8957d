/*
 * Stand-in for the Windows profile-string API of kernel32 (a host of the programs, not part of
 * them): WritePrivateProfileString, GetPrivateProfileString and GetPrivateProfileStringW on real
 * INI files. Built with gcc into libkernel32.so; app.config maps "kernel32" and "KERNEL32.DLL"
 * to it under mono.
 *
 * Paths: the programs build them as folder + "\\name.ini" and run with MONO_IOMAP=all, under
 * which mono reads every '\' as '/'. This side does the same, so both open <folder>/name.ini.
 * Section and key names compare case-insensitively, as on Windows. Files are UTF-8 (a leading
 * byte order mark is skipped); written lines end in CRLF. A value in double quotes loses them.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <ctype.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* Reads the whole file; NULL when it cannot be opened. */
static char *read_file(const char *path, size_t *size)
{
    char *name = unix_path(path);
    FILE *f = fopen(name, "rb");
    free(name);
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *data = malloc(n + 1);
    *size = fread(data, 1, n, f);
    data[*size] = 0;
    fclose(f);
    if (*size >= 3 && memcmp(data, "\xEF\xBB\xBF", 3) == 0) {
        memmove(data, data + 3, *size - 2);
        *size -= 3;
    }
    return data;
}

/* Trims [start, end) of blanks and CR; returns the new length. */
static size_t trim(const char **start, const char *end)
{
    while (*start < end && isspace((unsigned char)**start))
        (*start)++;
    while (end > *start && isspace((unsigned char)end[-1]))
        end--;
    return end - *start;
}

static int same_name(const char *s, size_t len, const char *name)
{
    return len == strlen(name) && strncasecmp(s, name, len) == 0;
}

/*
 * Finds section/key in data. On return *value/*value_len hold the value when the key is found
 * (result 1). *insert is where a new key line goes: after the section's last line, or NULL when
 * the section is missing.
 */
static int find_key(const char *data, const char *section, const char *key,
                    const char **line_start, const char **line_end,
                    const char **value, size_t *value_len, const char **insert)
{
    const char *p = data;
    int in_section = 0;
    *insert = NULL;
    while (*p) {
        const char *eol = strchr(p, '\n');
        const char *next = eol ? eol + 1 : p + strlen(p);
        const char *s = p;
        size_t len = trim(&s, eol ? eol : next);
        if (len >= 2 && s[0] == '[' && s[len - 1] == ']') {
            const char *name = s + 1;
            size_t name_len = trim(&name, s + len - 1);
            in_section = same_name(name, name_len, section);
            if (in_section)
                *insert = next;
        } else if (in_section && len > 0) {
            const char *eq = memchr(s, '=', len);
            *insert = next;
            if (eq && s[0] != ';') {
                const char *k = s;
                size_t key_len = trim(&k, eq);
                if (same_name(k, key_len, key)) {
                    *value = eq + 1;
                    *value_len = trim(value, s + len);
                    *line_start = p;
                    *line_end = next;
                    return 1;
                }
            }
        }
        p = next;
    }
    return 0;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val,
                              const char *path)
{
    size_t size = 0;
    char *data = read_file(path, &size);
    if (!data)
        data = calloc(1, 1);
    const char *line_start, *line_end, *value, *insert;
    size_t value_len;
    char *name = unix_path(path);
    FILE *f = fopen(name, "wb");
    free(name);
    if (!f) {
        free(data);
        return 0;
    }
    if (find_key(data, section, key, &line_start, &line_end, &value, &value_len, &insert)) {
        fwrite(data, 1, line_start - data, f);
        fprintf(f, "%s=%s\r\n", key, val);
        fputs(line_end, f);
    } else if (insert) {
        fwrite(data, 1, insert - data, f);
        if (insert > data && insert[-1] != '\n')
            fputs("\r\n", f);
        fprintf(f, "%s=%s\r\n", key, val);
        fputs(insert, f);
    } else {
        fputs(data, f);
        if (size > 0 && data[size - 1] != '\n')
            fputs("\r\n", f);
        fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, val);
    }
    fclose(f);
    free(data);
    return 1;
}

/* The value of section/key, or a copy of def; the caller frees it. */
static char *lookup(const char *section, const char *key, const char *def, const char *path)
{
    size_t size = 0;
    char *data = read_file(path, &size);
    const char *line_start, *line_end, *value, *insert;
    size_t value_len;
    char *result;
    if (data && find_key(data, section, key, &line_start, &line_end, &value, &value_len, &insert)) {
        /* As on Windows, a value in double quotes keeps its blanks and loses the quotes. */
        if (value_len >= 2 && value[0] == '"' && value[value_len - 1] == '"') {
            value++;
            value_len -= 2;
        }
        result = strndup(value, value_len);
    }
    else
        result = strdup(def ? def : "");
    free(data);
    return result;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *path)
{
    if (size <= 0)
        return 0;
    char *value = lookup(section, key, def, path);
    int n = (int)strlen(value);
    if (n > size - 1)
        n = size - 1;
    memcpy(buffer, value, n);
    buffer[n] = 0;
    free(value);
    return n;
}

/* UTF-16 to UTF-8 and back, enough for the Basic Multilingual Plane and surrogate pairs. */
static char *to_utf8(const uint16_t *w)
{
    size_t n = 0;
    while (w && w[n])
        n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) {
            *o++ = c;
        } else if (c < 0x800) {
            *o++ = 0xC0 | (c >> 6);
            *o++ = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            *o++ = 0xE0 | (c >> 12);
            *o++ = 0x80 | ((c >> 6) & 0x3F);
            *o++ = 0x80 | (c & 0x3F);
        } else {
            *o++ = 0xF0 | (c >> 18);
            *o++ = 0x80 | ((c >> 12) & 0x3F);
            *o++ = 0x80 | ((c >> 6) & 0x3F);
            *o++ = 0x80 | (c & 0x3F);
        }
    }
    *o = 0;
    return out;
}

uint32_t GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key,
                                  const uint16_t *def, uint16_t *buffer, uint32_t size,
                                  const uint16_t *path)
{
    if (size == 0)
        return 0;
    char *s = to_utf8(section), *k = to_utf8(key), *d = to_utf8(def), *p = to_utf8(path);
    char *value = lookup(s, k, d, p);
    const unsigned char *v = (const unsigned char *)value;
    uint32_t n = 0;
    while (*v && n < size - 1) {
        uint32_t c = *v++;
        if (c >= 0xF0) {
            c = ((c & 0x07) << 18) | ((v[0] & 0x3F) << 12) | ((v[1] & 0x3F) << 6) | (v[2] & 0x3F);
            v += 3;
        } else if (c >= 0xE0) {
            c = ((c & 0x0F) << 12) | ((v[0] & 0x3F) << 6) | (v[1] & 0x3F);
            v += 2;
        } else if (c >= 0xC0) {
            c = ((c & 0x1F) << 6) | (v[0] & 0x3F);
            v += 1;
        }
        if (c >= 0x10000) {
            if (n + 2 > size - 1)
                break;
            c -= 0x10000;
            buffer[n++] = 0xD800 + (c >> 10);
            c = 0xDC00 + (c & 0x3FF);
        }
        buffer[n++] = (uint16_t)c;
    }
    buffer[n] = 0;
    free(s); free(k); free(d); free(p); free(value);
    return n;
}
