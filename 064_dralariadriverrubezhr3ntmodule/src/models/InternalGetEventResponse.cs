/*
 * Immutable record that wraps a read-only list of InternalEvent entries as a single response.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.models;

public record InternalGetEventResponse(
    IReadOnlyList<InternalEvent> events
);
