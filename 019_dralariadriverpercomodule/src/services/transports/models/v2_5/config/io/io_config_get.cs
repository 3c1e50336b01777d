using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.io
{
    /// <summary>
    /// Positional record struct: Pad is typed object so it can carry either a range string or a
    /// list of numbers. Get defaults to "pad", so callers usually pass only the port selector.
    /// Value equality compares Pad with object.Equals, so two equal arrays still differ.
    /// </summary>
    public record struct IOConfigGet(object Pad, string Get = "pad")
    {
        /// <summary>
        /// Задает диапазон устройств расширения или список из четырех
        /// номеров устройств расширения. 
        /// Номера устройств указываются через запятую без пробелов.
        /// [1|и..и] 
        /// Массив входов или виртуальных устройств для проверки
        /// наличия на них заданного состояния. В качестве
        /// параметра можно использовать [1|и..И], [e1..е6], [v1|807
        /// и и], [е1..е6], [v1|877..и] или [el..е6], [v1|807..и] или
        /// [e!..еб], [v1|877..и] (в один массив можно объединять 
        /// только одинаковые виды входов).
        /// </summary>
        [JsonPropertyName("pad")]
        public object Pad { readonly get; set; } = Pad;
        /// <summary>
        /// Запрос состояния порта
        /// </summary>
        [JsonPropertyName("get")]
        public string Get { readonly get; set; } = Get;
    }
}
