/*
 * Renders figures through the drawing service, resolved from its own DI registration, and checks
 * the output image pixel by pixel. The first test checks that a later figure paints over an
 * earlier one and that one render leaves exactly one file in the data directory's icons folder.
 * The second checks that placement, effect and canvas size each change the image returned. The
 * third writes a blurred image to a file path.
 */
using System.Drawing;
using dralaria.lib.draw;
using dralaria.lib.draw.model;
using dralaria.lib.draw.model.primitives;
using dralaria.lib.draw.service;
using ImageMagick;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.lib.draw.Tests;

public class DrawTests
{
    [Fact]
    public async Task GetBase64Image_PaintsLayersInOrderAndCachesTheIcon()
    {
        var data = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(data, "icons"));
        // The variable is process-wide, so each test points it at its own fresh directory;
        // otherwise the single-file count below could see another test's icon.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", data);
        var services = new ServiceCollection().AddLogging();
        new DrawDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        var draw = services.BuildServiceProvider().GetRequiredService<IDraw>();

        // The red square fills the whole 20 x 20 canvas and the blue circle is drawn second at
        // (10,10), so (1,1) stays red while (10,10) turns blue only if later figures are painted
        // on top.
        var base64 = await draw.GetBase64Image(20, 20, EffectTypes.None, CancellationToken.None,
            new Figure(FigureTypes.Square, Color.Red, new Point(0, 0), new Size(20, 20)),
            new Figure(FigureTypes.Circle, Color.Blue, new Point(10, 10), new Size(3, 3)));

        using var image = new MagickImage(Convert.FromBase64String(base64));
        using var pixels = image.GetPixels();
        Assert.Equal(new MagickColor(255, 0, 0), pixels.GetPixel(1, 1).ToColor());
        Assert.Equal(new MagickColor(0, 0, 255), pixels.GetPixel(10, 10).ToColor());
        // One call with two figures yields exactly one cached file, not one file per figure.
        Assert.Single(Directory.GetFiles(Path.Combine(data, "icons")));
    }

    [Fact]
    public async Task GetBase64Image_CachesEachPlacementCanvasAndEffectApart()
    {
        var data = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(data, "icons"));
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", data);
        var services = new ServiceCollection().AddLogging();
        new DrawDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        var draw = services.BuildServiceProvider().GetRequiredService<IDraw>();
        var left = new Figure(FigureTypes.Square, Color.Red, new Point(0, 0), new Size(9, 19));
        // The with-expression changes only Point: left covers x 0 to 8 (width 9), right covers x
        // 10 to 18.
        var right = left with { Point = new Point(10, 0) };

        await draw.GetBase64Image(20, 20, EffectTypes.None, CancellationToken.None, left);
        using var moved = new MagickImage(Convert.FromBase64String(
            await draw.GetBase64Image(20, 20, EffectTypes.None, CancellationToken.None, right)));
        using var blurred = new MagickImage(Convert.FromBase64String(
            await draw.GetBase64Image(20, 20, EffectTypes.Blur, CancellationToken.None, right)));
        using var small = new MagickImage(Convert.FromBase64String(
            await draw.GetBase64Image(10, 10, EffectTypes.None, CancellationToken.None, right)));

        using var movedPixels = moved.GetPixels();
        // Pixel (15,10) lies inside right but outside left, so red here shows the moved figure was
        // drawn rather than the image from the previous call returned.
        Assert.Equal(new MagickColor(255, 0, 0), movedPixels.GetPixel(15, 10).ToColor());
        using var blurredPixels = blurred.GetPixels();
        // x 9 is one pixel left of right's edge; partial alpha there (between 1 and 254) shows the
        // blur was applied even though the figure and canvas match the earlier call.
        Assert.InRange(blurredPixels.GetPixel(9, 10).ToColor()!.A, (byte)1, (byte)254);
        // A 10-pixel width shows the canvas size counts too; a reused 20 x 20 image would fail.
        Assert.Equal(10u, small.Width);
    }

    [Fact]
    public async Task CreateImage_BlurSoftensTheDrawnFigures()
    {
        var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "blurred.png");
        var services = new ServiceCollection().AddLogging();
        new DrawDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        var draw = services.BuildServiceProvider().GetRequiredService<IDraw>();

        await draw.CreateImage(path, 20, 20, EffectTypes.Blur, CancellationToken.None,
            new Figure(FigureTypes.Square, Color.Red, new Point(0, 0), new Size(9, 19)));

        using var image = new MagickImage(path);
        using var pixels = image.GetPixels();
        // The square ends at x 8, so (10,10) is empty before blurring; the blur spreads colour
        // there and leaves it only partly opaque.
        var edge = pixels.GetPixel(10, 10).ToColor()!;
        Assert.InRange(edge.A, (byte)1, (byte)254);
    }
}
