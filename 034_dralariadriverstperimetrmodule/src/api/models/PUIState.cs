/*
 * Value record pairing a number and a channel number with state strings and an internal type.
 */
namespace dralaria.driver.st_perimetr.module.api.models;

record struct PUIState(int Number, int ChannelNumber, string[] States, string InternalType);
