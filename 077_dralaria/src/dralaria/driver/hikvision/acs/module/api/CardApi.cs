/*
 * Manages access cards on one device over ISAPI on top of BaseApi. Create turns an identifier into
 * a card number and looks up the device-side employee number stored in the person link for this
 * device serial. It then PUTs the card record under that employee. Get pages through card search
 * results lazily, sending one POST per page as the caller enumerates.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using HikSDKWrapper.isapi.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.acs.module.api;

internal class CardApi : BaseApi, ICardApi
{
    private readonly IHikvisionRepository    _repository;
    private readonly ICardConverter          _cardConverter;

    public CardApi(
        IConnectionContext context,
        IHikvisionRepository repository,
        ICardConverter cardConverter,
        IStringLocalizer localizer,
        ILogger logger) : base(context, localizer, logger)
    {
        _repository = repository;
        _cardConverter = cardConverter;
    }

    /// <summary>
    /// A failure is returned if the card cannot be converted or no person link exists. It is also
    /// returned if the transport fails or the device answers with a non-success status code.
    /// </summary>
    public async Task<ApiResult> Create(string personUid, IIdentifier card, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // A null or empty card number means the converter could not map the identifier, and only
        // this case returns a localized message.
        var cardNo = _cardConverter.Convert(card);
        if (string.IsNullOrEmpty(cardNo))
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to convert identifier. Uid: {uid}", nameof(CardApi), card.Uid);
            return ApiResult.Failure(_localizer["failed_to_convert_card"]);
        }

        // The person's internal uid is matched against InnerId, and the link's OuterId is the
        // employee number the device knows.
        var link = await _repository.GetLink<HikPersonLink>(c => c.PeopleLinks, _context.DeviceSerial, l => l.InnerId == personUid, token);
        if (link == null)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] User link not found. Uid: {uid}", nameof(CardApi), personUid);
            return ApiResult.Failure();
        }

        var content = new CardInfoWrapper
        {
            CardInfo = new CardInfo
            {
                CardNo = cardNo,
                EmployeeNo = link.OuterId,
                CardType = CardType.NormalCard,
            }
        };

        var response = ISAPIPutOrPost("PUT /ISAPI/AccessControl/CardInfo/SetUp?format=json", content, token);
        if (!response.IsSuccess)
        {
            // CreateFrom carries the transport failure across from the typed result.
            return ApiResult.CreateFrom(response);
        }

        // A successful transport can still carry a device-level error, so the status code is
        // checked separately.
        if (!response.Data.StatusCode.IsSuccess())
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Card creation response is not successful: {response}", nameof(CardApi), response.Data);
            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }

    /// <summary>
    /// Because this is an iterator, nothing runs, not even the first cancellation check, until the
    /// caller starts enumerating. Enumeration ends after the first failure, after a NoMatch reply,
    /// or after the page marked Ok.
    /// </summary>
    public IEnumerable<ApiResult<CardInfo[]>> Get(string employeeNo, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // The first page starts at position 0 and asks for at most 10 cards; each request carries
        // a fresh SearchID.
        var search = new CardInfoSearchCondWrapper
        {
            CardInfoSearchCond = new CardInfoSearchCond
            {
                SearchID                = Guid.NewGuid().ToString("N"),
                SearchResultPosition    = 0,
                MaxResults              = 10,
                EmployeeNoList          = [new EmployeeNoItem{ EmployeeNo = employeeNo }]
            }
        };

        while (true)
        {
            token.ThrowIfCancellationRequested();
            var response = ISAPIPutOrPost<CardInfoSearchCondWrapper, CardInfoSearchWrapper>("POST /ISAPI/AccessControl/CardInfo/Search?format=json", search, token);
            if (!response.IsSuccess)
            {
                yield return ApiResult<CardInfo[]>.Failure();
                yield break;
            }

            // NoMatch yields one empty success so that callers always receive at least one result.
            if (response.Data.CardInfoSearch.ResponseStatusStrg == SearchStatus.NoMatch)
            {
                yield return ApiResult.Success<CardInfo[]>([]);
                yield break;
            }

            yield return ApiResult.Success(response.Data.CardInfoSearch.CardInfo.ToArray());

            // Ok marks the final page; any other status means more pages follow.
            if (response.Data.CardInfoSearch.ResponseStatusStrg == SearchStatus.Ok)
            {
                yield break;
            }

            // The position advances by the number of cards returned. For example, after a first
            // page of 10 the next request starts at 10, and after a further 7 it starts at 17.
            search.CardInfoSearchCond.SearchResultPosition += response.Data.CardInfoSearch.CardInfo.Count;
            search.CardInfoSearchCond.SearchID = Guid.NewGuid().ToString("N");
        }
    }
}
