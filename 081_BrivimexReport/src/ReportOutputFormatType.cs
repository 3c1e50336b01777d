/*
 * Lists the report output formats, each tagged with a lowercase text name through EnumMember.
 */
using System.Runtime.Serialization;

namespace Brivimex.Report
{
  //setting output format
  public enum ReportOutputFormatType
  {
    /// <summary>
    /// Undefined is the first member, so it is the value of any unset field of this type.
    /// </summary>
    [EnumMember(Value = "undefined")]
    Undefined,

    [EnumMember(Value = "xls")]
    XLS,

    [EnumMember(Value = "xlsx")]
    XLSX,

    [EnumMember(Value = "doc")]
    DOC,

    [EnumMember(Value = "docx")]
    DOCX,

    [EnumMember(Value = "csv")]
    CSV,

    [EnumMember(Value = "pdf")]
    PDF,
  }
}
