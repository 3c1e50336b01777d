/*
 * Builds the body for removing schedules by token. RemoveSchedule is created only through its
 * factories. Each read of Content wraps Tokens in a RemoveScheduleRoot, which serializes as an
 * "axsch:RemoveSchedule" object holding a "Token" array of the given tokens.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record RemoveSchedule : ScheduleRequest, ITokensRequest
{
    /// <summary>
    /// Private so that instances come only from the Create factories.
    /// </summary>
    private RemoveSchedule()
    {
    }

    /// <summary>
    /// Keeps the caller's list itself rather than a copy, so later changes to that list show up in
    /// the next Content read.
    /// </summary>
    public static RemoveSchedule Create(List<string> tokens)
    {
        var scheduleRequest = new RemoveSchedule
        {
            Tokens = tokens
        };
        return scheduleRequest;
    }

    public static RemoveSchedule Create(string token)
    {
        var scheduleRequest = new RemoveSchedule
        {
            Tokens = new List<string>()
            {
                token
            }
        };
        return scheduleRequest;
    }

    /// <summary>
    /// A new root is built on every read, and an empty Tokens list yields an empty "Token" array.
    /// </summary>
    public override object? Content => new RemoveScheduleRoot(Tokens);
    public List<string> Tokens { get; private set; } = new();
}

public record AxschRemoveSchedule
{
    public AxschRemoveSchedule()
    {
    }

    public AxschRemoveSchedule(List<string> tokens)
    {
        Tokens = tokens;
    }

    public AxschRemoveSchedule(string token)
    {
        Tokens = new List<string>
        {
            token
        };
    }

    [JsonPropertyName("Token")]
    public List<string> Tokens { get; set; } = new();
}

public record RemoveScheduleRoot
{
    public RemoveScheduleRoot()
    {
    }

    public RemoveScheduleRoot(List<string> tokens)
    {
        axschRemoveSchedule = new AxschRemoveSchedule(tokens);
    }

    /// <summary>
    /// Wraps the one string as a single-item token list, giving the same shape as the list
    /// overload.
    /// </summary>
    public RemoveScheduleRoot(string user)
    {
        axschRemoveSchedule = new AxschRemoveSchedule(
            new List<string>
            {
                user
            }
        );
    }

    [JsonPropertyName("axsch:RemoveSchedule")]
    public AxschRemoveSchedule axschRemoveSchedule { get; set; } = new();
}
