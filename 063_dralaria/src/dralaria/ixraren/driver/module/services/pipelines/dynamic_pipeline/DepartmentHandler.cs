/*
 * Prepares department changes for the consumer step. For department, department-level and
 * department-property updates, it decides which department is the old state and which is the new
 * one. It stores both in the shared context and then calls the next handler. Other update kinds go
 * straight to the next handler with nothing set. The entities are cleared in finally, so a later
 * update never sees this one's department.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives.service.interfaces;
using Ixraren.Am.Dynamic;
using Ixraren.Am;
using ListUpdatesResponse = Ixraren.Am.Dynamic.ListUpdatesResponse;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal class DepartmentHandler(
    DynamicUpdateContext context,
    IMapper mapper,
    IDataProvider<Department> departmentProvider,
    IDataProvider<Level> levelProvider,
    IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next) : IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
{
    private static readonly UpdateSlot<DepartmentLevelDescriptor> DepartmentLevelSlot = new(
        ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel,
        x => x.DepartmentLevel?.OldOne,
        x => x.DepartmentLevel?.NewOne);

    private static readonly UpdateSlot<PropertyValueDescriptor> DepartmentPropertySlot = new(
        ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentProperty,
        x => x.DepartmentProperty?.OldOne,
        x => x.DepartmentProperty?.NewOne);

    public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
    {
        try
        {
            // Without a current update it returns at once, and the next handler is not called.
            if (context.CurrentUpdate is null) return context.Response;
            switch (context.CurrentUpdate.ModelCase)
            {
                case ListUpdatesResponse.Types.Update.ModelOneofCase.Department
                    or ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel
                    or ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentProperty:
                    request.DropModified(DepartmentLevelSlot);
                    request.DropModified(DepartmentPropertySlot);

                    Department? newOne = null;
                    Department? oldOne = null;
                    // Lazy limits the provider read to one call at most, and the deletion branch
                    // never makes it.
                    var existing = new Lazy<Task<Department?>>(() => departmentProvider.Get(context.EntityUid, token).AsTask());

                    switch (context.EntityUpdate)
                    {
                        // Deletion: only the update's old model exists, so the old state is mapped
                        // from it and the new state stays null.
                        case { Department: { OldOne: not null and var oldOneModel } } when context.EntityUpdate.Department.NewOne is null:
                            oldOne = mapper.Map<Department>(oldOneModel);
                            break;
                        // Creation: the department read from the provider by EntityUid becomes the
                        // new state, and the old state stays null.
                        case { Department: { NewOne: not null } } when context.EntityUpdate.Department.OldOne is null:
                            newOne = await existing.Value;
                            break;
                        default:
                            // Every other shape, including an update with no Department model,
                            // uses the same stored department as both old and new.
                            newOne = oldOne = await existing.Value;
                            break;
                    }

                    if (oldOne is not null)
                    {
                        var deleted = request.DrainDeleted(DepartmentLevelSlot);
                        var uids = deleted.Select(x => x.AccessLevelId);
                        await levelProvider.GetAll(uids, token);
                        var accessLevels = request.DrainCreated(DepartmentLevelSlot);
                        var propertiesValueDeleted = request.DrainDeleted(DepartmentPropertySlot);
                        var propertiesValueCreated = request.DrainCreated(DepartmentPropertySlot);

                        // The with expression makes a copy. In the default branch newOne keeps its
                        // child departments and people, and only oldOne gets the empty arrays.
                        oldOne = oldOne with
                        {
                            Departments = Array.Empty<Department>(),
                            People = Array.Empty<Person>()
                        };
                    }
                    context.OldOne = oldOne;
                    context.NewOne = newOne;
                    break;
            }

            await next.Handle(request, token);
            return context.Response;
        }
        finally
        {
            // This runs even if next throws, so entities from this update never reach the next
            // update handled with this context.
            context.NewOne = null;
            context.OldOne = null;
        }
    }
}
