using dralaria.driver.rubezh_strazh_driver.module.api.extensions;
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.rubezh_strazh_driver.module.api.transport
{
    /// <summary>
    /// Клиент для взаимодействия с контроллером "Рубеж Стрелец"
    /// </summary>
    public class RubezhStrazhClient : IRubezhStrazhClient, IDisposable
    {
        // Переменные класса
        private readonly System.Net.Http.HttpClient _httpClient;        // Http-клиент для выполнения запросов к ПУ
        private readonly ILogger _logger;                               // Логгер
        private readonly string _baseApiUrl;                            // Базовый путь для запросов к api
        private readonly string _sseUrl;                                // Путь для подключения к потоку событий
        private AuthSession? _session;                                  // Сессия клиента
        private JsonSerializerSettings _settings;                       // Настройки для сериализации данных в JSON

        /// <summary>
        /// Время окончания текущей сессии
        /// </summary>
        public DateTime Expires { get; private set; } = DateTime.Now;

        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="httpClient">Http клиент для выполнения запросов</param>
        /// <param name="host">IP-адрес ПУ</param>
        public RubezhStrazhClient(System.Net.Http.HttpClient httpClient, string host, ILogger logger)
        {
            _httpClient = httpClient;
            _logger = logger;

            _baseApiUrl = "https://" + host + "/api/v1";
            _sseUrl = "https://" + host + "/sse";

            // These default settings are used for request bodies built from entities. The login
            // body and all responses use Newtonsoft's global defaults instead.
            _settings = new JsonSerializerSettings();
        }

        public void Dispose()
        {
            
        }

        /// <summary>
        /// Отправка запроса на ПУ
        /// </summary>
        /// <typeparam name="T">Тип данных ответа</typeparam>
        /// <param name="method">Метод запроса</param>
        /// <param name="path">Путь к завпросу</param>
        /// <param name="jsonData">Данные, которые необходимо отправить</param>
        /// <param name="token">Токен отмены запроса</param>
        /// <returns></returns>
        public async Task<T> ExecuteAsync<T>(System.Net.Http.HttpMethod method, string path, string? jsonData, CancellationToken token)
        {
            using var requestMessage = new System.Net.Http.HttpRequestMessage(method, _baseApiUrl + path);

            // The bearer header is added only after a successful login or extension. Calls made
            // before that, including /login itself, go without it.
            if (_session != null && !string.IsNullOrEmpty(_session.Token))
            {
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _session.Token);
            }

            if (jsonData != null)
            {
                var content = new System.Net.Http.StringContent(jsonData, System.Text.Encoding.UTF8, "application/json");
                requestMessage.Content = content;
            }

            // ResponseHeadersRead returns once headers arrive. The body is read in full on the
            // next line, inside the using scope of the response.
            using var response = await _httpClient.SendAsync(requestMessage, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false);

            // The body is read before the status check, but a non-success status still throws from
            // EnsureSuccessStatusCode. No body is returned in that case.
            string? res = await response.Content.ReadAsStringAsync(token).ConfigureAwait(false);

            response.EnsureSuccessStatusCode();

            // Some endpoints reply with an empty body. Replacing it with "{}" gives the
            // deserializer a JSON object instead of blank text.
            if (string.IsNullOrWhiteSpace(res))
            {
                res = "{}";
            }

            return JsonConvert.DeserializeObject<T>(res);
        }

        /// <summary>
        /// Авторизоваться на ПУ
        /// </summary>
        /// <param name="auth">Данные для авторизации</param>
        /// <param name="token">Токен отмены запроса</param>
        /// <exception cref="ArgumentNullException"></exception>
        public async Task LoginAsync(Auth auth, CancellationToken token)
        {
            // The check runs before any request, so a null argument never reaches the panel.
            if (auth == null)
            {
                throw new ArgumentNullException(nameof(auth));
            }

            
            var jsonData = JsonConvert.SerializeObject(auth);

            // The returned session replaces any earlier one. Its token is used by every later
            // request and by the event stream.
            _session = await ExecuteAsync<AuthSession>(System.Net.Http.HttpMethod.Post, "/login", jsonData, token).ConfigureAwait(false);

            updateExpiration();
        }

        /// <summary>
        /// Продлить сессию контроллера
        /// </summary>
        /// <param name="token">Токен отмены запроса</param>
        public async Task ExtendSessionAsync(CancellationToken token)
        {
            // This request carries the current bearer token, so it can only succeed while the
            // existing session is still accepted by the panel.
            var response = await ExecuteAsync<AuthExtendedSession>(System.Net.Http.HttpMethod.Post, "/extend_session", null, token).ConfigureAwait(false);

            // The extended reply has a different shape. The user is unwrapped from its Data field,
            // and a null User there throws NullReferenceException.
            _session = new AuthSession()
            {
                User = response.User.Data,
                Token = response.Token
            };

            updateExpiration();
        }

        // Обновление времени до окончания сессии - устаревшие сессии не пригодны для использования
        private void updateExpiration()
        {
            // The session lifetime comes as text in minutes. A missing or non-numeric value falls
            // back to 60 minutes. For example, "30" sets Expires to the current local time plus 30
            // minutes.
            int minutes = (_session?.User?.Expires != null && int.TryParse(_session.User.Expires, out int m)) ? m : 60;

            // Local time is used, so Expires should be compared with DateTime.Now, not UtcNow.
            Expires = DateTime.Now.AddMinutes(minutes);
        }

        /// <summary>
        /// Устанавливает состояние точки прохода
        /// </summary>
        /// <param name="uuid">UUID на контроллере</param>
        /// <param name="state">Устанавливаемое состояние</param>
        /// <param name="token">Токен отмены запроса</param>
        public Task<GeneralResponse> AccessPointSetStateAsync(string uuid, string state, CancellationToken token)
        {
            // The UUID and the state are escaped as path segments, so a value containing '/' or
            // '?' cannot change the route.
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Post, $"/access_points/{Uri.EscapeDataString(uuid)}/state/{Uri.EscapeDataString(state)}", null, token);
        }

        /// <summary>
        /// Удаление сборки
        /// </summary>
        /// <typeparam name="T">Тип удаляемой сборки</typeparam>
        /// <param name="uuid">UUID на контроллере</param>
        /// <param name="token">Токен отмены запроса</param>
        public Task<GeneralResponse> DeleteAsync<T>(string uuid, CancellationToken token) where T : IIdentifiable
        {
            // The route segment comes from the entity type, so T selects which collection the UUID
            // is deleted from.
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Delete, $"/{Extensions.GetRequestPath<T>()}/{Uri.EscapeDataString(uuid)}", null, token);
        }

        /// <summary>
        /// Получить коллекцию сборок определенного типа
        /// </summary>
        /// <typeparam name="T">Тип получаемых сборок</typeparam>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<ICollection<T>> GetAllAsync<T>(CancellationToken token)
        {
            return ExecuteAsync<ICollection<T>>(System.Net.Http.HttpMethod.Get, $"/{Extensions.GetRequestPath<T>()}", null, token);
        }

        /// <summary>
        /// Получить страницу с сборками
        /// </summary>
        /// <typeparam name="T">Тип получаемых сборок</typeparam>
        /// <param name="page_size">Количество строчек со сборками, которые нужно получить</param>
        /// <param name="page">Страница из которой нужно получить сборки</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<ICollection<T>> GetAllPagedAsync<T>(int page, int page_size, CancellationToken token)
        {
            // Page and page_size are passed through unchecked. Their numbering and limits are
            // decided by the panel.
            return ExecuteAsync<ICollection<T>>(System.Net.Http.HttpMethod.Get, $"/{Extensions.GetRequestPath<T>()}?page={page}&page_size={page_size}", null, token);
        }

        /// <summary>
        /// Получить UUID контроллеров, доступных на линии
        /// </summary>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<ICollection<string>> GetControllersAsync(CancellationToken token)
        {
            return ExecuteAsync<ICollection<string>>(System.Net.Http.HttpMethod.Get, $"/devices/controllers_list", null, token);
        }

        /// <summary>
        /// Получить текущий статус времени/даты на ПУ
        /// </summary>
        /// <param name="token">Токен остановки запроса</param>
        public Task<RubezhDateTime> GetDateTimeAsync(CancellationToken token)
        {

            return ExecuteAsync<RubezhDateTime>(System.Net.Http.HttpMethod.Get, $"/date_time", null, token);
        }

        /// <summary>
        /// Получить список таймзон, используемых на ПУ
        /// </summary>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<ICollection<RubezhTimezone>> GetDateTimeTimezoneAsync(CancellationToken token)
        {
            return ExecuteAsync<ICollection<RubezhTimezone>>(System.Net.Http.HttpMethod.Get, $"/date_time/timezones", null, token);
        }

        /// <summary>
        /// Получить список устройств, принадлежащий определенному контроллеру
        /// </summary>
        /// <param name="controller">UUID контроллера</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<ICollection<RubezhDevice>> GetDevicesByControllerAsync(string controller, CancellationToken token)
        {
            return ExecuteAsync<ICollection<RubezhDevice>>(System.Net.Http.HttpMethod.Get, $"/devices/by_controller/{Uri.EscapeDataString(controller)}", null, token);
        }

        /// <summary>
        /// Отправка запроса для создания новой объектов
        /// </summary>
        /// <typeparam name="T">Тип сборок</typeparam>
        /// <param name="entity">Объекты, которые необходимо создать</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> PostAsync<T>(T entity, CancellationToken token)
        {
            // The entity is serialized with the client's settings, and the route is chosen by its
            // type.
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Post, $"/{Extensions.GetRequestPath<T>()}", JsonConvert.SerializeObject(entity, _settings), token);
        }

        /// <summary>
        /// Отправка запроса на изменение параметров выбранной сборки
        /// </summary>
        /// <typeparam name="T">Тип сборки</typeparam>
        /// <param name="entity">Сборка, которую надо изменить</param>
        /// <param name="token">Токен остановки запроса</param>
        public Task<GeneralResponse> PutAsync<T>(T entity, CancellationToken token) where T : IIdentifiable
        {
            // The UUID in the route is taken from the entity itself. It must be set, or
            // Uri.EscapeDataString throws ArgumentNullException.
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Put, $"/{Extensions.GetRequestPath<T>()}/{Uri.EscapeDataString(entity.Uuid)}", JsonConvert.SerializeObject(entity, _settings), token);
        }

        /// <summary>
        /// Отправка запроса на установление текущего времени/даты на ПУ
        /// </summary>
        /// <param name="dateTime">Время/дата, которую надо установить</param>
        /// <param name="token">Токен отмены запроса</param>
        public Task<GeneralResponse> SetDateTimeAsync(RubezhDateTime dateTime, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Post, $"/date_time", JsonConvert.SerializeObject(dateTime, _settings), token);
        }

        /// <summary>
        /// Получить период архива событий
        /// </summary>
        /// <typeparam name="T">Тип событий</typeparam>
        /// <param name="tsFrom">Время, с которого требуется получить события (включительно)</param>
        /// <param name="tsTo">Время, по которое надо получить события (не включительно)</param>
        /// <param name="pageSize">Количество событий за одну выдачу</param>
        /// <param name="token">Токен отмены запроса</param>
        /// <returns></returns>
        public async IAsyncEnumerable<T> GetEvents<T>(long tsFrom, long tsTo, int pageSize, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token) where T : IRubezhEvent
        {
            long tsInterval;

            // An inverted range yields nothing and makes no request. An empty range (tsTo equal to
            // tsFrom) still goes on to the count request.
            if (tsTo - tsFrom < 0)
            {
                yield break;
            }

            var path = $"/{Extensions.GetRequestPath<T>()}";

            var endpoint = $"{path}/count?from={tsFrom}&to={tsTo}";
            // The count for the full range only sets how many slices to use. The events themselves
            // are fetched per slice.
            int total = (await ExecuteAsync<RubezhCount>(System.Net.Http.HttpMethod.Get, endpoint, null, token)).Count;

            // A pageSize of zero throws DivideByZeroException here. The +1 keeps splits at least
            // 1, so a range with no events still gets one slice. For example, total 250 and
            // pageSize 100 give 3 slices.
            int splits = (total / pageSize) + 1;

            // Integer division, so the slice width is truncated. With tsFrom 0, tsTo 100 and 3
            // slices, the width is 33.
            tsInterval = (tsTo - tsFrom) / splits;

            // With the numbers above, the slices are 1..33, 34..66 and 67..99. Each From is one
            // past the previous slice's start point, and the last To is tsTo - 1.
            var intervals = Enumerable
                .Range(0, splits)
                .Select(i => tsFrom + (i * tsInterval))
                .Select((f, i) => new
                {
                    From = f + 1,                                                       // в реальные системы оперируют временем только до секунд, требуется отнимать одну секунду для соблюдения правила (включительно и не включительно)
                    To = i == splits - 1 ? tsTo - 1 : f + tsInterval                    // основываясь на предыдущей логике, отнимаем в знаменателе 1 для соблюдения правила 
                });

            foreach (var interval in intervals)
            {
                EventsResponse<T> response = new EventsResponse<T>();

                var sortedEvents = new List<T>();

                // The panel pages a slice through a cursor. The loop repeats until the response
                // carries a blank cursor, so one slice may take several requests.
                do
                {
                    endpoint = $"{path}?from={interval.From}&to={interval.To}&page_size={pageSize}";

                    // The first request of a slice has a fresh response with no cursor, so no
                    // cursor parameter is sent.
                    if (!string.IsNullOrWhiteSpace(response?.Cursor))
                    {
                        endpoint += $"&cursor={Uri.EscapeDataString(response.Cursor)}";
                    }

                    response = await ExecuteAsync<EventsResponse<T>>(System.Net.Http.HttpMethod.Get, endpoint, null, token);

                    sortedEvents.AddRange(response.Events);
                }
                while (!string.IsNullOrWhiteSpace(response.Cursor));

                // Events are buffered for the whole slice and sorted by Timestamp before any are
                // yielded. Order holds within a slice, and slices are visited in increasing time.
                foreach (var @event in sortedEvents.OrderBy(t => t.Timestamp))
                {
                    yield return @event;
                }
            }
        }

        /// <summary>
        /// Подключиться к потоку событий от ПУ
        /// </summary>
        /// <param name="token">Токен отмены запроса</param>
        /// <exception cref="OperationCanceledException"></exception>
        public async IAsyncEnumerable<IDictionary<string, string?>> ReadSSEAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
