/*
 * A record filled from JSON that holds typed Clause values beside two untyped lists of JsonElement
 * items; record equality compares these lists by reference, not content.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

public record OnClausesGroup(
    [property: JsonPropertyName("clauseGroups")] IReadOnlyList<object> ClauseGroups,
    [property: JsonPropertyName("clauses")] IReadOnlyList<Clause> Clauses,
    [property: JsonPropertyName("cardClauses")] IReadOnlyList<object> CardClauses,
    [property: JsonPropertyName("clauseJoinOperationType")] int ClauseJoinOperationType,
    [property: JsonPropertyName("forceLogicOnKAU")] bool ForceLogicOnKAU
);
