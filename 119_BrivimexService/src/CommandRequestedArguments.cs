/*
 * Immutable bundles handed to command handlers: the object raising the request, the delivery
 * context it came on, and, in the two-parameter form, the decoded command arguments. The
 * single-parameter form carries no arguments.
 */
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service;

public class CommandRequestedArguments<TSender, TArguments>
{
    public CommandRequestedArguments(TSender sender, IDeliveryHandlerContext context, TArguments arguments)
    {
        Sender = sender;
        Context = context;
        Arguments = arguments;
    }

    public TSender Sender { get; }

    public IDeliveryHandlerContext Context { get; }

    public TArguments Arguments { get; }
}

public class CommandRequestedArguments<TSender>
{
    public CommandRequestedArguments(TSender sender, IDeliveryHandlerContext context)
    {
        Sender = sender;
        Context = context;
    }

    public TSender Sender { get; }

    public IDeliveryHandlerContext Context { get; }
}
