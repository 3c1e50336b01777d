/*
 * Wraps one input together with its port and device, which are resolved once at construction, and
 * a polling state whose every assignment records the current time. Equality and hash come from the
 * input alone, so a set holds at most one item per input.
 */
namespace RunModule
{
    internal sealed class ADCItem
    {
        internal ADCItem(Input input)
        {
            Input = input;
            Port = input.GetParent<Port>();
            Device = input.GetParent<Device>();
            State = ADCState.Initial;
            StateTime = DateTime.Now;
        }
        internal ADCState State
        {
            get => _pollState;
            // Every assignment restamps StateTime, even when the new state equals the old one.
            set
            {
                _pollState = value;
                StateTime = DateTime.Now;
            }
        }
        internal DateTime StateTime { get; private set; }
        internal readonly Port Port;
        internal readonly Device Device;
        internal readonly Input Input;
        private ADCState _pollState;
        public override bool Equals(object obj)
        {
            return obj != null && obj is ADCItem ? this == obj || Input == (obj as ADCItem).Input : false;
        }
        public override int GetHashCode()
        {
            return Input.GetHashCode();
        }
        internal OrionPacket GetRequest()
        {
            return Input.GetRequestADCPacket();
        }
    }
}
