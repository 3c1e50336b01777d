/*
 * Pairs a RubezhObject view with a 16-bit parameter word, as built by
 * RsDataInstruction.TryParseRObjectWithParams from one six-byte slot.
 */
namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct RObjectWithParamsDataStruct
    {
        public RObjectWithParamsDataStruct(RubezhObject RubezhObject, ushort Params)
        {
            _rubezhObject = RubezhObject;
            _params = Params;
        }

        /// <summary>
        /// Holds the view rather than copied bytes, so its parsers read whatever the shared array
        /// contains when they are called.
        /// </summary>
        readonly RubezhObject _rubezhObject;
        readonly ushort _params;

        public RubezhObject RubezhObject { get => _rubezhObject; init => _rubezhObject = value; }
        public ushort Params { get => _params; init => _params = value; }

        public void Deconstruct(out RubezhObject RubezhObject, out ushort Params)
        {
            RubezhObject = this.RubezhObject;
            Params = this.Params;
        }
    }
}
