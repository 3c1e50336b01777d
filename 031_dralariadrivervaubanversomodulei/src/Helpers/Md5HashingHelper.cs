/*
 * Turns a string into its MD5 digest, written as lowercase hexadecimal, by hashing its UTF-8
 * bytes. Any exception is logged and gives an empty string.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.impl.Helpers
{
    internal class Md5HashingHelper : IMd5HashingHelper
    {
        private readonly ILogger _logger;

        public Md5HashingHelper(ILogger logger)
        {
            _logger = logger;
        }

        public async Task<string> HashAsync(string dataToEncrypt)
        {
            try
            {
                using var md5 = MD5.Create();
                
                var hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(dataToEncrypt));
            
                var sb = new StringBuilder();
                foreach (var hashByte in hashBytes)
                {
                    // "x2" writes each byte as two lowercase hex digits with a leading zero, so
                    // byte 10 becomes "0a" and the 16-byte digest gives 32 characters.
                    sb.Append(hashByte.ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                _logger.LogError($"MD5 Encrypt error - {e.Message} || {e.InnerException}");
                return string.Empty;
            }
        }
    }
}
