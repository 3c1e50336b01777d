/*
 * Holds a code location (caller, source file path, line number) with snake_case JSON names;
 * ToString gives a one-line key=value form such as "Caller=Run SourceFilePath=a.cs
 * SourceLineNumber=10".
 */
namespace Brivimex.Bus.Mqtt.Logging
{
    public class TracePoint
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "caller")]
        public string Caller { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "source_file_path")]
        public string SourceFilePath { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "source_line_number")]
        public int SourceLineNumber { get; set; }

        public override string ToString() => $"Caller={Caller} SourceFilePath={SourceFilePath} SourceLineNumber={SourceLineNumber}";
    }
}
