/* Stand-in for crypt32.dll off Windows (Mono maps it through Win32Api.dll.config).
   Only the exports that Win32Api declares: CryptQueryObject reads the PKCS #7 signature embedded in a
   signed PE file (the certificate table's WIN_CERTIFICATE), or a file that is a DER PKCS #7 message, and
   CryptMsgGetParam hands that message's encoded bytes back (CMSG_ENCODED_MESSAGE); CryptMsgClose frees it, and
   CertCloseStore has no store to free, since the query hands none out. Nothing is verified:
   as on Windows, the caller decodes the message. Failures set errno, which Mono reports as the last error. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CERT_QUERY_OBJECT_FILE 1
#define CERT_QUERY_CONTENT_PKCS7_SIGNED 8
#define CERT_QUERY_CONTENT_PKCS7_SIGNED_EMBED 10
#define CERT_QUERY_CONTENT_FLAG_PKCS7_SIGNED (1 << 8)
#define CERT_QUERY_CONTENT_FLAG_PKCS7_SIGNED_EMBED (1 << 10)
#define CERT_QUERY_FORMAT_BINARY 1
#define ENCODING_X509_AND_PKCS7 0x00010001
#define CMSG_ENCODED_MESSAGE 29
#define WIN_CERT_TYPE_PKCS_SIGNED_DATA 2

typedef struct { uint32_t size; unsigned char bytes[]; } CryptMsg;

static unsigned char *read_file(const uint16_t *widePath, size_t *length)
{
    char path[4096];
    size_t n = 0;
    for (size_t i = 0; widePath[i] && n < sizeof(path) - 4; i++) {
        uint32_t c = widePath[i];
        if (c >= 0xD800 && c < 0xDC00 && widePath[i + 1] >= 0xDC00 && widePath[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (widePath[++i] - 0xDC00);
        if (c < 0x80) path[n++] = (char)c;
        else if (c < 0x800) { path[n++] = (char)(0xC0 | (c >> 6)); path[n++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { path[n++] = (char)(0xE0 | (c >> 12)); path[n++] = (char)(0x80 | ((c >> 6) & 0x3F)); path[n++] = (char)(0x80 | (c & 0x3F)); }
        else { path[n++] = (char)(0xF0 | (c >> 18)); path[n++] = (char)(0x80 | ((c >> 12) & 0x3F)); path[n++] = (char)(0x80 | ((c >> 6) & 0x3F)); path[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    path[n] = 0;

    FILE *file = fopen(path, "rb");
    if (!file) return NULL;
    fseek(file, 0, SEEK_END);
    long size = ftell(file);
    fseek(file, 0, SEEK_SET);
    unsigned char *data = size > 0 ? malloc((size_t)size) : NULL;
    if (data && fread(data, 1, (size_t)size, file) != (size_t)size) { free(data); data = NULL; }
    fclose(file);
    if (!data) errno = EIO;
    *length = (size_t)size;
    return data;
}

static uint32_t u32(const unsigned char *p) { return p[0] | (p[1] << 8) | (p[2] << 16) | ((uint32_t)p[3] << 24); }
static uint16_t u16(const unsigned char *p) { return (uint16_t)(p[0] | (p[1] << 8)); }

/* The PKCS #7 message of a PE file's certificate table, or NULL when the file is no signed PE file. */
static const unsigned char *embedded_signature(const unsigned char *data, size_t length, uint32_t *size)
{
    if (length < 0x40 || data[0] != 'M' || data[1] != 'Z') return NULL;
    uint32_t pe = u32(data + 0x3C);
    if ((size_t)pe + 24 + 2 > length || memcmp(data + pe, "PE\0\0", 4) != 0) return NULL;
    const unsigned char *optional = data + pe + 24;
    uint16_t magic = u16(optional);
    size_t directories = magic == 0x10B ? 96 : magic == 0x20B ? 112 : 0;
    if (!directories || (size_t)(optional - data) + directories + 5 * 8 > length) return NULL;
    if (u32(optional + directories - 4) < 5) return NULL; /* NumberOfRvaAndSizes */
    uint32_t offset = u32(optional + directories + 4 * 8); /* the certificate table holds a file offset */
    uint32_t tableSize = u32(optional + directories + 4 * 8 + 4);
    if (!offset || tableSize < 8 || (size_t)offset + tableSize > length) return NULL;
    uint32_t certificateLength = u32(data + offset);
    if (u16(data + offset + 6) != WIN_CERT_TYPE_PKCS_SIGNED_DATA || certificateLength < 8 || certificateLength > tableSize) return NULL;
    *size = certificateLength - 8;
    return data + offset + 8;
}

int32_t CryptQueryObject(int32_t objectType, const uint16_t *object, int32_t expectedContentTypes, int32_t expectedFormatTypes,
    int32_t flags, int32_t *encoding, int32_t *contentType, int32_t *formatType, void **certStore, void **message, void **context)
{
    (void)expectedFormatTypes; (void)flags;
    if (objectType != CERT_QUERY_OBJECT_FILE || !object) { errno = EINVAL; return 0; }

    size_t length = 0;
    unsigned char *data = read_file(object, &length);
    if (!data) return 0;

    uint32_t size = 0;
    int32_t type = CERT_QUERY_CONTENT_PKCS7_SIGNED_EMBED;
    const unsigned char *signature = (expectedContentTypes & CERT_QUERY_CONTENT_FLAG_PKCS7_SIGNED_EMBED)
        ? embedded_signature(data, length, &size) : NULL;
    if (!signature && (expectedContentTypes & CERT_QUERY_CONTENT_FLAG_PKCS7_SIGNED) && length > 2 && data[0] == 0x30) {
        signature = data;
        size = (uint32_t)length;
        type = CERT_QUERY_CONTENT_PKCS7_SIGNED;
    }
    if (!signature) { free(data); errno = ENOMSG; return 0; }

    CryptMsg *msg = malloc(sizeof(CryptMsg) + size);
    msg->size = size;
    memcpy(msg->bytes, signature, size);
    free(data);

    if (encoding) *encoding = ENCODING_X509_AND_PKCS7;
    if (contentType) *contentType = type;
    if (formatType) *formatType = CERT_QUERY_FORMAT_BINARY;
    if (certStore) *certStore = NULL;
    if (context) *context = NULL;
    if (message) *message = msg;
    return 1;
}

int32_t CryptMsgGetParam(void *message, int32_t paramType, int32_t index, void *data, int32_t *dataSize)
{
    CryptMsg *msg = message;
    if (!msg || !dataSize || paramType != CMSG_ENCODED_MESSAGE || index != 0) { errno = EINVAL; return 0; }
    if (data) {
        if ((uint32_t)*dataSize < msg->size) { *dataSize = (int32_t)msg->size; errno = ENOSPC; return 0; }
        memcpy(data, msg->bytes, msg->size);
    }
    *dataSize = (int32_t)msg->size;
    return 1;
}

int32_t CryptMsgClose(void *message)
{
    free(message);
    return 1;
}

int32_t CertCloseStore(void *certStore, uint32_t flags)
{
    (void)certStore; (void)flags;
    return 1;
}
