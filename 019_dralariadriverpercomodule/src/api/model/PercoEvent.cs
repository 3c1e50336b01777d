/*
 * Value record describing one received event and its related cards, person and confirmations.
 */
namespace dralaria.driver.perco.module.api.model;

using System;
using dralaria.driver.perco.module.services.transports.models.v3;

/// <summary>
/// Generated equality compares Cards and Confirmations by underlying buffer and range, not
/// contents.
/// </summary>
public record struct PercoEvent(int Address, string ResourceType, string HeadLine, int EventType, DateTime Time,
    int ProtocolVersion, Violations Violations, Memory<ulong> Cards, int? Direction, string PersonUid,
    Memory<string> Confirmations);
