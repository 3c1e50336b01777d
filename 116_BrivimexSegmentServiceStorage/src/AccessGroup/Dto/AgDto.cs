namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Has no members and is internal, so no contract uses it.
    /// </summary>
    internal class AgDto
    {
    }
}
