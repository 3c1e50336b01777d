/*
 * Resizes images with ImageMagick, reading a file path or an IResource's bytes and producing a
 * file, a Base64 string or a byte array. Overloads without an explicit size and format get them
 * from getSettings, which prefers a configured override for T's assembly over the top-level
 * options. Format names and enum values both map to a MagickFormat, with WebP as the fallback.
 * Path-only overloads write into person/photo under NGP_IXRAREN_DATA_PATH and create that folder
 * when it is missing.
 */
namespace dralaria.lib.draw.service.impl;

using dralaria.boilerplate.data.model;
using dralaria.lib.draw.model;
using dralaria.lib.draw.model.options;
using ImageMagick;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Runtime.InteropServices;

internal class ImageConverter<T> : IImageConverter<T>
{
    private readonly ILogger _logger;
    private readonly IOptions<ConvertOptions> _options;

    public ImageConverter(ILogger<ImageConverter<T>> logger, IOptions<ConvertOptions> options)
    {
        _logger = logger;
        _options = options;
    }

    public async ValueTask Resize(string inputPath, string outputPath, int targetX, int targetY, ImageFormatsResult imageFormat, CancellationToken token)
    {
        _logger.LogDebug("Draw convert: {inputPath}", inputPath);

        using var image = new MagickImage(inputPath);
        // Sizes are cast to uint, so a negative target would become a very large value.
        image.Resize((uint)targetX, (uint)targetY);
        var formats = getDefines(imageFormat);

        // Encodes with the chosen format whatever extension outputPath has.
        await image.WriteAsync(outputPath, formats, token);
    }

    public async ValueTask<string> Resize(IResource resource, int targetX, int targetY, ImageFormatsResult imageFormat, CancellationToken token)
    {
        // Makes the rest run asynchronously, so the caller regains control before the read and
        // decode work starts.
        await Task.Yield();
        var data = await resource.GetBinaryAsync(token);
        // An empty resource returns an empty string without decoding.
        if (data.Span.IsEmpty)
        {
            return string.Empty;
        }

        using var image = new MagickImage(data.Span);
        image.Resize((uint)targetX, (uint)targetY);
        // Cancellation is checked after the resize and before encoding; the decode and the resize
        // themselves are not interrupted.
        token.ThrowIfCancellationRequested();
        var formats = getDefines(imageFormat);

        return image.ToBase64(formats);
    }

    public async ValueTask<string> Resize(IResource resource, CancellationToken token)
    {
        await Task.Yield();
        var (format, targetX, targetY) = getSettings();

        var data = await resource.GetBinaryAsync(token);
        if (data.Span.IsEmpty)
        {
            return string.Empty;
        }

        using var image = new MagickImage(data.Span);
        image.Resize((uint)targetX, (uint)targetY);
        token.ThrowIfCancellationRequested();
        var formats = getDefines(format);
        return image.ToBase64(formats);
    }

