/*
 * Records that pair a type name with a payload; the generic one adds a channel state and a reply
 * channel.
 */
using System.Threading.Channels;

namespace dralaria.driver.perco.module.api.impl.data;

public record struct DataContainer<T>(string TypeName, T? Data,
    ChannelState State, Channel<DataContainer>? ResultConsumer);

public record struct DataContainer(string TypeName, string? Data);
