/*
 * Stand-in for kernel32's GetPrivateProfileStringA, which Mono does not provide on Linux.
 * IniTree (Ixdezo.Common/src/IniTree.cs) reads INI files through it: older model files and the
 * downloaded Updates.ini. The build compiles this file into libkernel32-ini.so, and
 * Ixdezo.Common.dll.config maps kernel32.dll to it. Only the Windows behaviour IniTree relies on:
 * - a null key copies every key name of the section, each ending in a NUL, the list ending in a
 *   second NUL; the return is the number of chars copied without the final NUL;
 * - a key copies its value (blanks trimmed, surrounding quotes removed); a missing section or key
 *   copies the default; the return is the number of chars copied without the NUL;
 * - section and key names match ignoring case; a value too long for the buffer is cut.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Copies src into buf (size chars), cut to fit with its NUL; returns the chars copied. */
static int copy(char *buf, int size, const char *src)
{
    int n = (int)strlen(src);
    if (size <= 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(buf, src, n);
    buf[n] = '\0';
    return n;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                             char *buf, int size, const char *file)
{
    FILE *f = fopen(file, "r");
    char *line = NULL, *s, *eq, *value;
    size_t cap = 0;
    int inSection = 0, used = 0, found = 0;

    if (f != NULL && section != NULL) {
        while (!found && getline(&line, &cap, f) != -1) {
            s = trim(line);
            if (*s == '[') {
                char *close = strchr(s, ']');
                if (close != NULL) *close = '\0';
                inSection = strcasecmp(trim(s + 1), section) == 0;
                continue;
            }
            if (!inSection || *s == '\0' || *s == ';') continue;
            eq = strchr(s, '=');
            if (eq != NULL) *eq = '\0';
            s = trim(s);
            if (key == NULL) {
                /* Key names, each with its NUL, leaving room for the closing NUL. */
                int n = (int)strlen(s);
                if (used + n + 2 > size) { found = 1; break; }
                memcpy(buf + used, s, n + 1);
                used += n + 1;
            }
            else if (strcasecmp(s, key) == 0) {
                value = eq != NULL ? trim(eq + 1) : "";
                size_t n = strlen(value);
                if (n >= 2 && (value[0] == '"' || value[0] == '\'') && value[n - 1] == value[0]) {
                    value[n - 1] = '\0';
                    value++;
                }
                used = copy(buf, size, value);
                found = 1;
            }
        }
    }
    free(line);
    if (f != NULL) fclose(f);

    if (key == NULL) {
        if (size < 2) return 0;
        buf[used] = '\0';
        if (used == 0) buf[1] = '\0';
        return used;
    }
    if (!found) {
        char *d = strdup(def != NULL ? def : "");
        used = copy(buf, size, trim(d));
        free(d);
    }
    return used;
}
