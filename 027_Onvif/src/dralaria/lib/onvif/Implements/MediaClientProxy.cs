/*
 * Wraps ONVIF media-service operations: it lists or reads profiles, resolves a stream URI,
 * attaches a PTZ configuration to a profile, writes a video encoder configuration and lists
 * compatible analytics configurations. Each method takes the Media contract operation from a
 * lambda, fills a request with the caller's tokens or configuration, and returns the task from
 * OnvifHttpClient.PostCommand directly without awaiting it. The caller supplies the media service
 * address and the camera time on every call. No state is kept between calls, so one instance can
 * serve several media addresses.
 */
using Onvif.Services;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.lib.onvif.Implements
{
	public class MediaClientProxy
	{
		/// <summary>
		/// Supplied by the caller and kept as it is; every request goes through it.
		/// </summary>
		private readonly OnvifHttpClient _httpClient;
		public  MediaClientProxy(OnvifHttpClient httpClient)
		{
			_httpClient = httpClient;
		}


		public Task<GetProfilesResponse> GetMediaProfiles(string xMediaAddr, DateTime cameraTime, CancellationToken token = default(CancellationToken))
		{
			// The lambda never runs. Only the called method is read from its expression tree, so
			// passing null as the argument has no effect.
			MethodInfo cmdInfo = SymbolExtensions.GetMethodInfo<Media, GetProfilesResponse>(media => media.GetProfiles(null));
			GetProfilesRequest arg = new GetProfilesRequest();
			return _httpClient.PostCommand<GetProfilesResponse>(cmdInfo, arg, xMediaAddr, cameraTime, token);
		}

		public Task<GetStreamUriResponse> GetStreamUri(string xMediaAddr, string profileToken, StreamSetup setup, DateTime cameraTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo cmdInfo = SymbolExtensions.GetMethodInfo<Media, GetStreamUriResponse>(media => media.GetStreamUri(null));
			// The setup object is sent as given; a null setup reaches the request builder
			// unchanged.
			GetStreamUriRequest arg = new GetStreamUriRequest { ProfileToken = profileToken, StreamSetup = setup };
			return _httpClient.PostCommand<GetStreamUriResponse>(cmdInfo, arg, xMediaAddr, cameraTime, token);
		}

		public Task<GetProfileResponse> GetMediaProfile(string xMediaAddr, string profileToken, DateTime cameraTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo cmdInfo = SymbolExtensions.GetMethodInfo<Media, GetProfileResponse>(media => media.GetProfile(null));
			// profileToken selects one profile, whereas GetMediaProfiles returns all of them
			// without a token.
			GetProfileRequest arg = new GetProfileRequest { ProfileToken = profileToken};
			return _httpClient.PostCommand<GetProfileResponse>(cmdInfo, arg, xMediaAddr, cameraTime, token);
		}

		public  Task<AddPTZConfigurationResponse> AddPtzConfiguration(string xMediaAddr, string profileToken, string configToken, DateTime cameraTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo cmdInfo = SymbolExtensions.GetMethodInfo<Media, AddPTZConfigurationResponse>(media => media.AddPTZConfiguration(null));
			// Links the PTZ configuration named by configToken to the profile named by
			// profileToken.
			AddPTZConfigurationRequest arg = new AddPTZConfigurationRequest { ProfileToken = profileToken, ConfigurationToken = configToken };
			return _httpClient.PostCommand<AddPTZConfigurationResponse>(cmdInfo, arg, xMediaAddr, cameraTime, token);
		}

		public Task<SetVideoEncoderConfigurationResponse> SetVideoEncoderConfiguration(string xMediaAddr, VideoEncoderConfiguration config, bool forcePersistence, DateTime cameraTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo cmdInfo = SymbolExtensions.GetMethodInfo<Media, SetVideoEncoderConfigurationResponse>(media => media.SetVideoEncoderConfiguration(null));
			// forcePersistence is copied into the request; when it is true, the device is asked to
			// keep the new configuration across reboots.
			SetVideoEncoderConfigurationRequest arg = new SetVideoEncoderConfigurationRequest { Configuration = config, ForcePersistence = forcePersistence};
			return _httpClient.PostCommand<SetVideoEncoderConfigurationResponse>(cmdInfo, arg, xMediaAddr, cameraTime, token);
		}

		/// <summary>
		/// Lists the analytics configurations that can be added to the given profile.
		/// </summary>
		public Task<GetCompatibleVideoAnalyticsConfigurationsResponse> GetCompatibleVideoAnalyticsConfigurations(string xMediaAddr, string profileToken, DateTime cameraTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo cmdInfo = SymbolExtensions.GetMethodInfo<Media, GetCompatibleVideoAnalyticsConfigurationsResponse>(media => media.GetCompatibleVideoAnalyticsConfigurations(null));
			GetCompatibleVideoAnalyticsConfigurationsRequest arg = new GetCompatibleVideoAnalyticsConfigurationsRequest { ProfileToken = profileToken};
			return _httpClient.PostCommand<GetCompatibleVideoAnalyticsConfigurationsResponse>(cmdInfo, arg, xMediaAddr, cameraTime, token);
		}
	}
}
