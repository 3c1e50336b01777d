/*
 * Extension methods on HttpContext that turn the text of a CVSResponse, stored in
 * HttpContext.Items under "zk_cvs_response" before they are called, into push message models.
 * There is one reader for each exchange: heartbeat, registry query, getrequest commands,
 * getrequest queries and device command completion. Each reader first calls TryGetCvsResponse.
 * When no usable response is found, a reader returns null, or for the two getrequest readers a raw
 * OK model. Otherwise it compares the content with the OK and not-registered texts and with
 * regular expressions, and any text it does not recognise falls back to LegacyResponseModel.
 */
using dralaria.driver.zkteco.module.services.server.middleware;
using dralaria.driver.zkteco.module.services.server.models.requests;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace dralaria.driver.zkteco.module.services.server.formatters;

internal static class CvsContextReader
{
    /// <summary>
    /// Captures the digits between two colons; for example "X:12:Y" yields index 12.
    /// </summary>
    private const string c_indexed_cmd_pattern = @":(?'index'\d+):";
    /// <summary>
    /// The whole content must be word characters, '=', then digits only, such as "ATTLOGCount=5".
    /// </summary>
    private const string c_query_response_pattern = @"^\w+=\d+$";
    #region Push API data-driven formatter

    /// <summary>
    /// Returns true only for a CVSResponse with Success set and non-empty Content; when the entry
    /// is a CVSResponse but fails those checks, response is still filled in while false is
    /// returned.
    /// </summary>
    public static bool TryGetCvsResponse(this HttpContext ctx, out CVSResponse response)
    {
        if (ctx.Items.TryGetValue("zk_cvs_response", out var val) &&
            val is CVSResponse cvs)
        {
            response = cvs;
            if (val is not null && !string.IsNullOrEmpty(cvs.Content) && cvs.Success)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        response = default;
        return false;
    }

    #region Heartbeat

    public static IPushMessage? ParseInteractionResponse(this HttpContext ctx, ILogger logger)
    {
        if (!TryGetCvsResponse(ctx, out CVSResponse response))
        {
            logger.LogWarning(Consts.LOG_ID, "Failed to get response from cvs domain.", Array.Empty<object>());
            return null;
        }

        // Keys are lowercased below, so every key looked up below ("registry=ok", "pushprotver",
        // "sessiongid") must be lowercase.
        string[] lines = response.Content.Split('\n').ToArray();

        if (lines.Length == 0)
        {
            return new NotRegisteredModel();
        }

        // A single line equal to the OK text (case-insensitive) is a plain acknowledgement.
        if (lines.Length == 1 && lines[0].Equals(OkModel.GetText(), StringComparison.OrdinalIgnoreCase))
        {
            return new OkModel();
        }

        if (lines.Length > 1)
        {
            // Any line mentioning "encrypt" makes the heartbeat count as not registered.
            if (lines.Any(s => s.Contains("encrypt", StringComparison.OrdinalIgnoreCase)))
            {
                logger.LogError(Consts.LOG_ID, "Encryption isn't supported.", Array.Empty<object>());
                return new NotRegisteredModel();
            }
        }

        // A multi-line reply that starts with OK is passed on whole, unparsed.
        if (lines.Length > 1 && lines[0].Equals(OkModel.GetText(), StringComparison.OrdinalIgnoreCase))
        {
            return new LegacyResponseModel(response.Content);
        }

        if (lines.Length > 1 && lines[0].Equals("registry=ok", StringComparison.OrdinalIgnoreCase))
        {
            Dictionary<string, string> meta = new();
            foreach (string line in lines)
            {

                // Only the text between the first and second '=' is kept as the value; lines
                // without '=' are skipped and TryAdd keeps the first of duplicate keys. For
                // example, "PushProtVer=2.4" stores key "pushprotver" with value "2.4". Absent
                // keys become empty strings in the model.
                var keyValPair = line.Split('=');
                if (keyValPair.Length < 2)
                {
                    continue;
                }
                meta.TryAdd(keyValPair[0].ToLower(), keyValPair[1]);
            }

            return new RegisteredModel(
                meta.TryGetValue("pushprotver", out var pushprotver) ? pushprotver : string.Empty,
                meta.TryGetValue("sessiongid", out var cloudsessionid) ? cloudsessionid : string.Empty,
                meta.TryGetValue("registrycode", out var registrycode) ? registrycode : string.Empty);
        }

        // Single lines other than OK, and multi-line replies that start neither with OK nor
        // registry=ok, end here.
        return new NotRegisteredModel();
    }


    #endregion

    #region Registry query



    public static IPushMessage? GetCvsRegistryResponse(this HttpContext ctx, ILogger logger)
    {
        if (!TryGetCvsResponse(ctx, out CVSResponse response))
        {
            return null;
        }

        // Case-insensitive match; Split('=')[1] takes the code up to any second '=', so
        // "RegistryCode=abc" yields "abc".
        string reg_pattern = @"^RegistryCode=.+$";
        if (Regex.Match(response.Content, reg_pattern, RegexOptions.IgnoreCase).Success)
        {
            return new RegistryModel(response.Content.Split('=')[1]);
        }

        // Unlike the other readers, this comparison is case-sensitive.
        if (response.Content.Equals(NotRegisteredModel.GetText()))
        {
            return new NotRegisteredModel();
        }

        logger.LogWarning(Consts.LOG_ID, $"Something wrong. A given response from cvs destination: {response.Content}", Array.Empty<object>());
        return new LegacyResponseModel(response.Content);
    }
    #endregion

    #region Getrequest

    /// <summary>
    /// Returns null commands with a raw OK model when no response is available; otherwise raw
    /// always carries the full content.
    /// </summary>
    public static (IPushMessage[] commands, LegacyResponseModel raw) GetCvsCommands(this HttpContext ctx, ILogger logger)
    {
        var cmds = new List<IPushMessage>();

        if (!TryGetCvsResponse(ctx, out CVSResponse response))
        {
            return (null, new LegacyResponseModel(OkModel.GetText()));
        }

        // Lines are split on CRLF only; an empty piece, such as the one after a trailing CRLF,
        // becomes a LegacyResponseModel.
        var cmdBatch = response.Content.Split("\r\n");
        foreach (var cmd in cmdBatch)
        {


            if (Regex.IsMatch(cmd, c_indexed_cmd_pattern))
            {
                // int.Parse throws OverflowException when the captured digits exceed the int
                // range.
                var index = int.Parse(Regex.Match(cmd, c_indexed_cmd_pattern).Groups["index"].Value);

                cmds.Add(new IndexedLegacyResponseModel(index, cmd));
            }
            else if (cmd.Equals(OkModel.GetText(), StringComparison.OrdinalIgnoreCase))
            {
                cmds.Add(new OkModel());
            }
            else
            {

                cmds.Add(new LegacyResponseModel(cmd));
            }
        }

        return (cmds.ToArray(), new LegacyResponseModel(response.Content));
    }


    /// <summary>
    /// Something like ATTLOGCount=%d - GET /iclock/getrequest?SN=%s&INFO=%s HTTP/1.1 
    /// </summary>
    public static (IPushMessage response, LegacyResponseModel raw) GetQueryResponse(this HttpContext ctx, ILogger logger)
    {

        // No response yields a null model with a raw OK reply.
        if (!TryGetCvsResponse(ctx, out CVSResponse response))
        {
            return (null, new LegacyResponseModel(OkModel.GetText()));
        }

        var content = response.Content;

        // A bare OK produces no model, only the raw echo.
        if (content.Equals(OkModel.GetText(), StringComparison.OrdinalIgnoreCase))
        {
            return (null, new LegacyResponseModel(content));
        }

        if (Regex.IsMatch(content, c_query_response_pattern))
        {
            var spl = content.Split('=');
            // "ATTLOGCount=5" becomes QueryDataModel("ATTLOGCount", 5); digits beyond the int
            // range make int.Parse throw.
            return (new QueryDataModel(spl[0], int.Parse(spl[1])), new LegacyResponseModel(content));
        }

        if (content.Equals(NotRegisteredModel.GetText(), StringComparison.OrdinalIgnoreCase))
        {
            return (new NotRegisteredModel(), new LegacyResponseModel(content));
        }

        logger.LogWarning(Consts.LOG_ID, $"Something wrong. A given response from cvs destination: {content}", Array.Empty<object>());
        return (null, new LegacyResponseModel(content));
    }
    #endregion

    #region Devicecmd
    /// <summary>
    /// Maps the reply to a device command result: OK, not registered, or otherwise the raw text
    /// with a warning.
    /// </summary>
    public static IPushMessage? ReadCvsCmdCompleteResponse(this HttpContext ctx, ILogger logger)
    {
        if (!TryGetCvsResponse(ctx, out CVSResponse response))
        {
            return null;
        }

        string content = response.Content;

        if (content.Equals(OkModel.GetText(), StringComparison.OrdinalIgnoreCase))
        {
            return new OkModel();
        }

        if (content.Equals(NotRegisteredModel.GetText(), StringComparison.OrdinalIgnoreCase))
        {
            return new NotRegisteredModel();
        }

        logger.LogWarning($"A given response isn't ok and isn't not registered. Response: {content}", Array.Empty<object>());
        return new LegacyResponseModel(content);
    }
    #endregion

    #endregion
}
