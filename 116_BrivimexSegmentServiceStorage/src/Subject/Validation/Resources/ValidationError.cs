using System.Resources;

namespace Brivimex.Segment.Service.Storage.Subject.Validation.Resources
{
    /// <summary>
    /// Messages of the subject validators; the texts stand in ValidationError.resx, embedded under
    /// this class's full name.
    /// </summary>
    public static class ValidationError
    {
        private static readonly ResourceManager ResourceManager = new(typeof(ValidationError));

        public static string DuplicateIdentifier => ResourceManager.GetString(nameof(DuplicateIdentifier));

        public static string NotUniqueIdentifier => ResourceManager.GetString(nameof(NotUniqueIdentifier));
    }
}
