/*
 * MediatR request for the meta parameter topology that belongs to the named service owner.
 */
using System.Collections.Generic;
using main = dralaria.primitives;
using MediatR;

namespace dralaria.driver.adapter.requests;

using DM = main.dto.meta;

public class RequestTopology: IRequest<main.poco.IxrarenContainer<IReadOnlyCollection<DM.Param>>>
{
    public string ServiceOwner { get; init; }
}
