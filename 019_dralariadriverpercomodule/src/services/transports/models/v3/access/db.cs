/*
 * Records for the JSON messages that write a user database and a reader's access settings, and
 * that send a reboot command; System.Text.Json maps each property to the snake_case key named in
 * its attribute.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record UserDb(
	[property: JsonPropertyName("options")] Options Options,
	[property: JsonPropertyName("user")] List<User> User,
	[property: JsonPropertyName("right_user")] List<RightUser> RightUser,
	[property: JsonPropertyName("right_exdev")] List<RightAccess> RightExdev,
	[property: JsonPropertyName("uid")] List<Uid> Uid);

public record DbMessage(
	[property: JsonPropertyName("set")] string Set,

	[property: JsonPropertyName("user_db")] UserDb UserDb);

/// <summary>
/// The reply reuses the key user_db for a plain string, while a request sends an object under that
/// key.
/// </summary>
public record DbAnswer([property: JsonPropertyName("user_db")] string UserDb);

public record DbResult(
	[property: JsonPropertyName("answer")] DbAnswer Answer,
	[property: JsonPropertyName("user_db")] UserDb UserDb);

/// <summary>
/// Number is a byte, so a JSON value outside 0 to 255 fails deserialization.
/// </summary>
public record struct ReaderGeneralAccess(
	[property: JsonPropertyName("number")] byte Number,
	[property: JsonPropertyName("antipass")] string Antipass);

public record struct ReaderGeneralAccessMessage(
	[property: JsonPropertyName("set")] string Set,
	[property: JsonPropertyName("exdev")] ReaderGeneralAccess ReaderGeneralAccess);

/// <summary>
/// Nullable, so a reply without exdev deserializes to null.
/// </summary>
public record struct ReaderGeneralAccessAnswer([property: JsonPropertyName("exdev")]
	string? ExdevDir);

public record struct ReaderGeneralAccessResult(
	[property: JsonPropertyName("answer")] ReaderGeneralAccessAnswer Answer,
	[property: JsonPropertyName("exdev")] ReaderGeneralAccess ReaderGeneralAccess);

/// <summary>
/// Reboot is typed object, so the serializer writes the runtime type it holds; an RConfig instance,
/// having no properties, becomes {}.
/// </summary>
public record struct RebootCommand(
	[property: JsonPropertyName("control")] string Control,
	[property: JsonPropertyName("reboot")] object Reboot)
{
	/// <summary>
	/// The reboot parameters: none, so the controller restarts at once.
	/// </summary>
	public record struct RConfig;
}
