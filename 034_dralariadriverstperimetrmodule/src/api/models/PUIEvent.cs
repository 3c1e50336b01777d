/*
 * Value record of one event: device and channel numbers, event text and time.
 */
namespace dralaria.driver.st_perimetr.module.api.models;

internal record struct PUIEvent(int Number, int ChannelNumber, string Event, DateTime Time);
