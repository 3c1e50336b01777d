/*
 * Defines the request that carries a channel's changes through the MediatR pipeline, the mutable
 * context its stages share, and the response that returns the API result together with that
 * context.
 */
using System.Text;

using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.models;
using dralaria.lib.driver.abstraction;

using MediatR;

namespace dralaria.driver.elsys.module.consumer.pipeline.requests;

internal sealed record SubmitChangesRequest( ChannelChanges Changes, RootNode<ElsysApi> Root ) : IRequest<SubmitChangesResponse>
{
    /// <summary>
    /// A new short hash per request instance, written into each log line so the messages of one
    /// submission can be tied together.
    /// </summary>
    public string Hash { get; } = Guid.NewGuid().GetShortHash();

    internal sealed record SubmitChangesContext
    {
        public string Operation { get; set; } = "";
        public List<ChangeItem> ChangeItems { get; set; } = [];
        public List<ChangesBody.Change> Changes { get; set; } = [];
        public HashSet<string> PeopleWithLevelConflict { get; set; } = [];
    }
}

internal sealed record SubmitChangesResponse( ApiResult<ResponseEnvelope> ApiResult, SubmitChangesRequest.SubmitChangesContext Context )
{
    /// <summary>
    /// Prints counts instead of the collections themselves, keeping log output short.
    /// </summary>
    public override string ToString()
    {
        var members = new StringBuilder();
        members.Append( "{ " );
        members.Append( $"{nameof(ApiResult.IsSuccess)}: {ApiResult.IsSuccess}, " );
        members.Append( $"{nameof(Context.ChangeItems)}: {Context.ChangeItems.Count}, " );
        members.Append( $"{nameof(Context.PeopleWithLevelConflict)}: {Context.PeopleWithLevelConflict.Count}" );
        members.Append( " }" );

        return members.ToString();
    }
}
