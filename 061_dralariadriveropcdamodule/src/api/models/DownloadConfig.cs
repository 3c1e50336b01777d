/*
 * Value records carrying download options: a layer-loading flag with a filter, and a server paired
 * with a group id.
 */
using dralaria.driver.opc.da.module.consts;
using dralaria.driver.opc.da.module.interfaces.units;

namespace dralaria.driver.opc.da.module.api.models;

public readonly record struct DownloadSettings(bool LayerLoading, DownloadFilter DownloadFilter);

public readonly record struct DownloadConfigOptions(IServer Server, string GroupId);
