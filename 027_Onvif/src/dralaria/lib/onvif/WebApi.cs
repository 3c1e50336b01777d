using System;
using System.IO;
using System.Net;

namespace dralaria.lib.onvif
{
    /// <summary>
    /// Synchronous HTTP helpers built on WebRequest; each call blocks the caller until a reply or
    /// the timeout.
    /// </summary>
    public class WebApi
    {

        /// <summary>
        /// Timeout in milliseconds for all three helpers, so 10000 means ten seconds.
        /// </summary>
        private static int RESPONSE_WAITE_TIME = 10000;  

        /// <summary>
        /// Отправляет PUT-запрос устройству в однопоточном режиме 
        /// </summary>
        /// <param name="msgToSend">Сообщение для отправки </param>
        /// <param name="login">Логин</param>
        /// <param name="password">Пароль</param>
        /// <returns>true, если устройство ответило</returns>
        public static Boolean PutServerRequest(String msgToSend, String login, String password)
        {
            // A null URL returns false without any network call.
            if (msgToSend != null)
            {
                //сздание запроса
                var webRequest = WebRequest.Create(msgToSend);
                webRequest.Credentials = new NetworkCredential(login, password);
                webRequest.Method = "PUT";

                webRequest.Timeout = RESPONSE_WAITE_TIME;

                //Создание ответа
                WebResponse webResponse = null;
                // Any failure, including an HTTP error status, is reported as false rather than
                // thrown.
                try
                {
                    webResponse = webRequest.GetResponse();
                }
                catch (Exception)
                {
                    if (webResponse != null)
                        webResponse.Close();
                    return false;
                }

                //чтение данных
                var streamResponse = new StreamReader(webResponse.GetResponseStream());
                // The body is read and discarded so the response finishes before the connection
                // closes.
                streamResponse.ReadToEnd();

                streamResponse.Close();
                webResponse.Close();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Отправляет команду устойству и возвращает ответ в Xml в однопоточном режиме 
        /// </summary>
        /// <param name="msgToSend">Сообщение для отправки </param>
        /// <param name="login">Логин</param>
        /// <param name="password">Пароль</param>
        /// <param name="method">Метод отправки сообщения</param>
        /// <returns>xml не очищенный от neamspace</returns>
        public static String GetServerData(String msgToSend, String login, String password, String method = "GET")
        {
            // A null URL returns null, the same result as a failed request.
            if (msgToSend == null)
                return null;

            //сздание запроса
            var webRequest = WebRequest.Create(msgToSend);
            webRequest.Credentials = new NetworkCredential(login, password);
            webRequest.Timeout = RESPONSE_WAITE_TIME;

            webRequest.Method = method;

            //Создание ответа
            WebResponse webResponse = null;
            try
            {
                // Errors and non-success statuses end up in the catch and give null, so callers
                // cannot tell them apart.
                webResponse = webRequest.GetResponse();
            }
            catch (Exception)
            {
                if (webResponse != null)
                    webResponse.Close();
                return null;
            }

            //чтение данных
            var streamResponse = new StreamReader(webResponse.GetResponseStream());
            var readBuf = streamResponse.ReadToEnd();

            streamResponse.Close();
            webResponse.Close();

            return readBuf;
        }

        /// <summary>
        /// Отправляет команду устойству и возвращает ответ в однопоточном режиме 
        /// </summary>
        /// <param name="msgToSend">Сообщение для отправки </param>
        /// <param name="login">Логин</param>
        /// <param name="password">Пароль</param>
        /// <param name="method">Метод отправки сообщения</param>
        /// <returns>ответ устройства или null</returns>
        public static WebResponse GetServerResponse(String msgToSend, String login, String password, Boolean useTimeout = true, String method = "GET")
        {
            if (msgToSend == null)
                return null;

            //сздание запроса
            var webRequest = WebRequest.Create(msgToSend);
            // With useTimeout false the WebRequest default timeout applies instead of ten seconds.
            if (useTimeout == true)
                webRequest.Timeout = RESPONSE_WAITE_TIME;

            webRequest.Method = method;
            webRequest.Credentials = new NetworkCredential(login, password);
            //Создание ответа
            WebResponse webResponse = null;
            try
            {
                // On failure null is returned; on success the caller owns the response and must
                // close it.
                webResponse = webRequest.GetResponse();
            }
            catch (Exception)
            {
                if (webResponse != null)
                    webResponse.Close();
            }

            return webResponse;
        }
    }
}
