/*
 * Holds one set of mail-sending settings as a value type: the constructor fills every property,
 * the properties stay settable afterwards, and Deconstruct returns them in the same order.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts
{
	public record struct MailServer
	{
		/// <summary>
		/// Parameter order matches Deconstruct's out parameters, so a deconstructed value can be
		/// rebuilt; default(MailServer) skips this constructor, leaving strings null, numbers zero
		/// and UseSSL false.
		/// </summary>
		public MailServer(string AdditionalInfo1, string AdditionalInfo2, string AdditionalInfo3, int CompanyId, string SenderMailId, string SenderPwd, string SmtpName, int SmtpPort, int SmtpTimeOut, bool UseSSL, string WebURL)
		{
			this.AdditionalInfo1 = AdditionalInfo1;
			this.AdditionalInfo2 = AdditionalInfo2;
			this.AdditionalInfo3 = AdditionalInfo3;
			this.CompanyId = CompanyId;
			this.SenderMailId = SenderMailId;
			this.SenderPwd = SenderPwd;
			this.SmtpName = SmtpName;
			this.SmtpPort = SmtpPort;
			this.SmtpTimeOut = SmtpTimeOut;
			this.UseSSL = UseSSL;
			this.WebURL = WebURL;
		}

		/// <summary>
		/// As a record struct, equality compares each of these properties, so two values with
		/// identical settings are equal.
		/// </summary>
		public string AdditionalInfo1 { get; set; }
		public string AdditionalInfo2 { get; set; }
		public string AdditionalInfo3 { get; set; }
		public int CompanyId { get; set; }
		public string SenderMailId { get; set; }
		public string SenderPwd { get; set; }
		public string SmtpName { get; set; }
		public int SmtpPort { get; set; }
		public int SmtpTimeOut { get; set; }
		public bool UseSSL { get; set; }
		public string WebURL { get; set; }

		/// <summary>
		/// Readonly, so calling it on a readonly instance needs no defensive copy; tuple
		/// deconstruction binds by position, not name.
		/// </summary>
		public readonly void Deconstruct(out string AdditionalInfo1, out string AdditionalInfo2, out string AdditionalInfo3, out int CompanyId, out string SenderMailId, out string SenderPwd, out string SmtpName, out int SmtpPort, out int SmtpTimeOut, out bool UseSSL, out string WebURL)
		{
			AdditionalInfo1 = this.AdditionalInfo1;
			AdditionalInfo2 = this.AdditionalInfo2;
			AdditionalInfo3 = this.AdditionalInfo3;
			CompanyId = this.CompanyId;
			SenderMailId = this.SenderMailId;
			SenderPwd = this.SenderPwd;
			SmtpName = this.SmtpName;
			SmtpPort = this.SmtpPort;
			SmtpTimeOut = this.SmtpTimeOut;
			UseSSL = this.UseSSL;
			WebURL = this.WebURL;
		}
	}
}
