/*
 * Formats a logical object for logs by passing its Info and State parts to their own formatters.
 * It then lists the object's children, if there are any, between separator lines.
 */
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class LogicalObjectInfoExtensions
    {
        /// <summary>
        /// Разворачивает логический объект для логирования
        /// </summary>
        public static string ToPrettyString(this LogicalObjectInfo obj)
        {
            // obj is used without a null check, so the caller must pass a non-null object.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("================ LOGICAL OBJECT ================");

            // Информация
            sb.AppendLine("Info:");
            sb.Append(obj.Info.ToPrettyString());

            // Состояние
            sb.AppendLine("---------------- STATE ------------------");
            sb.Append(obj.State.ToPrettyString());

            // Дочерние объекты
            if (obj.ChildObjectsList != null)
            {
                sb.AppendLine("---------------- CHILDREN ----------------");
                sb.AppendLine($"Count      : {obj.ChildObjectsList.Count}");

                foreach (var child in obj.ChildObjectsList)
                {
                    // Each child is written through its default string conversion, one per line,
                    // under the count line.
                    sb.AppendLine($"  - {child}");
                }
            }

            sb.AppendLine("-----------------------------------------");

            return sb.ToString();
        }
    }
}
