/*
 * Stand-in for the macOS libFontIOCore.dylib (CoreText font registration) on this Linux machine.
 *
 * A font is "registered" by a symbolic link to the font file in the fonts folder
 * ($FONTIOCORE_FONTS_DIR, default $HOME/.local/share/fonts/FontIOCore, a folder fontconfig reads,
 * so the fonts really become available here). Unregistering removes the link; listing reads the
 * links back and the font files' sfnt tables (name, OS/2) for the metadata the callers need.
 *
 * CoreFoundation objects cross the boundary in the stand-in layout that 109's CoreFoundation
 * stand-in uses: a CFString is a malloc'd NUL-terminated UTF-8 string, a CFArray is a malloc'd
 * block [intptr_t count][void *values...]. C strings handed out are malloc'd (the caller frees
 * them with Marshal.FreeCoTaskMem, which is free() here).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdbool.h>
#include <errno.h>
#include <unistd.h>
#include <dirent.h>
#include <limits.h>
#include <sys/stat.h>
#include <sys/types.h>

/* ---------- CoreFoundation stand-in layout ---------- */

typedef struct {
    intptr_t count;
    void *values[];
} StubArray;

static StubArray *array_create(char **items, size_t count)
{
    StubArray *array = malloc(sizeof(StubArray) + (count ? count : 1) * sizeof(void *));
    if (!array) return NULL;
    array->count = (intptr_t)count;
    for (size_t i = 0; i < count; i++) array->values[i] = items[i];
    return array;
}

/* ---------- small string buffer ---------- */

typedef struct {
    char *data;
    size_t length;
    size_t capacity;
} Buffer;

static void buf_append_n(Buffer *b, const char *s, size_t n)
{
    if (b->length + n + 1 > b->capacity) {
        size_t capacity = b->capacity ? b->capacity : 256;
        while (b->length + n + 1 > capacity) capacity *= 2;
        b->data = realloc(b->data, capacity);
        b->capacity = capacity;
    }
    memcpy(b->data + b->length, s, n);
    b->length += n;
    b->data[b->length] = '\0';
}

static void buf_append(Buffer *b, const char *s) { buf_append_n(b, s, strlen(s)); }

static void buf_append_json_string(Buffer *b, const char *s)
{
    buf_append(b, "\"");
    for (const unsigned char *p = (const unsigned char *)(s ? s : ""); *p; p++) {
        char escaped[8];
        switch (*p) {
        case '"': buf_append(b, "\\\""); break;
        case '\\': buf_append(b, "\\\\"); break;
        case '\n': buf_append(b, "\\n"); break;
        case '\r': buf_append(b, "\\r"); break;
        case '\t': buf_append(b, "\\t"); break;
        default:
            if (*p < 0x20) {
                snprintf(escaped, sizeof escaped, "\\u%04x", *p);
                buf_append(b, escaped);
            } else {
                buf_append_n(b, (const char *)p, 1);
            }
        }
    }
    buf_append(b, "\"");
}

static char *buf_take(Buffer *b)
{
    if (!b->data) buf_append(b, "");
    return b->data;
}

/* ---------- the fonts folder ---------- */

static int make_dirs(const char *path)
{
    char tmp[PATH_MAX];
    snprintf(tmp, sizeof tmp, "%s", path);
    for (char *p = tmp + 1; *p; p++) {
        if (*p == '/') {
            *p = '\0';
            if (mkdir(tmp, 0755) != 0 && errno != EEXIST) return -1;
            *p = '/';
        }
    }
    if (mkdir(tmp, 0755) != 0 && errno != EEXIST) return -1;
    return 0;
}

static const char *fonts_dir(void)
{
    static char dir[PATH_MAX];
    const char *configured = getenv("FONTIOCORE_FONTS_DIR");
    if (configured && *configured) {
        snprintf(dir, sizeof dir, "%s", configured);
    } else {
        const char *home = getenv("HOME");
        snprintf(dir, sizeof dir, "%s/.local/share/fonts/FontIOCore", home ? home : "/tmp");
    }
    make_dirs(dir);
    return dir;
}

