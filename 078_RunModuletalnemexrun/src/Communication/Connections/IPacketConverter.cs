/*
 * Build turns a request into bytes. Parse reads an answer from a byte list passed by ref.
 */
namespace RunModule.talnemex_run.Communication.Connections
{
    internal interface IPacketConverter<RequestPacket, AnswerPacket>
    {
        List<byte> Build(RequestPacket packet);
        AnswerPacket? Parse(ref List<byte> data);
    }
}
