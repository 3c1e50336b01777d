/*
 * Keeps people on an Orion device in step with a local link table that maps each person Uid
 * (InnerId) to a numeric device id (OuterId) for one DeviceId. Create and Update look up the link,
 * remove any earlier device records through delete, and store a link. They then build PERSONS and
 * PASSWORDS rows and send them as one refresh-tables packet over the root's Transport, removing
 * the stored link again if the send fails. Password rows come from the person's identifiers, which
 * are ranked, turned into byte codes, and packed with a CONFIG bit mask and validity dates.
 * Results are returned as ApiResult values, with device writes wrapped in try blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.model;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.module.api;

using RunModule;

// ReSharper disable once ArrangeTypeModifiers
// ReSharper disable once ClassNeverInstantiated.Global
internal sealed class PersonApi
{
    /// <summary>
    /// Supplies DeviceId, which scopes every link query here, and the Transport used for every
    /// device write.
    /// </summary>
    private readonly OrionRoot _root;
    private readonly IOrionRepository _repository;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;

    public PersonApi(
        ILogger logger,
        IStringLocalizer localizer,
        IOrionRepository repository,
        OrionRoot root)
    {
        _logger = logger;
        _localizer = localizer;
        _repository = repository;
        _root = root;
    }

    /// <summary>
    /// Throws CoreException while the root has no Transport; the methods that write packets read it
    /// inside try blocks, so that case ends as a failed ApiResult there.
    /// </summary>
    internal Transport Transport => _root.Transport ?? throw new CoreException("Transport is not initialized");
    /// <summary>
    /// Reading this also goes through Transport, so it throws the same way when Transport is unset.
    /// </summary>
    internal string IpAddress => Transport.ServerEndPoint.Address.ToString();

    /// <summary>
    /// On success returns the OuterId of the stored link, which is also the ID written to the
    /// device rows; on failure returns 0 with the failing step's result copied in.
    /// </summary>
    public async ValueTask<ApiResult<int>> Create(CancellationToken token, Person person, int levelNumber)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating person. Uid: {1}", nameof(PersonApi), person.Uid);

        OrionPersonLink? link =
            await _repository.GetLink<OrionPersonLink>(_root.DeviceId, x => x.OrionPersonLinks,
                x => x.InnerId == person.Uid, token);

        // Held so the old mapping can be written back if sending the new person fails, even though
        // delete has already removed it from the repository.
        OrionPersonLink? prevLink = link;

        // An existing mapping for this Uid and its device records are dropped before the new one
        // is stored, so one Uid maps to one link for this device.
        if (link is not null)
        {
            ApiResult deleteResponse = await delete(link.OuterId, token);

            if (!deleteResponse.Success)
                return ApiResult<int>.CreateFrom(default, deleteResponse);
        }

        // A fresh link is built without an OuterId; the id sent to the device is taken from the
        // link that UpdateLink returns.
        link = new OrionPersonLink { OrionDeviceId = _root.DeviceId, InnerId = person.Uid };
        link = await _repository.UpdateLink(x => x.OrionPersonLinks, link, token);

        // If building the password row or the device write fails, the branch below undoes the
        // repository change.
        ApiResult createResponse = await create(link.OuterId, person, levelNumber, token);

        // Rollback removes the new link and, when there was an earlier link, restores the old one,
        // so the person keeps the previous device number.
        if (!createResponse.Success)
        {
            await _repository.DeleteLink<OrionPersonLink>(_root.DeviceId, x => x.OrionPersonLinks,
                x => x.OuterId == link.OuterId, token);

            if (prevLink is not null)
                await _repository.UpdateLink<OrionPersonLink>(x => x.OrionPersonLinks, prevLink, token);

            return ApiResult<int>.CreateFrom(default, createResponse);
        }

        return new ApiResult<int>(Success: true, link.OuterId);
    }

    /// <summary>
    /// Same flow as Create, except the found link object itself is passed back to UpdateLink after
    /// its device records are deleted, and a failed send only removes the stored link without
    /// writing an earlier one back.
    /// </summary>
    public async ValueTask<ApiResult<int>> Update(CancellationToken token, Person person, int levelNumber)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Updating person. Uid: {1}", nameof(PersonApi), person.Uid);

        OrionPersonLink? link =
            await _repository.GetLink<OrionPersonLink>(_root.DeviceId, x => x.OrionPersonLinks,
                x => x.InnerId == person.Uid, token);

        if (link is not null)
        {
            ApiResult response = await delete(link.OuterId, token);

            if (!response.Success)
                return ApiResult<int>.CreateFrom(default, response);
        }

        // Only when no link was found is a new one built, exactly as in Create.
        link ??= new OrionPersonLink { OrionDeviceId = _root.DeviceId, InnerId = person.Uid };
        link = await _repository.UpdateLink(x => x.OrionPersonLinks, link, token);

        ApiResult createResponse = await create(link.OuterId, person, levelNumber, token);

        if (!createResponse.Success)
        {
            await _repository.DeleteLink<OrionPersonLink>(_root.DeviceId, x => x.OrionPersonLinks,
                x => x.OuterId == link.OuterId, token);

            return ApiResult<int>.CreateFrom(default, createResponse);
        }

        return new ApiResult<int>(Success: true, link.OuterId);
    }
    
    /// <summary>
    /// A Uid with no link is logged as a warning but reported as success, so repeating a delete
    /// still succeeds; otherwise the result of delete is returned unchanged.
    /// </summary>
    public async ValueTask<ApiResult> Delete(CancellationToken token, string uid)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting person. Uid: {1}", nameof(PersonApi), uid);

        OrionPersonLink? link =
            await _repository.GetLink<OrionPersonLink>(_root.DeviceId, x => x.OrionPersonLinks,
                x => x.InnerId == uid, token);

        if (link is null)
        {
            _logger.LogWarning(Notices.Driver.LogId, "Failed to delete person due to not found. Uid: {uid}", uid);
            return new ApiResult(Success: true);
        }

        ApiResult response = await delete(link.OuterId, token);
        return response;
    }

    /// <summary>
    /// Drops both device tables in one packet, then clears every link for this device; if the write
    /// throws, the links are left untouched.
    /// </summary>
    public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting all people", nameof(PersonApi));

        OrionPacket packet = TablesHelper.GetDropTablesPacket("PASSWORDS", "PERSONS");

        try
        {
            await Transport.WriteCoreAsync(packet, token);
            await _repository.DeleteAllLinks<OrionPersonLink>(_root.DeviceId, x => x.OrionPersonLinks, token);

            return new ApiResult(Success: true);
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to delete all people");
            return new ApiResult(Success: false, Error: "Failed to delete all people");
        }
    }

    /// <summary>
    /// Sends a sync request for one key by numeric id without any link lookup, so the caller must
    /// pass a device id such as the value Create returns.
    /// </summary>
    public async ValueTask<ApiResult> SynchronizeKey(int id, CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{service}] Key synchronization. Id: {id}", nameof(PersonApi), id);

        OrionPacket packet = RefreshTablesHelper.GetSyncOneKeyPacket(id);

        try
        {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(Success: true);
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "[{service}] Failed to synchronize key. Id: {id}",
                nameof(PersonApi), id);
            return new ApiResult(Success: false, Error: "Failed to synchronize key");
        }
    }

    /// <summary>
    /// Sends a sync request for all keys in one packet; nothing in the repository changes.
    /// </summary>
    public async ValueTask<ApiResult> SynchronizeKeys(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Keys synchronization", nameof(PersonApi));

        OrionPacket packet = RefreshTablesHelper.GetSyncKeysPacket();

        try
        {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(Success: true);
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to synchronize keys");
            return new ApiResult(Success: false, Error: "Failed to synchronize keys");
        }
    }

    /// <summary>
    /// Builds the person row and the password row, then sends both as inserts in a single packet. A
    /// conversion failure in the password row, such as bad TouchMemory hex or an unparsable PIN,
    /// returns before anything is sent.
    /// </summary>
    private async ValueTask<ApiResult> create(
        int personNumber, Person person, int levelNumber, CancellationToken token)
    {
        TablesHelper.TableRaw orionPerson = toOrionPerson(personNumber, person);
        ApiResult<TablesHelper.TableRaw> orionPasswordResponse = toOrionPassword(personNumber, person, levelNumber);

        if (!orionPasswordResponse.Success)
            return ApiResult.CreateFrom(orionPasswordResponse);

        TablesHelper.TableData orionPersonData =
            new(TablesHelper.TableData.Actions.Insert, "PERSONS", orionPerson);
        TablesHelper.TableData orionPasswordData = new(TablesHelper.TableData.Actions.Insert,
            "PASSWORDS", orionPasswordResponse.Result);

        OrionPacket packet = TablesHelper.GetRefreshTablesPacket(orionPersonData, orionPasswordData);

        try
        {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(Success: true);
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to create person. Id: {id}", personNumber);
            return new ApiResult(Success: false, Error: "Failed to create person");
        }
    }

    /// <summary>
    /// Removes the PASSWORDS row, matched by ID and OWNER both set to id as toOrionPassword writes
    /// them, and the PERSONS row in one packet. The link is removed only after the write returns,
    /// so a failed send leaves the mapping in place.
    /// </summary>
    private async ValueTask<ApiResult> delete(int id, CancellationToken token)
    {
        const TablesHelper.TableData.Actions deleteAction = TablesHelper.TableData.Actions.Delete;

        TablesHelper.TableData deletePasswords = new(deleteAction, "PASSWORDS",
            new TablesHelper.TableRaw([
                new TablesHelper.TableParam("ID", new RPCInt(id)),
                new TablesHelper.TableParam("OWNER", new RPCInt(id))
            ]));

        TablesHelper.TableData deletePersons = new(deleteAction, "PERSONS",
            new TablesHelper.TableRaw([new TablesHelper.TableParam("ID", new RPCInt(id))]));

        OrionPacket packet = TablesHelper.GetRefreshTablesPacket(deletePasswords, deletePersons);

        try
        {
            await Transport.WriteCoreAsync(packet, token);
            await _repository.DeleteLink<OrionPersonLink>(_root.DeviceId, x => x.OrionPersonLinks,
                x => x.OuterId == id, token);
            return new ApiResult(Success: true);
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to delete person. Id: {id}", id);
            return new ApiResult(Success: false, Error: "Failed to delete person");
        }
    }

    /// <summary>
    /// Pair of codes for one password row: PrimaryCode fills CODE and CODETYPE, SecondaryCode fills
    /// ADDCODE and ADDCODETYPE. Equality, hashing, ToString and Deconstruct work member by member,
    /// in the style of a record struct.
    /// </summary>
    private readonly struct OrionCodes : IEquatable<OrionCodes>
    {
        public OrionCodes(OrionCode PrimaryCode, OrionCode SecondaryCode)
        {
            this.PrimaryCode = PrimaryCode;
            this.SecondaryCode = SecondaryCode;
        }

        public OrionCode PrimaryCode { get; init; }
        public OrionCode SecondaryCode { get; init; }

        internal static OrionCodes Default => new(
            OrionCode.Default,
            OrionCode.Default);

        public override string ToString()
        {
            // Output has the form OrionCodes { PrimaryCode = ..., SecondaryCode = ... };
            // PrintMembers always returns true, so the space before the closing brace is always
            // added.
            System.Text.StringBuilder builder = new(nameof(OrionCodes));
            builder.Append(" { ");

            if (PrintMembers(builder))
                builder.Append(' ');

            builder.Append('}');
            return builder.ToString();
        }

        private bool PrintMembers(System.Text.StringBuilder builder)
        {
            builder.Append($"{nameof(PrimaryCode)} = ");
            builder.Append($"{PrimaryCode}");

            builder.Append($", {nameof(SecondaryCode)} = ");
            builder.Append($"{SecondaryCode}");

            return true;
        }

        public static bool operator !=(OrionCodes left, OrionCodes right) => !(left == right);
        public static bool operator ==(OrionCodes left, OrionCodes right) => left.Equals(right);

        /// <summary>
        /// The first member's hash is multiplied by -1521134295 before the second is added, so
        /// swapping primary and secondary usually gives a different hash.
        /// </summary>
        public override int GetHashCode() => EqualityComparer<OrionCode>.Default.GetHashCode(PrimaryCode) * -1521134295
                                             + EqualityComparer<OrionCode>.Default.GetHashCode(SecondaryCode);

        public override bool Equals(object? obj) => obj is OrionCodes codes && Equals(codes);

        public bool Equals(OrionCodes other) =>
            EqualityComparer<OrionCode>.Default.Equals(PrimaryCode, other.PrimaryCode)
            && EqualityComparer<OrionCode>.Default.Equals(SecondaryCode, other.SecondaryCode);

        public void Deconstruct(out OrionCode PrimaryCode, out OrionCode SecondaryCode)
        {
            PrimaryCode = this.PrimaryCode;
            SecondaryCode = this.SecondaryCode;
        }
    }

    /// <summary>
    /// Type is the value sent as CODETYPE or ADDCODETYPE, and Code holds the key bytes. Default has
    /// Type 0, which getCodes uses for no code and toOrionPassword reads as no secondary.
    /// </summary>
    private readonly struct OrionCode : IEquatable<OrionCode>
    {
        public OrionCode(int Type, RPCArray Code)
        {
            this.Type = Type;
            this.Code = Code;
        }

        public int Type { get; init; }
        public RPCArray Code { get; init; }

        internal static OrionCode Default => new(0, RPCArray.Default);

        public override string ToString()
        {
            // Output has the form OrionCode { Type = ..., Code = ... }, with Code printed through
            // RPCArray's own ToString.
            System.Text.StringBuilder builder = new(nameof(OrionCode));
            builder.Append(" { ");

            if (PrintMembers(builder))
                builder.Append(' ');

            builder.Append('}');
            return builder.ToString();
        }

        private bool PrintMembers(System.Text.StringBuilder builder)
        {
            builder.Append($"{nameof(Type)} = ");
            builder.Append($"{Type}");

            builder.Append($", {nameof(Code)} = ");
            builder.Append($"{Code}");

            return true;
        }

        public static bool operator !=(OrionCode left, OrionCode right) => !(left == right);
        public static bool operator ==(OrionCode left, OrionCode right) => left.Equals(right);

        public override int GetHashCode() => EqualityComparer<int>.Default.GetHashCode(Type) * -1521134295 +
                                             EqualityComparer<RPCArray>.Default.GetHashCode(Code);

        public override bool Equals(object? obj) => obj is OrionCode code && Equals(code);

        public bool Equals(OrionCode other) => EqualityComparer<int>.Default.Equals(Type, other.Type) &&
                                               EqualityComparer<RPCArray>.Default.Equals(Code, other.Code);

        public void Deconstruct(out int Type, out RPCArray Code)
        {
            Type = this.Type;
            Code = this.Code;
        }
    }

    /// <summary>
    /// The PERSONS row uses the same person number as the password row, so both rows and the link
    /// share one id.
    /// </summary>
    private TablesHelper.TableRaw toOrionPerson(int personNumber, Person person) =>
        RefreshTablesHelper.TryGetPersonTableRaw(personNumber, person);

    private ApiResult<TablesHelper.TableRaw> toOrionPassword(int personId, Person person, int levelNumber)
    {
        // Missing begin or end dates fall back to fixed wide bounds, so START and FINISH are
        // always set.
        DateTime begin = person.Properties.Begin ?? new DateTime(1970, 1, 1);
        DateTime end = person.Properties.Expired ?? new DateTime(2099, 01, 01);

        ApiResult<OrionCodes> codesResponse = getCodes(person.AccessData.Identifiers);

        // A primary code failure stops the row from being built; its error is passed on with a
        // null result.
        if (!codesResponse.Success)
            return ApiResult<TablesHelper.TableRaw>.CreateFrom(null, codesResponse);

        OrionCode primary = codesResponse.Result.PrimaryCode;
        OrionCode secondary = codesResponse.Result.SecondaryCode;

        bool storeInDevice = PersonExtensions.GetStoreInDevice(person);
        bool storeInPku = PersonExtensions.GetStoreInPku(person);
        int keyType = PersonExtensions.GetKeyType(person);
        bool isBlocked = person.Properties.IsBlocked;
        // True only when getCodes produced a second code, since OrionCode.Default has Type 0.
        bool isLocalPin = secondary.Type > 0;

        // Bit layout: 7 device storage, 15 blocked, 16 secondary code present, 17 upward key type,
        // 30 PKU storage. Example: stored in device, not blocked, no secondary, key type 1, not in
        // PKU gives 128 | (1 << 17) = 128 + 131072 = 131200.
        int config = (storeInDevice ? 128 : 0)
                     | (isBlocked ? 32768 : 0)
                     | (isLocalPin ? 65536 : 0)
                     | (keyType << 17)
                     | (storeInPku ? 1073741824 : 0);

        // ID and OWNER both carry personId, the pair delete matches on; GROUPID takes the caller's
        // levelNumber.
        TablesHelper.TableRaw tableRaw = new(
        [
            new TablesHelper.TableParam("ID", new RPCInt(personId)),
            new TablesHelper.TableParam("CODETYPE", new RPCInt(primary.Type)),
            new TablesHelper.TableParam("ADDCODETYPE", new RPCInt(secondary.Type)),
            new TablesHelper.TableParam("CONFIG", new RPCInt(config)),
            new TablesHelper.TableParam("CODE", primary.Code),
            new TablesHelper.TableParam("ADDCODE", secondary.Code),
            new TablesHelper.TableParam("OWNER", new RPCInt(personId)),
            new TablesHelper.TableParam("GROUPID", new RPCInt(levelNumber)),
            new TablesHelper.TableParam("START", new RPCDateTime(begin)),
            new TablesHelper.TableParam("FINISH", new RPCDateTime(end))
        ]);

        return new ApiResult<TablesHelper.TableRaw>(Success: true, tableRaw);
    }

    /// <summary>
    /// Picks the primary identifier by priority, then the best of the remaining ones as secondary.
    /// A primary conversion failure fails the whole result, while a secondary failure is dropped in
    /// favour of Default. With no usable identifiers both codes are Default and the result is still
    /// success.
    /// </summary>
    private ApiResult<OrionCodes> getCodes(IReadOnlyCollection<IIdentifier> identifiers)
    {
        if (tryGetIdentifier(identifiers, out var identifier))
        {
            ApiResult<OrionCode> primaryCodeResponse = getIdentifierCode(identifier!);

            if (!primaryCodeResponse.Success)
                return ApiResult<OrionCodes>.CreateFrom(default, primaryCodeResponse);

            // Filtering by Equals removes the primary and anything equal to it, so a second,
            // different identifier of the same kind can still become the secondary.
            IReadOnlyCollection<IIdentifier> otherIdentifiers =
                identifiers.Where(x => !x.Equals(identifier)).ToList();

            if (tryGetIdentifier(otherIdentifiers, out var secondaryIdentifier))
            {
                ApiResult<OrionCode> secondaryCodeResponse = getIdentifierCode(secondaryIdentifier!);

                if (secondaryCodeResponse.Success)
                    return new ApiResult<OrionCodes>(Success: true,
                        new OrionCodes(primaryCodeResponse.Result, secondaryCodeResponse.Result));
            }

            return new ApiResult<OrionCodes>(Success: true,
                new OrionCodes(primaryCodeResponse.Result, OrionCode.Default));
        }

        return new ApiResult<OrionCodes>(Success: true, OrionCodes.Default);
    }

    /// <summary>
    /// Priority is TouchMemory, then Wiegand, then Pin: the first identifier of the highest kind
    /// present is returned and lower kinds are not looked at.
    /// </summary>
    private static bool tryGetIdentifier(IReadOnlyCollection<IIdentifier> identifiers,
        out IIdentifier? result)
    {
        IIdentifier identifier;

        // FirstOrDefault yields default(Identifier<T>) when that kind is absent, and comparing
        // against that default detects it; an identifier equal to the default value is skipped the
        // same way.
        identifier = identifiers.OfType<Identifier<TouchMemory>>().FirstOrDefault();
        if (!identifier.Equals(default(Identifier<TouchMemory>)))
        {
            result = identifier;
            return true;
        }

        identifier = identifiers.OfType<Identifier<Wiegand>>().FirstOrDefault();
        if (!identifier.Equals(default(Identifier<Wiegand>)))
        {
            result = identifier;
            return true;
        }

        identifier = identifiers.OfType<Identifier<Pin>>().FirstOrDefault();
        if (!identifier.Equals(default(Identifier<Pin>)))
        {
            result = identifier;
            return true;
        }

        result = default;
        return false;
    }

    /// <summary>
    /// Turns one identifier into code bytes wrapped as RPCInt items; any kind not handled below
    /// gives OrionCode.Default with success.
    /// </summary>
    private ApiResult<OrionCode> getIdentifierCode(IIdentifier identifier)
    {
        const int tm = 3;
        const int pin = 2;

        switch (identifier)
        {
            case Identifier<TouchMemory> tmIdentifier:
            {
                // The Id text is read as hexadecimal into 64 bits; text that is not hex or is too
                // large fails with the localized parse_tm_error message.
                bool status = ulong.TryParse(tmIdentifier.Id.Id, System.Globalization.NumberStyles.HexNumber,
                    null,
                    out ulong longCode);

                if (!status)
                    return new ApiResult<OrionCode>(Success: false, Error: _localizer["parse_tm_error"]);

                // Always eight bytes in the platform's byte order; on little-endian hardware hex
                // 0A1B becomes 1B 0A 00 00 00 00 00 00.
                RPCArray code = new(BitConverter.GetBytes(longCode)
                    .Select(x => new RPCInt(x)));

                return new ApiResult<OrionCode>(Success: true, new OrionCode(tm, code));
            }

            case Identifier<Wiegand> wgIdentifier:
            {
                // Only the low 16 bits of card and facility are kept; card 70000 (0x11170) becomes
                // 4464 (0x1170).
                ushort card = (ushort)(wgIdentifier.Id.Card & 0xFFFF);
                ushort facility = (ushort)(wgIdentifier.Id.Facility & 0xFFFF);

                // Eight bytes: 0x01, card in two bytes, facility in two bytes, two zero bytes,
                // then a CRC8 over the first seven. On little-endian hardware card 1234 and
                // facility 5 give 01 D2 04 05 00 00 00 followed by the checksum.
                List<byte> bytes = [0x01];
                bytes.AddRange(BitConverter.GetBytes(card));
                bytes.AddRange(BitConverter.GetBytes(facility));
                bytes.Add(0x00);
                bytes.Add(0x00);
                bytes.Add(Utils.CalcCrc8(bytes));

                RPCArray code = new(bytes.Select(x => new RPCInt(x)));

                // Wiegand codes are sent with the same code type value, 3, as TouchMemory codes.
                return new ApiResult<OrionCode>(Success: true, new OrionCode(tm, code));
            }

            case Identifier<Pin> pinIdentifier:
            {
                // PIN text is converted to bytes by the Utils helper; on failure the identifier
                // Uid is logged and the localized parse_pin_error message is returned.
                if (!Utils.TryGetBolidPinBytes(pinIdentifier.Id.Code, out List<byte>? bytes))
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to parse PIN. IdentifierUid: {uid}",
                        nameof(PersonApi), identifier.Uid);
                    return new ApiResult<OrionCode>(Success: false, Error: _localizer["parse_pin_error"]);
                }

                RPCArray code = new(bytes.Select(x => new RPCInt(x)));

                return new ApiResult<OrionCode>(Success: true, new OrionCode(pin, code));
            }
            default:
                return new ApiResult<OrionCode>(Success: true, OrionCode.Default);
        }
    }
}
