/*
 * Renders schema geo links as text. Each link prints its schema X/Y and its geographic
 * latitude/longitude. The container prints its schema id, the link count and each link under a
 * 1-based "#n" header. Both return a placeholder for null input.
 */
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types;

public static class SchemaGeoLinkInfoExtensions
{
    public static string ToPrettyString(this SchemaGeoLinkInfo link)
    {
        if (link == null)
            return "<no schema geo link>";

        var sb = new StringBuilder();

        sb.AppendLine($"SchemaXY    : X={link.SchemaX}, Y={link.SchemaY}");
        sb.AppendLine($"GeoLatLng   : Lat={link.Latitude}, Lng={link.Longitude}");

        return sb.ToString();
    }
}

public static class ViewerSchemaGeoLinksInfoExtensions
{
    public static string ToPrettyString(this ViewerSchemaGeoLinksInfo info)
    {
        if (info == null)
            return "<no schema geo links>";

        var sb = new StringBuilder();

        sb.AppendLine("================ SCHEMA GEO LINKS ================");

        sb.AppendLine($"SchemaId   : {info.SchemaId}");

        // A null link list leaves out the count and the links entirely, while an empty list prints
        // "Links count: 0" and nothing more.
        if (info.SchemaGeoLinks != null)
        {
            sb.AppendLine($"Links count: {info.SchemaGeoLinks.Count}");

            int index = 0;
            foreach (var link in info.SchemaGeoLinks)
            {
                index++;
                sb.AppendLine($"#{index}");
                sb.Append(link.ToPrettyString());
            }
        }

        return sb.ToString();
    }
}
