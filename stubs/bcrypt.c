/* Stand-in for Windows' bcrypt.dll: the calls that SMKeysV1 makes (RNG, AES-CCM, RSA-OAEP with
 * SHA-256 from an RSAPUBLICBLOB), over OpenSSL's libcrypto. Built as stubs/lib/libbcrypt.dll.so.
 * Status codes are NTSTATUS values; 0 is success. */
#include <openssl/evp.h>
#include <openssl/rand.h>
#include <openssl/rsa.h>
#include <openssl/core_names.h>
#include <openssl/param_build.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t NTSTATUS;
typedef uint16_t WCHAR;
#define STATUS_INVALID_PARAMETER 0xC000000Du
#define STATUS_NOT_SUPPORTED 0xC00000BBu
#define STATUS_BUFFER_TOO_SMALL 0xC0000023u
#define STATUS_INVALID_HANDLE 0xC0000008u
#define BCRYPT_PAD_OAEP 4

typedef struct {
    uint32_t cbSize, dwInfoVersion;
    uint8_t *pbNonce; uint32_t cbNonce;
    uint8_t *pbAuthData; uint32_t cbAuthData;
    uint8_t *pbTag; uint32_t cbTag;
    uint8_t *pbMacContext; uint32_t cbMacContext;
    uint32_t cbAAD; uint64_t cbData; uint32_t dwFlags;
} AUTH_INFO;

typedef struct { const WCHAR *pszAlgId; uint8_t *pbLabel; uint32_t cbLabel; } OAEP_INFO;

enum { ALG_AES = 1, ALG_RSA, ALG_RNG };
typedef struct { int alg; int ccm; } Alg;
typedef struct { int alg; uint8_t secret[32]; int len; EVP_PKEY *rsa; } Key;

static int wide_equals(const WCHAR *w, const char *s)
{
    if (!w) return 0;
    while (*s && *w == (WCHAR)*s) { w++; s++; }
    return *s == 0 && *w == 0;
}

NTSTATUS BCryptOpenAlgorithmProvider(Alg **handle, const WCHAR *alg, const WCHAR *impl, uint32_t flags)
{
    int id = wide_equals(alg, "AES") ? ALG_AES : wide_equals(alg, "RSA") ? ALG_RSA
           : wide_equals(alg, "RNG") ? ALG_RNG : 0;
    if (!id) return STATUS_NOT_SUPPORTED;
    *handle = calloc(1, sizeof(Alg));
    (*handle)->alg = id;
    return 0;
}

NTSTATUS BCryptCloseAlgorithmProvider(Alg *handle, uint32_t flags) { free(handle); return 0; }

NTSTATUS BCryptSetProperty(Alg *handle, const WCHAR *name, const uint8_t *value, uint32_t size, uint32_t flags)
{
    if (!handle || !wide_equals(name, "ChainingMode")) return STATUS_NOT_SUPPORTED;
    if (size < 30 || memcmp(value, "C\0h\0a\0i\0n\0i\0n\0g\0M\0o\0d\0e\0C\0C\0M\0", 30) != 0)
        return STATUS_NOT_SUPPORTED;
    handle->ccm = 1;
    return 0;
}

NTSTATUS BCryptGenRandom(Alg *handle, uint8_t *buffer, uint32_t size, uint32_t flags)
{
    return RAND_bytes(buffer, (int)size) == 1 ? 0 : STATUS_INVALID_PARAMETER;
}

NTSTATUS BCryptGenerateSymmetricKey(Alg *alg, Key **key, void *object, uint32_t objectSize,
                                    const uint8_t *secret, uint32_t size, uint32_t flags)
{
    if (!alg || alg->alg != ALG_AES || !alg->ccm || size > 32 || (size != 16 && size != 24 && size != 32))
        return STATUS_INVALID_PARAMETER;
    *key = calloc(1, sizeof(Key));
    (*key)->alg = ALG_AES;
    memcpy((*key)->secret, secret, size);
    (*key)->len = (int)size;
    return 0;
}

static uint32_t le32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

NTSTATUS BCryptImportKeyPair(Alg *alg, void *importKey, const WCHAR *type, Key **key,
                             const uint8_t *blob, uint32_t size, uint32_t flags)
{
    uint32_t cbExp, cbMod;
    BIGNUM *e, *n;
    OSSL_PARAM_BLD *bld;
    OSSL_PARAM *params;
    EVP_PKEY_CTX *ctx;
    EVP_PKEY *pkey = NULL;
    if (!alg || alg->alg != ALG_RSA || !wide_equals(type, "RSAPUBLICBLOB") || size < 24
        || le32(blob) != 0x31415352u)
        return STATUS_INVALID_PARAMETER;
    cbExp = le32(blob + 8);
    cbMod = le32(blob + 12);
    if (24 + (uint64_t)cbExp + cbMod > size) return STATUS_INVALID_PARAMETER;
    e = BN_bin2bn(blob + 24, (int)cbExp, NULL);
    n = BN_bin2bn(blob + 24 + cbExp, (int)cbMod, NULL);
    bld = OSSL_PARAM_BLD_new();
    OSSL_PARAM_BLD_push_BN(bld, OSSL_PKEY_PARAM_RSA_N, n);
    OSSL_PARAM_BLD_push_BN(bld, OSSL_PKEY_PARAM_RSA_E, e);
    params = OSSL_PARAM_BLD_to_param(bld);
    ctx = EVP_PKEY_CTX_new_from_name(NULL, "RSA", NULL);
    if (BN_is_zero(n) || EVP_PKEY_fromdata_init(ctx) <= 0
        || EVP_PKEY_fromdata(ctx, &pkey, EVP_PKEY_PUBLIC_KEY, params) <= 0)
        pkey = NULL;
    EVP_PKEY_CTX_free(ctx);
    OSSL_PARAM_free(params);
    OSSL_PARAM_BLD_free(bld);
    BN_free(e);
    BN_free(n);
    if (!pkey) return STATUS_INVALID_PARAMETER;
    *key = calloc(1, sizeof(Key));
    (*key)->alg = ALG_RSA;
    (*key)->rsa = pkey;
    return 0;
}

