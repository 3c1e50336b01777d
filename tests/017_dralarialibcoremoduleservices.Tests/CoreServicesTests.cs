/*
 * Checks the core service wiring on a provider built from ConfigureCoreDralariaServices with an
 * empty configuration. The string localizer it serves reads .resx files from culture folders under
 * the application base directory and follows the culture set on IDriverContext. Its cache runs a
 * receiver only once per key and hands a set value to a single awaiting caller. Each test builds
 * its own provider through provider(), so neither cached values nor the culture carry from one
 * test to another.
 */
using System.Globalization;
using dralaria.lib.core.module.containers;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace dralaria.lib.core.Tests;

public class CoreServicesTests
{
    private static ServiceProvider provider()
    {
        var services = new ServiceCollection().AddLogging();
        services.ConfigureCoreDralariaServices(new ConfigurationBuilder().Build());
        return services.BuildServiceProvider();
    }

    [Fact]
    public void Localizer_ReadsTheAssemblyResourceFromTheCultureFolder()
    {
        // The resource is written before the provider is built, so the first localizer already
        // finds it in the "iv" folder.
        Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "iv"));
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "iv", "CoreTestStrings.resx"),
            """<root><data name="greeting"><value>Hello {0}</value></data><data name="empty"><value></value></data></root>""");
        using var services = provider();

        var localizer = services.GetRequiredService<IStringLocalizerFactory>().Create("CoreTestStrings", "");

        Assert.Equal("Hello {0}", localizer["greeting"].Value);
        Assert.Equal("Hello you", localizer["greeting", "you"].Value);
        // An entry whose value is empty reports ResourceNotFound, the same as a key that is
        // absent.
        Assert.True(localizer["empty"].ResourceNotFound);
        Assert.True(localizer["missing"].ResourceNotFound);

        Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "de"));
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "de", "CoreTestStrings.resx"),
            """<root><data name="greeting"><value>Hallo {0}</value></data></root>""");
        // Once the culture is switched, a newly created localizer reads the "de" folder, so
        // "greeting" yields the German text.
        services.GetRequiredService<IDriverContext>().SetCulture(CultureInfo.GetCultureInfo("de"));
        Assert.Equal("Hallo {0}", services.GetRequiredService<IStringLocalizerFactory>().Create("CoreTestStrings", "")["greeting"].Value);
        // Opening with FileShare.None throws IOException if any handle to the file is still open,
        // so this line proves the localizer released the "iv" file after reading it.
        File.Open(Path.Combine(AppContext.BaseDirectory, "iv", "CoreTestStrings.resx"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }

    [Fact]
    public async Task Cache_CallsReceiverOnceAndHandsSetValuesToTheAwaiter()
    {
        using var services = provider();
        var cache = services.GetRequiredService<ICache>();
        var calls = 0;

        Assert.Equal(1, cache.Get("key", () => ++calls));
        // The cached 1 comes back and the receiver does not run again, so calls stays at 1.
        Assert.Equal(1, cache.Get("key", () => ++calls));

        var awaited = cache.AwaitResult<string>("answer", CancellationToken.None);
        // Only one caller may await a given key: a second AwaitResult on "answer" fails while the
        // first is pending.
        await Assert.ThrowsAsync<InvalidOperationException>(async () => await cache.AwaitResult<string>("answer", CancellationToken.None));
        cache.Set("answer", "42");
        Assert.Equal("42", await awaited);
        // A value handed to a waiting caller is not stored, so a later Get on that key returns
        // null.
        Assert.Null(cache.Get<string>("answer"));
    }
}
