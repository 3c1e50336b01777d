/*
 * Declares value-type records for API data: login credentials, identified state-code buffers,
 * events and their collections, callback results and HTTP status codes, each collection held in a
 * Memory buffer.
 */
using dralaria.driver.rubezh_global.module.models;
using System.Net;

namespace dralaria.driver.rubezh_global.module.services.api;

public record struct Credentials(ClientType ClientType, string Login, string Password, Guid uid);
public record struct ApiState(string UniqId, Memory<int> States);
public record struct ApiStates(Memory<ApiState> States);
public record struct ApiEvent(string UniqId, int Event, string Description, string Name, DateTime SystemDateTime);
public record struct ApiEvents(Memory<ApiEvent> Events);
/// <summary>
/// Unlike ApiEvents, this wraps CallbackResult values from the models namespace, not ApiEvent
/// entries.
/// </summary>
public record struct ApiEventsAndStates(Memory<CallbackResult> Events);
public record struct ApiCommands(Memory<HttpStatusCode> Code);
