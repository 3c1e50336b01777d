/*
 * Lists four named parse outcomes, from Ok to BadLength.
 */
namespace dralaria.driver.forteza.module.api;

public enum ParseResult
{
	Ok,
	Null,
	BadCrc,
	BadLength
}
