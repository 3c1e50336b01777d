/*
 * Declares the exports of a native encryption library: activation, a commission-id calculation,
 * and AES-256-CBC encrypt and decrypt over byte arrays with offsets. Encrypt wraps only the
 * encrypt export. It falls back to the shared default key when none is given and always uses the
 * shared default IV. Any failure becomes a logged warning and a false result, never an exception.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl
{
    internal static class FlexcEncryptionDllWrapper
    {
        /// <summary>
        /// The string arguments are passed as char arrays, so the caller controls their termination
        /// and encoding.
        /// </summary>
        [DllImport("FlexC Encryption.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern byte activate_dll(char[] license_filepath, char[] username, char[] password);
        
        [DllImport("FlexC Encryption.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern byte check_dll_activated();
        
        [DllImport("FlexC Encryption.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern UInt32 calc_secure_commission_id(byte[] enc_iv, byte enc_iv_length, UInt32 atp_secure_commission_id_min);

        [DllImport("FlexC Encryption.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern byte aes256_cbc_encrypt_message(
            byte[] enc_key_bin,
            byte[] enc_iv_bin,
            byte[] unenc_data,
            Int32 unenc_offset,
            Int32 unenc_len,
            byte[] enc_data,
            Int32 enc_offset,
            out Int32 enc_len);

        [DllImport("FlexC Encryption.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern byte aes256_cbc_decrypt_message(
            byte[] enc_key_bin,
            byte[] enc_iv_bin,
            byte[] enc_data,
            Int32 enc_offset,
            Int32 enc_len,
            byte[] decrypt_data,
            Int32 decrypt_offset,
            out Int32 decrypt_len);

        /// <summary>
        /// The 32-byte and 16-byte sizes match an AES-256 key and a CBC IV. These static arrays are
        /// shared and writable by all callers, so a change affects every later Encrypt that uses
        /// them.
        /// </summary>
        internal static byte[] DefaultEncKeyBin = new byte[32];
        internal static byte[] DefaultEncIV = new byte[16];

        /// <summary>
        /// encrypted is allocated even on failure. The input is raw[offset..offset+count], and the
        /// output always starts at index 0 of a new count-byte array.
        /// </summary>
        internal static bool Encrypt(ILogger logger, byte[] encKey, byte[] raw, int offset, int count, out byte[] encrypted)
        {
            encrypted = new byte[count];

            byte res;
            int encLen;
            
            // Exceptions from the native call, such as a missing library or entry point, are
            // caught here and turned into a false result.
            try
            {
                res = aes256_cbc_encrypt_message(encKey ?? DefaultEncKeyBin, DefaultEncIV, raw, offset, encrypted.Length, encrypted, 0, out encLen);
            }
            catch (Exception ex)
            {
                logger.LogWarning("Failed to encrypt message. Ex: " + ex);
                return false;
            }

            if (res < 0)
            {
                logger.LogWarning($"aes256_cbc_encrypt_message returns {res}");
                return false;
            }

            // Success requires the native call to report exactly count output bytes. For example,
            // if count is 32, any other encLen is rejected even when the call itself returned
            // normally.
            if (encLen != encrypted.Length)
            {
                logger.LogWarning($"Wrong length of encrypted block. Received: {encLen} Expected: {encrypted.Length}");
                return false;
            }

            return true;
        }
    }
}
