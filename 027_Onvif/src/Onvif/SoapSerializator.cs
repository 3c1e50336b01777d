/*
 * Turns raw camera HTTP response text into either a typed ONVIF result or an exception. The
 * envelope is located by plain text search and everything before it, such as the status line and
 * headers, is dropped; the XML is then parsed and positioned on the first element inside the SOAP
 * 1.2 Body. A Fault element there is mapped to an authorization or protocol exception; any other
 * element is deserialized into the caller's type with a serializer whose root matches that
 * element. When the body cannot be read, the HTTP status line is checked so non-2xx replies
 * surface as status-specific exceptions instead.
 */
using dralaria.lib.onvif.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Onvif;

public static class SoapSerializator
{
    static XPathNavigator ReadBodyXmlNodeFromResponse(string response)
    {
        // Returns null when no envelope start tag exists, which is reported as an empty response.
        string soapEnvelope = DistinguishSoapFromRequest(response);
        if (string.IsNullOrEmpty(soapEnvelope))
        {
            throw new EmptySoapResponseException("Камера не ответила на текущий запрос.");
        }

        // Every occurrence in the text is replaced, so capitalised boolean values pass the
        // serializer, which accepts only the lowercase XML Schema spellings.
        soapEnvelope = soapEnvelope.Replace("TRUE", "true");

        XDocument xmlResponse;
        try
        {
            xmlResponse = XDocument.Parse(soapEnvelope);
        }
        catch (Exception innerException)
        {
            throw new CantDeserializeOnvifResponseException("Невозможно прочитать xml-ответ камеры.", innerException);
        }

        if (xmlResponse.Root == null)
        {
            throw new OnvifCameraProtocolException("Xml hasn't root node");
        }

        XPathNavigator bodyXmlNodeFromResponse = xmlResponse.Root.CreateNavigator();
        // Only the SOAP 1.2 envelope namespace is matched; a Body in another namespace is reported
        // as missing.
        if (!bodyXmlNodeFromResponse.MoveToChild("Body", "http://www.w3.org/2003/05/soap-envelope"))
        {
            throw new OnvifCameraProtocolException("'Body' element hasn't been found");
        }

        // Moves onto the first element child of Body, which is either the operation response or a
        // Fault.
        if (!bodyXmlNodeFromResponse.MoveToChild(XPathNodeType.Element))
        {
            throw new OnvifCameraProtocolException("'Body' element is empty");
        }

        return bodyXmlNodeFromResponse;
    }

    /// <summary>
    /// Parses the first line of the response, e.g. "HTTP/1.1 401 Unauthorized\r\n..." gives status
    /// 401 and message "Unauthorized"; returns false when the first word does not start with HTTP
    /// or the second is not an integer.
    /// </summary>
    static bool ReadHttpStatus(string response, out int status, out string message)
    {
        status = -1;
        message = string.Empty;

        var responseTokenizer = new StringTokenizer(response);
        var responseLine = new StringTokenizer(responseTokenizer.GetTokenOrReminder('\r', '\n'));
        var version = responseLine.GetTokenOrReminder(' ');
        if (!version.StartsWith("HTTP", StringComparison.OrdinalIgnoreCase))
            return false;

        if (!int.TryParse(responseLine.GetTokenOrReminder(' '), out status))
            return false;

        message = responseLine.GetReminder();

        return true;
    }

    public static T DeserializeOnvifDataResponse<T>(string response)
    {
        XPathNavigator responseRootNode;
        try
        {
            responseRootNode = SoapSerializator.ReadBodyXmlNodeFromResponse(response);
        }
        catch (Exception)
        {
            // A 2xx status, or an unreadable status line, falls through to rethrow the original
            // body-reading exception.
            if (SoapSerializator.ReadHttpStatus(response, out int status, out string message))
            {
                if (status < 200 || status >= 300)
                {
                    if (status == 401)
                        throw new OnvifAuthorizeException(message);
                    else
                        throw new OnvifCameraHttpStatusException(status, message);
                }
            }

            // Bare throw keeps the original exception and its stack trace.
            throw;
        }

        if (responseRootNode.LocalName == SoapSerializator._faultElementLocalName)
        {
            throw SoapSerializator.DeserializeFault(responseRootNode);
        }

        // The root name and namespace come from the element actually received, so T deserializes
        // whatever response element the camera used.
        XmlSerializer serializer =
            SoapSerializerCash.GetSerializer(
                new XmlRootAttribute()
                {
                    ElementName = responseRootNode.LocalName,
                    Namespace = responseRootNode.NamespaceURI
                },
                typeof(T));

        try
        {
            // ReadSubtree confines the serializer to the body child, leaving the envelope out.
            return (T)serializer.Deserialize(responseRootNode.ReadSubtree());
        }
        catch (Exception innerException)
        {
            throw new CantDeserializeOnvifResponseException(innerException.Message, innerException);
        }
    }

