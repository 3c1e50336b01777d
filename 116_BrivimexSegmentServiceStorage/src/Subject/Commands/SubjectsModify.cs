using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для изменения сущности
    /// </summary>
    [global::System.Name("subjects_modify")]
    public class SubjectsModifyArguments : EntityItems<Dto.SubjectModifyDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsModifyArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsModifyArguments(Dto.SubjectModifyDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsModifyArguments(IEnumerable<Dto.SubjectModifyDto> items) : base(items) { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_modify")]
    public class SubjectsModifyResponse : EntityModifications<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsModifyResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="current"> Изменяемые сущности </param>
        /// <param name="old"> Сущности до изменения </param>
        public SubjectsModifyResponse(IEnumerable<Dto.SubjectDto> current, IEnumerable<Dto.SubjectDto> old)
        {
            // Pairs each entry of current with the entry of old that has the same Id, so both
            // lists must describe the same subjects. The pairing is done by GetChanges, which is
            // defined on the base class. ToList forces that pairing to run once, here in the
            // constructor, rather than each time Changes is enumerated.
            this.Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
    #endregion
}
