using dralaria.driver.satel_ethma.module.impl;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel_ethma.module.service;

/// <summary>
///     Class SatelEthmaDriver.
///     Implements the <see cref="dralaria.lib.driver.abstraction.Driver{T}" />
/// </summary>
/// <seealso cref="dralaria.lib.driver.abstraction.Driver{T}" />
public class SatelEthmaDriver : Driver<SatelEthmaApi>
{
    private readonly IFactory _factory;

    /// <summary>
    ///     The logger factory.
    /// </summary>
    private readonly ILoggerFactory _loggerFactory;

    private readonly AutoMapper.IMapper _mapper;

    /// <summary>
    ///     Initializes a new instance of the <see cref="SatelEthmaDriver" /> class.
    /// </summary>
    /// <param name="loggerFactory">The logger factory.</param>
    /// <param name="mediator">Mediator.</param>
    /// <param name="stringLocalizer">Shared localizer.</param>
    /// <param name="factory">Factory of satel ethma units</param>
    /// <param name="mapper">Object mapper</param>
    public SatelEthmaDriver(
        ILoggerFactory loggerFactory,
        IMediator mediator,
        IStringLocalizer<SatelEthmaDriver> stringLocalizer,
        IFactory factory,
        AutoMapper.IMapper mapper) : base(
        loggerFactory.CreateLogger<SatelEthmaDriver>(), mediator, stringLocalizer)
    {
        _loggerFactory = loggerFactory;
        _factory = factory;
        _mapper = mapper;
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
    ///     Gets the name of the asm.
    /// </summary>
    /// <value>The name of the asm.</value>
    public override string AsmName => "dralaria.driver.satel_ethma";

    /// <summary>
    ///     Name of service owner
    /// </summary>
    public override string ServiceOwner => "SATEL_ETHMA_CONNECTION_SERVICE";

    /// <summary>
    ///     Setups the specified root.
    /// </summary>
    /// <param name="token">Cancellation Token</param>
    /// <param name="root">The root.</param>
    /// <param name="settings">The settings</param>
    private async ValueTask setup(
        RootNode<SatelEthmaApi> root,
        ISettings? settings,
        CancellationToken token)
    {
        // Any previous device logic is disposed before a new API is built, so a repeated setup
        // never leaves two running.
        if (root.DeviceLogic != null)
        {
            await root.DeviceLogic.DisposeAsync();
        }

        // With null settings no names are copied and the root keeps its current settings.
        foreach (var name in settings?.Names ?? Array.Empty<string>())
        {
            root.Settings.Set(name, settings?[name]);
        }

        var log = _loggerFactory.CreateLogger<SatelEthmaApi>();
        var api = new SatelEthmaApi(
            log,
            root,
            Localizer,
            _factory);

        // The API is attached to the root before Start, so DeviceLogic is set once Start runs.
        await root.SetupApi(api);

        await api.Start(root, token);
    }

    /// <summary>
    ///     Downloads the configuration.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="token">The cancellation token.</param>
    /// <returns>IAsyncEnumerable&lt;System.ValueTuple&lt;System.String, IUnit&gt;&gt;.</returns>
    /// <exception cref="System.InvalidOperationException">Device not set up properly</exception>
    /// <exception cref="System.NotSupportedException"></exception>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
        RootNode<SatelEthmaApi> root,
        IUnit unit,
        CancellationToken token = new())
    {
        // Throws until setup has attached device logic.
        if (root.DeviceLogic == null)
        {
            throw new InvalidOperationException("Device is not set up properly");
        }

        // Only the root supplies configuration; asking with any other unit throws
        // NotSupportedException.
        if (root != unit)
        {
            throw new NotSupportedException($"{unit.InternalType} doesn't provide config");
        }

        // The root itself is yielded first with an empty key, before the units returned by the
        // device logic.
        yield return ("", root);

        var enumerable = await root.DeviceLogic
            .DownloadConfiguration(root, unit, Mediator, token);

        foreach (var item in enumerable)
        {
            yield return item;
        }
    }

    /// <summary>
    ///     Performs the action.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="action">The action.</param>
    /// <param name="token">The cancellation token.</param>
    /// <returns>Task&lt;IMessage&gt;.</returns>
    /// <exception cref="System.InvalidOperationException">Device is not set up properly</exception>
    protected override Task<IMessage> PerformAction(
        RootNode<SatelEthmaApi> root,
        IUnit unit,
        IAction action,
        CancellationToken token)
    {
        // Commands need attached device logic; before setup finishes this throws instead of
        // forwarding.
        if (root.DeviceLogic == null)
        {
            throw new InvalidOperationException("Device is not set up properly");
        }

        return root.DeviceLogic.ExecuteCommand(unit, action, token);
    }

    /// <summary>
    ///     Posts the initialize.
    /// </summary>
    /// <param name="root">The root.</param>
    protected override async ValueTask PostInitialize(
        RootNode<SatelEthmaApi> root,
        CancellationToken token)
    {
        // Setup is awaited, so initialization completes only after setup and any setup
        // exception reaches the caller.
        await setup(root, null, token);
    }

    /// <summary>
    ///     Updates the settings.
    /// </summary>
    /// <param name="node">The node.</param>
    /// <param name="settings">The setting.</param>
    /// <param name="token">The token.</param>
    protected override async Task UpdateSettings(
        RootNode<SatelEthmaApi> rootNode,
        IUnit node,
        ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> dictionary,
        CancellationToken token)
    {
        // Settings need attached device logic; before setup finishes this throws instead of
        // forwarding.
        if (rootNode.DeviceLogic == null)
        {
            throw new InvalidOperationException("Device is not set up properly");
        }

        await rootNode.DeviceLogic.UpdateSettings(node, settings, token);
    }

    /// <summary>
    ///     Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing">
    ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only
    ///     unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }
}
