namespace dralaria.driver.zkteco.module.services.api.models {
	/// <summary>
	/// Door configuration structure.
	/// </summary>
	/// <param name="DoorId">The door ID.</param>
	/// <param name="VerifyType">The verification type (see notes).</param>
	/// <param name="InterTime">The interlock time in seconds (see notes).</param>
	/// <param name="Delay">The time to keep the lock closed in seconds (see notes).</param>
	/// <param name="ActiveTz">The active time zone (See notes).</param>
	/// <param name="SensorType">The sensor type (see notes).</param>
	/// <param name="PassageModeTz">The passage mode time zone (see notes).</param>
	/// <remarks>
	/// VerifyType could be:
	///	0 = access forbidden, TZ
	/// 
	///	1 = ALWAYS UNLOCK ON ACCESS
	///	2 = FINGERPRINT ONLY
	///	3 = CARD ONLY
	///	4 = CARD + FINGERPRINT
	///	5 = PASSWORD ONLY
	///	6 = PASSWORD + FINGERPRINT
	///	7 = PASSWORD + CARD
	///	8 = PASSWORD + CARD + FINGERPRINT
	///	9 = PASSWORD or CARD
	///	10 = PASSWORD + test verify, test whether the person can access on the verification time period.
	///	11 = PASSWORD + gives an alarm, and then unlock depending on set.
	///	 
	/// InterTime: Used to double the lock control or the lock interlock operation (see Door setting) (0~254)
	/// Delay: (lock open duration)
	/// ActiveTz ExtendedTypeSpecial timezone (access time of door)
	/// SensorType: 0=None, 1=NormallyOpen, 2=NormallyClose
	/// PassageMode: 0=Normal, 1=AlwaysOpen, 2=AlwaysClose (You don't need to define PassageMode timezone id, because is a mode)
	/// </remarks>
	public record struct ApiDoorConfig(
		int DoorId,
		int VerifyType,
		int InterTime,
		int Delay,
		int ActiveTz,
		int SensorType,
		int PassageModeTz
	);
}
