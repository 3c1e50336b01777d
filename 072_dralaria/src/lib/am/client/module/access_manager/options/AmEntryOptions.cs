/*
 * Per-entity list settings: a page size and named boolean include flags.
 */
namespace dralaria.lib.am.client.module.access_manager.options;

public readonly record struct AmEntryOptions(int PageSize, Dictionary<string, bool> Includes);
