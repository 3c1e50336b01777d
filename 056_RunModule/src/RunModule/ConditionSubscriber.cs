/*
 * Pairs a channel writer with a predicate over the same item type.
 */
using System.Threading.Channels;

namespace RunModule;

internal record ConditionSubscriber<T>(ChannelWriter<T> Writer, Predicate<T> Condition);
