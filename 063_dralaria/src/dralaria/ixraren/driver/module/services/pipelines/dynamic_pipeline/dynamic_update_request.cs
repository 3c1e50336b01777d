/*
 * The request holds the update list, which handlers change, and the target consumer. The response
 * collects the DataError codes.
 */
using System.Collections.Generic;
using Ixraren.Am.Dynamic;
using dralaria.boilerplate.data.service;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal record DynamicUpdateRequest(List<ListUpdatesResponse.Types.Update> Updates, IDataConsumer Consumer);

internal record DynamicUpdateResponse(List<dralaria.boilerplate.data.enumeration.DataError> Code);
