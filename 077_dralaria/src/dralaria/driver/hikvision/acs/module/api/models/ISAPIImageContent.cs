/*
 * Holds one image part of a multipart message, either decoded from base64 text for sending or
 * taken from a received section, and exposes its raw bytes.
 */
using System;
using Microsoft.AspNetCore.WebUtilities;

namespace dralaria.driver.hikvision.acs.module.api.models;

internal class ISAPIImageContent : ISAPIContent
{
    protected override byte[] CONTENT { get; init; }

    public ISAPIImageContent(string base64Content, string imageFormat, string partName) : base(partName, "image/" + imageFormat)
    {
        // Blank input is rejected before decoding; text that is not valid base64 makes
        // Convert.FromBase64String throw FormatException.
        if (string.IsNullOrWhiteSpace(base64Content)) throw new ArgumentException("Image content is empty", nameof(base64Content));
        
        CONTENT = Convert.FromBase64String(base64Content);
    }

    public ISAPIImageContent(MultipartSection section) : base(section)
    {
        // A section with no content type also fails, because the null-conditional result is
        // compared with true.
        if (section.ContentType?.StartsWith("image/") != true) throw new ArgumentException("Invalid section format");
    }
    
    public byte[] GetBinary() => CONTENT;
}
