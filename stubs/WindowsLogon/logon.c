/* Stand-in for Windows' logon (advapi32, kernel32, netapi32), a sign-in service that this machine lacks.
 * GARTATRO.CheckNTUser (GARTATRO/CheckNTUser.cs) and NetUtil call these through [DllImport]; Mono loads this library
 * in their place (the <dllmap>s of Ralvorix.dll.config beside the site's assembly). The accounts of this
 * machine are those of a plain list, one "name password" a line (lines starting with # skipped), in the file
 * that the environment variable RALVORIX_ACCOUNTS names (start.sh: stubs/WindowsLogon/accounts.txt). It is read
 * at each logon. Each account is in no group; the machine is in a workgroup, no domain. Built with gcc by build/stubs.WindowsLogon.props. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_LOGON_FAILURE 1326
#define ERROR_INVALID_SID 1337
#define TOKEN_MAGIC 0x4e4f474cu

typedef struct { uint32_t magic; } token_t;
typedef struct { void *sid; uint32_t attributes; } sid_and_attributes;
typedef struct { uint32_t count; sid_and_attributes groups[1]; } token_groups;
typedef struct { uint8_t revision, count, authority[6]; uint32_t sub[]; } sid_t;

static __thread int last_error;

/* Mono reads errno as the last error of a SetLastError import (Marshal.GetLastWin32Error); GetLastError reads ours. */
static int fail(int code)
{
    last_error = errno = code;
    return 0;
}

int GetLastError(void)
{
    return last_error;
}

/* UTF-16 (LPWStr) to UTF-8, at most size - 1 bytes. */
static void utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; s++) {
        uint32_t c = *s;
        if (c >= 0xd800 && c < 0xdc00 && s[1] >= 0xdc00 && s[1] < 0xe000)
            c = 0x10000 + ((c - 0xd800) << 10) + (*++s - 0xdc00);
        if (c < 0x80) out[n++] = c;
        else if (c < 0x800) { out[n++] = 0xc0 | c >> 6; out[n++] = 0x80 | (c & 0x3f); }
        else if (c < 0x10000) { out[n++] = 0xe0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 0x3f); out[n++] = 0x80 | (c & 0x3f); }
        else { out[n++] = 0xf0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 0x3f); out[n++] = 0x80 | (c >> 6 & 0x3f); out[n++] = 0x80 | (c & 0x3f); }
    }
    out[n] = 0;
}

/* An account of this machine: the domain is this machine ("", "." or its name) and the list holds the name (any case)
 * with this password. */
static int known(const char *name, const char *domain, const char *password)
{
    char host[256] = "", line[1024], lname[256], lpassword[768];
    gethostname(host, sizeof host - 1);
    if (*domain && strcmp(domain, ".") && strcasecmp(domain, host))
        return 0;
    const char *path = getenv("RALVORIX_ACCOUNTS");
    FILE *list = path ? fopen(path, "r") : NULL;
    int found = 0;
    while (list && !found && fgets(line, sizeof line, list))
        found = line[0] != '#' && sscanf(line, "%255s %767[^\r\n]", lname, lpassword) == 2
            && !strcasecmp(lname, name) && !strcmp(lpassword, password);
    if (list)
        fclose(list);
    return found;
}

int LogonUserW(const uint16_t *username, const uint16_t *domain, const uint16_t *password, uint32_t type, uint32_t provider, void **token)
{
    char name[256], dom[256], pass[768];
    utf8(username, name, sizeof name);
    utf8(domain, dom, sizeof dom);
    utf8(password, pass, sizeof pass);
    *token = NULL;
    if (!known(name, dom, pass))
        return fail(ERROR_LOGON_FAILURE);
    token_t *t = calloc(1, sizeof *t);
    t->magic = TOKEN_MAGIC;
    *token = t;
    return 1;
}

/* TokenGroups (2) only: the token's groups, none. */
int GetTokenInformation(void *handle, int infoclass, void *info, intptr_t length, intptr_t *returnlength)
{
    token_t *t = handle;
    if (!t || t->magic != TOKEN_MAGIC)
        return fail(ERROR_INVALID_HANDLE);
    if (infoclass != 2)
        return fail(ERROR_INVALID_PARAMETER);
    *returnlength = sizeof(token_groups);
    if (!info || length < *returnlength)
        return fail(ERROR_INSUFFICIENT_BUFFER);
    memset(info, 0, sizeof(token_groups));
    return 1;
}

int CloseHandle(void *handle)
{
    token_t *t = handle;
    if (!t || t->magic != TOKEN_MAGIC)
        return fail(ERROR_INVALID_HANDLE);
    t->magic = 0;
    free(t);
    return 1;
}

int AllocateAndInitializeSid(const uint8_t *authority, uint8_t count, uint32_t s0, uint32_t s1, uint32_t s2, uint32_t s3,
                             uint32_t s4, uint32_t s5, uint32_t s6, uint32_t s7, void **sid)
{
    uint32_t sub[8] = { s0, s1, s2, s3, s4, s5, s6, s7 };
    if (!authority || !count || count > 8)
        return fail(ERROR_INVALID_PARAMETER);
    sid_t *s = malloc(sizeof *s + count * sizeof(uint32_t));
    s->revision = 1;
    s->count = count;
    memcpy(s->authority, authority, 6);
    memcpy(s->sub, sub, count * sizeof(uint32_t));
    *sid = s;
    return 1;
}

/* Frees a SID, or the text of one (the callers free both with it). */
void FreeSid(void *sid)
{
    free(sid);
}

int EqualSid(const sid_t *a, const sid_t *b)
{
    if (!a || !b || a->revision != 1 || b->revision != 1)
        return fail(ERROR_INVALID_SID);
    return a->count == b->count && !memcmp(a, b, sizeof *a + a->count * sizeof(uint32_t));
}

/* "S-1-<authority>-<sub>...", in the system's narrow text (Mono's CharSet.Auto and PtrToStringAuto here). */
int ConvertSidToStringSid(const sid_t *sid, char **text)
{
    if (!sid || sid->revision != 1)
        return fail(ERROR_INVALID_SID);
    char *s = malloc(32 + sid->count * 11);
    const uint8_t *a = sid->authority;
    int n = a[0] || a[1]
        ? sprintf(s, "S-1-0x%02x%02x%02x%02x%02x%02x", a[0], a[1], a[2], a[3], a[4], a[5])
        : sprintf(s, "S-1-%u", (unsigned)a[2] << 24 | a[3] << 16 | a[4] << 8 | a[5]);
    for (int i = 0; i < sid->count; i++)
        n += sprintf(s + n, "-%u", sid->sub[i]);
    *text = s;
    return 1;
}

/* This machine is in the workgroup WORKGROUP (NetSetupWorkgroupName), not in a domain. */
int NetGetJoinInformation(const uint16_t *server, uint16_t **name, int *status)
{
    static const char workgroup[] = "WORKGROUP";
    *name = malloc(sizeof workgroup * sizeof(uint16_t));
    for (size_t i = 0; i < sizeof workgroup; i++)
        (*name)[i] = workgroup[i];
    *status = 2;
    return 0;
}

int NetApiBufferFree(void *buffer)
{
    free(buffer);
    return 0;
}
