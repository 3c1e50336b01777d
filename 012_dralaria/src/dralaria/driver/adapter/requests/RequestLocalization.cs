/*
 * MediatR request asking for string localizers keyed by type, for a brand, model and culture that
 * are fixed once the request is initialized.
 */
using System.Collections.Generic;
using System.Globalization;
using main = dralaria.primitives;
using MediatR;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.adapter.requests;

public class RequestLocalization : IRequest<IReadOnlyDictionary<Type, IStringLocalizer>>
{
    public string Brand { get; init; }
    public string Model { get; init; }
    public CultureInfo Culture { get; init; }
}
