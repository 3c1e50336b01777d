/*
 * A door query request with no members of its own, so everything comes from PagedRequest.
 */
namespace dralaria.driver.selnora.module.api.rest.api.Doors;

public record QueryDoorsRequest : PagedRequest;
