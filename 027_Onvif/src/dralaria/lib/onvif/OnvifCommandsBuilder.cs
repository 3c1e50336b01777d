/*
 * Builds SOAP 1.2 request text for ONVIF devices as plain strings. PrepareCommand takes the SOAP
 * action from the method's OperationContractAttribute and serializes each request object with
 * XmlSerializer. It moves the serialized children under the element named by the request's
 * MessageContractAttribute, then hands that body to CreateGetOnvifEnvelope. CreateGetOnvifEnvelope
 * wraps the body in a header with an optional WS-Security UsernameToken, WS-Addressing Action,
 * ReplyTo and an optional To. A null method makes PrepareCommand return the WS-Discovery Probe
 * with a new MessageID instead. The single-request overload can also put a raw HTTP POST header in
 * front, with Content-Length set to the envelope's UTF-8 byte count.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace dralaria.lib.onvif
{
    public static class OnvifCommandsBuilder
    {
        public enum OnvifParamType
        {
            None = 0,
            AddressTo
        }

        /// <summary>
        /// WS-Discovery Probe asking for NetworkVideoTransmitter devices. PrepareCommand returns it
        /// with a fresh MessageID when no method is given.
        /// </summary>
        public const string FindCamerasEnvelope =
@"<SOAP-ENV:Envelope xmlns:SOAP-ENV=""http://www.w3.org/2003/05/soap-envelope"" xmlns:a=""http://schemas.xmlsoap.org/ws/2004/08/addressing"">
  <SOAP-ENV:Header>
    <a:Action SOAP-ENV:mustUnderstand=""1"">http://schemas.xmlsoap.org/ws/2005/04/discovery/Probe</a:Action>
    <a:MessageID>urn:uuid:8aff0153-2eb4-4a7e-b619-05940fff5760</a:MessageID>
    <a:ReplyTo>
      <a:Address>http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</a:Address>
    </a:ReplyTo>
    <a:To SOAP-ENV:mustUnderstand=""1"">urn:schemas-xmlsoap-org:ws:2005:04:discovery</a:To>
  </SOAP-ENV:Header>
  <SOAP-ENV:Body>
    <Probe xmlns=""http://schemas.xmlsoap.org/ws/2005/04/discovery"">
      <d:Types xmlns:d=""http://schemas.xmlsoap.org/ws/2005/04/discovery"" xmlns:dp0=""http://www.onvif.org/ver10/network/wsdl"">
        dp0:NetworkVideoTransmitter
      </d:Types>
    </Probe>
  </SOAP-ENV:Body>
</SOAP-ENV:Envelope>";

        /// <summary>
        /// Writes the request line and headers of an HTTP/1.1 POST, each ending in CRLF, then the
        /// empty line that closes the header block, so the envelope can be appended directly after
        /// it. The action is repeated in the Content-Type action parameter, as SOAP 1.2 over HTTP
        /// expects. contentLength must be the byte count of the body that follows, not its
        /// character count.
        /// </summary>
        public static string CreateHttpHeader(string xAddr, Uri uri, string action, int contentLength)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append($@"POST {xAddr} HTTP/1.1" + "\r\n");
            // The port is always written, even the default one; an http Uri without a port gives
            // "Host: name:80".
            sb.Append($@"Host: {uri.Host}:{uri.Port}" + "\r\n");
            sb.Append($@"Content-Type: application/soap+xml; charset=utf-8; action=""{action}""" + "\r\n");

            sb.Append($@"Content-Length: {contentLength}" + "\r\n");

            sb.Append($@"Accept-Encoding: gzip, deflate" + "\r\n");
            // Asking the server to close the connection after replying means the end of the stream
            // also marks the end of the response.
            sb.Append($@"Connection: close" + "\r\n");
            sb.Append("\r\n");

            return sb.ToString();
        }



        /// <summary>
        /// Returns attribue of T type
        /// </summary>
        private static T GetAttribute<T>(MemberInfo memberInfo) where T : Attribute
        {
            return memberInfo.GetCustomAttribute<T>();
        }

        /// <summary>
        /// Gets type's namespace or null if MessageContractAttribute is not exists
        /// </summary>
        public static string GetWrapperNamespace(Type type)
        {
            return GetAttribute<MessageContractAttribute>(type)?.WrapperNamespace;
        }

        /// <summary>
        /// The method only supplies the action; the request object itself must carry
        /// MessageContractAttribute, whose WrapperName and WrapperNamespace name the body element.
        /// Checks run in order: a null method returns the discovery probe and ignores every other
        /// argument. A missing OperationContractAttribute, a null request or a missing
        /// MessageContractAttribute each throw ArgumentException. uri is read only when
        /// addHttpHeader is true.
        /// </summary>
        public static string PrepareCommand(MethodInfo onvifCommandMethod, object request, string xAddr, NetworkCredential account, DateTime cameraDateTime,
            bool addHttpHeader = false, Uri? uri = null)
        {
            if (onvifCommandMethod == null)
            {
                // A new MessageID on each call lets replies to separate probes be told apart; the
                // search text must match the MessageID in FindCamerasEnvelope exactly, or the
                // fixed ID would be sent unchanged.
                return FindCamerasEnvelope.Replace("urn:uuid:8aff0153-2eb4-4a7e-b619-05940fff5760", "urn:uuid:" + Guid.NewGuid().ToString());
            }

            var operationAttr = GetAttribute<OperationContractAttribute>(onvifCommandMethod);

            if (operationAttr == null)
            {
                throw new ArgumentException($"Method {onvifCommandMethod} has no OperationContractAttribute");
            }
            string action = operationAttr.Action;

            if (request == null)
            {
                throw new ArgumentException("Request is null", nameof(request));
            }

            var requestType = request.GetType();

            var messageContractAttr = GetAttribute<MessageContractAttribute>(requestType);
            if (messageContractAttr == null)
            {
                throw new ArgumentException("Request has no 'MessageContract' attribute", nameof(request));
            }

            var wrapperName = messageContractAttr.WrapperName;
            var wrapperNameSpace = messageContractAttr.WrapperNamespace;

            // The empty string content makes the wrapper serialize with start and end tags even if
            // no children are added.
            var requestXml = new XElement(XName.Get(wrapperName, wrapperNameSpace), "");
            // Passing the wrapper namespace as the default namespace places members that declare
            // no namespace of their own in the wrapper's namespace.
            XmlSerializer serializer = new XmlSerializer(requestType, wrapperNameSpace);
            // A throwaway container: the serializer writes the request's own root element as its
            // first child, and neither this name nor that root reaches the output.
            XElement el = new XElement(XName.Get("SomeName", wrapperNameSpace));

            using (XmlWriter writer = el.CreateWriter())
            {
                writer.WriteWhitespace("");
                serializer.Serialize(writer, request);
            }

            // Only the children of the serialized root are kept and moved under the contract
            // wrapper, so the body element carries WrapperName rather than the CLR type's element
            // name.
            foreach (var xElement in el.Elements().FirstOrDefault().Elements())
            {
                requestXml.Add(xElement);
            }

            // DisableFormatting keeps the body free of indentation whitespace.
            var strRes = CreateGetOnvifEnvelope(requestXml.ToString(SaveOptions.DisableFormatting), cameraDateTime, xAddr, action, account);
            if (!addHttpHeader)
            {
                return strRes;
            }
            if(uri == null)
            {
                throw new InvalidOperationException("Uri must be defined");
            }
            // UTF-8 byte count rather than string length, because any non-ASCII character takes
            // more than one byte; a single Cyrillic letter in a user name counts as 1 char but 2
            // bytes.
            var contentLength = Encoding.UTF8.GetByteCount(strRes);
            return CreateHttpHeader(xAddr, uri, action, contentLength) + strRes;
        }

        /// <summary>
        /// Same steps as the single-request overload, but each object in requestParams is
        /// serialized and wrapped, and the wrapper elements are joined in array order into one
        /// body. This overload has no HTTP header option. The first null item or item without
        /// MessageContractAttribute throws, and nothing is returned. An empty array gives an
        /// envelope whose body holds only an empty line.
        /// </summary>
        public static string PrepareCommand(MethodInfo onvifCommandMethod, object[] requestParams, string xAddr, NetworkCredential account, DateTime cameraDateTime)
        {
            if (onvifCommandMethod == null)
            {
                return FindCamerasEnvelope.Replace("urn:uuid:8aff0153-2eb4-4a7e-b619-05940fff5760", "urn:uuid:" + Guid.NewGuid().ToString());
            }

            OperationContractAttribute operationAttr = GetAttribute<OperationContractAttribute>(onvifCommandMethod);
            if (operationAttr == null)
            {
                throw new ArgumentException($"Method {onvifCommandMethod} has no OperationContractAttribute");
            }
            string action = operationAttr.Action;

            if (requestParams == null)
            {
                throw new ArgumentException("Invalid aragument requestParams");
            }

            StringBuilder stringBuilder = new StringBuilder();
            foreach (var request in requestParams)
            {
                if (request == null)
                {
                    throw new ArgumentException("Request is null", nameof(request));
                }

                var requestType = request.GetType();

                var messageContractAttr = GetAttribute<MessageContractAttribute>(requestType);
                if (messageContractAttr == null)
                {
                    throw new ArgumentException("Request has no 'MessageContract' attribute", nameof(request));
                }

                var wrapperName = messageContractAttr.WrapperName;
                var wrapperNameSpace = messageContractAttr.WrapperNamespace;

                var requestXml = new XElement(XName.Get(wrapperName, wrapperNameSpace), "");
                XmlSerializer serializer = new XmlSerializer(requestType, wrapperNameSpace);
                XElement el = new XElement(XName.Get("SomeName", wrapperNameSpace));

                using (XmlWriter writer = el.CreateWriter())
                {
                    writer.WriteWhitespace("");
                    serializer.Serialize(writer, request);
                }

                foreach (var xElement in el.Elements().FirstOrDefault().Elements())
                {
                    requestXml.Add(xElement);
                }

                // Wrapper elements are appended back to back with no separator between them.
                stringBuilder.Append(requestXml.ToString(SaveOptions.DisableFormatting));
            }

            return CreateGetOnvifEnvelope(stringBuilder.ToString(), cameraDateTime, xAddr, action, account);
        }

        /// <summary>
        /// serializedText is inserted into Body as is, so it must already be well-formed, escaped
        /// XML. Header children are written in the order Security, Action, ReplyTo, To; only
        /// ReplyTo is always present. The a prefix is bound here to the 2005/08 addressing
        /// namespace, unlike the 2004/08 one in the discovery probe. The trt, tt and xsi prefixes
        /// are declared on the root so body text may use them without declaring them.
        /// </summary>
        public static string CreateGetOnvifEnvelope(string serializedText, DateTime cameraDateTime, string xAddr, string action, NetworkCredential account = null)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@"<SOAP-ENV:Envelope xmlns:SOAP-ENV=""http://www.w3.org/2003/05/soap-envelope"" xmlns:trt=""http://www.onvif.org/ver10/media/wsdl"" xmlns:tt=""http://www.onvif.org/ver10/schema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:a=""http://www.w3.org/2005/08/addressing"">");
            sb.AppendLine(@"<SOAP-ENV:Header>");

            // With no account, or an empty user name, no Security element is written and
            // cameraDateTime is not used.
            if (account != null && !string.IsNullOrEmpty(account.UserName))
            {
                AddSecurity(sb, account.UserName, account.Password, cameraDateTime);
            }

            if (!string.IsNullOrEmpty(action))
            {
                AddAction(sb, action);
            }

            // The anonymous ReplyTo address asks for the reply on the same HTTP connection.
            AddReplyTo(sb, "http://www.w3.org/2005/08/addressing/anonymous");

            if (!string.IsNullOrEmpty(xAddr))
            {
                AddAddressTo(sb, xAddr);
            }

            sb.AppendLine(@"</SOAP-ENV:Header>");
            sb.AppendLine(@"<SOAP-ENV:Body>");

            sb.AppendLine(serializedText);

            sb.AppendLine(@"</SOAP-ENV:Body>");
            // Append rather than AppendLine, so the envelope has no trailing newline, which counts
            // in the caller's Content-Length.
            sb.Append(@"</SOAP-ENV:Envelope>");

            return sb.ToString();
        }

        /// <summary>
        /// Computes the UsernameToken PasswordDigest as Base64(SHA1(nonce bytes + UTF-8(created +
        /// password))). The nonce is decoded from Base64 first, so its raw bytes are hashed, not
        /// its text. A nonce that is not valid Base64 throws FormatException.
        /// </summary>
        private static string CreateOnvifDigest(string created, string password, string nonce)
        {
            byte[] nonceBytes = Convert.FromBase64String(nonce);
            var arr = nonceBytes.Concat(Encoding.UTF8.GetBytes(created + password)).ToArray();

            using (var sha1 = System.Security.Cryptography.SHA1.Create())
                return Convert.ToBase64String(sha1.ComputeHash(arr));
        }

        /// <summary>
        /// A 36-character GUID string becomes 36 UTF-8 bytes, which encode to 48 Base64 characters.
        /// </summary>
        private static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        #region purge

        private static StringBuilder AddSecurity2(this StringBuilder sb)
        {
            sb.Append(@"<Security s:mustUnderstand=""1"" xmlns=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd"">");
            sb.Append(@"<UsernameToken>");
            sb.Append(@"<Username>admin</Username>");
            sb.Append(@"<Password Type=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest"">PASSWORD_DIGEST_PLACEHOLDER</Password>");
            sb.Append(@"<Nonce EncodingType=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary"">hJdJn5TAwAJ8cw78GUJA2dWenSc=</Nonce>");
            sb.Append(@"<Created xmlns=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd"">2072-06-01T16:43:27.796Z</Created>");
            sb.Append(@"</UsernameToken>");
            sb.Append(@"</Security>");
            return sb;
        }

        public static string CreatePPSubscripTest(string xAddr, string login, string pass, DateTime time)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(@"<s:Envelope xmlns:s=""http://www.w3.org/2003/05/soap-envelope"" xmlns:a=""http://www.w3.org/2005/08/addressing"">");
            sb.Append(@"<s:Header>");
            AddSecurity2(sb);
            sb.Append(@"<a:Action s:mustUnderstand=""1"">http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest</a:Action>");
            sb.Append(@"<a:MessageID>urn:uuid:506657f3-1d96-4c13-bb3c-7c539c10a08c</a:MessageID>");
            sb.Append(@"<a:ReplyTo><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo>");
            sb.Append($@"<a:To s:mustUnderstand=""1"">{xAddr}</a:To>");
            sb.Append(@"</s:Header>");
            //s:Body
            sb.Append(@"<s:Body xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");
            sb.Append(@"<CreatePullPointSubscription xmlns=""http://www.onvif.org/ver10/events/wsdl"">");
            sb.Append(@"<InitialTerminationTime>PT60S</InitialTerminationTime>");
            sb.Append(@"</CreatePullPointSubscription>");
            sb.Append(@"</s:Body>");
            sb.Append(@"</s:Envelope>");

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// created is cameraDateTime formatted with milliseconds and a literal Z whatever its Kind,
        /// so callers must pass a UTC value in the device's clock. The same created string goes
        /// into the digest and into the Created element, so the two always match. The nameSpace
        /// prefix on mustUnderstand must be declared by the enclosing envelope; the default
        /// SOAP-ENV matches CreateGetOnvifEnvelope.
        /// </summary>
        private static StringBuilder AddSecurity(this StringBuilder sb, string username, string password, DateTime cameraDateTime, string nameSpace = "SOAP-ENV")
        {
            // Each call makes a nonce from a new GUID, so two messages with the same timestamp
            // still carry different nonces and digests.
            var nonce = Base64Encode(Guid.NewGuid().ToString());
            var created = cameraDateTime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture);
            var digest = CreateOnvifDigest(created, password, nonce);

            sb.Append($@"  <Security {nameSpace}:mustUnderstand=""1"" xmlns=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd"">");
            sb.Append(@"    <UsernameToken>");
            sb.Append(@"      <Username>" + username + "</Username>");
            sb.Append(@"      <Password Type=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest"">" + digest + "</Password>");
            sb.Append(@"      <Nonce EncodingType=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary"">" + nonce + "</Nonce>");
            sb.Append(@"      <Created xmlns=""http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd"">" + created + "</Created>");
            sb.Append(@"    </UsernameToken>");
            sb.Append(@"  </Security>");

            return sb;
        }

        /// <summary>
        /// Writes the WS-Addressing To element with mustUnderstand set, carrying the service
        /// address; a null address throws InvalidOperationException.
        /// </summary>
        private static StringBuilder AddAddressTo(this StringBuilder sb, string xAddr)
        {
            if (xAddr == null)
                throw new InvalidOperationException("Атрибут xAddr не может быть null");

            sb.Append($@"<a:To SOAP-ENV:mustUnderstand=""1"">");
            sb.Append(xAddr);
            sb.Append($@"</a:To>");

            return sb;
        }

        /// <summary>
        /// Writes the WS-Addressing Action element with mustUnderstand set; the action text is
        /// written unescaped.
        /// </summary>
        private static StringBuilder AddAction(this StringBuilder sb, string action)
        {
            if (action == null)
                throw new InvalidOperationException("Атрибут action не может быть null");

            sb.Append($@"<a:Action SOAP-ENV:mustUnderstand=""1"">");
            sb.Append(action);
            sb.Append($@"</a:Action>");

            return sb;
        }

        /// <summary>
        /// Wraps the address in ReplyTo/Address; a null address throws InvalidOperationException.
        /// </summary>
        private static StringBuilder AddReplyTo(this StringBuilder sb, string address)
        {
            if (address == null)
                throw new InvalidOperationException("Атрибут address не может быть null");

            sb.Append("<a:ReplyTo>");
            sb.Append("<a:Address>");
            sb.Append(address);
            sb.Append("</a:Address>");
            sb.Append("</a:ReplyTo>");

            return sb;
        }
    }

}
