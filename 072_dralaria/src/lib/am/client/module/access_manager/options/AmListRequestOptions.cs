/*
 * Groups list settings for departments, people, levels and timezones in one value.
 */
namespace dralaria.lib.am.client.module.access_manager.options;

public readonly record struct AmListRequestOptions(AmEntryOptions Department, AmEntryOptions Person, AmEntryOptions Level, AmEntryOptions Timezone);
