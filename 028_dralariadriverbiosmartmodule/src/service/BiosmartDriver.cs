/*
 * Drives a SmartHub controller and its PalmJet readers through ISmarthubApi. PostInitialize
 * resolves that API from the service provider and installs it with root.SetupApi; every other
 * method reads it from root.DeviceLogic and throws CoreException when it is null. PostInitialize
 * runs a retry loop: log in, mark states, sync readers, then stream device events into
 * root.DataBus until the stream ends or fails. DownloadConfiguration builds the unit tree, and
 * UpdateSettings pushes edited settings or restarts the loop. Upload, Create, Delete and Update
 * copy persons to the device, using the repository to map each person to the numeric Id the device
 * calls use.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart.module.api;
using dralaria.driver.biosmart.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.biosmart.module.service;

/// <summary>
/// Create, Delete and both Update overloads are public so BiosmartConsumer can forward data
/// changes. They report a failed repository call or a false device result as DataError.General
/// instead of throwing.
/// </summary>
public class BiosmartDriver : Driver<ISmarthubApi>
{
  private readonly ILogger<BiosmartDriver> _logger;
  private readonly IStringLocalizer _localizer;

  /// <summary>
  /// Read only in PostInitialize, to resolve the ISmarthubApi instance for a root.
  /// </summary>
  private readonly IServiceProvider _provider;
  private readonly IDataProvider<Person> _personProvider;
  private readonly IDataProvider<Timezone> _timezoneProvider;
  /// <summary>
  /// Holds a BiosmartPerson record per person Uid. Its Id is what ConvertToAddEmployeeRequest and
  /// RemoveEmployee receive, and Upload clears all records before rebuilding them.
  /// </summary>
  private readonly IBiosmartRepository _repository;

  public override string Brand => "BioSmart";
  public override string Model => "SmartHub";
  public override string Version => "1.0.0";
  public override string AsmName => "dralaria.driver.biosmart";
  public override string ServiceOwner => "AX_BIOSMART_SMARTHUB";

  public BiosmartDriver(ILogger<BiosmartDriver> logger, IMediator mediator, IStringLocalizer<BiosmartDriver> stringLocalizer, IServiceProvider serviceProvider, IDataProvider<Person> personProvider, IDataProvider<Timezone> timezoneProvider, IBiosmartRepository repository) : base(logger, mediator, stringLocalizer)
  {
    _logger = logger;
    _localizer = stringLocalizer;
    _provider = serviceProvider;

    _personProvider = personProvider;
    _timezoneProvider = timezoneProvider;
    _repository = repository;
  }

  protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<ISmarthubApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
  {
    // The matching completion event is written only if the PalmJet enumeration below runs to its
    // end; a cancelled or failed download leaves just this start message.
    await root.DataBus.Write(root.CreateEvent("EVENT_SYS_MSG", Localizer["EVENT_SYS_MSG".ToLower()], Localizer["msg_download_config_started"]), token);

    ISmarthubApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized");

    // Settings are read with the argument 0 and copied onto the root before it is yielded, so the
    // root's own settings, including param_sh_need_search, are in place before any reader is
    // built.
    Dictionary<string, object> propList = await api.GetSettings(0, token);
    BiosmartUtils.SetRootSettings(root, propList);

    // An empty parent Uid marks the root as the top of the tree; each PalmJet below is yielded
    // with root.Uid as its parent.
    yield return (string.Empty, root);

    // Missing setting defaults to false, so no device search is requested unless it was
    // configured.
    bool isSearching = root.Settings.Get("param_sh_need_search", false);

    await foreach (var (info, dict) in api.GetConfiguration(isSearching, token))
    {
      var pj = await ConstructUnit(root.Uid, "AX_BIOSMART_PALMJET", $"{_localizer["obj_palmjet"]} {info.Serial}", dict, root);
      yield return (root.Uid, pj);
    }

    await root.DataBus.Write(root.CreateEvent("EVENT_SYS_MSG", Localizer["EVENT_SYS_MSG".ToLower()], Localizer["msg_download_config_completed"]), token);
  }

  protected override async Task<IMessage> PerformAction(RootNode<ISmarthubApi> root, IUnit unit, IAction action, CancellationToken token)
  {
    _logger.LogDebug(BiosmartConsts.LogId, "PerformAction \"{0}\" on \"{1}\"", action.Id, unit.Uid);

    try
    {
      ISmarthubApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized");
      // Only PalmJet units have a serial; any other unit, the root included, is addressed with
      // serial 0. A PalmJet without param_pj_serial gets -1, and the next line turns that into an
      // exception.
      long serial = unit.InternalType == "AX_BIOSMART_PALMJET" ? unit.Settings.Get<long>("param_pj_serial", -1) : 0;
      // Thrown inside the try, so the catch below still writes EVENT_ACTION_FAILED before
      // rethrowing.
      if (serial == -1) throw new ArgumentException("Failed to get device serial number correctly.");

      if (action.Id == "BEGIN_READ_CARD" || action.Id == "END_READ_CARD")
      {
        // Card-read start and stop are answered as successful without any call to the device.
        return root.CreateEvent("success", string.Empty, "Description");
      }

      (bool Item1, string Item2) = await api.PerformAction(action.Id, serial, token);

      // A device-side failure is reported only through the EVENT_ACTION_FAILED event; the returned
      // message is "success" in both branches.
      if (Item1)
      {
        await root.DataBus.Write(unit.CreateEvent("EVENT_ACTION_COMPLETED", Localizer["EVENT_ACTION_COMPLETED".ToLower()], Localizer["action_" + action.Id.ToLower()]), token);
      }
      else
      {
        await root.DataBus.Write(unit.CreateEvent("EVENT_ACTION_FAILED", Localizer["EVENT_ACTION_FAILED".ToLower()], Localizer["action_" + action.Id.ToLower()]), token);
      }

      return root.CreateEvent("success", string.Empty, "Description");
    }
    catch (Exception ex)
    {
      // Written with the default token so the failure event is still delivered when the action's
      // own token caused the exception.
      await root.DataBus.Write(unit.CreateEvent("EVENT_ACTION_FAILED", Localizer["EVENT_ACTION_FAILED".ToLower()]), default);
      _logger.LogError(BiosmartConsts.LogId, "Action \"{0}\" on \"{1}\" error: {2}", action.Id, unit.Uid, ex);
      throw;
    }
  }

  protected override async ValueTask PostInitialize(RootNode<ISmarthubApi> root, CancellationToken token)
  {
    // The loop and its delays follow the root's token, so only cancelling the root (as
    // UpdateSettings does through CancelTask) stops this method. A cancelled Task.Delay throws and
    // ends the loop that way.
    var tkn = root.Token;

    ISmarthubApi api = _provider.GetService<ISmarthubApi>() ?? throw new CoreException("Service cannot be found");
    api = await root.SetupApi(api);

    // Every node starts as DISCONNECTED until a login succeeds.
    await root.SetStatesToAll(Localizer, "DISCONNECTED", tkn);

    // Limits the disconnect event to one per outage. Three failed logins in a row write one
    // EVENT_DISCONNECTED and retry about every 5 seconds; the flag is cleared only after the next
    // successful login.
    bool wasDisconnectMsg = false;
    var connectionInfo = root.GetConnectionInfo();

    while (!tkn.IsCancellationRequested)
    {
      var (result, err) = await api.Login(connectionInfo, tkn);
      if (!result)
      {
        _logger.LogError(BiosmartConsts.LogId, "Login {0} failed with error: {1}", connectionInfo.BaseUrl, err);

        if (!wasDisconnectMsg)
        {
          await root.DataBus.Write(root.CreateEvent("EVENT_DISCONNECTED", _localizer["EVENT_DISCONNECTED".ToLower()]), default);
          wasDisconnectMsg = true;
        }

        await Task.Delay(TimeSpan.FromSeconds(5), tkn);
        continue;
      }

      root.UpdateStates(Localizer, "CONNECTED");
      await root.DataBus.Write(root.ListCurrentStates, tkn);

      var usersInfo = await api.GetUsersInfo(tkn);
      await root.DataBus.Write(root.CreateEvent("EVENT_CONNECTED", _localizer["EVENT_CONNECTED".ToLower()], 
        string.Format(_localizer["msg_users_info"], usersInfo.Item1, usersInfo.Item2)), default);
      wasDisconnectMsg = false;

      // The device reports each known serial as linked or not. A result is matched to a PalmJet by
      // comparing its serial as a string with the unit's param_pj_serial setting, and results with
      // no matching unit are ignored.
      await foreach (var syncResult in api.SyncDeviceTree(root.GetListOfSerials(), tkn))
      {
        var unit = root.GetNode(u => u.InternalType == "AX_BIOSMART_PALMJET" && u.Settings.Get<string>("param_pj_serial") == syncResult.Item2.ToString());
        if (unit != null)
        {
          if (!syncResult.Item1)
          {
            await root.DataBus.Write(unit.CreateEvent("EVENT_DEVICE_NOT_LINKED", _localizer["EVENT_DEVICE_NOT_LINKED".ToLower()]), default);

            // The state list is published only when UpdateStates reports a change, so a reader
            // that stays unlinked does not resend its states each cycle.
            if (unit.UpdateStates(Localizer, "NOT_ATTACHED"))
              await root.DataBus.Write(unit.ListCurrentStates, tkn);
          }
          else
          {
            // Linked readers get their relay configuration pushed again on every reconnect.
            var relayParam = unit.SelectRelayParams();
            await api.UpdateRelayActions(relayParam, tkn);
          }
        }
      }

      try
      {
        // Runs until the device stream ends or throws; either way control falls through to the
        // 5-second pause and a fresh login.
        await foreach (var eventObj in api.Poll(tkn))
        {
          if (eventObj is Dev_grpcEventData ev)
          {
            _logger.LogInformation(BiosmartConsts.LogId, "New event from device: {0} => event id: {1} => subject: {2} => card: {3}", ev.Device, ev.Event, ev.Subject, ev.Card);
          }

          // An object of any other type throws ArgumentException, which the catch below treats
          // like a lost connection. Events whose GetEvent result is null are skipped.
          IIxrarenModel? item = eventObj switch
          {
            Dev_grpcEventData e => await root.GetEvent(Localizer, e, _repository),
            DiagnosticsResponseDeviceState state => root.GetReaderStates(Localizer, state),
            _ => throw new ArgumentException("model"),
          };

          if (item != null) await root.DataBus.Write(item, tkn);
        }
      }
      catch (Exception ex)
      {
        _logger.LogError(BiosmartConsts.LogId, ex.Message);
        {
          // Marks every node DISCONNECTED and writes one disconnect event; the next loop pass logs
          // in again.
          await root.SetStatesToAll(Localizer, "DISCONNECTED", tkn);
          await root.DataBus.Write(root.CreateEvent("EVENT_DISCONNECTED", _localizer["EVENT_DISCONNECTED".ToLower()]), default);
        }
      }

      await Task.Delay(TimeSpan.FromSeconds(5), tkn);
    }
  }

  protected override async Task UpdateSettings(RootNode<ISmarthubApi> root, IUnit node, ISettings settings, IDictionary<string, (object, object)> changes, CancellationToken token)
  {
    _logger.LogDebug(BiosmartConsts.LogId, "Settings changed");

    ISmarthubApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized");

    if (node is RootNode<ISmarthubApi>)
    {
      if (changes.ContainsConnectionSettings())
      {
        // Connection changes restart the whole session: the running loop is cancelled and
        // PostInitialize is started again without awaiting it, so no settings are sent to the
        // device in this call.
        root.CancelTask();
        _ = PostInitialize(root, root.Token);

        return;
      }

      // The full parameter set is selected from the node and sent, not just the changed keys.
      var commandRequest = BiosmartUtils.SelectParameters(node);
      var (Item1, _) = await api.SetSettings(commandRequest, token);

      if (Item1)
      {
        await root.DataBus.Write(node.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], _localizer["msg_settings_saved"]), default);
      }
      else
      {
        await root.DataBus.Write(node.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], _localizer["msg_write_settings_failed"]), default);
      }
    }
    else
    {
      // Reader and relay changes are checked separately, so one edit touching both sends two
      // requests and writes two messages.
      if (changes.ContainsReaderSettings())
      {
        var commandRequest = BiosmartUtils.SelectParameters(node);
        var (Item1, _) = await api.SetSettings(commandRequest, token);

        if (Item1)
        {
          await root.DataBus.Write(node.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], _localizer["msg_settings_saved"]), default);
        }
        else
        {
          await root.DataBus.Write(node.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], _localizer["msg_write_settings_failed"]), default);
        }
      }

      if (changes.ContainsRelaySettings())
      {
        Dev_grpcRelayAction commandRequest = node.SelectRelayParams();
        var (Item1, _) = await api.UpdateRelayActions(commandRequest, token);

        if (Item1)
        {
          await root.DataBus.Write(node.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], _localizer["msg_relay_settings_saved"]), default);
        }
        else
        {
          await root.DataBus.Write(node.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], _localizer["msg_write_relay_settings_failed"]), default);
        }
      }
    }
  }

  public override async IAsyncEnumerable<Progression> Upload(RootNode<ISmarthubApi> root, [EnumeratorCancellation] CancellationToken token)
  {
    _logger.LogDebug(BiosmartConsts.LogId, "Upload data started");

    ISmarthubApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized");

    await root.DataBus.Write(root.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], _localizer["msg_upload_data_started"]), default);

    List<Dev_grpcAddEmployeeRequest> sendRequests = new List<Dev_grpcAddEmployeeRequest>();
    try
    {
      // Every repository record is removed first, so each person uploaded below receives a newly
      // stored BiosmartPerson. If this fails, the upload stops before yielding any progress.
      await _repository.DeleteAllPersons(token);
    }
    catch (Exception ex)
    {
      _logger.LogError(BiosmartConsts.LogId, ex.ToString());
      await root.DataBus.Write(root.CreateEvent("EVENT_ERROR", _localizer["EVENT_ERROR".ToLower()], _localizer["msg_upload_data_failed"]), default);
      yield break;
    }

    // Sends INITIALIZE with serial 0. If it fails, one failed Progression at 100 is yielded and
    // nothing is sent.
    var initializeResult = await api.PerformAction("INITIALIZE", 0, token);
    if (!initializeResult.Item1)
    {
      await root.DataBus.Write(root.CreateEvent("EVENT_ACTION_FAILED", _localizer["EVENT_ACTION_FAILED".ToLower()], _localizer["action_initialize"]), default);
      yield return new Progression(100, false, DataError.General, "");
      yield break;
    }

    await foreach (var person in _personProvider.GetAll(token))
    {
      // Persons without access to this root are neither stored nor sent.
      if (person != null && person.HasAccessToBiosmart(root))
      {
        BiosmartPerson? bioPerson = null;
        try
        {
          await _repository.UpdatePerson(person, token);
          bioPerson = await _repository.GetPerson(person.Uid, token);
        }
        catch (Exception ex)
        {
          _logger.LogError(BiosmartConsts.LogId, ex.ToString());
          await root.DataBus.Write(root.CreateEvent("EVENT_ERROR", _localizer["EVENT_ERROR".ToLower()], _localizer["msg_upload_data_failed"]), default);
          // A repository failure for any person aborts the whole upload, including persons already
          // collected.
          yield break;
        }

        // A person whose record cannot be read back is skipped without an error message.
        if (bioPerson == null) continue;

        Dev_grpcAddEmployeeRequest addRequest = person.ConvertToAddEmployeeRequest(bioPerson.Id, root);
        sendRequests.Add(addRequest);
      }
    }

    await root.DataBus.Write(root.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], string.Format(_localizer["msg_ready_to_add_fmt"], sendRequests.Count)), default);

    int count = 0;
    foreach (var addRequest in sendRequests)
    {
      var (x, _) = await api.AddEmployee(addRequest, token);
      // Progress is the 1-based position over the total. With 4 requests the third yields (2 + 1)
      // / 4 * 100 = 75. An empty list skips the loop, so no division by zero occurs.
      var progress = ((float)sendRequests.IndexOf(addRequest) + 1) / sendRequests.Count * 100;

      if (x == false)
      {
        // A failed add yields a DataError.General step and the loop continues with the next
        // person; only successful adds are counted.
        yield return new Progression(progress, false, DataError.General, "");
        continue;
      }

      ++count;

      // The employee is added first and then blocked if any access point has a non-zero Blocked
      // value and the request carries an employee Id.
      if (addRequest.Access.Any(accessPoint => accessPoint.Blocked != 0) && addRequest.Employee.Id.HasValue)
      {
        await api.BlockEmployee(addRequest.Employee.Id.Value, token);
      }
      yield return new Progression(progress, false, DataError.OK, "");
    }

    await root.DataBus.Write(root.CreateEvent("EVENT_SYS_MSG", _localizer["EVENT_SYS_MSG".ToLower()], string.Format(_localizer["msg_upload_data_finished"], count)), default);
    yield return new Progression(100, true, DataError.OK, "");
  }

  public async Task<DataError> Create<T>(RootNode<ISmarthubApi> root, T one, CancellationToken token)
  {
    _logger.LogDebug(BiosmartConsts.LogId, "Method \"Create\" started");

    ISmarthubApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized");

    // Anything other than a Person with access to this root is not sent and still returns OK.
    if (one is Person person && person.HasAccessToBiosmart(root))
    {
      BiosmartPerson? bioPerson = null;
      try
      {
        await _repository.UpdatePerson(person, token);
        bioPerson = await _repository.GetPerson(person.Uid, token);
      }
      catch (Exception ex)
      {
        _logger.LogError(BiosmartConsts.LogId, ex.ToString());
        return DataError.General;
      }

      // Mirrors Upload for one person: store, read back for the Id, send, then block if an access
      // point is blocked.
      if (bioPerson == null) return DataError.General;

      Dev_grpcAddEmployeeRequest addRequest = person.ConvertToAddEmployeeRequest(bioPerson.Id, root);
      var (Item1, _) = await api.AddEmployee(addRequest, token);

      if (Item1 == false) return DataError.General;

      if (addRequest.Access.Any(accessPoint => accessPoint.Blocked != 0) && addRequest.Employee.Id.HasValue)
      {
        await api.BlockEmployee(addRequest.Employee.Id.Value, token);
      }
    }
    return DataError.OK;
  }

  public async Task<DataError> Delete<T>(RootNode<ISmarthubApi> root, T one, CancellationToken token)
  {
    _logger.LogDebug(BiosmartConsts.LogId, "Method \"Delete\" started");

    ISmarthubApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized");

    // Only the device employee is removed; the repository record for the person stays in place. A
    // non-Person argument returns OK.
    if (one is Person temp)
    {
      BiosmartPerson? person = null;
      try
      {
        person = await _repository.GetPerson(temp.Uid, token);
      }
      catch (Exception ex)
      {
        _logger.LogError(BiosmartConsts.LogId, ex.ToString());
        return DataError.General;
      }

      // A person never stored in the repository cannot be mapped to a device Id and is reported as
      // General.
      if (person == null) return DataError.General;

      var (Item1, _) = await api.RemoveEmployee(person.Id, token);

      if (Item1 == false) return DataError.General;
    }
    return DataError.OK;
  }

  public async Task<DataError> Update<T>(RootNode<ISmarthubApi> root, T oldOne, T newOne, CancellationToken token)
  {
    // The delete result is ignored, so the outcome depends only on Create. A person missing from
    // the device can still be added this way.
    await Delete(root, oldOne, token);
    return await Create(root, newOne, token);
  }

  public async Task<DataError> Update<T>(string uid, T oldOne, T newOne, CancellationToken token)
  {
    // Resolves the root by Uid and throws CoreException if no root is registered under it.
    var root = Repository.Get(uid) ?? throw new CoreException("Root is not initialized");

    // The order of the cases matters. Old set and new null deletes, and old null creates, which
    // returns OK when new is also null. Both set runs delete-then-create.
    return (oldOne, newOne) switch
    {
      (not null, null) => await Delete(root, oldOne, token),
      (null, _) => await Create(root, newOne, token),
      _ => await Update(root, oldOne, newOne, token)
    };
  }

  public IDataConsumer CreateConsumer(string uid)
  {
    // The consumer of one device hands Upload and Update to this driver, so Create, Update and
    // Delete share its repository and providers.
    return new BiosmartConsumer(this, uid);
  }
}