NTSTATUS BCryptDestroyKey(Key *key)
{
    if (key) EVP_PKEY_free(key->rsa);
    free(key);
    return 0;
}

static NTSTATUS encrypt_ccm(Key *key, const uint8_t *in, uint32_t inLen, AUTH_INFO *info,
                            uint8_t *out, uint32_t outSize, uint32_t *result)
{
    static const char *names[] = { "AES-128-CCM", "AES-192-CCM", "AES-256-CCM" };
    EVP_CIPHER_CTX *ctx;
    EVP_CIPHER *cipher;
    int len = 0, ok;
    if (!info || info->cbSize < sizeof(AUTH_INFO) || !info->pbNonce || !info->pbTag)
        return STATUS_INVALID_PARAMETER;
    *result = inLen;
    if (!out) return 0;
    if (outSize < inLen) return STATUS_BUFFER_TOO_SMALL;
    cipher = EVP_CIPHER_fetch(NULL, names[key->len / 8 - 2], NULL);
    ctx = EVP_CIPHER_CTX_new();
    ok = EVP_EncryptInit_ex(ctx, cipher, NULL, NULL, NULL) == 1
      && EVP_CIPHER_CTX_ctrl(ctx, EVP_CTRL_AEAD_SET_IVLEN, (int)info->cbNonce, NULL) == 1
      && EVP_CIPHER_CTX_ctrl(ctx, EVP_CTRL_AEAD_SET_TAG, (int)info->cbTag, NULL) == 1
      && EVP_EncryptInit_ex(ctx, NULL, NULL, key->secret, info->pbNonce) == 1
      && EVP_EncryptUpdate(ctx, NULL, &len, NULL, (int)inLen) == 1
      && (!info->cbAuthData || EVP_EncryptUpdate(ctx, NULL, &len, info->pbAuthData, (int)info->cbAuthData) == 1)
      && EVP_EncryptUpdate(ctx, out, &len, in, (int)inLen) == 1
      && EVP_EncryptFinal_ex(ctx, out + len, &len) == 1
      && EVP_CIPHER_CTX_ctrl(ctx, EVP_CTRL_AEAD_GET_TAG, (int)info->cbTag, info->pbTag) == 1;
    EVP_CIPHER_CTX_free(ctx);
    EVP_CIPHER_free(cipher);
    return ok ? 0 : STATUS_INVALID_PARAMETER;
}

static NTSTATUS encrypt_oaep(Key *key, const uint8_t *in, uint32_t inLen, OAEP_INFO *info,
                             uint8_t *out, uint32_t outSize, uint32_t *result)
{
    EVP_PKEY_CTX *ctx;
    size_t len = (size_t)EVP_PKEY_get_size(key->rsa);
    int ok;
    if (!info || !wide_equals(info->pszAlgId, "SHA256")) return STATUS_NOT_SUPPORTED;
    *result = (uint32_t)len;
    if (!out) return 0;
    if (outSize < len) return STATUS_BUFFER_TOO_SMALL;
    ctx = EVP_PKEY_CTX_new(key->rsa, NULL);
    ok = EVP_PKEY_encrypt_init(ctx) == 1
      && EVP_PKEY_CTX_set_rsa_padding(ctx, RSA_PKCS1_OAEP_PADDING) == 1
      && EVP_PKEY_CTX_set_rsa_oaep_md(ctx, EVP_sha256()) == 1
      && EVP_PKEY_CTX_set_rsa_mgf1_md(ctx, EVP_sha256()) == 1
      && EVP_PKEY_encrypt(ctx, out, &len, in, inLen) == 1;
    EVP_PKEY_CTX_free(ctx);
    *result = (uint32_t)len;
    return ok ? 0 : STATUS_INVALID_PARAMETER;
}

NTSTATUS BCryptEncrypt(Key *key, const uint8_t *in, uint32_t inLen, void *padding, uint8_t *iv,
                       uint32_t ivLen, uint8_t *out, uint32_t outSize, uint32_t *result, uint32_t flags)
{
    if (!key) return STATUS_INVALID_HANDLE;
    if (key->alg == ALG_AES) return encrypt_ccm(key, in, inLen, padding, out, outSize, result);
    if (flags != BCRYPT_PAD_OAEP) return STATUS_NOT_SUPPORTED;
    return encrypt_oaep(key, in, inLen, padding, out, outSize, result);
}
