using System.Collections.Generic;

namespace dralaria.driver.elsys.module.api.models;

/// <summary>
/// 武装规则
/// </summary>
/// <param name="CanArm">能武装</param>
/// <param name="CanDisarm">能撤防</param>
public record struct ApiArmingRule(bool CanArm, bool CanDisarm);

/// <summary>
/// Holds one arm/disarm pair per integer key. A key that is absent has no rule.
/// </summary>
public record struct ApiArmingRules(IReadOnlyDictionary<int, ApiArmingRule> Rules);
