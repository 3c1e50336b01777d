namespace dralaria.driver.zkteco.module.services.api.models {
	/// <summary>
	/// Configuration option specific to ZkTeco Device driver.
	/// </summary>
	public class ZkTecoOptions {
		/// <summary>
		/// Network timeout in seconds.
		/// </summary>
		public int TimeoutInSeconds { get; set; }

		/// <summary>
		/// When fetching bulk data chunk size.
		/// </summary>
		public int ChunkSize { get; set; }

		/// <summary>
		/// If true, unknown events are sent as a cvs string composed by all bytes.
		/// </summary>
		public bool IsCvsEventEnabled { get; set; }

		/// <summary>
		/// If false, according to the data packet, the expected response is assumed.
		/// </summary>
		public bool IsExtendedEventsEnabled { get; set; } = true;
	}
}
