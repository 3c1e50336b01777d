/*
 * Panel query request that adds no members of its own to PagedRequest.
 */
namespace dralaria.driver.selnora.module.api.rest.api.Panels;

public record QueryPanelsRequest : PagedRequest { }
