/*
 * Contract for a named link that connects, sends request packets and receives answers, with
 * settable timeouts. Receive may return no answer.
 */
namespace RunModule.talnemex_run.Communication.Connections
{
    internal interface IConnection<Request, Answer> where Request : class where Answer : class
    {
        int SendTimeout { get; set; }
        int ReciveTimeout { get; set; }

        string Name { get; }
        bool Connected { get; }

        void Connect();
        void Disconnect();
        void Send(Request packet);
        Answer? Receive();
    }
}
