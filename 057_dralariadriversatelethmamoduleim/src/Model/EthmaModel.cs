using System.Collections.ObjectModel;
using dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
using dralaria.driver.satel_ethma.module.impl.Publisher;
using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;
namespace dralaria.driver.satel_ethma.module.impl.Model
{
    /// <summary>
    /// Represents a model for an Ethma device, including its configuration, state, and relationships with various input and output components.
    /// </summary>
    internal class EthmaModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the Ethma model is disabled.
        /// </summary>
        public bool IsDisabled { get; set; }

        /// <summary>
        /// Gets or sets the port number used for connecting to the Ethma device.
        /// </summary>
        public string EthmaPort { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the IP address used for connecting to the Ethma device.
        /// </summary>
        public string EthmaIPAddress { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the unique identifier for the Ethma device.
        /// </summary>
        public string EthmaId { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the type of the Ethma device.
        /// </summary>
        public string EthmaType { get; set; } = "SATEL_ETHMA";
        /// <summary>
        /// Gets or sets the name of the Ethma device.
        /// </summary>
        public string EthmaName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether the Ethma device is currently connected.
        /// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// Gets the collection of events associated with the Ethma model.
        /// </summary>
        public EthmaEvents Events { get; set; }
        /// <summary>
        /// Gets the read-only collection of AC inputs associated with the Ethma model.
        /// </summary>
        public ReadOnlyCollection<InputAC> AcInputs { get; set; }
        /// <summary>
        /// Gets the read-only collection of inputs associated with the Ethma model.
        /// </summary>
        public ReadOnlyCollection<Input> Inputs { get; set; }
        /// <summary>
        /// Gets the read-only collection of outputs associated with the Ethma model.
        /// </summary>
        public ReadOnlyCollection<Output> Outputs { get; set; }
        /// <summary>
        /// Gets the read-only collection of OneWire devices associated with the Ethma model.
        /// </summary>
        public ReadOnlyCollection<OneWire> OneWires { get; set; }
        /// <summary>
        /// Gets or sets the count of inputs connected to the Ethma model.
        /// </summary>
        public int InputCount { get; set; }
        /// <summary>
        /// Gets or sets the count of outputs connected to the Ethma model.
        /// </summary>
        public int OutputCount { get; set; }
        /// <summary>
        /// Gets or sets the count of OneWire devices connected to the Ethma model.
        /// </summary>
        public int OnewireCount { get; set; }
        /// <summary>
        /// Gets or sets the count of AC inputs connected to the Ethma model.
        /// </summary>
        public int InputAcCount { get; set; }

        /// <summary>
        /// Initializes a new instance of the EthmaModel class with the specified identifier.
        /// </summary>
        /// <param name="id">The unique identifier for the Ethma model.</param>
        public EthmaModel(string id)
        {
            // The id is assigned first, because building the slots and the events object reads
            // state from this instance.
            EthmaId = id;
            SetControlProperties();

            Events = new EthmaEvents(this);
            // Each collection is wrapped a second time over the one built in SetControlProperties,
            // so the contents are the same.
            AcInputs = new ReadOnlyCollection<InputAC>(AcInputs);
            Inputs = new ReadOnlyCollection<Input>(Inputs);
            Outputs = new ReadOnlyCollection<Output>(Outputs);
            OneWires = new ReadOnlyCollection<OneWire>(OneWires);

        }

        /// <summary>
        /// Sets the properties for input, output, AC input, and OneWire collections by initializing them with specific entity instances.
        /// </summary>
        private void SetControlProperties()
        {
            List<InputAC> acInputTemp = new List<InputAC>();
            List<Input> inputTemp = new List<Input>();
            List<Output> outputTemp = new List<Output>();
            List<OneWire> onewireTemp = new List<OneWire>();

            // Eight inputs and eight OneWire slots with ids 1 to 8, four outputs with ids 1 to 4,
            // and one AC input with id 1. The counts read from configuration do not change these.
            for (int i = 1; i < 9; i++)
            {
                // The lambdas read the properties on every call, so each slot sees later changes
                // to the connected and disabled flags.
                inputTemp.Add(new Input(() => IsConnected, () => IsDisabled) { IdControl = i.ToString() });
                onewireTemp.Add(new OneWire(() => IsConnected, () => IsDisabled) { IdControl = i.ToString() });
            }

            for (int i = 1; i < 5; i++)
            {
                outputTemp.Add(new Output(() => IsConnected, () => IsDisabled) { IdControl = i.ToString() });
            }

            acInputTemp.Add(new InputAC(() => IsConnected, () => IsDisabled) { IdControl = 1.ToString() });

            AcInputs = new ReadOnlyCollection<InputAC>(acInputTemp);
            Inputs = new ReadOnlyCollection<Input>(inputTemp);
            Outputs = new ReadOnlyCollection<Output>(outputTemp);
            OneWires = new ReadOnlyCollection<OneWire>(onewireTemp);

        }

        public void ReadModelConfiguration(Msg msg)
        {
            EthmaId = msg.SourceId;
            EthmaName = msg.Name;
            // This string is what TcpService compares against a client's remote address.
            EthmaIPAddress = msg.SatelEthmaMessage.ConnectionIpControl;
            Events.ReadFromApplication(msg);
            InputCount = msg.SatelEthmaMessage.InputCount;
            OutputCount = msg.SatelEthmaMessage.OutputCount;
            OnewireCount = msg.SatelEthmaMessage.OnewireCount;
            InputAcCount = msg.SatelEthmaMessage.InputAcCount;
        }
    }
}
