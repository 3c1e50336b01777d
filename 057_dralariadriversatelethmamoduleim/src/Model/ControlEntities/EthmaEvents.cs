using Microsoft.Extensions.Logging;
namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

    /// <summary>
    /// Holds the application's controls for reading the module's event log and forwards received
    /// event descriptions to the application.
    /// </summary>
    internal class EthmaEvents : ControlBase, IAppCommunication
    {
        /// <summary>
        /// Start reading  Satel Ethma events from log
        /// </summary>
        public bool StartReadingEventsControl { get; set; }

        /// <summary>
        /// Read events starting from index
        /// </summary>
        public int StartIndexControl
        {
            get
            {
                return this._index;
            }

            set
            {
                this.Update<int>(ref this._index, value, nameof(this.StartIndexControl));
            }
        }

        /// <summary>
        /// Number of Satel Ethma events to read from log
        /// </summary>
        public int EventsCountControl
        {
            get
            {
                return this._eventsCount;
            }

            set
            {
                this.Update<int>(ref this._eventsCount, value, nameof(this.EventsCountControl));
            }
        }

        /// <summary>
        /// Read events in direction
        /// </summary>
        public int DirectionControl
        {
            get
            {
                return this._direction;
            }

            set
            {
                this.Update<int>(ref this._direction, value, nameof(this.DirectionControl));
            }
        }

        /// <summary>
        /// Gets or sets event index
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets event type
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// /Gets or sets event time
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// Gets or sets event description
        /// </summary>
        public string Description { get; set; }

        private int _index;
        private int _eventsCount;
        private int _direction;

        /// <summary>
        /// Satel Ethma
        /// </summary>
        private readonly EthmaModel _parent;

        public EthmaEvents()
        {
        }

        /// <summary>
        /// The parent supplies the module id used when events are forwarded; the parameterless
        /// constructor leaves it null.
        /// </summary>
        public EthmaEvents(EthmaModel parent)
        {
            this._parent = parent;
        }

        /// <summary>
        /// Read control messages from app
        /// </summary>
        public void ReadFromApplication(Msg msg)
        {
            // All four controls are replaced on every message; the three int setters go through
            // Update, which receives the property name.
            this.StartReadingEventsControl = msg.SatelEthmaMessage.StartReadingControl;
            this.StartIndexControl = msg.SatelEthmaMessage.StartIndexControl;
            this.EventsCountControl = msg.SatelEthmaMessage.CountControl;
            this.DirectionControl = msg.SatelEthmaMessage.DirectionControl;

            this._logger.LogInformation($"ReadFromApplication | EVENT CONTROL | MESSAGE: {msg}");
        }

        /// <summary>
        /// Write state messages to app
        /// </summary>
        public void WriteToApplication()
        {
            // Nothing is forwarded until a description has been filled in.
            if (this.Description == null || this.Description == string.Empty)
            {
                return;
            }

            // This uses the parent's id, so it needs the constructor that takes a parent.
            this._eventsEmulator.EmulateEvent("SATEL_ETHMA", this._parent.EthmaId, "ETHMA_INFO", this.Description);
            Logger.Log.LogDebug($"WriteToApplication | EVENT RECEIVED FROM ETHMA | MESSAGE: {this.Description}");
        }
    }
}
