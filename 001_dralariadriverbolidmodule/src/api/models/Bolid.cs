namespace dralaria.driver.bolid.module.api.models;

/// <summary>
/// Запрос на добавление персоны 
/// </summary>
public record AddPersonRequest : RequestWithToken {
	/// <summary>
	/// Данные о персоне
	/// </summary>
	
	public required TPersonData PersonData { get; set; }
}

/// <summary>
/// Запрос на удаления персоны
/// </summary>
public record DeletePersonRequest: RequestWithToken {
	/// <summary>
	/// Данные о персоне
	/// </summary>
	public required TPersonData PersonData { get; set; }
}

/// <summary>
/// Запрос на отмену считывания/добавления отпечатка папиллярного узора
/// </summary>
public record CancelBioPrintReadingRequest : RequestWithToken
{
	/// <summary>
	/// Id прибора
	/// </summary>
	public int DeviceId { get; set; }

	/// <summary>
	/// Тип отпечатка
	/// </summary>
	public required string PrintType { get; set; }
}

/// <summary>
/// Запрос на получение отпечатка с считывателя
/// </summary>
public record GetBioPrintFromReaderRequest : RequestWithToken
{
	/// <summary>
	/// Id прибора
	/// </summary>
	public int DeviceId
	{
		// DeviceId is not marked required, so a request built without it silently carries 0 as the
		// device id. Nothing in this record rejects 0 or negative values.
		get; set;
	}

	/// <summary>
	/// Тип отпечатка
	/// </summary>
	public required string PrintType
	{
		// Because of required, the compiler rejects any object initializer that omits PrintType,
		// unlike DeviceId. Its content is not checked here, so an empty string is accepted. Record
		// equality compares it case-sensitively.
		get; set;
	}
}

/// <summary>
/// Запрос на получение персоны по ее Id
/// </summary>
public record GetPersonByIdRequest : RequestWithToken
{
	/// <summary>
	/// Id персоны

	/// </summary>
	public int Id { get; set; }

	/// <summary>
	/// Без фото

	/// </summary>
	public bool WithoutPhoto { get; set; }

}

/// <summary>
/// Запрос на получение персоны по ее табельному номеру
/// </summary>
public record GetPersonByTabNumberRequest : RequestWithToken
{
	/// <summary>
	/// Tabel number

	/// </summary>
	public required string TabNum { get; set; }

	/// <summary>
	/// Без фото

	/// </summary>
	public bool WithoutPhoto { get; set; }

}
