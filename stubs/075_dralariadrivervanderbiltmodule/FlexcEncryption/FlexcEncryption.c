/* Stand-in for the panel link's native encryption library "FlexC Encryption.dll" that
   075_dralariadrivervanderbiltmodule's FlexcEncryptionDllWrapper calls: the two calls the driver
   makes, AES-256 in CBC mode without padding over whole 16-byte blocks, handed on to OpenSSL's
   libcrypto (the one .NET itself loads). They return 1 on success and 0 on failure. */
#include <stdint.h>

typedef struct evp_cipher_ctx_st EVP_CIPHER_CTX;
typedef struct evp_cipher_st EVP_CIPHER;
EVP_CIPHER_CTX *EVP_CIPHER_CTX_new(void);
void EVP_CIPHER_CTX_free(EVP_CIPHER_CTX *ctx);
const EVP_CIPHER *EVP_aes_256_cbc(void);
int EVP_CipherInit_ex(EVP_CIPHER_CTX *ctx, const EVP_CIPHER *cipher, void *engine,
                      const unsigned char *key, const unsigned char *iv, int enc);
int EVP_CIPHER_CTX_set_padding(EVP_CIPHER_CTX *ctx, int pad);
int EVP_CipherUpdate(EVP_CIPHER_CTX *ctx, unsigned char *out, int *outl, const unsigned char *in, int inl);
int EVP_CipherFinal_ex(EVP_CIPHER_CTX *ctx, unsigned char *out, int *outl);

static uint8_t transform(int enc, const uint8_t *key, const uint8_t *iv, const uint8_t *in, int32_t in_offset,
                         int32_t in_len, uint8_t *out, int32_t out_offset, int32_t *out_len)
{
    int len = 0, last = 0, ok;
    EVP_CIPHER_CTX *ctx;

    *out_len = 0;
    if (in_len < 0 || in_len % 16 != 0 || (ctx = EVP_CIPHER_CTX_new()) == 0)
        return 0;
    ok = EVP_CipherInit_ex(ctx, EVP_aes_256_cbc(), 0, key, iv, enc)
        && EVP_CIPHER_CTX_set_padding(ctx, 0)
        && EVP_CipherUpdate(ctx, out + out_offset, &len, in + in_offset, in_len)
        && EVP_CipherFinal_ex(ctx, out + out_offset + len, &last);
    EVP_CIPHER_CTX_free(ctx);
    if (!ok)
        return 0;
    *out_len = len + last;
    return 1;
}

uint8_t aes256_cbc_encrypt_message(const uint8_t *enc_key_bin, const uint8_t *enc_iv_bin, const uint8_t *unenc_data,
                                   int32_t unenc_offset, int32_t unenc_len, uint8_t *enc_data, int32_t enc_offset,
                                   int32_t *enc_len)
{
    return transform(1, enc_key_bin, enc_iv_bin, unenc_data, unenc_offset, unenc_len, enc_data, enc_offset, enc_len);
}

uint8_t aes256_cbc_decrypt_message(const uint8_t *enc_key_bin, const uint8_t *enc_iv_bin, const uint8_t *enc_data,
                                   int32_t enc_offset, int32_t enc_len, uint8_t *decrypt_data, int32_t decrypt_offset,
                                   int32_t *decrypt_len)
{
    return transform(0, enc_key_bin, enc_iv_bin, enc_data, enc_offset, enc_len, decrypt_data, decrypt_offset, decrypt_len);
}
