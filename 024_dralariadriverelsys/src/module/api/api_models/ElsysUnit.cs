/*
 * Value record forming a tree, since each unit nests further ElsysUnit children.
 */
namespace dralaria.driver.elsys.module.api.api_models;

internal record struct ElsysUnit(int Id, int Address, string Info, string Name, string InternalType, Param[] Settings, ElsysUnit[] Children);
