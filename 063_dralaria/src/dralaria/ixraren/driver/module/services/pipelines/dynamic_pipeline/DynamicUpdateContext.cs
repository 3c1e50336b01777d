/*
 * Mutable state shared by the handlers during one request. EntityUpdate and CurrentUpdate start as
 * null! and must be set before a handler reads them.
 */
using Ixraren.Am.Dynamic;


namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal record DynamicUpdateContext
{
    public string EntityUid { get; set; } = "";
    public ListUpdatesResponse.Types.Update EntityUpdate { get; set; } = null!;
    public ListUpdatesResponse.Types.Update CurrentUpdate { get; set; } = null!;
    public object? NewOne { get; set; }
    public object? OldOne { get; set; }
    /// <summary>
    /// This response starts with an empty list and collects the codes added by the handlers.
    /// </summary>
    public DynamicUpdateResponse Response { get; set; } = new(new());
}
