/*
 * Builds the reply that the code names "auth". GetAuth takes the salt and the password, hashes
 * them with MD5 and stores the hex digest as the hash.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v3.auth;

/// <summary>
/// Сообщение с токеном для подключения
/// </summary>
public record AuthSet([property:JsonPropertyName("auth")] Auth Auth)
{
    
    /// <summary>
    /// Тип
    /// </summary>
    [JsonPropertyName("set")] 
    public string Set => "auth";
    
    /// <summary>
    /// Получение токена
    /// </summary>
    internal static AuthSet GetAuth(string salt, string pass)
    {
        byte[] toHash;
        using MD5 md5Hash = MD5.Create();
        // The salt comes before the password, and both are ASCII-encoded.
        toHash = Encoding.ASCII.GetBytes(salt+pass);
        var hash = md5Hash.ComputeHash(toHash);
        // ToHexString returns uppercase, so ToLower makes 32 lowercase hex characters.
        var htoat = Convert.ToHexString(hash);
        return new(new Auth(htoat.ToLower()));
    }
    
}