    public async ValueTask Resize(string inputPath, int targetX, int targetY, ImageFormatsResult imageFormat, CancellationToken token)
    {
        var path = Path.Combine(Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH")!, "person", "photo");
        // The output name is the input's file name without its extension, e.g. photos/a.jpg is
        // written as person/photo/a, encoded as imageFormat.
        var outputPath = Path.GetFileNameWithoutExtension(inputPath);
        if (!Directory.Exists(path))
        {
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(path);
        }
        _logger.LogDebug("Draw convert: {inputPath}", inputPath);

        using var image = new MagickImage(inputPath);
        image.Resize((uint)targetX, (uint)targetY);
        var formats = getDefines(imageFormat);

        await image.WriteAsync(Path.Combine(path, outputPath), formats, token);
    }

    public async ValueTask Resize(string inputPath, string outputPath, CancellationToken token)
    {
        _logger.LogDebug("Draw convert: {inputPath}", inputPath);

        using var image = new MagickImage(inputPath);
        (var format, var targetX, var targetY) = getSettings();
        image.Resize((uint)targetX, (uint)targetY);
        var defines = getDefines(format);

        await image.WriteAsync(outputPath, defines, token);
    }

    public async ValueTask Resize(string inputPath, CancellationToken token)
    {
        // Same destination as the sized overload, but size and format come from getSettings.
        var path = Path.Combine(Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH")!, "person", "photo");
        var outputPath = Path.GetFileNameWithoutExtension(inputPath);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        _logger.LogDebug("Draw convert: {inputPath}", inputPath);

        using var image = new MagickImage(inputPath);
        (var format, var targetX, var targetY) = getSettings();
        image.Resize((uint)targetX, (uint)targetY);
        var defines = getDefines(format);

        await image.WriteAsync(Path.Combine(path, outputPath), defines, token);
    }

    public async ValueTask<byte[]> ResizeBin(IResource resource, CancellationToken token)
    {
        await Task.Yield();
        var (format, targetX, targetY) = getSettings();

        var data = await resource.GetBinaryAsync(token);
        if (data.Span.IsEmpty)
        {
            // Empty input gives an empty array.
            return [];
        }

        using var image = new MagickImage(data.Span);
        image.Resize((uint)targetX, (uint)targetY);
        token.ThrowIfCancellationRequested();
        var formats = getDefines(format);
        return image.ToByteArray(formats);
    }

    /// <summary>
    /// Resolves format, width and height for the overloads without parameters. If an override's Asm
    /// equals T's assembly name, the first such override wins, e.g. Asm Web with 64, 64 and png
    /// gives (png, 64, 64) for a T from assembly Web. Otherwise the top-level values apply.
    /// </summary>
    private (string? format, int targetX, int targetY) getSettings()
    {
        var asmName = typeof(T).Assembly.GetName().Name ?? "";

        if (_options.Value.Overrides?.Any() == true)
        {
            // For a struct array, FirstOrDefault returns a default Overrides with a null Asm when
            // nothing matches, so the Asm check below tells a miss from a match.
            var asmSett = _options.Value?.Overrides?.FirstOrDefault(x => x.Asm == asmName);
            if (asmSett.HasValue && asmSett.Value.Asm is not null)
            {
                return (asmSett.Value.ResultFormat, asmSett.Value.TargetX, asmSett.Value.TargetY);
            }
        }

        if (_options.Value is null)
        {
            throw new NullReferenceException("Format cannot be null");
        }
        return (_options.Value.ResultFormat, _options.Value.TargetX, _options.Value.TargetY);
    }

    /// <summary>
    /// Only the exact lowercase names jpg, webp and png match; any other text, including null or
    /// JPG, falls back to WebP.
    /// </summary>
    private MagickFormat getDefines(string? format) => format switch
    {
        "jpg" => MagickFormat.Jpg,
        "webp" => MagickFormat.WebP,
        "png" => MagickFormat.Png,
        _ => MagickFormat.WebP
    };

    /// <summary>
    /// Any undefined enum value also falls back to WebP.
    /// </summary>
    private MagickFormat getDefines(ImageFormatsResult format) => format switch
    {
        ImageFormatsResult.Jpg => MagickFormat.Jpg,
        ImageFormatsResult.Webp => MagickFormat.WebP,
        ImageFormatsResult.Png => MagickFormat.Png,
        _ => MagickFormat.WebP
    };

    public async ValueTask<string> ResizeGray(IResource resource, int width, int height, ImageFormatsResult imageFormat, CancellationToken token)
    {
        // Treats the bytes as raw pixels, not an encoded file: one byte per pixel, read into the
        // red channel. The buffer must therefore hold width times height bytes, e.g. 12 bytes for
        // 4 by 3.
        var settings = new PixelReadSettings((uint)width, (uint)height, StorageType.Char, "R");

        var data = await resource.GetBinaryAsync(token);
        using var image = new MagickImage(data.ToArray(), settings);
        // Converts to a gray color space before encoding.
        image.ColorSpace = ColorSpace.Gray;


        var formats = getDefines(imageFormat);
        return image.ToBase64(formats);
    }
}
