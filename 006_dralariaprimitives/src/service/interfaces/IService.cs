/*
 * Base service identity: assembly name plus a Guid.
 */
using System;

namespace dralaria.primitives.service.interfaces;

public interface IService
{
    public string AsmName { get; }
    public Guid ServiceUid { get; }
}
