using dralaria.boilerplate.data.model;
using dralaria.lib.draw.model;

namespace dralaria.lib.draw.service;

/// <summary>
/// T serves only to pick configuration overrides by its assembly name.
/// </summary>
public interface IImageConverter<T>
{
    /*
     * Resize from file, Save as file
     */
    ValueTask Resize(string inputPath, string outputPath, int targetX, int targetY, ImageFormatsResult imageFormat, CancellationToken token);
    /// <summary>
    /// Overloads without size or format take them from configuration.
    /// </summary>
    ValueTask Resize(string inputPath, string outputPath,  CancellationToken token);

    /*
     * Resize from file, save into the photo folder of the data path
     */
    ValueTask Resize(string inputPath, int targetX, int targetY, ImageFormatsResult imageFormat, CancellationToken token);
    ValueTask Resize(string inputPath, CancellationToken token);

    /*
     * Resize from Memory
     */
    ValueTask<string> Resize(IResource resource, int targetX, int targetY, ImageFormatsResult imageFormat, CancellationToken token);
    ValueTask<string> Resize(IResource resource, CancellationToken token);

    /// <summary>
    /// Input is raw 8-bit pixels of width by height, not an encoded image.
    /// </summary>
    ValueTask<string> ResizeGray(IResource resource, int width, int height, ImageFormatsResult imageFormat, CancellationToken token);

    /// <summary>
    /// Returns encoded bytes, or an empty array for empty input.
    /// </summary>
    ValueTask<byte[]> ResizeBin(IResource resource, CancellationToken token);
}
