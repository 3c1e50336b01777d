/*
 * Pushes a person to a BioSmart reader (or to the controller that holds users for it), removes a
 * person from one, and resets a controller along with the stored person links of its readers. Each
 * public method first gets a client from the registry. The two user methods then ask
 * resolveUserSdkSerialAsync which device serial takes the user command. The repository is updated
 * before any device command, and its results (isNew, send, device ids, schedule group) decide
 * whether the device is called at all. Non-zero or failed device results end in a
 * BioSmartException; skipped cases only log and return.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.service.db_models;
using dralaria.driver.biosmart2.module.sdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.exceptions;
using dralaria.driver.biosmart2.module.extensions;
using Microsoft.Extensions.Logging;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;

namespace dralaria.driver.biosmart2.module.api;

/// <summary>
/// Use-case (manager) для операций над пользователями (добавление/удаление).
/// </summary>
internal sealed class BioSmartApiUserSync
{
    /// <summary>
    /// Supplies the per-device client; the same client is used for target resolution, feature
    /// checks and every command in one call.
    /// </summary>
    private readonly IControllerClientRegistry _registry;
    /// <summary>
    /// Holds the person-to-device and timezone-to-device links that gate whether commands are sent.
    /// </summary>
    private readonly IBioSmartRepository _repository;
    private readonly ILogger _logger;

    public BioSmartApiUserSync(
        IControllerClientRegistry registry,
        IBioSmartRepository repository,
        ILogger logger)
    {
        _registry = registry;
        _repository = repository;
        _logger = logger;
    }

    /// <summary>
    /// Запись пользователя на устройство:
    /// - выбираем сериал для записи (если у ридера нет пользовательской функции — берём контроллер);
    /// - сохраняем запись в БД, получая личный id устройства;
    /// - при необходимости добавляем расписание (Timezone) на устройство;
    /// - отправляем пользователя в контроллер (AddUser).
    /// </summary>
    public async ValueTask WriteUserToReader(BaseBioSmartReader reader,
        Person person,
        Timezone timezone,
        CancellationToken token)
    {
        _logger.LogInformation(DriverConsts.LogId, "Call ({Method}) for person with uid = {Uid} and reader with serial = {Serial} and internalType = {InternalType}",
            nameof(WriteUserToReader), person.Uid, reader.SerialNumber, reader.InternalType);

        // A blocked person is skipped before any client, repository or device work happens.
        var properties = person.Properties;
        if (properties.IsBlocked)
        {
            _logger.LogWarning(DriverConsts.LogId, "User with uid = {Uid} is blocked. Skip user for reader with serial = {Serial} and internalType = {InternalType}",
                person.Uid, reader.SerialNumber, reader.InternalType);
            return;
        }

        properties = person.Properties;
        // A null Expired means no expiry. The comparison uses local time, and an expiry exactly
        // equal to now already counts as expired.
        if (properties.Expired != null)
        {
            properties = person.Properties;
            if (properties.Expired <= DateTime.Now)
            {
                _logger.LogWarning(DriverConsts.LogId, "User card has expired. User uid = {Uid}", person.Uid);
                return;
            }
        }

        // An IsNever timezone means the person is never written, so the method exits before
        // contacting the device.
        if (timezone.IsNever())
        {
            _logger.LogInformation(DriverConsts.LogId, "Timezone is never. User with uid = {Uid} was not written", person.Uid);
            return;
        }

        var client = _registry.GetOrCreateClientForDevice(reader);

        // Null means no serial can take users; the reason is already logged by
        // resolveUserSdkSerialAsync.
        var sdkSerial = await resolveUserSdkSerialAsync(client, reader, person.Uid, nameof(WriteUserToReader), token);
        if (sdkSerial is null)
            return;

        // This check runs only after the target serial has been resolved, so a reader without a
        // user target logs that error even for a person without identifiers.
        if (person.AccessData.Identifiers.Count == 0)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). User dont have identifiers to write. Skip user with uid = {Uid}",
                nameof(WriteUserToReader), person.Uid);
            return;
        }

        // Packs each Wiegand identifier as (Facility << 16) | Card, because the shift binds
        // tighter than the OR. For example, Facility 5 and Card 1234 give 327680 | 1234 = 328914.
        // Non-Wiegand identifiers are dropped here, and all Wiegand values go to the device as the
        // card list.
        var identifier = person.AccessData.Identifiers
            .Where(i => i is Identifier<Wiegand>)
            .Select(w => (Identifier<Wiegand>)w)
            .Select(w => (ulong)(w.Id.Facility << 16 | w.Id.Card))
            .ToList();

        // When there are no Wiegand identifiers, FirstOrDefault yields 0. The cast to uint keeps
        // the low 32 bits of the packed value.
        var firstCard = (uint)identifier.FirstOrDefault();

        // Any finger, palm or face identifier makes the person biometric, and then the enrollment
        // number comes from SerialId instead of the card.
        var hasBiometric = person.AccessData.Identifiers.Any(i => i is Identifier<Finger> or Identifier<Palm> or Identifier<Face>);
        uint enrollmentNumber;
        if (hasBiometric)
        {
            // A SerialId of zero or below cannot be a valid enrollment number for a biometric
            // user, so the person is skipped.
            if (person.SerialId <= 0)
            {
                _logger.LogError(DriverConsts.LogId, "({Method}). Biometric user requires valid SerialId; got {SerialId} for person uid = {Uid}. Skip",
                    nameof(WriteUserToReader), person.SerialId, person.Uid);
                return;
            }
            enrollmentNumber = (uint)person.SerialId;
        }
        else
        {
            // A person with neither biometrics nor a Wiegand card has nothing to enroll by, so
            // firstCard 0 ends the write.
            if (firstCard == 0)
            {
                _logger.LogWarning(DriverConsts.LogId, "({Method}). User has no biometrics and no card. Skip user with uid = {Uid}",
                    nameof(WriteUserToReader), person.Uid);
                return;
            }
            enrollmentNumber = firstCard;
        }

        // The repository link is made first. isNew reports whether the person was already linked
        // to this reader serial, and deviceUid becomes the uid sent to the device.
        var (isNew, deviceUid) = await _repository.AddPersonToDevice(person, reader.SerialNumber, enrollmentNumber, firstCard);
        // Stays 0 when the timezone is Always; otherwise it holds the schedule group the
        // repository assigned for this reader.
        var scheduleAdded = 0u;

        if (timezone.IsAlways())
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). Timezone with name = {Name} and uid is Always",
                nameof(WriteUserToReader), timezone.Name);
        }
        else
        {
            // Returns whether the timezone is newly linked to this reader and the schedule group
            // it occupies there. Only a new link triggers a schedule upload.
            var (timezoneIsNew, scheduleGroup) = await _repository.AddTimezoneToDevice(timezone, reader.SerialNumber);
            scheduleAdded = scheduleGroup;
            if (timezoneIsNew)
            {
                _logger.LogInformation(DriverConsts.LogId, "({Method}). Timezone with name = {Name} and uid = {Uid} is new for device with serial = {Serial} and internalType = {InternalType}",
                    nameof(WriteUserToReader), timezone.Name, timezone.Uid, reader.SerialNumber, reader.InternalType);

                // The schedule is built for the assigned group number, so the device entry and the
                // user's schedule field refer to the same group.
                var schedule = timezone.getSchedule(scheduleAdded);
                var scheduleAddResult = await client.AddScheduleAsync(sdkSerial.Value, schedule, token);
                if (scheduleAddResult != 0)
                {
                    // An already-existing schedule on the device is tolerated with a warning. Any
                    // other non-zero result aborts the write before the user is sent.
                    if ((BSSDKErrors)scheduleAddResult == BSSDKErrors.DSDK_ERR_EXISTS)
                    {
                        _logger.LogWarning(DriverConsts.LogId, "({Method}). Error {ErrorCode} ({ErrorName}). Schedule is already added",
                            nameof(WriteUserToReader), 0x11, BSSDKErrors.DSDK_ERR_EXISTS);
                    }
                    else
                    {
                        _logger.LogError(DriverConsts.LogId, "({Method}). Schedule wasn't added for reader with serial = {Serial} and internalType = {InternalType}",
                            nameof(WriteUserToReader), reader.SerialNumber, reader.InternalType);
                        throw new BioSmartException(reader.Address, reader.Port, scheduleAddResult, reader.SerialNumber);
                    }
                }

                _logger.LogInformation(DriverConsts.LogId, "({Method}). Schedule was added for reader with serial = {Serial} and internalType = {InternalType}",
                    nameof(WriteUserToReader), reader.SerialNumber, reader.InternalType);
            }
            else
            {
                _logger.LogInformation(DriverConsts.LogId, "({Method}). Timezone with name = {Name} is already added to device with serial = {Serial} and internalType = {InternalType}",
                    nameof(WriteUserToReader), timezone.Name, reader.SerialNumber, reader.InternalType);
            }
        }

        // An already-linked person still goes through the timezone step above, so a new timezone
        // is uploaded even when the user itself is not resent.
        if (!isNew)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). Person with uid = {Uid} is already added to device with serial = {Serial} and internalType = {InternalType}",
                nameof(WriteUserToReader), person.Uid, reader.SerialNumber, reader.InternalType);
            return;
        }

        _logger.LogInformation(DriverConsts.LogId, "({Method}). Person with uid = {Uid} is new for device with serial = {Serial} and internalType = {InternalType}",
            nameof(WriteUserToReader), person.Uid, reader.SerialNumber, reader.InternalType);

        var biometricStructList = new List<DSDK_USER_TEMPLATE>();

        // Checked on the target serial. Without this feature, the user is sent with an empty
        // template list, so only cards and names reach the device.
        var supportsScanBiometric = await client.HasFeatureAsync(sdkSerial.Value, Features.ScanBiometric, token);
        if (supportsScanBiometric)
        {
            foreach (var biometricCode in person.AccessData.Identifiers)
            {
                // Maps identifier kinds to template codes: finger 0, palm with Index 1 to 100 and
                // other palms to 101, face 200. Every other kind, such as Wiegand, gets null bytes
                // and is skipped below.
                var (code, bytes) = biometricCode switch
                {
                    Identifier<Finger> finger => (0, finger.Id.Resource),
                    Identifier<Palm> palm => (palm.Id.Index == 1 ? 100 : 101, palm.Id.Resource),
                    Identifier<Face> face => (200, face.Id.Resource),
                    _ => (-1, null)
                };

                if (bytes == null)
                    continue;

                // Quality 85 and format 0 are fixed for every template; the raw template bytes are
                // read asynchronously from the identifier's resource.
                var template = new DSDK_USER_TEMPLATE
                {
                    finger_id = code,
                    quality = 85,
                    data = (await bytes.GetBinaryAsync(token)).ToArray(),
                    format = 0
                };
                biometricStructList.Add(template);
            }
        }

        // Combines the repository uid, every packed Wiegand card, the name parts and the schedule
        // group (0 when the timezone is Always).
        var userData = new DSDK_USER_DATA
        {
            uid = deviceUid,
            cards = identifier,
            first_name = person.Bio.Name,
            middle_name = person.Bio.Patronymic,
            second_name = person.Bio.Surname,
            schedule = scheduleAdded
        };

        // Returns success, an error code, and a flag the client sets when the user was actually
        // sent; these three drive the outcome below.
        var (addSuccess, addError, addedSend) = await client.AddUserAsync(sdkSerial.Value, userData, biometricStructList, token);
        if (addSuccess)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). User was added to reader with serial = {Serial} and internalType = {InternalType}",
                nameof(WriteUserToReader), reader.SerialNumber, reader.InternalType);
        }
        else if (addError == 3 && addedSend)
        {
            // Error 3 together with addedSend is treated as a completed add: it is logged as a
            // warning and no exception is thrown.
            _logger.LogWarning(DriverConsts.LogId, "({Method}). Error {ErrorCode} received but user was actually added to reader {Serial}",
                nameof(WriteUserToReader), 3, reader.SerialNumber);
        }
        else
        {
            _logger.LogError(DriverConsts.LogId, "({Method}). User wasn't added to reader with serial = {Serial} and internalType = {InternalType}",
                nameof(WriteUserToReader), reader.SerialNumber, reader.InternalType);
            // Every other failure carries the device's error code in the exception along with the
            // reader's address, port and serial.
            throw new BioSmartException(reader.Address, reader.Port, addError, reader.SerialNumber);
        }
    }

    /// <summary>
    /// Удаление пользователя с устройства: удаляем связь в БД и отправляем команду в устройство.
    /// </summary>
    public async ValueTask DeleteUserFromReader(BaseBioSmartReader reader, Person person, CancellationToken token)
    {
        _logger.LogInformation(DriverConsts.LogId, "Call ({Method}) for person with uid = {Uid} and reader with serial = {Serial} and internalType = {InternalType}",
            nameof(DeleteUserFromReader), person.Uid, reader.SerialNumber, reader.InternalType);

        // Deletion uses the same target resolution as writing, so a reader without its own user
        // support is addressed through its controller.
        var client = _registry.GetOrCreateClientForDevice(reader);

        var sdkSerial = await resolveUserSdkSerialAsync(client, reader, person.Uid, nameof(DeleteUserFromReader), token);
        if (sdkSerial is null)
            return;

        // send is false when the repository has no link to remove, and then no device command is
        // issued. personDeviceId is the device-side uid to delete.
        var (send, personDeviceId) = await _repository.RemovePersonFromDevice(person, reader.SerialNumber);
        if (!send)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). Nothing to remove from reader with serial = {Serial} and internalType = {InternalType}. personId = {PersonId}",
                nameof(DeleteUserFromReader), reader.SerialNumber, reader.InternalType, personDeviceId);
            return;
        }

        // Removes the user by the device-side id from the repository, not by the person's Uid.
        var (deleteResult, deleteError) = await client.RemoveUserAsync(sdkSerial.Value, personDeviceId, token);
        if (deleteResult)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). User was removed reader with serial = {Serial} and internalType = {InternalType}",
                nameof(DeleteUserFromReader), reader.SerialNumber, reader.InternalType);
        }
        else
        {
            _logger.LogError(DriverConsts.LogId, "({Method}). User wasn't removed from reader with serial = {Serial} and internalType = {InternalType}",
                nameof(DeleteUserFromReader), reader.SerialNumber, reader.InternalType);
            throw new BioSmartException(reader.Address, reader.Port, deleteError, reader.SerialNumber);
        }
    }

    /// <summary>
    /// Сброс настроек контроллера:
    /// - init контроллера;
    /// - чистим пользователей из БД для контроллера и связанных ридеров;
    /// - ждём firmware подключения.
    /// </summary>
    public async ValueTask ResetControllerWithChildren(BaseBioSmartController controller, BaseBioSmartReader[] childReaders, CancellationToken token)
    {
        // Caps the firmware polling below at five checks.
        const int reInitWaitMaxAttempt = 5;

        _logger.LogInformation(DriverConsts.LogId, "call ({Method}) controller with serial = {Serial} and internalType = {InternalType}",
            nameof(ResetControllerWithChildren), controller.SerialNumber, controller.InternalType);

        var client = _registry.GetOrCreateClientForDevice(controller);

        // Controllers without the Init feature are left untouched, and their repository links are
        // not cleared either.
        if (!await client.HasFeatureAsync(controller.SerialNumber, Features.Init, token))
            return;

        // A failed init throws before any repository cleanup, so links are cleared only after a
        // successful init.
        var (initResult, initError) = await client.InitControllerAsync(controller.SerialNumber, token);
        if (initResult)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}) controller with serial = {Serial} is inited with success",
                nameof(ResetControllerWithChildren), controller.SerialNumber);
        }
        else
        {
            _logger.LogError(DriverConsts.LogId, "({Method}) controller with serial = {Serial} is inited with unsuccess",
                nameof(ResetControllerWithChildren), controller.SerialNumber);
            throw new BioSmartException(controller.Address, controller.Port, initError, controller.SerialNumber);
        }

        var count = await _repository.RemoveAllPersonsFromDevice(controller.SerialNumber);
        _logger.LogInformation(DriverConsts.LogId, "({Method}) deleted {Count} users from controller (db) with serial = {Serial} and internalType = {InternalType}",
            nameof(ResetControllerWithChildren), count, controller.SerialNumber, controller.InternalType);

        // Child readers are cleared only in the repository; no command is sent to them.
        foreach (var reader in childReaders)
        {
            count = await _repository.RemoveAllPersonsFromDevice(reader.SerialNumber);
            _logger.LogInformation(DriverConsts.LogId, "({Method}) deleted {Count} users from reader (db) with serial = {Serial} and internalType = {InternalType}",
                nameof(ResetControllerWithChildren), count, reader.SerialNumber, reader.InternalType);
        }

        // best-effort ожидание подключения прошивки после init
        var currentAttempt = 0;
        // Polls the firmware up to five times. Tracing the failures: after the fifth failed poll
        // currentAttempt reaches 5 and the method throws. That gives at most five polls with four
        // one-second delays between them. The logged attempt number is taken before the increment,
        // so it runs from 0 to 4.
        while (true)
        {
            if (await client.GetFirmwareAsync(controller.SerialNumber, token))
                break;

            _logger.LogInformation(DriverConsts.LogId, "({Method}). Waiting for firmware connection ({Attempt}/{MaxAttempt}). Device with serial = {Serial} and internalType = {InternalType}",
                nameof(ResetControllerWithChildren), currentAttempt, reInitWaitMaxAttempt, controller.SerialNumber, controller.InternalType);
            currentAttempt++;

            if (currentAttempt >= reInitWaitMaxAttempt)
            {
                throw new InvalidOperationException($"Error to write users in device with serial = {controller.SerialNumber} and internalType = {controller.InternalType}");
            }

            // A cancellation seen here ends the wait without an exception. A cancellation during
            // Task.Delay instead surfaces as the delay's cancellation exception.
            if (token.IsCancellationRequested)
                break;

            await Task.Delay(1000, token);
        }
    }

    /// <summary>
    /// Выбор "сериала" для работы с пользователями:
    /// - если у ридера есть пользовательская функция — пишем на сам ридер;
    /// - иначе пишем на контроллер ридера.
    /// </summary>
    private async ValueTask<uint?> resolveUserSdkSerialAsync(ControllerClient client, BaseBioSmartReader reader,
        string personUid, string methodName, CancellationToken token)
    {
        // The client decides the serial that holds users. The reader's own serial means the reader
        // supports users; any other value is its controller; null means neither.
        var controllerSerial = await client.ResolveUserTargetSerialAsync(reader, token);
        if (controllerSerial == reader.SerialNumber)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). Reader with serial = {Serial} and internalType = {InternalType} supports users",
                methodName, reader.SerialNumber, reader.InternalType);
            return controllerSerial;
        }

        if (controllerSerial != null)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). Using controller with serial = {ControllerSerial}",
                methodName, controllerSerial.Value);
            return controllerSerial;
        }

        _logger.LogInformation(DriverConsts.LogId, "({Method}). Reader with serial = {Serial} and internalType = {InternalType} does not support users. Need use controller",
            methodName, reader.SerialNumber, reader.InternalType);

        // Both null cases return null and differ only in the logged reason: the reader has no
        // parent at all, or its parent does not take users.
        if (reader.SerialNumberOfParent is null)
        {
            _logger.LogError(DriverConsts.LogId, "({Method}). Controller not found for reader with serial = {Serial} and internalType = {InternalType}. User with uid = {Uid} was not written",
                methodName, reader.SerialNumber, reader.InternalType, personUid);
            return null;
        }

        _logger.LogError(DriverConsts.LogId, "({Method}). The controller of reader with serial = {Serial} and internalType = {InternalType} does not support users. User with uid = {Uid} was not written",
            methodName, reader.SerialNumber, reader.InternalType, personUid);

        return null;
    }
}
