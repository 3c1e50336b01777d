/*
 * Picks updates of one kind out of a dynamic update request by which descriptors are present. Both
 * present means modified, only new means created, and only old means deleted. The chosen updates
 * are removed from the request list in place, leaving the rest for later handlers.
 */
using Ixraren.Am.Dynamic;
using Grpc.Core;
using static Ixraren.Am.Dynamic.ListUpdatesResponse.Types;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal sealed record UpdateSlot<TDescriptor>(
    Update.ModelOneofCase Case,
    Func<Update, TDescriptor?> OldOne,
    Func<Update, TDescriptor?> NewOne
) where TDescriptor : class;

internal static class UpdateSlotExtensions
{
    internal static void DropModified<TDescriptor>(
        this DynamicUpdateRequest request,
        UpdateSlot<TDescriptor> slot
    )
        where TDescriptor : class
    {
        // An update with neither descriptor set is never dropped or drained and stays in the
        // request.
        request.Updates.RemoveAll(x =>
            x.ModelCase == slot.Case
            && slot.OldOne(x) is not null
            && slot.NewOne(x) is not null
        );
    }

    /// <summary>
    /// Every drained update passed the not-null test on NewOne, so the null-forgiving result holds
    /// no nulls.
    /// </summary>
    internal static List<TDescriptor> DrainCreated<TDescriptor>(
        this DynamicUpdateRequest request,
        UpdateSlot<TDescriptor> slot
    )
        where TDescriptor : class => request.Drain( slot.Case, slot.NewOne, slot.OldOne)!;

    internal static List<TDescriptor> DrainDeleted<TDescriptor>(
        this DynamicUpdateRequest request,
        UpdateSlot<TDescriptor> slot
    )
        where TDescriptor : class => request.Drain(slot.Case, slot.OldOne, slot.NewOne)!;

    private static List<TDescriptor?> Drain<TDescriptor>(
        this DynamicUpdateRequest request,
        Update.ModelOneofCase modelCase,
        Func<Update, TDescriptor?> wanted,
        Func<Update, TDescriptor?> absent
    )
        where TDescriptor : class
    {
        var drained = request
            .Updates.Where(x =>
                x.ModelCase == modelCase && wanted(x) is not null && absent(x) is null
            )
            .ToList();
        // Removal runs after ToList so the list is not changed while it is enumerated. Remove
        // takes the first equal update, so duplicates are each removed once.
        foreach (var update in drained)
            request.Updates.Remove(update);
        return drained.Select(x => wanted(x)).ToList();
    }
}
