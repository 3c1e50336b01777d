/*
 * Value records that carry card and time-zone data for API requests.
 */
namespace dralaria.driver.elsys.module.api.models;

public record struct ApiCardOptions
(
    bool PinAccess,
    bool CardAccess,
    bool PassageOnRestriction,
    bool RuleForArm,
    bool RuleForDisarm,
    bool DenyPassage
)
{
    /// <summary>
    /// Packs the six flags into bits 0 to 5; with only CardAccess and RuleForArm set, the mask is 2
    /// | 8 = 10.
    /// </summary>
    internal int Mask => (PinAccess ? 1 : 0) | (CardAccess ? 2 : 0) | (PassageOnRestriction ? 4 : 0) | (RuleForArm ? 8 : 0) | (RuleForDisarm ? 16 : 0) | (DenyPassage ? 32 : 0);
}

public record struct ApiAddCard
(
    int Id,
    int AccessLevelId,
    long Code,
    int CardAction,
    bool NoApb,
    int PinCode,
    int Priv,
    bool IsTempCard,
    DateTime? StartDate,
    DateTime? EndDate,
    ApiCardOptions Options
);

public record struct ApiDelCard
(
    string InnerId,
    long Code
);

public record struct ApiDelTimeZone
(
    int Id
);
