namespace dralaria.driver.zkteco.module.services.api.models {
	/// <summary>
	/// Zk terminals card structure
	/// </summary>
	/// <param name="Id">Id of card inside terminal. If &lt; 0 – delete from terminal</param>
	/// <param name="Uid">Tz/Person Id</param>
	/// <param name="Name">Name of the person</param>
	/// <param name="Surname">Surname of the person</param>
	/// <param name="Card">Card data – could be empty</param>
	/// <param name="Password">Some devices support PIN on card</param>
	/// <param name="StartTime">Start time of the validity of the card</param>
	/// <param name="EndTime">End of the validity of the card</param>
	/// <param name="Privilage">Security level of user (admin, user, etc)</param>
	/// <param name="AccessedDoors">Array of doors' ids that this card could be used on</param>
	/// <param name="FingerPrints">Finger prints in base64 as returned by ZkTeco</param>
	/// <param name="Face">Face templates</param>
	/// <param name="MultiBioData">Further bio fingerprint</param>
	/// <param name="LinkedTzId">TZ of the person providing additional inside infos – like additional name for example</param>
	public record struct ApiPerson(
		int Id,
		string Uid,
		string Name,
		string Surname,
		ProximityCard Card,
		string Password,
		DateTime StartTime,
		DateTime EndTime,
		int Privilage,
		int[] AccessedDoors,
		ZkFingerPrint[] FingerPrints,
		ZkFace Face,
		ZkMultiBioData MultiBioData,
		string LinkedTzId
	);
}
