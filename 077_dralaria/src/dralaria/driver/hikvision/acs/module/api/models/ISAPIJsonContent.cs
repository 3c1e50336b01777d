/*
 * Holds one JSON part of a multipart message, built from a JSON string, from raw bytes with a
 * caller-chosen MIME type, from a serializable object, or from a received section, and
 * deserializes it on demand.
 */
using dralaria.driver.hikvision.acs.module.api.extensions;
using System;
using System.Text.Json;
using Microsoft.AspNetCore.WebUtilities;

namespace dralaria.driver.hikvision.acs.module.api.models;

internal class ISAPIJsonContent : ISAPIContent
{
    protected override byte[]     CONTENT     { get; init; }
    
    public ISAPIJsonContent(string content, string partName) : base(partName, "application/json")  => CONTENT = System.Text.Encoding.UTF8.GetBytes(content);
    public ISAPIJsonContent(byte[] content, string partName, string mimeType) : base(partName, mimeType) => CONTENT = content;

    public ISAPIJsonContent(MultipartSection section) : base(section)
    {
        // The content type must equal application/json exactly, so a value carrying parameters
        // such as a charset is rejected.
        if (section.ContentType != "application/json") throw new ArgumentException("Invalid section format");
    }
 
    public T? Deserialize<T>()
    {
        // ByteArrayToString stops at the first zero byte, so only the bytes before any zero are
        // parsed.
        return JsonSerializer.Deserialize<T>(CONTENT.ByteArrayToString());
    }
}

internal class ISAPIJsonContent<T> : ISAPIJsonContent where T : class
{
    private static readonly JsonSerializerOptions _options = new() { WriteIndented = true };
    
    /// <summary>
    /// The object is serialized with indentation and passed to the string constructor, which
    /// encodes it as UTF-8 and labels the part application/json.
    /// </summary>
    public ISAPIJsonContent(T content, string partName) : base(JsonSerializer.Serialize(content, _options), partName)
    {
        _ = JsonSerializer.Serialize(content, _options);
    }
}
