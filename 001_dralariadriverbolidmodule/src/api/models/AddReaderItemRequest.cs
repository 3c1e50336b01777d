/*
 * Request that carries a reader item with the inherited token; its protected copy constructor
 * backs `with` expressions by copying both.
 */
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.bolid.module.api.models;

public record AddReaderItemRequest : RequestWithToken
{
    /// <summary>
    /// SetsRequiredMembers lets this copy constructor satisfy the required ReaderItem without an
    /// object initializer.
    /// </summary>
    [SetsRequiredMembers]
    protected AddReaderItemRequest(AddReaderItemRequest original) : base(original)
    {
        ReaderItem = original.ReaderItem;
    }

    public AddReaderItemRequest()
    {
    }

    public required TReaderItem ReaderItem { get; set; }
}
