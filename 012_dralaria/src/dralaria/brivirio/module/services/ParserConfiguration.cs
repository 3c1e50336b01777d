/*
 * Two record structs bundle separator settings with a map from integer keys to Param entries. The
 * generic one also carries a parser-specific info value of type T. All members stay settable after
 * construction.
 */
using System.Collections.Generic;
using dralaria.brivirio.module.services.models;
using dralaria.primitives.dto.meta;

namespace dralaria.brivirio.module.services;

/// <summary>
/// Equality compares all three members; the dictionary uses its own Equals rather than its
/// contents.
/// </summary>
internal record struct ParserConfiguration<T>(
    T ParserInfo,
    SeparatorConfig SeparatorConfig,
    IReadOnlyDictionary<int, Param> ExtendedParamPosiotion)
{
    public T ParserInfo { get; set; } = ParserInfo;
    public SeparatorConfig SeparatorConfig { get; set; } = SeparatorConfig;
    public IReadOnlyDictionary<int, Param> ExtendedParamPosiotion { get; set; } = ExtendedParamPosiotion;
}

/// <summary>
/// Same shape without the ParserInfo member.
/// </summary>
internal record struct ParserConfiguration(SeparatorConfig SeparatorConfig, IReadOnlyDictionary<int, Param> ExtendedParamPosition)
{
    public SeparatorConfig SeparatorConfig { get; set; } = SeparatorConfig;
    public IReadOnlyDictionary<int, Param> ExtendedParamPosition { get; set; } = ExtendedParamPosition;
}
