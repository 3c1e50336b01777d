/*
 * Formats an analog-values state as labelled lines. Each status value is followed by its colour in
 * parentheses, and the four analog readings by their foreground colour in square brackets. The
 * time point and object GUID come last, and a null state gives a placeholder.
 */
namespace Telvanor.StreletzIntegral.Api.Types;

public static class AnalogValuesStateExtensions
{
    public static string ToPrettyString(this AnalogValuesState state)
    {
        if (state == null)
            return "<no analog state>";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"Actuality   : {state.Actuality} ({state.ActualityColor})");
        sb.AppendLine($"OP          : {state.OP} ({state.OPcolor})");
        sb.AppendLine($"RP          : {state.RP} ({state.RPcolor})");
        sb.AppendLine($"Fault       : {state.Fault} ({state.FaultColor})");
        // The label Tamper(DV) is only a display name for the DV and DVcolor properties.
        sb.AppendLine($"Tamper(DV)  : {state.DV} ({state.DVcolor})");
        sb.AppendLine($"Temp        : {state.Temp}");

        sb.AppendLine($"Analog1     : {state.Analog1} [{state.Analog1ForeColor}]");
        sb.AppendLine($"Analog2     : {state.Analog2} [{state.Analog2ForeColor}]");
        sb.AppendLine($"Analog3     : {state.Analog3} [{state.Analog3ForeColor}]");
        sb.AppendLine($"Analog4     : {state.Analog4} [{state.Analog4ForeColor}]");

        sb.AppendLine($"TimePoint   : {state.TimePoint}");
        sb.AppendLine($"ObjectGuid  : {state.ObjectGuid}");

        return sb.ToString();
    }
}
