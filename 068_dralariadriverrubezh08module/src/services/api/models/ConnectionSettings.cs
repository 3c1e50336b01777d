/*
 * Couples a 16-bit serial number with protocol settings of value type T.
 */
using System;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    public readonly record struct ConnectionSettings<T>(UInt16 SerialNumber, T ProtocolSettings) where T : struct;
}
