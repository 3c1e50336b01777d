/*
 * Reference-type record with Param settings and a child ElsysUnit array.
 */
using System;

namespace dralaria.driver.elsys.module.api.api_models;

internal record ElsysKsk(int Id, string Name, int Address, string Info, string Type, Param[] settings, ElsysUnit[] Children);
