/*
 * Describes an encoder with an id, address, description and timeout, plus the command names for
 * assigning, updating and cancelling keys; the constructor sets the id to Default.
 */
using System.Collections.Generic;

namespace dralaria.driver.salto.module.api.salto_models;

internal class SaltoEncoder
{
    internal const string CMD_ASSIGN_KEY = "Encoder.SaltoDBuser.AssignNewKey";
    internal const string CMD_UPDATE_KEY = "Encoder.SaltoDBuser.UpdateCurrentKey";
    internal const string CMD_CANCEL_KEY = "SaltoDBuser.CancelKey";
    internal const string DEFAULT_ENCODER_ID = "Default";

    internal const string TAG_ENCODER_ID = "EncoderID";
    internal const string TAG_IP_ADDRESS = "IPAddress";
    internal const string TAG_DESCRIPTION = "Description";
    internal int Timeout { get; set; }
    internal string EncoderId { get; set; }
    internal string IpAddress { get; set; }
    internal string Description { get; set; }
    /// <summary>
    /// True while EncoderId still equals the value the constructor sets, until a caller assigns
    /// another id.
    /// </summary>
    internal bool HasDefaultId => this.EncoderId == DEFAULT_ENCODER_ID;

    internal SaltoEncoder()
    {
        EncoderId = DEFAULT_ENCODER_ID;
    }

    /// <summary>
    /// Timeout is not included, and IpAddress and Description stay null unless they are set.
    /// </summary>
    internal Dictionary<string, object> GetParameters()
    {
        return new Dictionary<string, object>()
        {
            {"encoder_id", EncoderId },
            {"encoder_ip", IpAddress },
            {"encoder_description", Description },
        };
    }
}
