namespace dralaria.driver.trezor2.module.services.repository
{
    /// <summary>
    /// Entity for per-circle event cursor tracking used for event fetching.
    /// </summary>
    /// <param name="RootUid">The root circle id as key.</param>
    public record Trezor2EventCursor(string RootUid)
    {
        // Last processed event id for this root circle
        public long LastEventId { get; set; } = 0;
    }
}
