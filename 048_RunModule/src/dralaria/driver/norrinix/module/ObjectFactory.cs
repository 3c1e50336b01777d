/*
 * Creates the driver's tree units from messages, choosing the unit class by source type. The
 * Factory base takes the logger, mapper and localizer, while this class adds its identity strings
 * and the database context factory used by the server unit.
 */
using AutoMapper;
using dralaria.driver.adapter.abstractions;
using DRAREREX.Misc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using RunModule;
using SharpUtils;
using System;

namespace dralaria.driver.norrinix.module;

internal class ObjectFactory : Factory<ObjectFactory>
{
    private readonly IDbContextFactory<SphinxContext> _ctx;
    private readonly IServiceProvider _serviceProvider;

    /// <summary>
    /// Matches the "SPHINX_SRV" case handled in GetUnit.
    /// </summary>
    public override string ServiceOwner => "SPHINX_SRV";
    public override string Brand => "Norrinix";
    public override string Model => "Norrinix";
    public override string AsmName => "dralaria.driver.norrinix";

    public ObjectFactory(
        ILogger<ObjectFactory> logger,
        IMapper mapper,
        IStringLocalizer<ObjectFactory> stringLocalizer,
        IDbContextFactory<SphinxContext> ctx,
        IServiceProvider serviceProvider) : base(logger, mapper, stringLocalizer)
    {
        _ctx = ctx;
        _serviceProvider = serviceProvider;
    }

    /// <summary>
    /// Loggers are created only when a logger factory is registered, otherwise null is passed. Only
    /// the server unit gets the database context factory and the localizer, and any other source
    /// type throws InvalidOperationException.
    /// </summary>
    protected override TreeBase GetUnit(string sourceType, Msg msg)
    {
        var loggerFactory = _serviceProvider.GetService<ILoggerFactory>();

        return sourceType switch
        {
            "SPHINX_SRV" => new SphinxServer(
                msg.SourceId,
                null,
                _ctx,
                Localizer,
                loggerFactory?.CreateLogger<SphinxServer>()),
            "SPHINX_AP" => new SphinxAp(msg, loggerFactory?.CreateLogger<SphinxAp>()),
            "SPHINX_OUTPUT" => new SphinxOutput(msg, loggerFactory?.CreateLogger<SphinxOutput>()),
            _ => throw new InvalidOperationException("Bad tree structure"),
        };
    }
}