/* Accepts a plain path or a file URL (file:///path, %XX escapes decoded). */
static void path_from_item(const char *item, char *out, size_t size)
{
    const char *p = item ? item : "";
    if (strncmp(p, "file://", 7) == 0) {
        p += 7;
        size_t o = 0;
        for (; *p && o + 1 < size; p++) {
            if (*p == '%' && p[1] && p[2]) {
                char hex[3] = { p[1], p[2], 0 };
                out[o++] = (char)strtol(hex, NULL, 16);
                p += 2;
            } else {
                out[o++] = *p;
            }
        }
        out[o] = '\0';
    } else {
        snprintf(out, size, "%s", p);
    }
}

/* Link name: a hash of the full path plus the file name, so equal names in different folders do
 * not collide. */
static void link_path_for(const char *font_path, char *out, size_t size)
{
    uint64_t hash = 1469598103934665603ULL;
    for (const unsigned char *p = (const unsigned char *)font_path; *p; p++) {
        hash ^= *p;
        hash *= 1099511628211ULL;
    }
    const char *name = strrchr(font_path, '/');
    name = name ? name + 1 : font_path;
    snprintf(out, size, "%s/%016llx-%s", fonts_dir(), (unsigned long long)hash, name);
}

/* Removes (when remove is true) or counts the links in the fonts folder that point at font_path. */
static int links_to(const char *font_path, bool remove)
{
    int found = 0;
    DIR *dir = opendir(fonts_dir());
    if (!dir) return 0;
    struct dirent *entry;
    while ((entry = readdir(dir)) != NULL) {
        if (entry->d_name[0] == '.') continue;
        char link[PATH_MAX];
        char target[PATH_MAX];
        snprintf(link, sizeof link, "%s/%s", fonts_dir(), entry->d_name);
        ssize_t n = readlink(link, target, sizeof target - 1);
        if (n < 0) continue;
        target[n] = '\0';
        if (strcmp(target, font_path) != 0) continue;
        if (!remove || unlink(link) == 0) found++;
    }
    closedir(dir);
    return found;
}

static bool is_registered(const char *font_path)
{
    return links_to(font_path, false) > 0;
}

/* Registered font paths, read back from the links. */
static size_t registered_paths(char ***out)
{
    size_t count = 0, capacity = 16;
    char **paths = malloc(capacity * sizeof(char *));
    DIR *dir = opendir(fonts_dir());
    if (dir) {
        struct dirent *entry;
        while ((entry = readdir(dir)) != NULL) {
            if (entry->d_name[0] == '.') continue;
            char link[PATH_MAX];
            char target[PATH_MAX];
            snprintf(link, sizeof link, "%s/%s", fonts_dir(), entry->d_name);
            ssize_t n = readlink(link, target, sizeof target - 1);
            if (n < 0) continue;
            target[n] = '\0';
            if (count == capacity) {
                capacity *= 2;
                paths = realloc(paths, capacity * sizeof(char *));
            }
            paths[count++] = strdup(target);
        }
        closedir(dir);
    }
    *out = paths;
    return count;
}

static void free_paths(char **paths, size_t count)
{
    for (size_t i = 0; i < count; i++) free(paths[i]);
    free(paths);
}

/* ---------- sfnt reading ---------- */

typedef struct {
    char font_name[512];
    char ps_name[256];
    char family_name[256];
    char style[256];
    char format[32];
    int weight;
    int width;
} FaceInfo;

static uint16_t be16(const unsigned char *p) { return (uint16_t)(p[0] << 8 | p[1]); }
static uint32_t be32(const unsigned char *p) { return (uint32_t)p[0] << 24 | (uint32_t)p[1] << 16 | (uint32_t)p[2] << 8 | p[3]; }

static unsigned char *read_file(const char *path, size_t *size)
{
    FILE *file = fopen(path, "rb");
    if (!file) return NULL;
    fseek(file, 0, SEEK_END);
    long length = ftell(file);
    fseek(file, 0, SEEK_SET);
    if (length <= 0) { fclose(file); return NULL; }
    unsigned char *data = malloc((size_t)length);
    if (data && fread(data, 1, (size_t)length, file) != (size_t)length) { free(data); data = NULL; }
    fclose(file);
    *size = (size_t)length;
    return data;
}

