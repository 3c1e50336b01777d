/*
 * Renders figures with ImageMagick on a transparent canvas. Both public methods turn the layers
 * into one drawable list, draw it, and blur the image when the Blur flag is set. CreateImage
 * writes the result to the caller's path. GetBase64Image keeps one PNG per distinct input under
 * the icons folder of the data path. It writes that PNG only when the file is absent, holding a
 * semaphore, and then reads the file back to build the Base64 result.
 */
using dralaria.lib.draw.model;
using dralaria.lib.draw.model.primitives;
using dralaria.primitives.server.exceptions;
using ImageMagick;
using ImageMagick.Drawing;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.draw.service.impl;

using MagickImage = ImageMagick.MagickImage;

public class Draw : IDraw
{
    private readonly ILogger<Draw> _logger;

    /// <summary>
    /// Admits one caller at a time, so within this instance the existence check and the cache write
    /// cannot interleave.
    /// </summary>
    private readonly SemaphoreSlim _slim = new SemaphoreSlim(1, 1);

    public Draw(ILogger<Draw> logger)
    {
        _logger = logger;
    }

    public async ValueTask<string> GetBase64Image(int sizeX, int sizeY, EffectTypes effects, CancellationToken token, params Figure[] layers)
    {
        _logger.LogDebug("Draw GetBase64Image: {sizeX}:{sizeY} {effects}", sizeX, sizeY, effects);
        // The canvas starts fully transparent, so only the figures are opaque.
        using var image = new MagickImage(new MagickColor("#00000000"), (uint)sizeX, (uint)sizeY);

        var draw = getDrawables(layers);
        draw.Draw(image);
        if (effects.HasFlag(EffectTypes.Blur))
        {
            image.Blur();
        }

        // Cache name joins the canvas size and effects with each layer's ARGB hex, type, point and
        // size, e.g. an opaque red circle at 16,16 with radii 15 on 32 by 32 gives
        // "32x32None_FFFF0000Circle16_16_15_15.png"; only identical calls reuse one file.
        // NGP_IXRAREN_DATA_PATH must be set.
        var file = Path.Combine(Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH")!, "icons", $"{layers.Aggregate($"{sizeX}x{sizeY}{effects}", (x, y) => x + $"_{y.Color.ToArgb():X}{y.Type}{y.Point.X}_{y.Point.Y}_{y.Size.Width}_{y.Size.Height}")}.png");

        // Waits with no timeout; a cancelled token ends the wait before the cache file is touched.
        if (!await _slim.WaitAsync(Timeout.Infinite, token))
        {
            throw new CoreException("OOPS! Something is going wrong: either IO so slow or unexpected error", primitives.CoreError.Cancel);
        }

        try
        {
            if (!File.Exists(file))
            {
                await image.WriteAsync(file);
            }
        }
        finally
        {
            _slim.Release();
        }

        // Reads the file after the lock is released, so the result comes from disk, possibly
        // written by an earlier identical call.
        return Convert.ToBase64String(File.ReadAllBytes(file));
    }

    public async ValueTask CreateImage(string path, int sizeX, int sizeY, EffectTypes effects, CancellationToken token, params Figure[] layers)
    {
        _logger.LogDebug("Draw CreateImage: {sizeX}:{sizeY} {effects}", sizeX, sizeY, effects);
        using var image = new MagickImage(new MagickColor("#00000000"), (uint)sizeX, (uint)sizeY);
        var draw = getDrawables(layers);
        draw.Draw(image);
        if (effects.HasFlag(EffectTypes.Blur))
        {
            image.Blur();
        }

        await image.WriteAsync(path);
    }

    /// <summary>
    /// Adds one fill color and one shape per layer in array order, so later layers paint over
    /// earlier ones. An empty array leaves the canvas blank, and an unknown type throws
    /// NotSupportedException.
    /// </summary>
    private static IDrawables<byte> getDrawables(params Figure[] layers)
    {
        IDrawables<byte> draw = new Drawables();
        foreach (var part in layers)
        {
            draw = part.Type switch
            {
                FigureTypes.Circle => getElipse(draw, part),
                FigureTypes.Square => getSquare(draw, part),
                _ => throw new NotSupportedException()
            };
        }
        return draw;
    }

    /// <summary>
    /// Point is the center and Size the two radii; the 0 to 360 degree arc fills the whole ellipse,
    /// e.g. radii 15 at 16,16 span x from 1 to 31.
    /// </summary>
    private static IDrawables<byte> getElipse(IDrawables<byte> draw, Figure layer)
        => draw.FillColor(new MagickColor(layer.Color.R, layer.Color.G, layer.Color.B, layer.Color.A))
               .Ellipse(layer.Point.X, layer.Point.Y, layer.Size.Width, layer.Size.Height, 0, 360);

    /// <summary>
    /// Point is the top-left corner and Size the extent, e.g. Point 2,3 with Size 10×5 gives
    /// corners 2,3 and 12,8.
    /// </summary>
    private static IDrawables<byte> getSquare(IDrawables<byte> draw, Figure layer)
        => draw.FillColor(new MagickColor(layer.Color.R, layer.Color.G, layer.Color.B, layer.Color.A))
               .Rectangle(layer.Point.X, layer.Point.Y, layer.Point.X + layer.Size.Width, layer.Point.Y + layer.Size.Height);
}
