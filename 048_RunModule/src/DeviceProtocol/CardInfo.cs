namespace RunModule.DeviceProtocol
{
    /// <summary>
    /// Card read by an event: its Wiegand type, facility code and number; None when the event has
    /// no card.
    /// </summary>
    class CardInfo
    {
        internal static readonly CardInfo None = new CardInfo();

        internal CardType Type { get; set; }
        internal int Facility { get; set; }
        internal int Number { get; set; }
    }
}