    /// <summary>
    /// Returns rather than throws so callers can write throw DeserializeFault(...); checks run in
    /// order: reason text containing "authorized" (case-sensitive), then a subcode ending in
    /// NotAuthorized, otherwise a protocol exception carrying the fault text.
    /// </summary>
    private static Exception DeserializeFault(XPathNavigator xNav)
    {
        XmlSerializer serializer =
            SoapSerializerCash.GetSerializer(
                new XmlRootAttribute()
                {
                    ElementName = xNav.LocalName,
                    Namespace = xNav.NamespaceURI
                },
                typeof(ResponseFault));

        ResponseFault responseFault;

        try
        {
            responseFault = (ResponseFault)serializer.Deserialize(xNav.ReadSubtree());
        }
        catch (Exception innerException)
        {
            // A fault that cannot itself be deserialized is reported as a deserialization failure.
            return new CantDeserializeOnvifResponseException(innerException.Message, innerException);
        }

        if (!string.IsNullOrEmpty(responseFault.Reason.Text) && responseFault.Reason.Text.Contains("authorized"))
        {
            return new OnvifAuthorizeException("Ошибка авторизации. Проверьте учетные данные устройства.");
        }

        var subcodeValue = responseFault.Code?.Subcode?.Value;
        if (subcodeValue != null && subcodeValue.EndsWith("NotAuthorized"))
        {
            return new OnvifAuthorizeException();
        }

        if (subcodeValue != null && subcodeValue.EndsWith("NotSupported"))
        {
            throw new OnvifCameraProtocolException(responseFault.ToString());
        }

        return new OnvifCameraProtocolException(responseFault.ToString());
    }

    /// <summary>
    /// For "HTTP/1.1 200 OK\r\n...\r\n\r\n&lt;s:Envelope ...&gt;" the prefix is "s", so the text
    /// from "&lt;s:Envelope" onward is returned.
    /// </summary>
    private static string DistinguishSoapFromRequest(string response)
    {
        string pref = GetEnvelopePrefix(response);
        int start = string.IsNullOrEmpty(pref)
            ? response.IndexOf("<Envelope", StringComparison.Ordinal)
            : response.IndexOf("<" + pref + ":Envelope", StringComparison.Ordinal);
        if (start == -1)
        {
            return null;
        }

        return response.Remove(0, start);
    }

    /// <summary>
    /// Walks back from the first "Envelope" occurrence to the preceding '&lt;' and collects the
    /// prefix between them. For "&lt;s:Envelope" it returns "s", for "&lt;Envelope" an empty prefix. It
    /// returns null when "Envelope" is absent.
    /// </summary>
    private static string GetEnvelopePrefix(string response)
    {
        int envIdx = response.IndexOf("Envelope", StringComparison.Ordinal);
        if (envIdx == -1)
        {
            return null;
        }

        // The envIdx > 0 test keeps the index in range when Envelope starts the string.
        if (envIdx > 0 && response[envIdx - 1] == '<')
        {
            return "";
        }

        string prefix = "";
        // Starting at envIdx - 2 skips the character just before Envelope; for "<soap:Envelope"
        // envIdx is 6, so the loop collects indices 4 down to 1 and yields "soap".
        for (int i = envIdx - 2; i >= 0; i--)
        {
            if (response[i] == '<')
            {
                break;
            }

            prefix = response[i] + prefix;
        }

        return prefix;
    }

    /// <summary>
    /// Throws on a missing, unparseable or fault response and returns silently otherwise; unlike
    /// DeserializeOnvifDataResponse it does not consult the HTTP status line.
    /// </summary>
    public static void CheckForErrors(string response)
    {
        XPathNavigator bodyXmlNodeFromResponse = ReadBodyXmlNodeFromResponse(response);

        if (bodyXmlNodeFromResponse.LocalName != _faultElementLocalName)
        {
            return;
        }

        throw DeserializeFault(bodyXmlNodeFromResponse);
    }

    private const string _faultElementLocalName = "Fault";
}