static bool is_sfnt_tag(uint32_t tag)
{
    return tag == 0x00010000 || tag == 0x4F54544F /* OTTO */ || tag == 0x74727565 /* true */ ||
           tag == 0x74797031 /* typ1 */;
}

/* Number of faces in the file, 0 when it is no font this stand-in can register. */
static uint32_t face_count(const unsigned char *data, size_t size)
{
    if (size < 12) return 0;
    uint32_t tag = be32(data);
    if (tag == 0x74746366 /* ttcf */) return size >= 12 ? be32(data + 8) : 0;
    return is_sfnt_tag(tag) ? 1 : 0;
}

static void utf16be_to_utf8(const unsigned char *p, size_t length, char *out, size_t size)
{
    size_t o = 0;
    for (size_t i = 0; i + 1 < length; i += 2) {
        uint32_t c = be16(p + i);
        if (c >= 0xD800 && c <= 0xDBFF && i + 3 < length) {
            uint32_t low = be16(p + i + 2);
            c = 0x10000 + ((c - 0xD800) << 10) + (low - 0xDC00);
            i += 2;
        }
        char encoded[4];
        size_t n;
        if (c < 0x80) { encoded[0] = (char)c; n = 1; }
        else if (c < 0x800) { encoded[0] = (char)(0xC0 | c >> 6); encoded[1] = (char)(0x80 | (c & 0x3F)); n = 2; }
        else if (c < 0x10000) { encoded[0] = (char)(0xE0 | c >> 12); encoded[1] = (char)(0x80 | (c >> 6 & 0x3F)); encoded[2] = (char)(0x80 | (c & 0x3F)); n = 3; }
        else { encoded[0] = (char)(0xF0 | c >> 18); encoded[1] = (char)(0x80 | (c >> 12 & 0x3F)); encoded[2] = (char)(0x80 | (c >> 6 & 0x3F)); encoded[3] = (char)(0x80 | (c & 0x3F)); n = 4; }
        if (o + n + 1 > size) break;
        memcpy(out + o, encoded, n);
        o += n;
    }
    out[o] = '\0';
}

/* Reads one name record, preferring Windows Unicode English, then any Windows Unicode, then Mac
 * Roman. */
static bool read_name(const unsigned char *data, size_t size, uint32_t name_offset, uint16_t name_id, char *out, size_t out_size)
{
    if (name_offset + 6 > size) return false;
    const unsigned char *table = data + name_offset;
    uint16_t count = be16(table + 2);
    uint16_t strings = be16(table + 4);
    int best = -1, best_rank = 0;
    for (uint16_t i = 0; i < count; i++) {
        const unsigned char *record = table + 6 + i * 12;
        if ((size_t)(record - data) + 12 > size) break;
        if (be16(record + 6) != name_id) continue;
        uint16_t platform = be16(record), language = be16(record + 4);
        int rank = platform == 3 && language == 0x409 ? 3 : platform == 3 ? 2 : platform == 1 ? 1 : 0;
        if (rank > best_rank) { best_rank = rank; best = i; }
    }
    if (best < 0) return false;
    const unsigned char *record = table + 6 + best * 12;
    uint16_t length = be16(record + 8), offset = be16(record + 10);
    size_t start = name_offset + strings + offset;
    if (start + length > size) return false;
    if (be16(record) == 1) {
        size_t n = length < out_size - 1 ? length : out_size - 1;
        memcpy(out, data + start, n);
        out[n] = '\0';
    } else {
        utf16be_to_utf8(data + start, length, out, out_size);
    }
    return out[0] != '\0';
}

