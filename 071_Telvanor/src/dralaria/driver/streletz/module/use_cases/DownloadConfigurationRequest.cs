/*
 * Defines data carriers: a request holding a gateway root, a target unit and an asynchronous unit
 * factory.
 */
using dralaria.driver.streletz.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using System.Text.Json;

namespace dralaria.driver.streletz.module.use_cases;

public sealed record DownloadConfigurationRequest(
    RootNode<IStreletzGateway> Root,
    IUnit Unit,
    Func<string, string, string, ISettings, ValueTask<IUnit>> UnitConstructor);


/// <summary>
/// Pairs lookup tables, one keyed by integer type codes and one keyed by Guid, both mapping to
/// strings.
/// </summary>
internal record InitialData(
    IReadOnlyDictionary<int, string> TypesDictionary,
    IReadOnlyDictionary<Guid, string> Names);
