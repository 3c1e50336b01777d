/*
 * Immutable triple of a 16-bit program number, a type byte and a 16-bit data word, built by
 * RsDataInstruction.TryParseRsProgram from five consecutive bytes of a slot; Deconstruct returns
 * them in that order.
 */
namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct RsProgramDataStruct
    {
        public RsProgramDataStruct(ushort Program, byte Type, ushort Data)
        {
            _program = Program;
            _type = Type;
            _data = Data;
        }

        readonly ushort _program;
        readonly byte _type;
        readonly ushort _data;

        public ushort Program { get => _program; init => _program = value; }
        public byte Type { get => _type; init => _type = value; }
        public ushort Data { get => _data; init => _data = value; }

        public void Deconstruct(out ushort Program, out byte Type, out ushort Data)
        {
            Program = this.Program;
            Type = this.Type;
            Data = this.Data;
        }
    }
}
