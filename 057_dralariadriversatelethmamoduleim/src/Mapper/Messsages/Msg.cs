/*
 * Message shape read with Newtonsoft.Json. Its common fields identify the source, parent, action,
 * user and sender, and its unit-specific parts start as empty objects so they are not null after
 * construction.
 */
using Newtonsoft.Json;

namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

internal class Msg
{
    #region Common
    public string SourceId { get; set; }
    public string SourceType { get; set; }
    public string Action { get; set; }

    public string ParentId { get; set; }
    public string ParentType { get; set; }

    public string UserId { get; set; }
    public string UserName { get; set; }

    [JsonProperty(PropertyName = "Name")]
    public string Name { get; set; }

    /// <summary>
    /// The property is misspelled in C#, but the attribute maps it to the JSON key "Sender".
    /// CoreMessageHelper uses it when SrcSender is empty.
    /// </summary>
    [JsonProperty(PropertyName = "Sender")]
    public string Sernder { get; set; }

    public string SrcSender { get; set; }
    #endregion

    #region Unit Specific
    public EthmaIoMessage EthmaIoMessage { get; set; } = new();
    public ConnectionSetupMessage ConnectionSetupMessage { get; set; } = new();
    public SatelEthmaMessage SatelEthmaMessage { get; set; } = new();
    #endregion
}