#pragma warning disable IDE0063 // Использовать простое объявление using

            // The request, response, stream and reader are all disposed when the caller stops
            // enumerating or the sequence ends. That also closes the connection to the panel.
            using (var requestMessage = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, _sseUrl))
            {
                if (_session != null && !string.IsNullOrEmpty(_session.Token))
                {
                    requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _session.Token);
                }

                // The event-stream media type is requested so the panel sends its live events
                // rather than a normal API reply.
                requestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("text/event-stream"));

                // ResponseHeadersRead is needed here. The response never completes, so buffering
                // it would never return.
                using (var response = await _httpClient.SendAsync(requestMessage, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, token))
                {
                    response.EnsureSuccessStatusCode();

                    using (var stream = await response.Content.ReadAsStreamAsync(token))
                    using (var reader = new StreamReader(stream))
                    {
                        // Closing the stream on cancellation unblocks a ReadLineAsync that is
                        // waiting on the network. The read then fails with IOException or
                        // OperationCanceledException, which the filter below turns into a normal
                        // end of the sequence.
                        using var _ = token.Register(stream.Close);

                        Dictionary<string, string> package = new Dictionary<string, string>();

                        string? line;

                        while (true)
                        {
                            try
                            {
                                line = await reader.ReadLineAsync(token);
                            }
                            catch (Exception e) when (e is OperationCanceledException && token.IsCancellationRequested || (e is IOException && token.IsCancellationRequested))
                            {
                                yield break;
                            }

                            // A null line means the server closed the stream. A package that is
                            // still being collected and not yet followed by a blank line is
                            // dropped.
                            if (line == null)
                            {
                                yield break;
                            }

                            // A blank line ends one event. Only non-empty packages are yielded, so
                            // repeated blank lines produce nothing.
                            if (string.IsNullOrWhiteSpace(line))
                            {
                                if (package.Count > 0)
                                {
                                    // A new dictionary is created after yielding, so the consumer
                                    // may keep the yielded instance without it being changed.
                                    yield return package;

                                    package = new Dictionary<string, string>();
                                }
                            }
                            else
                            {
                                // Only lines of the form "key: value" with exactly one space after
                                // the colon and a non-empty value are kept. Lines starting with a
                                // colon, lines without a space, and lines whose key has non-word
                                // characters are ignored.
                                var match = Regex.Match(line, @"^(?<key>\w+): (?<value>.+)$");
                               
                                if (match.Success)
                                {
                                    var key = match.Groups["key"].Value;
                                    var value = match.Groups["value"].Value;

                                    // Repeated keys inside one event are kept under numbered
                                    // names. A second "data" becomes "data1", a third "data2". If
                                    // "key1" through "key100" are all taken, First throws
                                    // InvalidOperationException.
                                    if (package.ContainsKey(key))
                                    {
                                        key = Enumerable.Range(1, 100).Select(i => $"{key}{i}").First(v => !package.ContainsKey(v));
                                    }

                                    package.Add(key, value);
                                }
                            }

                            // This is checked after each line as well, so cancellation between
                            // lines ends the sequence without waiting for more data.
                            if (token.IsCancellationRequested)
                            {
                                yield break;
                            }
                        }
                    }
                }
            }
