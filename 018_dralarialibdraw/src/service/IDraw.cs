/*
 * Contract for drawing figures in array order on a sizeX by sizeY canvas, with optional effects,
 * returning the result as a Base64 string or writing it to a given path.
 */
using dralaria.lib.draw.model;
using dralaria.lib.draw.model.primitives;

namespace dralaria.lib.draw.service;

public interface IDraw
{
    ValueTask<string> GetBase64Image(
                int sizeX,
                int sizeY,
                EffectTypes effects,
                CancellationToken token,
                params Figure[] layers);

    ValueTask CreateImage(
        string path,
        int sizeX,
        int sizeY,
        EffectTypes effects,
        CancellationToken token,
        params Figure[] layers);
}
