using dralaria.driver.satel_ethma.module.impl;
using dralaria.driver.satel_ethma.module.impl.IUnitPanels;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel_ethma.module.service;

/// <summary>
///     Implements the <see cref="UnitFactory{T}" />
/// </summary>
/// <seealso cref="UnitFactory{T}" />
internal class SatelEthmaFactory : UnitFactory<SatelEthmaFactory>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="SatelEthmaFactory" /> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    /// <param name="stringLocalizer">The localizer.</param>
    public SatelEthmaFactory(ILogger<SatelEthmaFactory> logger, IStringLocalizer<SatelEthmaFactory> stringLocalizer) :
        base(logger, stringLocalizer)
    {
    }

    /// <summary>
    ///     Gets the brand.
    /// </summary>
    /// <value>The brand.</value>
    public override string Brand => "Satel";

    /// <summary>
    ///     Gets the name of the model.
    /// </summary>
    /// <value>The name of the model.</value>
    public override string Model => "ETHM-A";

    /// <summary>
    ///     Gets the version.
    /// </summary>
    /// <value>The version.</value>
    public override string Version => "1.0.0";

    /// <summary>
    ///     Name of service owner
    /// </summary>
    public override string ServiceOwner => "SATEL_ETHMA_CONNECTION_SERVICE";

    /// <summary>
    ///     Creates the unit.
    /// </summary>
    /// <param name="uid">The uid.</param>
    /// <param name="internalType">Type of the internal.</param>
    /// <param name="name">The name.</param>
    /// <param name="settings">The settings.</param>
    /// <returns>IUnit.</returns>
    /// <exception cref="System.InvalidOperationException">Bad tree structure</exception>
    public override IUnit CreateUnit(
        string uid,
        string internalType,
        string name,
        ISettings settings)
    {
        // Every internal type except SATEL_ETHMA and SATEL_ETHMA_OUTPUT builds a SatelEthmaPanel
        // with UnitType.Input; SATEL_ETHMA_OUTPUT uses UnitType.Output.
        Logger.LogDebug($"Create {uid} with type {internalType}");

        // SATEL_ETHMA is the storage node that holds child points. An unknown internal type throws
        // InvalidOperationException, so a new point type needs its own arm here and a case in
        // MainServiceHandler.
        return internalType switch
        {
            "SATEL_ETHMA" => new SatelEthmaPanel(
                uid,
                internalType,
                UnitType.Container,
                settings,
                name),
            "SATEL_ETHMA_ONE_WIRE" => new SatelEthmaPanel(
                uid,
                internalType,
                UnitType.Input,
                settings,
                name),
            "SATEL_ETHMA_OUTPUT" => new SatelEthmaPanel(
                uid,
                internalType,
                UnitType.Output,
                settings,
                name),
            "SATEL_ETHMA_INPUT" => new SatelEthmaPanel(
                    uid,
                    internalType,
                    UnitType.Input,
                    settings,
                    name),
            "SATEL_ETHMA_INPUT_AC" => new SatelEthmaPanel(
                uid,
                internalType,
                UnitType.Input,
                settings,
                name),
            var _ => throw new InvalidOperationException("Bad tree structure")
        };
    }
}
