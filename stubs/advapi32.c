/* Stand-in for the CryptoAPI calls of Windows' advapi32.dll that the MSI Signing page makes
 * (CryptEnumProviders, CryptAcquireContext with CRYPT_VERIFYCONTEXT, CryptGetProvParam with
 * PP_ENUMCONTAINERS, CryptReleaseContext), standing in for the CSPs of HSMs and smartcards: each
 * folder under $CSP_ROOT is a provider and each file in it a container holding a PEM key.
 * Built as stubs/lib/libadvapi32.dll.so. Errors are left in errno, where Mono reads them. */
#include <dirent.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef unsigned int DWORD;
typedef int BOOL;
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define NTE_KEYSET_NOT_DEF 0x80090019u
#define CRYPT_FIRST 1
#define PP_ENUMCONTAINERS 2

typedef struct { DWORD next; char dir[]; } Provider;

static int compare(const void *a, const void *b) { return strcmp(*(char **)a, *(char **)b); }

/* The sorted names of the folders (want_dirs) or files in dir; NULL-terminated. */
static char **list(const char *dir, int want_dirs)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    char **names = calloc(1, sizeof(char *));
    size_t n = 0;
    while (d && (e = readdir(d))) {
        char path[4096];
        struct stat st;
        if (e->d_name[0] == '.') continue;
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        if (stat(path, &st) != 0 || (S_ISDIR(st.st_mode) != 0) != want_dirs) continue;
        names = realloc(names, (n + 2) * sizeof(char *));
        names[n++] = strdup(e->d_name);
        names[n] = NULL;
    }
    if (d) closedir(d);
    qsort(names, n, sizeof(char *), compare);
    return names;
}

static void free_list(char **names)
{
    for (char **p = names; *p; p++) free(*p);
    free(names);
}

static const char *root(void) { return getenv("CSP_ROOT") ? getenv("CSP_ROOT") : "."; }

/* Copies name into buffer as the CryptoAPI does: the size query, then the text. */
static BOOL give(const char *name, char *buffer, DWORD *size)
{
    DWORD need = (DWORD)strlen(name) + 1;
    if (buffer && *size < need) { *size = need; errno = ERROR_MORE_DATA; return 0; }
    if (buffer) memcpy(buffer, name, need);
    *size = need;
    return 1;
}

BOOL CryptEnumProvidersA(DWORD index, DWORD *reserved, DWORD flags, DWORD *type, char *name, DWORD *size)
{
    char **names = list(root(), 1);
    DWORD n = 0;
    BOOL ok = 0;
    while (names[n]) n++;
    if (index < n) { *type = 1; ok = give(names[index], name, size); }
    else errno = ERROR_NO_MORE_ITEMS;
    free_list(names);
    return ok;
}

BOOL CryptAcquireContextA(Provider **handle, const char *container, const char *provider, DWORD type, DWORD flags)
{
    char path[4096];
    struct stat st;
    snprintf(path, sizeof path, "%s/%s", root(), provider ? provider : "");
    if (!provider || !*provider || strchr(provider, '/') || stat(path, &st) != 0 || !S_ISDIR(st.st_mode)) {
        errno = (int)NTE_KEYSET_NOT_DEF;
        return 0;
    }
    *handle = calloc(1, sizeof(Provider) + strlen(path) + 1);
    strcpy((*handle)->dir, path);
    return 1;
}

BOOL CryptGetProvParam(Provider *handle, DWORD param, unsigned char *data, DWORD *size, DWORD flags)
{
    char **names;
    DWORD n = 0;
    BOOL ok = 0;
    if (!handle || param != PP_ENUMCONTAINERS) { errno = 87; return 0; }
    if (flags & CRYPT_FIRST) handle->next = 0;
    names = list(handle->dir, 0);
    while (names[n]) n++;
    if (handle->next < n) {
        ok = give(names[handle->next], (char *)data, size);
        if (ok) handle->next++;
    } else errno = ERROR_NO_MORE_ITEMS;
    free_list(names);
    return ok;
}

BOOL CryptReleaseContext(Provider *handle, DWORD flags)
{
    if (!handle) { errno = 87; return 0; }
    free(handle);
    return 1;
}
