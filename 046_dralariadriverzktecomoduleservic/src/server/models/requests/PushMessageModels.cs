namespace dralaria.driver.zkteco.module.services.server.models.requests;

/// <summary>
/// The command used to query the number of users of this device is DATA COUNT user.
/// </summary>
internal record struct UserCountModel(int Id) : IPushIndexedMessage
{    
    public string GetCommand() => $"C:{Id}:{IPushMessage.DataCount} user";
}

/// <summary>
/// The command used to query the number of fingerprints in the device is DATA COUNT templatev10
/// </summary>
internal record struct FingerprintCountModel(int Id) : IPushIndexedMessage
{    
    public string GetCommand() => $"C:{Id}:{IPushMessage.DataCount} templatev10";
}

/// <summary>
/// The command is: DATA QUERY tablename=%s fielddesc=%s filter=%s.
/// Instructions for use(HTTP Request Body): C: 0 : DATA QUERY tablename =user fielddesc = * filter = *
/// Meaning: Query user information in device.
/// </summary>
public record struct QueryModel(int Id, string TableName) : IPushIndexedMessage
{    
    /// <summary>
    /// Fields after tablename are separated by tabs. fielddesc and filter are always "*", so only
    /// the table name varies. With Id 4 and table "user", the text starts "C:4:".
    /// </summary>
    public string GetCommand() => $"C:{Id}:{IPushMessage.DataQuery} tablename={TableName} " +
                                  $"\tfielddesc=*" +
                                  $"\tfilter=*";
}

/// <summary>
/// Unlike the other models, this command has no "C:{Id}:" prefix.
/// </summary>
internal record struct UnknownModel : IPushMessage
{
    public string GetCommand() => $"{IPushMessage.CommandUnknownDevice}";
}

/// <summary>
/// When the device does not support PUSH, customers can only manually import userinfo information and fingerprint information in the background of the device. 
/// However, it does not support the import of extended fields such as face and palm,
/// so this command is needed to set whether to transmit photos (based on the specific Device).
/// Compatible device: palmvein.
/// </summary>
/// <param name="Id"> The command id of the issued command, the client returns when reporting the execution result.</param>
internal record struct OptionSetupModel(
    int Id,
    string param,
    string paramValue) : IPushMessage
{
    /// <summary>
    /// param and paramValue are inserted as given, joined by "=".
    /// </summary>
    public string GetCommand() => $"C:{Id}:{IPushMessage.CommandSetOptions} {param}={paramValue}";
}

/// <summary>
/// Legitimate type values for biophoto are as follows: 
/// 1 for biological fingerprint photo, 
/// 2 for Face photo, 
/// 3 for Voice photo, 
/// 4 for Iris photo, 
/// 5 for Retina photo, 
/// 6 for Palmprint photo, 
/// 7 for vein infrared photo, 
/// 8 for palm photo, and 
/// 9 for visible light face photo.
/// </summary>
/// <param name="Id"> The command id of the issued command, the client returns when reporting the execution result.</param>
/// <param name="UserId"> The name of the new user to be registered must be an existing device.
/// The id number of the Id-named user will overwrite the original user information.
/// The Id itself cannot be repeated.</param>
/// <param name="type"> Biometric type
/// 01 fingerprint
/// 02 face
/// 03 voice
/// 04 iris
/// 05 retina
/// 06 palm print
/// 07 vein
/// 08 palm photo
/// 09 Visible Light Face </param>
internal record struct EnrollDataModel(
    int Id,
    string UserId,
    BiophotoType type) : IPushMessage
{
    /// <summary>
    /// The type is sent as the enum's underlying number, so its values must match the device's type
    /// codes. no, retry and overwrite are fixed for every enrollment.
    /// </summary>
    public string GetCommand() => $"C:{Id}:{IPushMessage.CommandEnrollBio}" +
        $" type={(int)type} " +
        $"\tno=0 " +
        $"\tpin={UserId} " +
        $"\tretry=3 " +
        $"\toverwrite=1";
}

internal record struct AuthResultModel(
    int Id, 
    string UserId,
    string Request) : IPushMessage
{
    /// <summary>
    /// Request goes on its own line between CRLF pairs, and the CONTROL DEVICE line always follows
    /// it.
    /// </summary>
    public string GetCommand() => $"C:{Id}:{IPushMessage.CommandAuth}\r\n{Request}\r\n" +
                                  $"CONTROL DEVICE AABBCCDDEE";
}