static bool read_face(const unsigned char *data, size_t size, uint32_t index, FaceInfo *info)
{
    memset(info, 0, sizeof *info);
    uint32_t offset = 0;
    if (be32(data) == 0x74746366) {
        if (12 + (index + 1) * 4 > size) return false;
        offset = be32(data + 12 + index * 4);
    }
    if (offset + 12 > size) return false;
    uint32_t tag = be32(data + offset);
    snprintf(info->format, sizeof info->format, "%s", tag == 0x4F54544F ? "OpenType - PS" : "OpenType - TT");
    uint16_t tables = be16(data + offset + 4);
    uint32_t name_offset = 0, os2_offset = 0, os2_length = 0;
    for (uint16_t i = 0; i < tables; i++) {
        const unsigned char *record = data + offset + 12 + i * 16;
        if ((size_t)(record - data) + 16 > size) return false;
        uint32_t table_tag = be32(record);
        if (table_tag == 0x6E616D65 /* name */) name_offset = be32(record + 8);
        if (table_tag == 0x4F532F32 /* OS/2 */) { os2_offset = be32(record + 8); os2_length = be32(record + 12); }
    }
    info->weight = 400;
    info->width = 5;
    if (os2_offset && os2_length >= 8 && os2_offset + 8 <= size) {
        info->weight = be16(data + os2_offset + 4);
        info->width = be16(data + os2_offset + 6);
    }
    if (name_offset) {
        if (!read_name(data, size, name_offset, 16, info->family_name, sizeof info->family_name))
            read_name(data, size, name_offset, 1, info->family_name, sizeof info->family_name);
        if (!read_name(data, size, name_offset, 17, info->style, sizeof info->style))
            read_name(data, size, name_offset, 2, info->style, sizeof info->style);
        read_name(data, size, name_offset, 4, info->font_name, sizeof info->font_name);
        read_name(data, size, name_offset, 6, info->ps_name, sizeof info->ps_name);
    }
    return true;
}

/* Where the font is: "ObleZo" in the ObleZo folder (the synced fonts, the folder FontManagerMac
 * treats as its own), "User" elsewhere in the user's home, "System" anywhere else. */
static const char *font_source(const char *font_path)
{
    if (strstr(font_path, "/Application Support/ObleZo/")) return "ObleZo";
    const char *home = getenv("HOME");
    size_t length = home ? strlen(home) : 0;
    if (length > 0 && strncmp(font_path, home, length) == 0 && font_path[length] == '/') return "User";
    return "System";
}

/* Appends one LocalFontMetadata object per face of the file. */
static void append_metadata(Buffer *json, bool *first, const char *font_path, const char *state)
{
    size_t size = 0;
    unsigned char *data = read_file(font_path, &size);
    if (!data) return;
    uint32_t faces = face_count(data, size);
    for (uint32_t index = 0; index < faces; index++) {
        FaceInfo info;
        if (!read_face(data, size, index, &info)) continue;
        char url[PATH_MAX + 8], number[32];
        snprintf(url, sizeof url, "file://%s", font_path);
        buf_append(json, *first ? "{" : ",{");
        *first = false;
        buf_append(json, "\"Path\":"); buf_append_json_string(json, url);
        buf_append(json, ",\"FontName\":"); buf_append_json_string(json, info.font_name);
        buf_append(json, ",\"PsName\":"); buf_append_json_string(json, info.ps_name);
        buf_append(json, ",\"FamilyName\":"); buf_append_json_string(json, info.family_name);
        buf_append(json, ",\"Languages\":\"\"");
        snprintf(number, sizeof number, ",\"StyleIndex\":%u", index);
        buf_append(json, number);
        buf_append(json, ",\"Style\":"); buf_append_json_string(json, info.style);
        snprintf(number, sizeof number, "%d", info.width);
        buf_append(json, ",\"Width\":"); buf_append_json_string(json, number);
        snprintf(number, sizeof number, "%d", info.weight);
        buf_append(json, ",\"Weight\":"); buf_append_json_string(json, number);
        buf_append(json, ",\"FontFormat\":"); buf_append_json_string(json, info.format);
        buf_append(json, ",\"Source\":"); buf_append_json_string(json, font_source(font_path));
        buf_append(json, ",\"FamilyId\":"); buf_append_json_string(json, info.family_name);
        buf_append(json, ",\"State\":"); buf_append_json_string(json, state);
        buf_append(json, "}");
    }
    free(data);
}

/* ---------- register / unregister ---------- */

static char *error_entry(const char *path, const char *reason)
{
    size_t length = strlen(path) + strlen(reason) + 3;
    char *entry = malloc(length);
    snprintf(entry, length, "%s: %s", path, reason);
    return entry;
}

static const char *register_one(const char *font_path)
{
    size_t size = 0;
    unsigned char *data = read_file(font_path, &size);
    if (!data) return "The file could not be opened";
    uint32_t faces = face_count(data, size);
    free(data);
    if (faces == 0) return "The file is not a supported font file";
    if (is_registered(font_path)) return NULL;
    char link[PATH_MAX];
    link_path_for(font_path, link, sizeof link);
    unlink(link);
    if (symlink(font_path, link) != 0) return strerror(errno);
    return NULL;
}

