/*
 * Turns a person's cards and PIN into keys on the Orion side, lists those keys page by page for
 * each code type, deletes them, and maps a stored key back to identifiers. When creating keys,
 * CreateKeys picks the identifiers, CreateKey builds one key per identifier, getCodeData turns
 * each identifier into a code (converting cards and PINs through _orionApi), and AddKeyAsync
 * stores the key. When deleting, DeleteAllKeys gathers keys through GetAllKeys and GetKeysByType,
 * then calls DeleteKey for each one. The class keeps no state besides its injected dependencies,
 * and every remote call goes through _orionApi.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.utils;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Runtime.CompilerServices;
using TKeyData = dralaria.driver.bolid.module.api.models.TKeyData;

namespace dralaria.driver.bolid.module.api.impl
{
    sealed class KeyApi : IKeyApi
    {
        private readonly ILogger _logger;
        private readonly IContextOrionApi _orionApi;
        /// <summary>
        /// Only UnitsPerRequest is read from these options; it sets the page size for listing keys.
        /// </summary>
        private readonly IOptions<BolidOptions> _options;

        public KeyApi(IContextOrionApi orionApi, IOptions<BolidOptions> options, ILogger logger)
        {
            _orionApi = orionApi;
            _logger = logger;
            _options = options;
        }

        /// <summary>
        /// Both identifiers go through getCodeData before anything is sent, and a failure in either
        /// one returns its error without adding a key. A null additional identifier falls to the
        /// default case in getCodeData, so the key's additional code comes from the default
        /// KeyCodeData.
        /// </summary>
        public async Task<IApiResult<TKeyData>> CreateKey(Person person, IIdentifier identifier, IIdentifier? additionalIdentifier, int bolidPersonId, int accessLevelId, CancellationToken token)
        {
            IApiResult<KeyCodeData> codeApiResult = await getCodeData(identifier, token);
            if (!codeApiResult.Success)
                return new ApiResult<TKeyData>(default, codeApiResult);

            IApiResult<KeyCodeData> additionalKeyCode = await getCodeData(additionalIdentifier, token);
            if (!additionalKeyCode.Success)
                return new ApiResult<TKeyData>(default, additionalKeyCode);

            (CodeType codeType, string code) = codeApiResult.Result;
            (_, string additionalCode) = additionalKeyCode.Result;

            // This relies on the enum order: only code types ranked above Undefined, with a
            // non-empty code, get a key.
            if (codeType > CodeType.Undefined && !string.IsNullOrEmpty(code))
            {
                // A missing Begin starts the key now, and a missing Expired ends it ten years from
                // now, for example in the same month ten years later. Both dates are converted to
                // UTC before sending.
                TKeyData key = new()
                {
                    PersonId = bolidPersonId,
                    Code = code,
                    CodeType = (int)codeType,
                    AdditionalCode = additionalCode,
                    AdditionalCodeType = (int)CodeType.PinCode,
                    StartDate = (person.Properties.Begin ?? DateTime.Now).ToUniversalTime(),
                    EndDate = (person.Properties.Expired ?? DateTime.Now.AddYears(10)).ToUniversalTime(),
                    IsBlocked = person.Properties.IsBlocked,
                    AccessLevelId = accessLevelId,
                    IsStoreInDevice = person.GetStoreInDevice(),
                    IsStoreInS2000 = person.GetStoreInS2000()
                };

                AddKeyRequest r = new() { KeyData = key };
                return await _orionApi.AddKeyAsync(r, token);
            }
            else
                _logger.LogWarning(Driver.LogId, "Unknown identifier or incorrect code. Code type: {0}. Code: {1}", codeType, code);

            // This is reached only after the warning above; the failure is returned instead of an
            // exception being thrown.
            return new ApiResult<TKeyData>(default, false, "Incorrect code type or code");
        }

        public async IAsyncEnumerable<IApiResult<TKeyData>> CreateKeys(Person person, int bolidPersonId, int accessLevelId, [EnumeratorCancellation]CancellationToken token)
        {
            // 1. found identifiers as proxy cards, TM, TM PIN, proxy PIN 
            List<IIdentifier> ids = person.GetCards().ToList();
            // The PIN goes in one of two roles. With cards present, it is attached to every card
            // key as the additional code, so two cards and a PIN give two keys that each carry the
            // PIN. With no cards, it becomes the main code of a single key.
            IIdentifier? pin = person.GetPin();
            IIdentifier? additionalIdentifier = null;
            if(pin is not null)
            {
                if (ids.Any()) // linking PIN code as additional identifier
                    additionalIdentifier = pin;
                else // adding only PIN code
                    ids.Add(pin);
            }
            // 2. create keys for all identifiers and additional identifier
            foreach (IIdentifier id in ids)
            {
                // Every result is yielded, failures included, and the loop moves on to the next
                // identifier. A person with no cards and no PIN yields nothing.
                IApiResult<TKeyData> res = await CreateKey(person, id, additionalIdentifier, bolidPersonId, accessLevelId, token);
                yield return res;
            }
        }

        public async IAsyncEnumerable<IApiResult> DeleteAllKeys(int bolidPersonId, [EnumeratorCancellation]CancellationToken token)
        {
            List<TKeyData> keys = new();
            await foreach (IApiResult<TKeyData[]> keysResult in GetAllKeys(bolidPersonId, token))
            {
                // Collecting keys stops at the first failed page or count, whose error is
                // reported; keys of later code types are left undeleted.
                if (!keysResult.Success)
                {
                    yield return keysResult;
                    break;
                }

                keys.AddRange(keysResult.Result);
            }

            // All listed keys are gathered before the first delete request is issued. A failed
            // delete is yielded and does not stop the loop.
            foreach (TKeyData key in keys)
            {
                IApiResult res = await DeleteKey(key, token);
                yield return res;
            }
        }

        public async Task<IApiResult> DeleteKey(TKeyData key, CancellationToken token)
        {
            // Deletion matches only on card number and code type; the person id is not part of the
            // request.
            DeletePassRequest deletePassRequest = new() { CardNo = key.Code, CodeType = key.CodeType };
            return await _orionApi.DeletePassAsync(deletePassRequest, token);
        }

        public async IAsyncEnumerable<IApiResult<TKeyData[]>> GetKeysByType(int bolidPersonId, int codeType, [EnumeratorCancellation] CancellationToken token)
        {
            GetKeysCountRequest r = new() { CodeType = codeType, PersonId = bolidPersonId };
            // The count request comes first because the paging below is sized from it. A failed
            // count yields one failed result and ends the sequence for this code type.
            IApiResult<int> countResult = await _orionApi.GetKeysCountAsync(r, token);
            if (!countResult.Success)
            {
                yield return new ApiResult<TKeyData[]>(default, countResult);
            }
            else
            {
                int keysCount = countResult.Result;

                // ListRequest is built from the page size option and the key count, and hands out
                // offset and limit pairs until NextOffset returns false.
                ListRequest listReq = new(_options.Value.UnitsPerRequest, keysCount);
                while (listReq.NextOffset(out int offset, out int limit))
                {
                    // Cancellation is checked before each page and surfaces as
                    // OperationCanceledException.
                    token.ThrowIfCancellationRequested();
                    GetKeysRequest pr = new() { CodeType = codeType, PersonId = bolidPersonId, Count = limit, Offset = offset };
                    IApiResult<TKeyData[]> keysPageResult = await _orionApi.GetKeysAsync(pr, token);
                    // A failed page is yielded like a good one, and paging goes on with the next
                    // offset.
                    yield return keysPageResult;
                }
            }
        }

        public async IAsyncEnumerable<IApiResult<TKeyData[]>> GetAllKeys(int bolidPersonId, [EnumeratorCancellation] CancellationToken token)
        {
            // list of identifiers to convert to keys
            foreach (int codeType in Enum.GetValues(typeof(CodeType)).Cast<int>())
            {
                // Each enum value, Undefined included if defined, costs at least one count
                // request. Enum.GetValues returns the values sorted by their numeric value.
                await foreach (var keysResult in GetKeysByType(bolidPersonId, codeType, token))
                    yield return keysResult;
            }
        }

        /// <summary>
        /// Convert.ToInt64 with base 16 parses the hex string, so "1A2B" becomes 6699 and is sent
        /// as "6699". The size comes from the Wiegand value itself.
        /// </summary>
        private async ValueTask<KeyCodeData> convertWiegand(Wiegand w, CancellationToken token)
        {
            // The request takes the code in decimal, as for a smart card; GetCode gives it in hex.
            var conversionResult = await _orionApi.ConvertCardToTouchMemoryAsync(new() { Code = Convert.ToInt64(w.GetCode(), 16).ToString(), Size = w.Size}, token);
            // The converted code is stored with the ProxyCard code type, so the key keeps the card
            // type while holding its touch-memory form.
            return new KeyCodeData(CodeType.ProxyCard, conversionResult.Result);
        }

        private async ValueTask<KeyCodeData> convertSmartCard(SmartCard s, CancellationToken token)
        {
            var conversionResult = await _orionApi.ConvertCardToTouchMemoryAsync(new()
            {
                // Write the DECIMAL representation of the card code as part of a request 
                Code = s.Card, 
                Size = 8 // Code length: for cards of 26 bits and less - 3; for cards of more - 8.
            }, token);
            return new KeyCodeData(CodeType.ProxyCard, conversionResult.Result);
        }

        private async Task<IApiResult<KeyCodeData>> getCodeData(IIdentifier? identifier, CancellationToken token)
        {
            // A PIN is tagged PinCode2 here. A null or unmatched identifier yields the default
            // KeyCodeData.
            KeyCodeData keyCode = identifier switch
            {
                Identifier<Wiegand> i => await convertWiegand(i.Id, token),
                Identifier<SmartCard> i => await convertSmartCard(i.Id, token),
                Identifier<TouchMemory> i => new KeyCodeData(CodeType.TouchMemoryCode, i.Id.Id),
                Identifier<Pin> i => new KeyCodeData(CodeType.PinCode2, i.Id.Code),
                _ => default,
            };

            CodeType codeType = keyCode.CodeType;
            // PIN codes are stored in touch-memory form: the PIN is sent to PinToTm and the code
            // is replaced by the result. An empty PIN is left unconverted.
            if (codeType is CodeType.PinCode or CodeType.PinCode2 && !string.IsNullOrEmpty(keyCode.Code))
            {
                var pinCodeToTmApiResult = await PinToTm(keyCode.Code, token);
                if (!pinCodeToTmApiResult.Success)
                    return new ApiResult<KeyCodeData>(default, pinCodeToTmApiResult);
                keyCode.Code = pinCodeToTmApiResult.Result;
            }
            return new ApiResult<KeyCodeData>(keyCode);
        }

        public async IAsyncEnumerable<IIdentifier> KeyToIdentifiers(TKeyData key, [EnumeratorCancellation] CancellationToken token)
        {
            // convert key to identifiers
            if (!string.IsNullOrEmpty(key.Code))
            {
                // Only PIN, touch-memory and proxy-card main codes map back to identifiers; a proxy
                // card is held in its touch-memory form, as CreateKey converted it.
                switch (key.CodeType)
                {
                    // A PIN main code is turned back through TmToPin. If that call fails, nothing
                    // is yielded for the main code.
                    case (int)CodeType.PinCode2:
                        {
                            IApiResult<string> res = await TmToPin(key.Code, token);
                            if (res.Success)
                                yield return new Identifier<Pin>(new Pin(res.Result));
                        }
                        break;

                    case (int)CodeType.TouchMemoryCode:
                    case (int)CodeType.ProxyCard:
                        yield return new Identifier<TouchMemory>(new TouchMemory(key.Code));
                        break;
                }
            }
            if (!string.IsNullOrEmpty(key.AdditionalCode))
            {
                switch (key.AdditionalCodeType)
                {
                    // Both additional code types are decoded as PINs; any other additional type
                    // yields no identifier.
                    case (int)CodeType.TouchMemoryCode2:
                    case (int)CodeType.PinCode2:
                        {
                            IApiResult<string> res = await TmToPin(key.AdditionalCode, token);
                            if (res.Success)
                                yield return new Identifier<Pin>(new Pin(res.Result));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// PinToTm and TmToPin are an inverse pair: getCodeData uses the first when creating keys,
        /// and KeyToIdentifiers uses the second when reading them back.
        /// </summary>
        internal Task<IApiResult<string>> PinToTm(string pin, CancellationToken token) 
            => _orionApi.ConvertPinToTouchMemoryAsync(new ConvertPinToTouchMemoryRequest() { Pin = pin }, token);

        internal Task<IApiResult<string>> TmToPin(string tm, CancellationToken token) 
            => _orionApi.GetPinFromTouchMemoryAsync(new GetPinFromTouchMemoryRequest() { Tm = tm }, token);
    }
}
