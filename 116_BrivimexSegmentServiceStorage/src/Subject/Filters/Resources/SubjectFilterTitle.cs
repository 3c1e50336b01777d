namespace Brivimex.Segment.Service.Storage.Subject.Filters.Resources
{
    /// <summary>
    /// Titles of the SubjectFilter fields; the texts stand in SubjectFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class SubjectFilterTitle
    {
    }
}
