/*
 * Wraps a Rubezh Strazh client with session, query, event-stream and create/update/delete calls
 * for schedules, access profiles, staff, cards and biometry. Connect must run first: it builds the
 * client from the factory and logs in, and every other call except AddPerson checks first that a
 * client exists. Disconnect and Dispose release that client. Most write operations turn the
 * server's GeneralResponse into a RubezhApiResult that carries the operation, the entity uuid and
 * the server's message. Bulk add and clear helpers stop at the first failed request, and items
 * already sent stay on the server.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.consts;
using dralaria.driver.rubezh_strazh_driver.module.mapper;
using dralaria.driver.rubezh_strazh_driver.module.models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.api
{
    /// <summary>
    /// Holds one client at a time in _client. Its lifetime is controlled only by Connect and
    /// Disconnect, so calls made between a Disconnect and the next Connect fail in
    /// ensureInitialized.
    /// </summary>
    internal class RubezhStrazhApi : IRubezhStrazhApi, IDisposable
    {
        private readonly ILogger _logger;
        private readonly IRubezhStrazhClientFactory _factory;
        /// <summary>
        /// Null before the first Connect, after Disconnect, and after a failed login.
        /// ensureInitialized treats null as "not connected".
        /// </summary>
        private IRubezhStrazhClient _client;

        /// <summary>
        /// Becomes true only after LoginAsync completes without throwing. Disconnect clears it,
        /// including the Disconnect at the start of every Connect.
        /// </summary>
        public bool IsConnected { get; private set; }
        /// <summary>
        /// Keyed by Uuid. LoadUserDefinedNotificationAsync replaces the whole dictionary rather
        /// than merging into it.
        /// </summary>
        public IDictionary<string, UserDefinedNotification> UserDefinedNotifications { get; private set; } = new Dictionary<string, UserDefinedNotification>();

        public RubezhStrazhApi(IRubezhStrazhClientFactory factory, ILogger logger)
        {
            _factory = factory;
            _logger = logger;
        }

        //auth
        public async Task Connect(string host, string login, string password, CancellationToken token)
        {
            // Releases any previous client before a new one is created, so reconnecting never
            // leaves two clients alive.
            Disconnect();

            _logger.LogInformation(Constants.LogID, "Authenticating to Rubezh Strazh at {0}", host);
            _client = _factory.CreateClient(host);
            var auth = new Auth { Login = login, Password = password };
            try
            {
                // The client exists before login succeeds, so a throw here must be cleaned up by
                // the catch below.
                await _client.LoginAsync(auth, token);
                IsConnected = true;
                _logger.LogInformation(Constants.LogID, "Successfully authenticated to Rubezh Strazh");
            }
            catch
            {
                // Disposes and nulls the half-initialised client, so later calls fail in
                // ensureInitialized instead of using an unauthenticated session. The bare throw
                // rethrows the original exception with its stack.
                Disconnect();
                throw;
            }
        }

        /// <summary>
        /// Can be called any number of times: the null-conditional skips Dispose when there is no
        /// client.
        /// </summary>
        public void Disconnect()
        {
            IsConnected = false;
            _client?.Dispose();
            _client = null;
        }

        //base

        public async Task CheckAndExtendedSessionAsync(CancellationToken token)
        {
            ensureInitialized();

            // Example: Expires 12:00:30 and now 12:00:00 gives 30 s, which is under one minute, so
            // the session is extended. A session that has already expired gives a negative span
            // and is also extended. With 5 minutes left nothing is sent.
            var timeToExpire = _client.Expires - DateTime.Now;
            if (timeToExpire < TimeSpan.FromMinutes(1)) await _client.ExtendSessionAsync(token);
        }

        public async Task LoadUserDefinedNotificationAsync(CancellationToken token)
        {
            ensureInitialized();

            var response = await _client.GetAllAsync<UserDefinedNotification>(token);
            // ToDictionary throws on a duplicate Uuid. Because the property is assigned only after
            // the dictionary is built, a failure leaves the previous dictionary in place.
            UserDefinedNotifications = response.ToDictionary(n => n.Uuid);
        }

        //device

        public async Task<IEnumerable<RubezhDevice>> GetDeviceAsync(CancellationToken token)
        {
            ensureInitialized();

            // Controllers are queried one after another. If any request throws, the partial list
            // is discarded and the exception reaches the caller.
            var allDevices = new List<RubezhDevice>();

            var controllerUuids = await _client.GetControllersAsync(token);
            foreach (var uuid in controllerUuids)
            {
                var devices = await _client.GetDevicesByControllerAsync(uuid, token);
                allDevices.AddRange(devices);
            }

            return allDevices;
        }

        public async Task<IEnumerable<RubezhAccessPoint>> GetAccessPointAsync(CancellationToken token)
        {
            ensureInitialized();
            return await _client.GetAllAsync<RubezhAccessPoint>(token);
        }

        public async Task<IReadOnlyList<Staff>> GetStaffPageAsync(int page, int pageSize, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.GetAllPagedAsync<Staff>(page, pageSize, token);
            // Materialises the page so that the caller gets an indexable, read-only list.
            return response.ToList();
        }

        public async Task<IReadOnlyList<RubezhCard>> GetCardsPageAsync(int page, int pageSize, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.GetAllPagedAsync<RubezhCard>(page, pageSize, token);
            return response.ToList();
        }

        public IAsyncEnumerable<AccessEvent> GetMissedAccessEventsAsync(
            long tsFrom,
            long tsTo,
            CancellationToken token)
        {
            // The check runs at the moment of the call because this method is not an iterator; the
            // events themselves come lazily from the client's sequence.
            ensureInitialized();
            return _client.GetEvents<AccessEvent>(tsFrom, tsTo,100, token);
        }

        public IAsyncEnumerable<NotificationEvent> GetMissedNotificationEventsAsync(
            long tsFrom,
            long tsTo,
            CancellationToken token)
        {
            ensureInitialized();
            return _client.GetEvents<NotificationEvent>(tsFrom, tsTo, 100, token);
        }

        public async Task<BiometryStatusResponse> GetBiometryStatusAsync(CancellationToken token)
        {
            ensureInitialized();
            return await _client.GetBiometryStatusAsync(token);
        }

        public async Task<RubezhApiResult> SetStaffBiometryCard(
            string staffUuid,
            string cardCode,
            CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.PostStaffBiometryCardAsync(staffUuid, cardCode, token);
            // The context string mirrors the request path, so a failure message names both the
            // staff and the card code.
            return fromResponse(response, "POST staff/" + staffUuid + "/biometry_card/" + cardCode);
        }

        /// <summary>
        /// SSE: события <c>access</c>, <c>notification</c>, <c>audit</c> (<c>data</c> — ровно одна JSON-строка).
        /// </summary>
        public async IAsyncEnumerable<IRubezhEvent> StreamEventsAsync([EnumeratorCancellation] CancellationToken token)
        {
            // In an async iterator this check runs on the first MoveNextAsync, not when
            // StreamEventsAsync is called.
            ensureInitialized();
            var sse = _client.ReadSSEAsync(token);
            // await using disposes the underlying enumerator when the stream ends, when the token
            // cancels, or when the consumer stops enumerating early.
            await using var enumerator = sse.GetAsyncEnumerator(token);
            while (await enumerator.MoveNextAsync())
            {
                var raw = enumerator.Current;
                // Frames lacking either an event name or a data field are skipped silently instead
                // of ending the stream.
                if (!raw.TryGetValue("event", out var eventType) ||
                    !raw.TryGetValue("data", out var data))
                {
                    continue;
                }

                // Unknown event names map to null and are dropped. A JSON body that deserialises
                // to null is also dropped. A deserialisation exception ends the stream and reaches
                // the consumer.
                IRubezhEvent? parsed = eventType switch
                {
                    "access" => JsonConvert.DeserializeObject<AccessEvent>(data),
                    "notification" => JsonConvert.DeserializeObject<NotificationEvent>(data),
                    "audit" => JsonConvert.DeserializeObject<AuditEvent>(data),
                    _ => null
                };
                if (parsed is not null)
                    yield return parsed;
            }
        }

        /// <summary>
        /// Подтверждение или отказ в доступе (pending events).
        /// </summary>
        public async Task<GeneralResponse> ConfirmAccessAsync(string requestUuid, bool isAllowed, CancellationToken token)
        {
            ensureInitialized();
            // true maps to ALLOWED and false to FORBIDDEN.
            var resolution = isAllowed ? "ALLOWED" : "FORBIDDEN";
            var body = new Confirmation
            {
                RequestUuid = requestUuid,
                Resolution = resolution
            };
            // Returns the raw GeneralResponse rather than a RubezhApiResult, so the caller must
            // check Success itself.
            return await _client.PostAsync(body, token);
        }

        /// <summary>
        /// Задать состояние точки доступа
        /// </summary>
        public async Task<GeneralResponse> AccessPointSetStateAsync(
          string uuid,
          string state,
          CancellationToken token)
        {
            ensureInitialized();
            return await _client.AccessPointSetStateAsync(uuid, state, token);
        }


        public async Task SyncTimeAsync(CancellationToken token)
        {
            ensureInitialized();
            var responseTimestamp = await _client.GetDateTimeAsync(token);
            // Reads the current date-time settings first so that the fields not changed here are
            // written back as the server returned them. NTP is turned off, and the clock is set to
            // this host's UTC time in Unix milliseconds.
            responseTimestamp.Ntp = false;
            responseTimestamp.Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            await _client.SetDateTimeAsync(responseTimestamp, token);
        }

        public async Task RequestAccessAsync(
            string accessPointUuid,
            string userUuid,
            string side,
            string cardCode,
            int privilege,
            CancellationToken token)
        {
            ensureInitialized();
            var request = new RequestAccess
            {
                AccessPointUuid = accessPointUuid,
                UserUuid = userUuid,
                FromSide = side,
                CardCode = cardCode,
                Privilege = privilege
            };

            // The server response is not inspected, and no result is returned.
            await _client.PostAsync(request, token);
        }


        /// <summary>
        /// Deletes only the staff on the one requested page; any other pages are left untouched.
        /// </summary>
        public Task<RubezhApiResult> ClearStaff(int page, int page_size, CancellationToken token)
            => clearAllPaged<Staff>(page,page_size, token);

        public Task<RubezhApiResult> ClearCards(int page, int page_size, CancellationToken token)
            => clearAllPaged<RubezhCard>(page,page_size, token);

        public Task<RubezhApiResult> ClearAccessProfiles(CancellationToken token)
            => clearAll<AccessProfile>(token);

        public Task<RubezhApiResult> ClearSchedules(CancellationToken token)
            => clearAll<Schedule>(token);

        /// <summary>
        /// Lists every item of type T and deletes them one by one, stopping at the first failure.
        /// Example: with 5 items where the 3rd delete fails, 2 are already gone, and the result is
        /// a failure naming the 3rd uuid.
        /// </summary>
        private async Task<RubezhApiResult> clearAll<T>(CancellationToken token) where T : IIdentifiable
        {
            ensureInitialized();
            var items = await _client.GetAllAsync<T>(token);
            foreach (var item in items)
            {
                var response = await _client.DeleteAsync<T>(item.Uuid, token);
                if (!response.Success)
                    return fromResponse(response, "DELETE " + typeof(T).Name + " uuid=" + item.Uuid);
            }
            return RubezhApiResult.Ok();
        }
        
        /// <summary>
        /// Same stop-on-first-failure deletion as clearAll, limited to the items the server returns
        /// for the given page and page size.
        /// </summary>
        private async Task<RubezhApiResult> clearAllPaged<T>(int page, int page_size, CancellationToken token) where T : IIdentifiable
        {
            ensureInitialized();
            var items = await _client.GetAllPagedAsync<T>(page, page_size, token);
            foreach (var item in items)
            {
                var response = await _client.DeleteAsync<T>(item.Uuid, token);
                if (!response.Success)
                    return fromResponse(response, "DELETE " + typeof(T).Name + " uuid=" + item.Uuid);
            }
            return RubezhApiResult.Ok();
        }
        
        // POST 

        public Task<RubezhApiResult> AddTimeZones(IEnumerable<Timezone> items, CancellationToken token)
            => addEntity<Timezone, Schedule>(items, RubezhMapper.ToSchedule, token);

        /// <summary>
        /// The lambda captures the access-point lookup, so every Level is mapped against the same
        /// dictionary.
        /// </summary>
        public Task<RubezhApiResult> AddAccessLevels(
            IEnumerable<Level> items,
            IReadOnlyDictionary<string, string> ixrarenToRubezhAccessPoints,
            CancellationToken token)
            => addEntity<Level, AccessProfile>(
                items,
                l => RubezhMapper.ToAccessProfile(l, ixrarenToRubezhAccessPoints),
                token);

        /// <summary>
        /// For each person, posts all of that person's cards first and then the staff record. The
        /// first failed post ends the method, and persons and cards sent before it remain on the
        /// server. This method does not call ensureInitialized, so with no client the null _client
        /// throws when the first post is made.
        /// </summary>
        public async Task<RubezhApiResult> AddPerson(IEnumerable<Person> items, int defaultPrivilege, CancellationToken token)
        {
            foreach (var ixrarenPerson in items)
            {
                // personUuid is used here only to build failure messages.
                var personUuid = RubezhMapper.ExtractGuid(ixrarenPerson.AdditionalParams, ixrarenPerson.Uid);
                var rubezhCards = RubezhMapper.ToRubezhCards(ixrarenPerson, defaultPrivilege);
                foreach (var card in rubezhCards)
                {
                    // Every card is posted with an empty UserUuid, whatever value the mapper
                    // produced.
                    card.UserUuid = string.Empty;
                    var cardResponse = await _client.PostAsync(card, token);
                    if (!cardResponse.Success)
                        return fromResponse(cardResponse, "POST RubezhCard code=" + card.Code + " personUuid=" + personUuid);
                }
                var staffResponse = await _client.PostAsync(RubezhMapper.ToStaff(ixrarenPerson), token);
                if (!staffResponse.Success)
                    return fromResponse(staffResponse, "POST Staff personUuid=" + personUuid);
            }
            return RubezhApiResult.Ok();
        }

        /// <summary>
        /// Posts any entity type. The failure context includes a uuid only when the entity
        /// implements IIdentifiable.
        /// </summary>
        public async Task<RubezhApiResult> AddPredifined<T>(T entity, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.PostAsync(entity, token);
            var context = entity is IIdentifiable id
                ? "POST " + typeof(T).Name + " uuid=" + id.Uuid
                : "POST " + typeof(T).Name;
            return fromResponse(response, context);
        }

        public async Task<RubezhApiResult> AddCard(RubezhCard card, CancellationToken token)
        {
            ensureInitialized();
            // The context string names the card code so that a failure can be traced to a specific
            // card.
            var response = await _client.PostAsync(card, token);
            return fromResponse(response, "POST RubezhCard code=" + card.Code);
        }
        
        public async Task<RubezhApiResult> AddStaffBiometry(StaffBiometryRequest request, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.PostStaffBiometryAsync(request, token);
            // All three identifiers go into the context, so a failure shows which user, template
            // and card were involved.
            return fromResponse(response, $"POST staff/biometry user={request.UserUuid} biometry={request.BiometryUuid} card={request.CardCode}");
        }

        /// <summary>
        /// Builds the request from the person's AdditionalParams. A missing biometry uuid or card
        /// code becomes an empty string, and a present value is converted to a string with string
        /// interpolation.
        /// </summary>
        public Task<RubezhApiResult> AddPersonBiometry(Person person, CancellationToken token)
            => AddStaffBiometry(new StaffBiometryRequest
            {
                UserUuid = RubezhMapper.ExtractGuid(person.AdditionalParams, person.Uid),
                BiometryUuid = person.AdditionalParams.TryGetValue(Constants.PRM_BIOMETRY_UUID, out var biometry) ? $"{biometry}" : string.Empty,
                CardCode = person.AdditionalParams.TryGetValue(Constants.PRM_BIOMETRY_CARD_CODE, out var card) ? $"{card}" : string.Empty,
                Type = Constants.STAFF_BIOMETRY_TYPE_READER
            }, token);

        //ixraren unique requests
        private async Task<RubezhApiResult> addEntity<TDomain, TRubezh>(
            IEnumerable<TDomain> entities,
            Func<TDomain, TRubezh> mapper,
            CancellationToken token)
        {
            // Maps and posts each domain entity in order, stopping at the first failed response.
            // An exception from the mapper or the client propagates out, and posts already made
            // are not undone.
            ensureInitialized();
            foreach (var entity in entities)
            {
                var payload = mapper(entity);
                var response = await _client.PostAsync(payload, token);
                if (!response.Success)
                    return fromResponse(
                        response,
                        payload is IIdentifiable id
                            ? $"POST {typeof(TRubezh).Name} uuid={id.Uuid} (from {typeof(TDomain).Name})"
                            : $"POST {typeof(TRubezh).Name} (from {typeof(TDomain).Name})");
            }
            return RubezhApiResult.Ok();
        }

        //DELETE

        public Task<RubezhApiResult> DeleteSchedule(string uid, CancellationToken token)
            => deleteEntity<Schedule>(uid, token);

        public Task<RubezhApiResult> DeleteAccessProfile(string uid, CancellationToken token)
            => deleteEntity<AccessProfile>(uid, token);

        public Task<RubezhApiResult> DeleteStaff(string uid, CancellationToken token)
            => deleteEntity<Staff>(uid, token);

        public Task<RubezhApiResult> DeleteCard(string uid, CancellationToken token)
            => deleteEntity<RubezhCard>(uid, token);
        
        public async Task<RubezhApiResult> DeleteStaffBiometryCard(string staffUuid, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.DeleteStaffBiometryCardAsync(staffUuid, token);
            return fromResponse(response, "DELETE staff/" + staffUuid + "/biometry_card");
        }
        
        public async Task<RubezhApiResult> DeleteStaffBiometry(string staffUuid, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.DeleteStaffBiometryAsync(staffUuid, token);
            return fromResponse(response, "DELETE staff/" + staffUuid + "/biometry");
        }
        
        public async Task<RubezhApiResult> DeleteStaffBiometryByModel(string staffUuid, string biometryModel, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.DeleteStaffBiometryByModelAsync(staffUuid, biometryModel, token);
            return fromResponse(response, "DELETE staff/" + staffUuid + "/biometry/" + biometryModel);
        }

        /// <summary>
        /// Shared by the four Delete methods above. It sends one delete for the uid and reports the
        /// result with the type name and uid.
        /// </summary>
        private async Task<RubezhApiResult> deleteEntity<T>(string uid, CancellationToken token) where T : IIdentifiable
        {
            ensureInitialized();
            var response = await _client.DeleteAsync<T>(uid, token);
            return fromResponse(response, "DELETE " + typeof(T).Name + " uuid=" + uid);
        }

        //PUT
        public Task<RubezhApiResult> UpdateSchedule(Schedule schedule, CancellationToken token)
            => updateEntity<Schedule>(schedule, token);

        public Task<RubezhApiResult> UpdateAccessProfile(AccessProfile profile, CancellationToken token)
            => updateEntity<AccessProfile>(profile, token);

        public Task<RubezhApiResult> UpdateStaff(Staff staff, CancellationToken token)
            => updateEntity<Staff>(staff, token);

        public Task<RubezhApiResult> UpdateCard(RubezhCard card, CancellationToken token)
            => updateEntity<RubezhCard>(card, token);

        /// <summary>
        /// The uuid in the failure context is taken from the entity being sent, so that entity
        /// should already carry the server-side uuid.
        /// </summary>
        private async Task<RubezhApiResult> updateEntity<T>(T entity, CancellationToken token) where T : IIdentifiable
        {
            ensureInitialized();
            var response = await _client.PutAsync(entity, token);
            return fromResponse(response, "PUT " + typeof(T).Name + " uuid=" + entity.Uuid);
        }

        public void Dispose()
        {
            // Dispose only releases the client via Disconnect, so the object can be connected
            // again afterwards.
            Disconnect();
        }

        /// <summary>Успех HTTP + <c>success</c> тела; иначе — контекст и сообщение сервера.</summary>
        private static RubezhApiResult fromResponse(GeneralResponse response, string context)
        {
            // A single place decides success, so every RubezhApiResult-returning call reports
            // failures in the same "context: message" form.
            if (response.Success) return RubezhApiResult.Ok();
            // Example: the context "DELETE Staff uuid=abc" with the message " not found " gives
            // "DELETE Staff uuid=abc: not found". A null or blank message gives "DELETE Staff
            // uuid=abc: (no server message)".
            var detail = string.IsNullOrWhiteSpace(response.Message) ? "(no server message)" : response.Message.Trim();
            return RubezhApiResult.Fail(context + ": " + detail);
        }

        private void ensureInitialized()
        {
            // Checks only that a client exists, not IsConnected or session expiry. Session
            // freshness is handled by CheckAndExtendedSessionAsync.
            if (_client == null) throw new InvalidOperationException("Api is not initialized");
        }

        public async Task<RubezhApiResult> BanStaff(string staffUuid, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.BanStaffAsync(staffUuid, token);
            // The context uses the BAN verb so that ban failures can be told apart from deletes in
            // the message.
            return fromResponse(response, "BAN staff/" + staffUuid);
        }

        public async Task<RubezhApiResult> UnbanStaff(string staffUuid, CancellationToken token)
        {
            ensureInitialized();
            var response = await _client.UnbanStaffAsync(staffUuid, token);
            // Mirrors BanStaff, with the UNBAN verb in the failure context.
            return fromResponse(response, "UNBAN staff/" + staffUuid);
        }
    }
}
