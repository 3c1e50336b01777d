/*
 * Takes imported Person records through OnNext, buffers them in a bounded channel, and drains them
 * on a loop started in the constructor. For each person, the loop visits every driver uid and
 * resolves its root node and device logic. If AdditionalParams holds an integer "external_id", it
 * replaces that device's link from the outer id to the person's Uid. Dispose cancels the loop and
 * completes the channel, so later writes are dropped.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.service;
using System.Linq.Expressions;
using System.Threading.Channels;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module.services;

class ImportedDataListener: IImportedDataListener<Person>
{
	private readonly BolidDriver _driver;
	private readonly ILogger _logger;
	private readonly IBolidRepository _repository;

    /// <summary>
    /// Holds up to 50 persons, so OnNext waits asynchronously when the loop falls behind instead of
    /// growing the buffer.
    /// </summary>
    private Channel<Person> _channel = Channel.CreateBounded<Person>(50);
	private CancellationTokenSource _cts = new ();
	
	
    public ImportedDataListener( BolidDriver driver, IBolidRepository repository, ILogger<ImportedDataListener> logger)
	{
		_driver = driver;
		_repository = repository;
		_logger = logger;
		
		// The returned task is not awaited, and the loop keeps running until the token is
		// cancelled.
		process(_cts.Token);
	}

	public string AsmName => "dralaria.driver.bolid";
	
	public void Dispose()
	{
		_cts.Cancel();
		_cts.Dispose();
		_channel.Writer.Complete();
	}

	public void OnCompleted()
	{
	}

	public void OnError(Exception error)
	{
	}

	/// <summary>
	/// Because the method is async void, the caller returns before a write that waits on a full
	/// channel has finished.
	/// </summary>
	public async void OnNext(Person value)
	{
        try
        {
            await _channel.Writer.WriteAsync(value);
        }
        catch (ChannelClosedException)
        {
            // The listener has been disposed; the person is dropped.
        }
	}


	async Task process(CancellationToken token)
	{
		await foreach (var person in _channel.Reader.ReadAllAsync(token))
		{
            foreach (var uid in _driver.Uids)
            {
                dralaria.lib.driver.abstraction.RootNode<IContextOrionApi> root;

                try
                {
                    // If the root lookup throws, only that uid is skipped with a warning, and the
                    // other uids still get the person.
                    root = _driver.GetRoot(uid);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(Driver.LogId,ex, "Failed to get root node. Uid: {uid}", uid);
                    continue;
                }

                if (root.DeviceLogic == null)
                {
                    _logger.LogWarning(Driver.LogId, "Failed to process imported person. Device logic is not initialized. Uid: {uid}", uid);
                    continue;
                }
                var orionApi = root.DeviceLogic;

                try
                {
                    // For example, "42" gives eid 42, while a missing key or a non-numeric value
                    // changes no link for this uid.
                    if (person.AdditionalParams.TryGetValue("external_id", out var externalId) && int.TryParse(externalId.ToString(), out var eid))
                    {
                        // В любом случае удалить привязку по внешнему id
                        await _repository.DeleteLink<BolidPersonLink>(orionApi.Context.DeviceId,
                            (BolidContext x) => x.BolidPersonLinks,
                            (Expression<Func<BolidPersonLink, bool>>)(x => x.OuterId == eid),
                            token);

                        // Установить привязку внешнего id к внутреннему
                        var newLink = new BolidPersonLink
                        {
                            BolidDeviceId = orionApi.Context.DeviceId,
                            OuterId = (int)eid,
                            InnerId = person.Uid
                        };
                        // Deleting by OuterId first leaves only the newest person linked to that
                        // outer id on this device.
                        await _repository.UpdateLink((BolidContext x) => x.BolidPersonLinks, newLink, token);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(Driver.LogId, ex, "Failed to process imported person. Uid: {uid}", person.Uid);
                }
            }
		}
	}
}
