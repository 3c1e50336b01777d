/*
 * Lets MVC bind application/soap+xml request bodies, in UTF-8 or UTF-16, to the EventEnvelope that
 * EventsController.NotifyEvent takes from the body. The whole body is read as text in the encoding
 * the base class selected, and that text is then deserialized with XmlSerializer. Any error turns
 * into a formatter failure rather than an exception.
 */
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.Net.Http.Headers;
using System.Text;
using System.Xml.Serialization;

namespace dralaria.driver.integral.module.formatters
{
    // https://docs.microsoft.com/en-us/aspnet/core/web-api/advanced/formatting?view=aspnetcore-5.0#custom-formatters
    public class EventInputFormatter : TextInputFormatter
    {
        public EventInputFormatter()
        {
            // MVC only chooses this formatter for requests whose content type matches this media
            // type.
            SupportedMediaTypes.Add(MediaTypeHeaderValue.Parse("application/soap+xml"));
            SupportedEncodings.Add(Encoding.UTF8);
            SupportedEncodings.Add(Encoding.Unicode);
        }

        public async override Task<InputFormatterResult> ReadRequestBodyAsync(
            InputFormatterContext context,
            Encoding encoding)
        {
            var httpContext = context.HttpContext;
            var serviceProvider = httpContext.RequestServices;

            var logger = serviceProvider.GetRequiredService<ILogger<EventInputFormatter>>();

            try
            {
                EventEnvelope envelope;
                var xml = string.Empty;

                // The encoding comes from the base class, chosen from the request charset among
                // SupportedEncodings; disposing the reader also disposes the request body stream.
                using (var reader = new StreamReader(httpContext.Request.Body, encoding))
                {
                    var tempXml = await reader.ReadToEndAsync();
                    xml = tempXml;

                    // XmlSerializer XmlRootAttribute requires that aliases be set.
                    // Workaround it by deserializing from in-memory XML.
                    var serializer = new XmlSerializer(typeof(EventEnvelope));
                    using (TextReader xmlReader = new StringReader(xml))
                    {
                        envelope = (EventEnvelope)serializer.Deserialize(xmlReader);
                    }
                }

                return await InputFormatterResult.SuccessAsync(envelope);
            }
            catch
            {
                // Malformed XML or a read error ends here and marks binding as failed; the
                // exception detail is discarded.
                return await InputFormatterResult.FailureAsync();
            }
        }
    }
}
