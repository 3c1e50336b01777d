/*
 * Turns a root unit's settings into the settings objects for the OPC DA API. These are connection
 * settings holding an IP address, and download settings holding a layer-loading flag and a type
 * filter.
 */
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.consts;

namespace dralaria.driver.opc.da.module.utils
{
	internal static class RootExtension
	{
		internal static RootSettings GetRootSettigs(this IUnit root) => 
			new RootSettings
			{
				IpAddress = root.Settings.Get("ip_address", "127.0.0.1")
			};

		internal static DownloadSettings GetRootDownloadSettigs(this IUnit root)
		{
			// If download_settings is absent, the defaults apply: layer loading off and all five
			// type filters on.
			var settings = root.Settings.Get(
				"download_settings",
				(ISettings)new IxrarenSettings<object>(new Dictionary<string, object>()
				{
					{ "layer_loading", false },
					{ "download_filters_uint", true },
					{ "download_filters_int", true },
					{ "download_filters_double", true },
					{ "download_filters_string", true },
					{ "download_filters_bool", true }
				}));

			// Each flag that is true ORs its DownloadFilter value into the result, which passes
			// through a byte cast. With all five true the filter is UInt|Int|Double|String|Bool,
			// and with all false it is None.
			return new()
			{
				LayerLoading = settings.Get<bool>("layer_loading"),
				DownloadFilter =
					(DownloadFilter)(
						(byte)
						(
							 (settings.Get<bool>("download_filters_uint") ? DownloadFilter.UInt : DownloadFilter.None)
							|(settings.Get<bool>("download_filters_int")  ? DownloadFilter.Int : DownloadFilter.None)
							|(settings.Get<bool>("download_filters_double")  ? DownloadFilter.Double : DownloadFilter.None)
							|(settings.Get<bool>("download_filters_string")  ? DownloadFilter.String : DownloadFilter.None)
							|(settings.Get<bool>("download_filters_bool")  ? DownloadFilter.Bool : DownloadFilter.None)
						)
					)
			};
		}
	}
}
