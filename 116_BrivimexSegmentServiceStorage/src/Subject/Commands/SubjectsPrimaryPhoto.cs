using Brivimex.Segment.Service.Storage.Subject.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения основного фото пользователя
    /// </summary>
    [global::System.Name("subjects_primary_photo_get")]
    public class SubjectsPrimaryPhotoGetArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoGetArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoGetArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoGetArguments(IEnumerable<string> ids) : base(ids) { }
    }

    /// <summary>
    /// Аргументы для установки основного фото пользователя
    /// </summary>
    [global::System.Name("subjects_primary_photo_set")]
    public class SubjectsPrimaryPhotoSetArguments : EntityItems<SubjectPhotoDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoSetArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoSetArguments(SubjectPhotoDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoSetArguments(IEnumerable<SubjectPhotoDto> items) : base(items) { }
    }
    #endregion

    #region Response    
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_primary_photo_get")]
    public class SubjectsPrimaryPhotoGetResponse : EntityItems<Dto.SubjectPhotoDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoGetResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoGetResponse(SubjectPhotoDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsPrimaryPhotoGetResponse(IEnumerable<SubjectPhotoDto> items) : base(items) { }
    }
    #endregion
}
