/*
 * Creates, from one url, either a full gateway api or only its HTTP client.
 */
namespace dralaria.driver.honeywell.module.api;

public interface IHoneywellApiFactory
{
    IHoneywellApi CreateApi(string url);

    IHoneywellClient CreateHttpClient(string url);
}
