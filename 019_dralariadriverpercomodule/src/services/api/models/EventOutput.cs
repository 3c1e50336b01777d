/*
 * Immutable value for one device event: its source, time, protocol version, violations, cards,
 * optional direction, person id and confirmations.
 */
using System;
using dralaria.driver.perco.module.services.transports.models.v3;

namespace dralaria.driver.perco.module.services.api.models;

public record struct EventOutput(
    int Address,
    string ResourceType,
    string HeadLine,
    int EventType,
    DateTime Time,
    int ProtocolVersion,
    Violations Violations,
    Memory<UInt64> Cards,
    int? Direction,
    string PersonUid,
    Memory<string> Confirmations);