#pragma warning restore IDE0063 // Использовать простое объявление using
        }

        /// <summary>
        /// Загрузка биометрических данных в контроллер для последующей идентификации
        /// </summary>
        /// <param name="request">Запрос на загрузку биометрических данных</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> PostStaffBiometryAsync(StaffBiometryRequest request, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Post, $"/staff/biometry", JsonConvert.SerializeObject(request, _settings), token);
        }

        /// <summary>
        /// Удаление биометрии с контроллера
        /// </summary>
        /// <param name="staffUuid">Идентификатор сотрудника</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> DeleteStaffBiometryAsync(string staffUuid, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Delete, $"/staff/{Uri.EscapeDataString(staffUuid)}/biometry", null, token);
        }

        /// <summary>
        /// Удалить биометрию конкретной модели для сотрудника
        /// </summary>
        /// <param name="staffUuid">Идентификатор сотрудника</param>
        /// <param name="biometryModel">Идентификатор модели биометрии</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> DeleteStaffBiometryByModelAsync(string staffUuid, string biometryModel, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Delete, $"/staff/{Uri.EscapeDataString(staffUuid)}/biometry/{Uri.EscapeDataString(biometryModel)}", null, token);
        }

        /// <summary>
        /// Получить статус биометрии
        /// </summary>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<BiometryStatusResponse> GetBiometryStatusAsync(CancellationToken token)
        {
            return ExecuteAsync<BiometryStatusResponse>(System.Net.Http.HttpMethod.Get, $"/staff/biometry/status", null, token);
        }

        /// <summary>
        /// Привязать карту к сотруднику (для биометрии)
        /// </summary>
        /// <param name="staffUuid">Идентификатор сотрудника</param>
        /// <param name="cardCode">Код карты</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> PostStaffBiometryCardAsync(string staffUuid, string cardCode, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Post, $"/staff/{Uri.EscapeDataString(staffUuid)}/biometry_card/{Uri.EscapeDataString(cardCode)}", null, token);
        }

        /// <summary>
        /// Отвязать карту от сотрудника (биометрия)
        /// </summary>
        /// <param name="staffUuid">Идентификатор сотрудника</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> DeleteStaffBiometryCardAsync(string staffUuid, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Delete, $"/staff/{Uri.EscapeDataString(staffUuid)}/biometry_card", null, token);
        }

        /// <summary>
        /// Снять блокировку с сотрудника
        /// </summary>
        /// <param name="staffUuid">Идентификатор сотрудника</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> UnbanStaffAsync(string staffUuid, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Post, $"/staff/unban/{Uri.EscapeDataString(staffUuid)}", null, token);
        }

        /// <summary>
        /// Заблокировать сотрудника
        /// </summary>
        /// <param name="staffUuid">Идентификатор сотрудника</param>
        /// <param name="token">Токен остановки запроса</param>
        /// <returns></returns>
        public Task<GeneralResponse> BanStaffAsync(string staffUuid, CancellationToken token)
        {
            return ExecuteAsync<GeneralResponse>(System.Net.Http.HttpMethod.Post, $"/staff/ban/{Uri.EscapeDataString(staffUuid)}", null, token);
        }

    }
}
