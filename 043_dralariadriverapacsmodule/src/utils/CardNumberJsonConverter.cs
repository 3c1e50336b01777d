using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.utils
{
    /// <summary>
    /// Converter for handling card numbers in JSON serialization and deserialization.
    /// </summary>
    public class CardNumberJsonConverter : JsonConverter<long>
    {
        /// <summary>
        /// Reads and converts the JSON to a long value.
        /// </summary>
        /// <param name="reader">The JSON reader.</param>
        /// <param name="typeToConvert">The type to convert to.</param>
        /// <param name="options">The JSON serializer options.</param>
        /// <returns>The converted long value.</returns>
        public override long Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Only a JSON number is accepted on read, even though Write emits a string, so a value
            // this converter wrote cannot be read back by it.
            if (reader.TokenType == JsonTokenType.Number)
            {
                // GetInt64 throws if the number has a fraction or lies outside the long range.
                return reader.GetInt64();
            }

            // Strings, null and every other token kind end here, so a card number sent as quoted
            // text fails deserialization.
            throw new InvalidOperationException($"{nameof(CardNumberJsonConverter)}::Read(). Expected JsonTokenType.Number");
        }

        /// <summary>
        /// Writes the long value to JSON as a string.
        /// </summary>
        /// <param name="writer">The JSON writer.</param>
        /// <param name="value">The value to write.</param>
        /// <param name="options">The JSON serializer options.</param>
        public override void Write(Utf8JsonWriter writer, long value, JsonSerializerOptions options)
        {
            // The number goes out as a JSON string, so the receiving side sees text, not a numeric
            // value. Invariant culture is not forced, so the text follows the current culture's
            // number format.
            writer.WriteStringValue(value.ToString()); //// Cast to string extremely necessary
        }
    }
}
