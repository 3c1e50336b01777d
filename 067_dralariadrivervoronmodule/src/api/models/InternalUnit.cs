/*
 * Value record for one unit: address, parent address, name, branch flag.
 */
namespace dralaria.driver.voron.module.api.models;

internal record struct InternalUnit(int Address, int ParentAddress, string Name, bool IsBranch);
