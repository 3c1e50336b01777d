/*
 * Module-level part of a message: the connection IP as text, the event reading flag, start index,
 * count and direction, and the number of inputs, outputs, one-wire and AC inputs.
 */
namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages
{
    internal class SatelEthmaMessage
    {
        public string ConnectionIpControl { get; set; }
        public bool StartReadingControl { get; set; }
        public int StartIndexControl { get; set; }
        public int CountControl { get; set; }
        public int DirectionControl { get; set; }
        public int InputCount { get; set; }
        public int OutputCount { get; set; }
        public int OnewireCount { get; set; }
        public int InputAcCount { get; set; }
    }
}
