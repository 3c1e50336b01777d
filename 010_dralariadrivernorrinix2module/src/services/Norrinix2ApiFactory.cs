/*
 * Builds the API objects for a Norrinix connection. GetNorrinixApi makes an HTTP-backed Api for
 * one ConnectionInfo. GetEventApi wraps any INorrinixApi, such as that result, in an EventApi.
 * Every object created here shares the localizer and repository passed to the constructor.
 */
using System;
using System.Net.Http;
using dralaria.driver.norrinix2.module.api;
using dralaria.driver.norrinix2.module.services.repository;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Consts = dralaria.driver.norrinix2.module.Consts;

namespace dralaria.driver.norrinix2.module.services;

internal class Norrinix2ApiFactory : INorrinix2ApiFactory
{
    private readonly ILoggerFactory _loggerFactory;
    private readonly IStringLocalizer<INorrinix2ApiFactory> _localizer;
    private readonly INorrinix2Repository _repository;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ILogger<INorrinix2ApiFactory> _logger;

    public Norrinix2ApiFactory(ILoggerFactory loggerFactory, IStringLocalizer<INorrinix2ApiFactory> localizer,
        INorrinix2Repository repository, IHttpClientFactory httpClientFactory)
    {
        _loggerFactory = loggerFactory;
        _localizer = localizer;
        _repository = repository;
        _httpClientFactory = httpClientFactory;
        // This logger's category is INorrinix2ApiFactory. It also serves as the logger of every
        // EventApi.
        _logger = loggerFactory.CreateLogger<INorrinix2ApiFactory>();
    }


    public IEventApi GetEventApi(INorrinixApi api)
    {
        _logger.LogDebug(Consts.LOG_ID, "{0}: Creating event api", "INorrinix2ApiFactory");
        return new EventApi(_logger, _localizer, _repository, api);
    }


    public INorrinixApi GetNorrinixApi(ConnectionInfo connectionInfo)
    {
        _logger.LogDebug(Consts.LOG_ID, "{0}: Creating command api", "INorrinix2ApiFactory");
        // Each call gets a fresh HttpClient. Its BaseAddress is set here, before any request is
        // sent.
        var httpClient = _httpClientFactory.CreateClient();
        // new Uri throws if BaseUrl is null, malformed or relative, so no Api is created for such
        // a connection.
        httpClient.BaseAddress = new Uri(connectionInfo.BaseUrl);
        // The Api gets both the configured client and the raw BaseUrl string, plus a logger of its
        // own category.
        return new Api(httpClient, _loggerFactory.CreateLogger<Api>(), connectionInfo.BaseUrl, _localizer, _repository);
    }
}
