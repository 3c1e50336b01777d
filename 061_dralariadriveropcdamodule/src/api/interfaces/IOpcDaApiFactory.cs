/*
 * Builds the DA API from root settings, then the event and grubber APIs, and each of those takes
 * that DA API instance.
 */
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.api.interfaces;

public interface IOpcDaApiFactory
{
	IOpcDaApi GetOpcDaApi(RootSettings settings);

	IEventApi GetEventApi(RootSettings settings, IOpcDaApi opcDaApi);

	IGrubberApi GetGrubberApi(RootSettings rootSettings, DownloadSettings downloadSettingsS, IOpcDaApi opcDaApi);
}
