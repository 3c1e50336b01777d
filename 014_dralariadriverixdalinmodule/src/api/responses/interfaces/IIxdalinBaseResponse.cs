/*
 * Describes the shared fields of a response: success flag, message and an optional response time.
 */
using System;

namespace dralaria.driver.ixdalin.module.api.responses.interfaces;

public interface IIxdalinBaseResponse
{
    bool IsSuccess { get; set; }
    bool? Message { get; set; }
    DateTimeOffset? ResponseDate { get; set; }
}
