/*
 * Pairs a channel reader of T1 with a channel writer of T2, so one object holds both directions.
 */
using System.Threading.Channels;


namespace dralaria.driver.perco.module.api.impl.data;

public class DataFlow<T1, T2>
{
    public ChannelReader<T1> Reader { get; }
    public ChannelWriter<T2> Writer { get; }

    public DataFlow(ChannelReader<T1> reader, ChannelWriter<T2> writer)
    {
        Reader = reader;
        Writer = writer;
    }
}
