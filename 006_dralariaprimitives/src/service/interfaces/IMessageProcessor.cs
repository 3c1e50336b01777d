/*
 * Processor that says whether it supports a model, then processes it asynchronously into another
 * model or null.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.primitives.service.interfaces;

public interface IMessageProcessor
{
    public bool IsModelSupported(IIxrarenModel ixrarenModel);
    public ValueTask<IIxrarenModel?> Process(IIxrarenModel model, CancellationToken token);
}
