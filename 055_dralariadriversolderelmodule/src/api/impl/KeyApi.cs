/*
 * Sends a person's access cards to the SoldeRel web service for one branch, and removes them
 * again. Assigning turns each of the person's identifiers into a card number string and sends it
 * as a default card valid from the person's begin date to the expiry date. Removing looks the
 * employee up by company, branch and Uid and deletes each default card found. Both operations stop
 * at the first failing step and return its result, so any work done before that step stays in
 * effect.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.model;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.api.impl
{
    public sealed class KeyApi : BaseApi, IKeyApi
    {
        public KeyApi(IWebServiceApi api, ILogger logger)
            : base(api, logger)
        {
        }

        public async Task<IApiResult> AssignCard(Person person, IBranch branch, CancellationToken token)
        {
            // With no identifiers, nothing is sent and a success result is returned.
            foreach (var id in person.AccessData.Identifiers)
            {
                var cardNumberResult = getCardNumber(id);

                if (!cardNumberResult.Success)
                {
                    return cardNumberResult;
                }

                // Every card is flagged as default, so a person with several identifiers gets
                // several default cards in the branch.
                var card = new CardToAdd()
                {
                    EmployeeId = person.Uid,
                    BranchID = branch.ApiId,
                    CompanyID = branch.CompanyId,
                    CardNumber = cardNumberResult.Result,
                    IsDefault = true,
                    StartDate = person.Properties.Begin,
                    ExpiryDate = person.Properties.Expired
                };

                var apiResult = await Api.AssignCardAsync(card, token);

                if (!apiResult.Success)
                {
                    return apiResult;
                }
            }

            return new ApiResult();
        }

        public async Task<IApiResult> DeleteCards(Person person, IBranch branch, CancellationToken token)
        {
            var searchModel = new EmployeeToSearch()
            {
                CompanyId = branch.CompanyId,
                BranchId  = branch.ApiId,
                EmployeeId = person.Uid
            };

            var employeeApiResult = await Api.GetEmployeeSearchAsync(searchModel, token);

            if (!employeeApiResult.Success)
            {
                return employeeApiResult;
            }

            // Only the first employee returned by the search is used.
            var employeeDetails = employeeApiResult.Result.FirstOrDefault();
            var defaultCards = employeeDetails.EmploeyeeDefaultCards;

            if (defaultCards is not null)
            {
                foreach (var card in defaultCards)
                {
                    // Cards without a number are skipped and are not counted as failures.
                    if (card.CardNumber is not null)
                    {
                        var deleteCardApiResult =
                            await Api.DeleteCardAsync(card.CardNumber, 0, branch.ApiId, token);

                        if (!deleteCardApiResult.Success)
                        {
                            return deleteCardApiResult;
                        }
                    }
                }
            }

            return new ApiResult();
        }

        /// <summary>
        /// Turns a typed identifier into the card number string sent to the service. Any identifier
        /// type not handled below yields a failed result with "Wrong card format".
        /// </summary>
        private IApiResult<string> getCardNumber(IIdentifier id)
        {
            IApiResult<string> result;

            switch (id)
            {
                case Identifier<Wiegand> wiegand:
                {
                    var wiegandData = wiegand.Id;
                    // The Wiegand card value is sent as its ToString text.
                    result = new ApiResult<string>(wiegandData.Card.ToString());
                    break;
                }
                case Identifier<SmartCard> smartCard:
                {
                    var smartCardData = smartCard.Id;
                    result = new ApiResult<string>(smartCardData.Card);
                    break;
                }
                case Identifier<Unknown> bleta:
                {
                    var bletaData = bleta.Id.Data;
                    // Keeps the text after the first '|'. When there is no '|', IndexOf returns -1
                    // and the whole string is kept. For example, "site|00FF" yields "00FF".
                    var card      = bletaData.Substring(bleta.Id.Data.IndexOf('|') + 1);

                    // Accepted only if it is at most 16 characters and parses as hexadecimal,
                    // which keeps it within 64 bits: "00FF" passes, while an empty remainder or
                    // "12G4" fails.
                    if (card is not null && card.Length <= 16 &&
                        ulong.TryParse(card, System.Globalization.NumberStyles.HexNumber, null, out var _))
                    {
                        result = new ApiResult<string>(card);
                        break;
                    }

                    result = new ApiResult<string>(string.Empty, false, "Wrong card format");
                    break;
                }
                default:
                {
                    result = new ApiResult<string>(string.Empty, false, "Wrong card format");
                    break;
                }
            }

            return result;
        }

        public void Dispose()
        {
        }
    }
}
