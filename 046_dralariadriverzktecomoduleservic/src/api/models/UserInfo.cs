namespace dralaria.driver.zkteco.module.services.api.models {
	/// <summary>
	/// User info data structure
	/// </summary>
	/// <param name="Uid">Unique identifier</param>
	/// <param name="Name">First Name</param>
	/// <param name="Surname">Surname</param>
	/// <param name="Card">Card</param>
	public record struct UserInfo(
		string Uid,
		string Name,
		string Surname,
		string Card
	) {
		/// <summary>
		/// Empty instance
		/// </summary>
		public static readonly UserInfo Empty = new (string.Empty, string.Empty, string.Empty, "0" );

		/// <summary>
		/// True only when all four fields are empty strings; any null field, as in
		/// default(UserInfo), makes it false.
		/// </summary>
		public readonly bool IsEmpty => string.Empty.Equals(Uid) && string.Empty.Equals(Name) && string.Empty.Equals(Surname) && string.Empty.Equals(Card);
		
	}
}