static const char *unregister_one(const char *font_path)
{
    if (!is_registered(font_path)) return "The font is not registered";
    if (links_to(font_path, true) == 0) return strerror(errno);
    return NULL;
}

static void run_for_each(StubArray *font_urls, const char *(*operation)(const char *), StubArray **errors)
{
    intptr_t count = font_urls ? font_urls->count : 0;
    char **entries = malloc((size_t)(count ? count : 1) * sizeof(char *));
    size_t failed = 0;
    for (intptr_t i = 0; i < count; i++) {
        char path[PATH_MAX];
        path_from_item(font_urls->values[i], path, sizeof path);
        const char *reason = operation(path);
        if (reason) entries[failed++] = error_entry(path, reason);
    }
    *errors = failed ? array_create(entries, failed) : NULL;
    free(entries);
}

/* errors receives a CFArray of "path: reason" entries for the fonts that failed (NULL when none
 * failed); exceptionErrors stays NULL (it carries text for failures of the call as a whole). A
 * false enable unregisters. */
void RegisterFontWithUrls(StubArray *fontUrls, uint32_t scope, bool enable, StubArray **errors, char **exceptionErrors)
{
    (void)scope;
    (void)exceptionErrors;
    run_for_each(fontUrls, enable ? register_one : unregister_one, errors);
}

void UnregisterFontWithUrls(StubArray *fontUrls, uint32_t scope, StubArray **errors, char **exceptionErrors)
{
    (void)scope;
    (void)exceptionErrors;
    run_for_each(fontUrls, unregister_one, errors);
}

/* ---------- listing ---------- */

/* JSON array of font URLs of every registered face: file:///path#postscript-PSNAME. */
void GetActiveFonts(char **output, char **errors)
{
    (void)errors;
    char **paths;
    size_t count = registered_paths(&paths);
    Buffer json = { 0 };
    buf_append(&json, "[");
    bool first = true;
    for (size_t i = 0; i < count; i++) {
        size_t size = 0;
        unsigned char *data = read_file(paths[i], &size);
        if (!data) continue;
        uint32_t faces = face_count(data, size);
        for (uint32_t index = 0; index < faces; index++) {
            FaceInfo info;
            if (!read_face(data, size, index, &info)) continue;
            char url[PATH_MAX + 300];
            snprintf(url, sizeof url, "file://%s#postscript-%s", paths[i], info.ps_name);
            if (!first) buf_append(&json, ",");
            first = false;
            buf_append_json_string(&json, url);
        }
        free(data);
    }
    buf_append(&json, "]");
    free_paths(paths, count);
    *output = buf_take(&json);
}

/* JSON array (strings JSON-escaped) of the metadata of every registered font. */
void GetInstalledFontsInfoByEscapingMetadataForExistingFonts(StubArray *existingFontsUrlRef, char **output, char **errors)
{
    (void)existingFontsUrlRef;
    (void)errors;
    char **paths;
    size_t count = registered_paths(&paths);
    Buffer json = { 0 };
    buf_append(&json, "[");
    bool first = true;
    for (size_t i = 0; i < count; i++) append_metadata(&json, &first, paths[i], "Activated");
    buf_append(&json, "]");
    free_paths(paths, count);
    *output = buf_take(&json);
}

/* CFString: JSON array of the metadata of the given fonts that exist, with State Activated or
 * Deactivated; files that cannot be read are left out. */
void GetFontsActivationStatusByFontPaths(StubArray *fontsUrlsRef, char **output)
{
    Buffer json = { 0 };
    buf_append(&json, "[");
    bool first = true;
    intptr_t count = fontsUrlsRef ? fontsUrlsRef->count : 0;
    for (intptr_t i = 0; i < count; i++) {
        char path[PATH_MAX];
        path_from_item(fontsUrlsRef->values[i], path, sizeof path);
        append_metadata(&json, &first, path, is_registered(path) ? "Activated" : "Deactivated");
    }
    buf_append(&json, "]");
    *output = buf_take(&json);
}
