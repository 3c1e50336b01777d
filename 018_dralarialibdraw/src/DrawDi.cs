/*
 * Registers the drawing library with dependency injection: it binds the ImageConverter
 * configuration section to ConvertOptions, then adds Draw as a scoped IDraw and the open generic
 * ImageConverter as a transient IImageConverter, each only if no registration exists yet.
 */
using dralaria.lib.draw.service;
using dralaria.lib.draw.service.impl;
using dralaria.primitives;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

namespace dralaria.lib.draw;

public class DrawDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        services.Configure<model.options.ConvertOptions>(opt =>
        {
            config.GetSection("ImageConverter").Bind(opt);
        });
        services.TryAddScoped(typeof(IDraw), typeof(Draw));
        services.TryAddTransient(typeof(IImageConverter<>), typeof(ImageConverter<>));
    }
}
